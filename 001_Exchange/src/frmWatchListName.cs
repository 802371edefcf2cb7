/*
 * Creates a watch list. On Ok it trims and upper-cases the typed name and inserts it into
 * WatchList_Master for MainForm's user, unless that user already has it. It then adds the name to
 * MainForm's dtWatchList when missing and opens an empty frmWatchList for it as an MDI child.
 * objMainForm must be set before Ok is pressed. frmRenameWatchList derives from this dialog,
 * reusing its controls and replacing this handler.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// New watch list (toolbar, File menu, F4): asks for a name, adds it to WatchList_Master for
    /// the user and opens an empty window for it as MainForm_Load opens a listed one.
    /// </summary>
    public class frmWatchListName : MyForm
    {
        public MainForm objMainForm;

        public frmWatchListName()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Virtual so the rename dialog can replace the whole Ok step. The Click handler wired in
        /// InitializeComponent binds to the override.
        /// </summary>
        protected virtual void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Names are kept upper-cased, as MainForm keys its windows and dtWatchList.
                string watchListName = txtName.Text.Trim().ToUpper();
                if (watchListName == "")
                {
                    objDataClass.DisplayMessage("Enter Watch List Name");
                    txtName.Focus();
                    return;
                }
                // The existence check and the insert run as one batch. A result below 1 means the
                // IF skipped the insert because this user already has the name.
                using (SqlConnection db = new SqlConnection(objDataClass.ConnectionString()))
                using (SqlCommand cmd = new SqlCommand("IF NOT EXISTS(SELECT 1 FROM WatchList_Master WHERE WatchList_name=@Name AND USER_ID=@UserId) INSERT INTO WatchList_Master(WatchList_name,USER_ID) VALUES(@Name,@UserId)", db))
                {
                    cmd.Parameters.AddWithValue("@Name", watchListName);
                    cmd.Parameters.AddWithValue("@UserId", objMainForm.userId);
                    db.Open();
                    if (cmd.ExecuteNonQuery() < 1)
                    {
                        objDataClass.DisplayMessage("Watch List already exists");
                        txtName.Focus();
                        return;
                    }
                }
                // Quotes in the name are doubled for the DataTable filter, so A'B is looked up as
                // 'A''B'. The row is added only if missing, so dtWatchList gets no duplicate.
                if (objMainForm.dtWatchList.Select(" WatchlistName = '" + watchListName.Replace("'", "''") + "'").Length == 0)
                {
                    DataRow dr = objMainForm.dtWatchList.NewRow();
                    dr["WatchListName"] = watchListName;
                    objMainForm.dtWatchList.Rows.Add(dr);
                }
                // The window carries the name in WatchListName, Text and MYFormName, which the
                // rename dialog later reads and rewrites together.
                frmWatchList objWL = new frmWatchList();
                objWL.WatchListName = watchListName;
                objWL.MdiParent = objMainForm;
                objWL.objMainForm = objMainForm;
                objWL.Text = watchListName;
                objWL.NewWatchList = true;
                objWL.MYFormName = watchListName;
                objWL.Show();
                Close();
            }
            catch (Exception ex)
            {
                // A failure is only logged and the dialog stays open for another try.
                objMainForm.GenerateLog(ex.ToString(), "WatchListName");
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
            // frmWatchListName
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
            this.Name = "frmWatchListName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Watch List";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblName;
        /// <summary>
        /// Protected so the rename dialog can fill the box with the current name and read it back.
        /// </summary>
        protected System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
