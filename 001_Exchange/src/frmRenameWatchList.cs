/*
 * Renames the watch list whose window is active in MainForm. It reuses frmWatchListName's dialog
 * and overrides its Ok handler. On Load it takes MainForm's active MDI child and closes itself if
 * that child is not a watch list. On Ok it trims and upper-cases the name and renames the user's
 * WatchList_Master row, but only when no row of the new name exists. It then updates the
 * dtWatchList rows, the window's names, its title and any TabPage held in its Tag. objMainForm
 * must be set before the form is shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// Rename (toolbar, File menu, watch list menu): renames the active watch list in
    /// WatchList_Master, in dtWatchList, and on its window and tab. It asks for the name in the
    /// new watch list's dialog.
    /// </summary>
    public class frmRenameWatchList : frmWatchListName
    {
        /// <summary>
        /// The base constructor has already built the controls, so this only retitles the dialog
        /// and adds the Load handler.
        /// </summary>
        public frmRenameWatchList()
        {
            this.Name = "frmRenameWatchList";
            this.Text = "Rename Watch List";
            this.Load += new System.EventHandler(this.frmRenameWatchList_Load);
        }

        private void frmRenameWatchList_Load(object sender, EventArgs e)
        {
            // The as-cast gives null both when there is no active child and when the child is
            // another kind of window, and the dialog then closes at once.
            objWatchList = objMainForm.ActiveMdiChild as frmWatchList;
            if (objWatchList == null)
            {
                Close();
                return;
            }
            // The box starts with the current name, which Ok later reads again from MYFormName as
            // the old name.
            txtName.Text = objWatchList.MYFormName;
        }

        protected override void btnOk_Click(object sender, EventArgs e)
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
                // An unchanged name closes the dialog without touching the database or any window.
                if (watchListName != oldName)
                {
                    // The existence check and the update run as one batch for this user. A result
                    // below 1 means either that the new name already exists or that no row had the
                    // old name, and both cases show the same message.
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
                    // Every row holding the old name is renamed, so rows in dtWatchList stay
                    // matched to the database name.
                    foreach (DataRow dr in objMainForm.dtWatchList.Rows)
                    {
                        if (dr["WatchListName"].ToString() == oldName)
                        {
                            dr["WatchListName"] = watchListName;
                        }
                    }
                    // Both names change, so a second rename of this window reads the new name as
                    // its old one.
                    objWatchList.WatchListName = watchListName;
                    objWatchList.MYFormName = watchListName;
                    // A window whose header was removed keeps an empty title.
                    if (objWatchList.ControlBox)
                    {
                        objWatchList.Text = watchListName;
                    }
                    // When the window's Tag holds a TabPage, that tab's caption follows the new
                    // name.
                    if (objWatchList.Tag is TabPage)
                    {
                        ((TabPage)objWatchList.Tag).Text = watchListName;
                    }
                }
                Close();
            }
            catch (Exception ex)
            {
                // A failure is only logged and the dialog stays open. If the database step fails,
                // dtWatchList and the window are left unchanged.
                objMainForm.GenerateLog(ex.ToString(), "RenameWatchList");
            }
        }

        private frmWatchList objWatchList;
    }
}
