/*
 * Lets the user pick one of their saved desktop watch lists, then either open it inside the main
 * window or delete it. The constructor loads the names into a checked list box and stores the
 * query result in the main form's dt_UserWatchList. Checking an item unchecks the others, so both
 * buttons act on one checked name. Selecting a list that already has an open window only closes
 * the dialog. Otherwise the name is added to the main form's dtWatchList and a new frmWatchList is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;


namespace Exchange.Transactions
{
    public class frmSelectWatchList : MyForm
    {
        #region Constructor
        /// <summary>
        /// The constructor assigns this before BindWatchList runs, because binding reads its userId
        /// and writes its dt_UserWatchList.
        /// </summary>
        public MainForm objMainForm = null;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private CheckedListBox clbWatchList;
        private MyButton btnSelect;
        private Button btnDelete;


        public frmSelectWatchList(MainForm MainForm)
        {
            this.objMainForm = MainForm;

            InitializeComponent();

            BindWatchList();
        }
        #endregion
        
        #region NormalMethods
        /// <summary>
        /// Rebuilds the list from WatchList_Master and is called both at construction and after a
        /// delete. Rows whose Is_Mobile is set are excluded, with a null Is_Mobile counted as 0.
        /// Any exception is logged rather than shown, so the list may be left empty or partly
        /// filled.
        /// </summary>
        public void BindWatchList()
        {
            try
            {

                // Clearing first stops names from appearing twice when the list is rebound after a
                // delete.
                if (clbWatchList.Items.Count > 0)
                {
                    clbWatchList.Items.Clear();
                }

                // Doubling single quotes keeps the id inside the SQL string literal, so O'Neil is
                // sent as O''Neil.
                string userId = objMainForm.userId.Replace("'", "''");
                objDataClass.ExecuteSelectQueryWithDataTable("", null, "SELECT WatchList_name,Watchlist from WatchList_Master where USER_ID='" + userId + "' AND ISNULL(Is_Mobile,0)=0; ", out objMainForm.dt_UserWatchList);

                // Items are added in row order, so list item i corresponds to row i of
                // dt_UserWatchList.
                for (int i = 0; i < objMainForm.dt_UserWatchList.Rows.Count; i++)
                {
                    clbWatchList.Items.Add(objMainForm.dt_UserWatchList.Rows[i]["WatchList_name"].ToString());
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "SelectWatchList");
            }
        }
        #endregion

        #region ControlMethods

        #region Button

        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // The list acts on the checked watch list; ItemCheck keeps one at most.
                object checkedItem = clbWatchList.CheckedItems.Count > 0 ? clbWatchList.CheckedItems[0] : null;
                if (checkedItem != null)
                {
                    // Names are compared upper-cased, so a checked "Banks" matches an open window
                    // whose MYFormName is "banks".
                    string WatchListName = checkedItem.ToString().ToUpper();
                    foreach (Form form in objMainForm.MdiChildren)
                    {
                        // The name test comes first, so only children named frmWatchList are cast.
                        if (form.Name == "frmWatchList" && WatchListName == ((frmWatchList)form).MYFormName.ToUpper())
                        {
                            Close();
                            return;
                        }
                    }

                    // The name is added to dtWatchList only when it is absent. Its quotes are
                    // doubled for the DataTable filter expression.
                    if (objMainForm.dtWatchList.Select(" WatchlistName = '" + WatchListName.Replace("'", "''") + "'").Length == 0)
                    {
                        DataRow row = objMainForm.dtWatchList.NewRow();
                        row["WatchListName"] = WatchListName;
                        objMainForm.dtWatchList.Rows.Add(row);
                    }


                    frmWatchList objMarketWatch = new frmWatchList();
                    objMarketWatch.WatchListName = WatchListName.ToUpper();
                    objMarketWatch.MdiParent = objMainForm;
                    objMarketWatch.objMainForm = objMainForm;
                    objMarketWatch.Text = WatchListName;
                    objMarketWatch.NewWatchList = true;
                    objMarketWatch.MYFormName = WatchListName;
                    objMarketWatch.Show();

                    Close();
                }
                else
                {
                    // Giving the message box a new topmost owner keeps it above other windows.
                    MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, "Please Select WatchList");
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "SelectWatchList");
            }
          

        }
        #endregion

        #region Listbox
        /// <summary>
        /// Fires before the clicked item's state changes and unchecks every other index.
        /// </summary>
        private void clbWatchList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            for (int i = 0; i < clbWatchList.Items.Count; ++i)
            {
                if (i != e.Index)
                    clbWatchList.SetItemChecked(i, false);
            }
        }
        #endregion
        /// <summary>
        /// Looks up the list's id by name and the current user, then deletes that id from
        /// WatchList_Master, Color_Master, WorkSpace, Font_Master and User_Onlinedata in a single
        /// batch.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            object checkedItem = clbWatchList.CheckedItems.Count > 0 ? clbWatchList.CheckedItems[0] : null;
            if (checkedItem != null)
            {
                string WatchListName = checkedItem.ToString().ToUpper();
                string sDelete = "";
                // TOP 1 picks a single id when several rows share this name for the user.
                sDelete = "DECLARE @Watchlist INT=0; select top 1 @Watchlist=Watchlist from WatchList_Master WHERE WatchList_name='" + WatchListName.Replace("'", "''") + "' AND USER_ID=@UserId;\r\n                                DELETE from WatchList_Master where WatchList=@Watchlist;\r\n                                DELETE from Color_Master where WatchList_ID = @Watchlist;\r\n                                DELETE from WorkSpace where WatchList_ID = @Watchlist;\r\n                                DELETE from Font_Master where WatchList_ID = @Watchlist; \r\n                                DELETE from User_Onlinedata where WatchList_ID = @Watchlist;";
                // The using blocks dispose the command and the connection, which closes the
                // connection once the batch has run.
                using (System.Data.SqlClient.SqlConnection db = new System.Data.SqlClient.SqlConnection(objDataClass.ConnectionString()))
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sDelete, db))
                {
                    // The user id goes in as a parameter, while the name is inlined with its
                    // quotes doubled.
                    cmd.Parameters.AddWithValue("@UserId", objMainForm.userId);
                    db.Open();
                    cmd.ExecuteNonQuery();
                }
                // Rebinding drops the deleted name and leaves nothing checked.
                BindWatchList();
            }
            else
            {
                MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, "Please Select WatchList");
            }
        }
        #endregion

        #region FormMethod
        #region Form Events
        /// <summary>
        /// Dispose events
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only when it
            // was created.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        /// <summary>
        /// Builds the layout and wires the Click and ItemCheck handlers. CheckOnClick lets a single
        /// click toggle an item.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectWatchList));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSelect = new Exchange.MyButton();
            this.clbWatchList = new System.Windows.Forms.CheckedListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.btnSelect);
            this.groupBox1.Controls.Add(this.clbWatchList);
            this.groupBox1.Location = new System.Drawing.Point(4, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(223, 360);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "WatchList";
            this.groupBox1.Text = "WatchList";
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(142, 326);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Ok";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // clbWatchList
            // 
            this.clbWatchList.CheckOnClick = true;
            this.clbWatchList.FormattingEnabled = true;
            this.clbWatchList.HorizontalScrollbar = true;
            this.clbWatchList.Location = new System.Drawing.Point(3, 16);
            this.clbWatchList.Name = "clbWatchList";
            this.clbWatchList.Size = new System.Drawing.Size(216, 289);
            this.clbWatchList.TabIndex = 0;
            this.clbWatchList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbWatchList_ItemCheck);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(8, 326);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // frmSelectWatchList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(233, 359);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "frmSelectWatchList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Watch List";
            this.Text = "Watch List";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
