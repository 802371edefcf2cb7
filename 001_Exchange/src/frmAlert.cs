using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// The alert list: the user's alerts in alert_history (those frmAddAlert stores), only the
    /// symbol's when _ItemId is set; a double-click opens the alert in frmAddAlert to change it.
    /// </summary>
    public class frmAlert : MyForm
    {
        public MainForm objMainForm;
        public string _ItemName;
        public int _ItemId;
        DataTable dtAlertList = new DataTable();

        public frmAlert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the list again: when the window is activated or focused (as the callers that set
        /// _ItemId on an open list do), when frmAddAlert stores an alert, and on the hub's AlertNotify.
        /// </summary>
        public void FillAlertList()
        {
            try
            {
                using (SqlConnection db = new SqlConnection(objDataClass.ConnectionString()))
                using (SqlDataAdapter da = new SqlDataAdapter("SELECT alert_no, symbol_name, field, condition, Price, status, Lot, CloserType, alert_date, remarks, exchange, symbol_id "
                    + "FROM alert_history WHERE user_id=@UserId AND (@ItemId=0 OR symbol_id=@ItemId) ORDER BY alert_no", db))
                {
                    da.SelectCommand.Parameters.AddWithValue("@UserId", Program.UserId);
                    da.SelectCommand.Parameters.AddWithValue("@ItemId", _ItemId);
                    dtAlertList = new DataTable();
                    da.Fill(dtAlertList);
                }
                // A grid bound to a table without columns does not pick them up later under Mono.
                dgvAlert.DataSource = dtAlertList;
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Alert");
            }
        }

        private void frmAlert_Activated(object sender, EventArgs e)
        {
            FillAlertList();
        }

        private void dgvAlert_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                    return;
                DataRow dr = ((DataRowView)dgvAlert.Rows[e.RowIndex].DataBoundItem).Row;
                frmAddAlert objfrmAddAlert = new frmAddAlert
                {
                    objMainForm = objMainForm,
                    Exchange = dr["exchange"].ToString(),
                    MdiParent = objMainForm,
                    ItemId = Convert.ToInt32(dr["symbol_id"]),
                    AlertId = dr["alert_no"].ToString()
                };
                objfrmAddAlert.Show();
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Alert");
            }
        }

        private void InitializeComponent()
        {
            this.dgvAlert = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlert)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvAlert
            // 
            this.dgvAlert.AllowUserToAddRows = false;
            this.dgvAlert.AllowUserToDeleteRows = false;
            this.dgvAlert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAlert.Name = "dgvAlert";
            this.dgvAlert.ReadOnly = true;
            this.dgvAlert.RowHeadersVisible = false;
            this.dgvAlert.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAlert.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAlert_CellDoubleClick);
            // 
            // frmAlert
            // 
            this.ClientSize = new System.Drawing.Size(800, 250);
            this.Controls.Add(this.dgvAlert);
            this.Name = "frmAlert";
            this.Text = "Alert";
            this.Activated += new System.EventHandler(this.frmAlert_Activated);
            this.GotFocus += new System.EventHandler(this.frmAlert_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlert)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvAlert;
    }
}
