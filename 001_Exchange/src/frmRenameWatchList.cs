using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// Rename (toolbar, File menu, watch list menu): renames the active watch list in
    /// WatchList_Master, in dtWatchList, and on its window and tab.
    /// </summary>
    public class frmRenameWatchList : MyForm
    {
        public MainForm objMainForm;

        public frmRenameWatchList()
        {
            InitializeComponent();
        }

        private void frmRenameWatchList_Load(object sender, EventArgs e)
        {
            objWatchList = objMainForm.ActiveMdiChild as frmWatchList;
            if (objWatchList == null)
            {
                Close();
                return;
            }
            txtName.Text = objWatchList.MYFormName;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Names are kept upper-cased, as MainForm keys its windows and dtWatchList.
                string oldName = objWatchList.MYFormName;
                string watchListName = txtName.Text.Trim().ToUpper();
                if (watchListName == "")
                {
                    objDataClass.DisplayMessage("Enter Watch List Name");
                    txtName.Focus();
                    return;
                }
                if (watchListName != oldName)
                {
                    using (SqlConnection db = new SqlConnection(objDataClass.ConnectionString()))
                    using (SqlCommand cmd = new SqlCommand("IF NOT EXISTS(SELECT 1 FROM WatchList_Master WHERE WatchList_name=@Name AND USER_ID=@UserId) UPDATE WatchList_Master SET WatchList_name=@Name WHERE WatchList_name=@OldName AND USER_ID=@UserId", db))
                    {
                        cmd.Parameters.AddWithValue("@Name", watchListName);
                        cmd.Parameters.AddWithValue("@OldName", oldName);
                        cmd.Parameters.AddWithValue("@UserId", objMainForm.userId);
                        db.Open();
                        if (cmd.ExecuteNonQuery() < 1)
                        {
                            objDataClass.DisplayMessage("Watch List already exists");
                            txtName.Focus();
                            return;
                        }
                    }
                    foreach (DataRow dr in objMainForm.dtWatchList.Rows)
                    {
                        if (dr["WatchListName"].ToString() == oldName)
                        {
                            dr["WatchListName"] = watchListName;
                        }
                    }
                    objWatchList.WatchListName = watchListName;
                    objWatchList.MYFormName = watchListName;
                    // A window whose header was removed keeps an empty title.
                    if (objWatchList.ControlBox)
                    {
                        objWatchList.Text = watchListName;
                    }
                    if (objWatchList.Tag is TabPage)
                    {
                        ((TabPage)objWatchList.Tag).Text = watchListName;
                    }
                }
                Close();
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "RenameWatchList");
            }
        }

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(70, 20);
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(85, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(180, 20);
            this.txtName.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(109, 45);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(190, 45);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // frmRenameWatchList
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(277, 80);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRenameWatchList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rename Watch List";
            this.Load += new System.EventHandler(this.frmRenameWatchList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private frmWatchList objWatchList;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
