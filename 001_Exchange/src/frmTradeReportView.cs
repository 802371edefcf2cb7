using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// A trade report window of frmTradeReports (order-number and exchange layouts): runs its
    /// select on the FoxPro Trade table through the connection frmTradeReports uses and shows the
    /// rows in a grid. Its title is the layout key.
    /// </summary>
    public class frmTradeReportView : MyForm
    {
        private string SqlString;

        public frmTradeReportView(string selectSql, string reportName)
        {
            InitializeComponent();
            SqlString = selectSql;
            Text = reportName;
        }

        private void frmTradeReportView_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dtReport = new DataTable();
                // The connection frmTradeReports opens to write the Trade table.
                string connectionString = "Driver={Microsoft Visual FoxPro Driver};SourceType=DBF;SourceDB=" + System.IO.Directory.GetCurrentDirectory() + "\\Data;Exclusive=No; Collate=Machine;NULL=NO;DELETED=YES;BACKGROUNDFETCH=NO;";
                using (OdbcDataAdapter adapter = new OdbcDataAdapter(SqlString, connectionString))
                {
                    adapter.Fill(dtReport);
                }
                ShowReport(dtReport);
            }
            catch (Exception ex)
            {
                objDataClass.GenerateLog(ex.ToString(), "Reports");
            }
        }

        public void ShowReport(DataTable dtReport)
        {
            dgvReport.DataSource = dtReport;
        }

        private void InitializeComponent()
        {
            this.dgvReport = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvReport
            // 
            this.dgvReport.AllowUserToAddRows = false;
            this.dgvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.ReadOnly = true;
            // 
            // frmTradeReportView
            // 
            this.ClientSize = new System.Drawing.Size(800, 400);
            this.Controls.Add(this.dgvReport);
            this.Name = "frmTradeReportView";
            this.Text = "Report";
            this.Load += new System.EventHandler(this.frmTradeReportView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvReport;
    }
}
