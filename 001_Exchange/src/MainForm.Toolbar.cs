/*
 * Handles the toolbar, menu and status-bar commands of the MDI main window: deleting, renaming and
 * saving watch lists, opening buy, sell and direct order windows, toggling bars and layouts, and
 * keeping a strip of tabs in step with the open child windows. The order commands read the single
 * selected watch-list row and take the item id from its Name, minus the first three characters.
 * They look up the item in dtItem and its group in dtItemGroup to get the rate step, and take the
 * Ask or Bid subitem as the rate. Those results pass through the shared fields objWatchList,
 * ItemValue, RateIncrementValue and dtRate. Each tabbed child and its TabPage point at each other
 * through their Tag properties, and that link is made on activation and broken on close. Most
 * handlers catch exceptions and pass them to GenerateLog with a handler or form name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;
using System.Net.Sockets;
using Dotnetrix.Controls;

namespace Exchange
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Deletes the watch list shown in the active child window, but only if that child is named
        /// frmWatchList and the user confirms. The database row is removed first, then the matching
        /// row in dtWatchList, then the window is closed.
        /// </summary>
        private void btnDeletewatchlist_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveMdiChild == null)
                {
                    return;
                }
                if (ActiveMdiChild.Name == "frmWatchList")
                {
                    // The new TopMost owner form keeps the question above other windows. Button2
                    // makes No the default, so pressing Enter cancels the delete.
                    if (MessageBox.Show(new Form { TopMost = true }, "Are you sure want to delete", Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                    frmWatchList frm = (frmWatchList)ActiveMdiChild;
                    // Single quotes are doubled so that names containing apostrophes stay inside
                    // the SQL literal, and a null id or name becomes an empty string. For example,
                    // O'Hare becomes O''Hare.
                    String Qry = " DELETE FROM WATCHLIST_MASTER WHERE USER_ID='" + (this.userId ?? "").Replace("'", "''") + "' AND WatchList_name='" + (frm.MYFormName ?? "").Replace("'", "''") + "' ";
                    // The statement is run through ExecuteScalarQuery with an empty first argument
                    // and a null second argument, and its result is ignored.
                    objDataClass.ExecuteScalarQuery("", null, Qry);
                    // The in-memory list is updated so it matches the deleted database rows. The
                    // loop stops at the first row with the same name, so only one row is removed
                    // even if the table holds duplicates.
                    for (int i = 0; i < dtWatchList.Rows.Count; i++)
                    {
                        if (dtWatchList.Rows[i]["WatchListName"].ToString() == frm.MYFormName)
                        {
                            // DataRow.Delete marks the row as deleted. It removes the row outright
                            // only if the row was added and not yet accepted.
                            dtWatchList.Rows[i].Delete();
                            break;
                        }
                    }
                    // DelWatchList is set before Close, so it is already true when the window's
                    // own closing code runs.
                    frm.DelWatchList = true;
                    ActiveMdiChild.Close();
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a failed query, is logged here. The window then stays
                // open and dtWatchList may be left unchanged.
                GenerateLog(ex.ToString(), "btnDeletewatchlist_Click");
            }
        }

        /// <summary>
        /// Selecting the default style only calls Application.EnableVisualStyles and does nothing
        /// else.
        /// </summary>
        private void defaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.EnableVisualStyles();
        }

        /// <summary>
        /// Clicking the status image opens a new properties window each time. No check is made for
        /// one that is already open.
        /// </summary>
        private void statusStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item is identified by its Name, so renaming the status image breaks this
            // handler.
            if (e.ClickedItem.Name == "toolStripStatusImage")
            {
                frmProperties FrmProperties = new frmProperties();
                FrmProperties.MdiParent = this;
                FrmProperties.Show();
            }
        }

        /// <summary>
        /// The icon toolbar, the export button and the clock are shown or hidden together,
        /// following the menu item's Checked state when the click is handled.
        /// </summary>
        private void menuToolBar_Click(object sender, EventArgs e)
        {
            if (menuToolBar.Checked)
            {
                toolBarIcons.Visible = true;
                btnExportToExcel.Visible = true;
                Clock.Visible = true;
            }
            else
            {
                toolBarIcons.Visible = false;
                btnExportToExcel.Visible = false;
                Clock.Visible = false;
            }

        }

        /// <summary>
        /// Renaming applies only when the active child is a watch list. The rename dialog is modal
        /// and gets this form through objMainForm.
        /// </summary>
        private void btnRename_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild == null)
            {
                return;
            }
            if (ActiveMdiChild.Name == "frmWatchList")
            {
                frmRenameWatchList FrmRenameWatchList = new frmRenameWatchList();
                FrmRenameWatchList.objMainForm = this;
                FrmRenameWatchList.ShowDialog();
            }
        }

        /// <summary>
        /// The status strip's visibility follows the menu item's Checked state when the click is
        /// handled.
        /// </summary>
        private void MenuStatusBar_Click(object sender, EventArgs e)
        {
            if (MenuStatusBar.Checked)
            {
                statusStrip.Visible = true;
            }
            else
            {
                statusStrip.Visible = false;
            }
        }

        /// <summary>
        /// Empty handler: selecting this menu item has no effect.
        /// </summary>
        private void MenuMarketToolBar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The grids are bound to their tables only when their tab is selected, and binding happens
        /// again on every selection. Tabs are matched by their caption text, so a caption other
        /// than "Messages" or "Trade" binds nothing.
        /// </summary>
        private void tbMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbMain.SelectedTab.Text == "Messages")
            {
                dgvMsg.DataSource = dtMessage;
            }
            if (tbMain.SelectedTab.Text == "Trade")
            {

                dgvTradeMsg.DataSource = dtTradeMessage;
            }
        }

        /// <summary>
        /// Opens or retargets an order window as a Buy at the Ask price. It needs a connection, an
        /// active child and AllowTrading, and returns silently if any of them is missing. From a
        /// watch list it uses the one selected row; from an open Buy or Sell order window it only
        /// switches that window to Buy and reloads its rate.
        /// </summary>
        private void MenuBuyOrder_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsConnected)
                {
                    return;
                }
                if(ActiveMdiChild==null)
                {
                    return;
                }
                if (AllowTrading)
                {

                    if (ActiveMdiChild.Name == "frmWatchList")
                    {
                        // The active watch list is kept in the shared objWatchList field, which
                        // the order window also receives below.
                        objWatchList = (frmWatchList)ActiveMdiChild;
                        if (objWatchList.gridWatchList.SelectedItems == null)
                        {
                            return;
                        }
                        // Only exactly one selected row leads to an order. With zero or several
                        // rows selected, nothing happens.
                        if (objWatchList.gridWatchList.SelectedItems.Count == 1)
                        {
                            // A row with empty text has no item to trade, so the handler stops.
                            if (objWatchList.gridWatchList.SelectedItems[0].Text == "")
                            {
                                return;
                            }

                            // The first open order window, Buy or Sell, is reused. It is pointed
                            // at the newly selected item and switched to Buy instead of a second
                            // window being opened.
                            foreach (Form frm in MdiChildren)
                            {

                                if (frm.Name == "frmOrder")
                                {

                                    // The item row is looked up by its id, and its
                                    // GroupId then selects the rate step from dtItemGroup.
                                    ItemValue = objDataClass.ReturnSelectedDataTable(dtItem, " ItemId = " + objWatchList.gridWatchList.SelectedItems[0].Name.Substring(3));
                                    // ItemValue and RateIncrementValue are fields. When no item
                                    // row matches, RateIncrementValue keeps whatever table an
                                    // earlier lookup left in it.
                                    if (ItemValue.Rows.Count > 0)
                                    {
                                        RateIncrementValue = objDataClass.ReturnSelectedDataTable(dtItemGroup, " GroupId = " + ItemValue.Rows[0]["GroupId"].ToString());
                                    }

                                    ((frmOrder)frm).ItemId = Convert.ToInt32(objWatchList.gridWatchList.SelectedItems[0].Name.Substring(3));
                                    // The rate spinner's step changes only when a group row was
                                    // found. Otherwise it keeps its current Increment.
                                    if (RateIncrementValue.Rows.Count > 0)
                                    {
                                        ((frmOrder)frm).nuRate.Increment = Convert.ToDecimal(RateIncrementValue.Rows[0]["RateIncrementBy"].ToString());
                                    }
                                    ((frmOrder)frm).nuRate.DecimalPlaces = objDataClass.DecimalPlaces(objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Name].SubItems[objWatchList.gridWatchList.SelectedItems[0].Name+ "_Ask"].DecimalValue.ToString());
                                    ((frmOrder)frm).ItemRate = Convert.ToDecimal(objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Name].SubItems[objWatchList.gridWatchList.SelectedItems[0].Name+ "_Ask"].DecimalValue.ToString());
                                    ((frmOrder)frm).Text = "Buy";
                                    ((frmOrder)frm).IsEditing = false;
                                    ((frmOrder)frm).objWatchList = objWatchList;
                                    // Focusing the reused window and returning here keeps a new
                                    // window from being created below.
                                    frm.Focus();
                                    return;
                                }
                            }

                            // No order window is open, so a new one is created with the same item
                            // id, rate step, decimal places and Ask rate as in the reuse path.
                            frmOrder objfrmFrmOrder = new frmOrder();
                            objfrmFrmOrder.MdiParent = this;
                            // The item id is the row Name without its first three characters. For
                            // example, a Name of length 5 ending in 42 yields ItemId 42. A Name
                            // that is not numeric after those characters makes Convert.ToInt32
                            // throw, and the exception is logged.
                            ItemValue = objDataClass.ReturnSelectedDataTable(dtItem, " ItemId = " + objWatchList.gridWatchList.SelectedItems[0].Name.Substring(3));
                            if (ItemValue.Rows.Count > 0)
                            {
                                RateIncrementValue = objDataClass.ReturnSelectedDataTable(dtItemGroup, " GroupId = " + ItemValue.Rows[0]["GroupId"].ToString());
                            }
                            objfrmFrmOrder.ItemId = Convert.ToInt32(objWatchList.gridWatchList.SelectedItems[0].Name.Substring(3));

                            objfrmFrmOrder.Text = "Buy";
                            // nuRate's decimal places come from the count that DecimalPlaces
                            // returns for the Ask value's text.
                            objfrmFrmOrder.nuRate.DecimalPlaces = objDataClass.DecimalPlaces(objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Name].SubItems[objWatchList.gridWatchList.SelectedItems[0].Name+ "_Ask"].DecimalValue.ToString());
                            if (RateIncrementValue.Rows.Count > 0)
                            {
                                objfrmFrmOrder.nuRate.Increment = Convert.ToDecimal(RateIncrementValue.Rows[0]["RateIncrementBy"].ToString());
                            }
                            // A buy is priced at the row's Ask subitem, which is found under the
                            // row Name plus "_Ask".
                            objfrmFrmOrder.ItemRate = Convert.ToDecimal(objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Name].SubItems[objWatchList.gridWatchList.SelectedItems[0].Name+ "_Ask"].DecimalValue.ToString());
                            // The selected row is selected again through its index before the
                            // window is shown.
                            objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Index].Selected = true;
                            objfrmFrmOrder.objWatchList = objWatchList;
                            // Show is not modal, so the watch list stays usable while the order
                            // window is open.
                            objfrmFrmOrder.Show();
                        }

                    }
                    else if (ActiveMdiChild.Name == "frmOrder")
                    {
                        // Only an order window captioned Buy or Sell is switched. A window with
                        // any other caption is left as it is.
                        if (ActiveMdiChild.Text == "Buy" || ActiveMdiChild.Text == "Sell")
                        {
                            ((frmOrder)ActiveMdiChild).Text = "Buy";

                            // The live rate is looked up in dtOnlineData by matching SymbolId with
                            // the window's ItemId. If no row matches, the window keeps its current
                            // rate and only its caption changes.
                            dtRate = objDataClass.ReturnSelectedDataTable(dtOnlineData, " SymbolId =" + ((frmOrder)ActiveMdiChild).ItemId.ToString());
                            if (dtRate.Rows.Count > 0)
                            {
                                ((frmOrder)ActiveMdiChild).nuRate.DecimalPlaces = objDataClass.DecimalPlaces(dtRate.Rows[0]["Ask"].ToString());
                                ((frmOrder)ActiveMdiChild).nuRate.Value = Convert.ToDecimal(dtRate.Rows[0]["Ask"].ToString());
                                ((frmOrder)ActiveMdiChild).ItemRate = Convert.ToDecimal(dtRate.Rows[0]["Ask"].ToString());
                            }

                            ((frmOrder)ActiveMdiChild).ApplyColorAndFont();
                            // ApplyColorAndFont runs after the caption change, and the window is
                            // then focused.
                            ActiveMdiChild.Focus();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the form name rather than the handler name.
                GenerateLog(ex.ToString(), "MainForm");
            }
        }

        /// <summary>
        /// Does the same as the buy handler but for a Sell at the Bid price: it reads the "_Bid"
        /// subitem and the Bid column of dtOnlineData. Unlike the buy path, it does not select the
        /// watch-list row again before showing a new window.
        /// </summary>
        private void MenuSellOrder_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsConnected)
                {
                    return;
                }

                if (ActiveMdiChild == null)
                {
                    return;
                }
                if (AllowTrading)
                {
                    if (ActiveMdiChild.Name == "frmWatchList")
                    {
                        // The active watch list becomes the shared objWatchList, which the order
                        // window then receives.
                        objWatchList = (frmWatchList)ActiveMdiChild;
                        if (objWatchList.gridWatchList.SelectedItems == null)
                        {
                            return;
                        }
                        // Exactly one non-empty selected row is needed. Otherwise the handler
                        // returns or does nothing.
                        if (objWatchList.gridWatchList.SelectedItems.Count == 1)
                        {
                            if (objWatchList.gridWatchList.SelectedItems[0].Text == "")
                            {
                                return;
                            }

                            // The first open order window is reused and switched to Sell for the
                            // selected item, and no new window is opened.
                            foreach (Form frm in MdiChildren)
                            {

                                if (frm.Name == "frmOrder")
                                {

                                    // The item row gives the GroupId, and that group's
                                    // RateIncrementBy becomes the spinner step. When no item is
                                    // found, RateIncrementValue keeps the table from an earlier
                                    // lookup.
                                    ItemValue = objDataClass.ReturnSelectedDataTable(dtItem, " ItemId = " + objWatchList.gridWatchList.SelectedItems[0].Name.Substring(3));
                                    if (ItemValue.Rows.Count > 0)
                                    {
                                        RateIncrementValue = objDataClass.ReturnSelectedDataTable(dtItemGroup, " GroupId = " + ItemValue.Rows[0]["GroupId"].ToString());
                                    }

                                    ((frmOrder)frm).ItemId = Convert.ToInt32(objWatchList.gridWatchList.SelectedItems[0].Name.Substring(3));
                                    // The step is changed only when a group row exists.
                                    if (RateIncrementValue.Rows.Count > 0)
                                    {
                                        ((frmOrder)frm).nuRate.Increment = Convert.ToDecimal(RateIncrementValue.Rows[0]["RateIncrementBy"].ToString());
                                    }
                                    ((frmOrder)frm).nuRate.DecimalPlaces = objDataClass.DecimalPlaces(objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Name].SubItems[objWatchList.gridWatchList.SelectedItems[0].Name+ "_Bid"].DecimalValue.ToString());
                                    ((frmOrder)frm).ItemRate = Convert.ToDecimal(objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Name].SubItems[objWatchList.gridWatchList.SelectedItems[0].Name+ "_Bid"].DecimalValue.ToString());
                                    ((frmOrder)frm).objWatchList = objWatchList;
                                    ((frmOrder)frm).Text = "Sell";
                                    ((frmOrder)frm).IsEditing = false;

                                    // Focusing and returning ends the handler with the reused
                                    // window in front.
                                    frm.Focus();
                                    return;
                                }
                            }

                            // No order window is open, so a new Sell window is built from the
                            // selected row.
                            frmOrder objfrmFrmOrder = new frmOrder();
                            objfrmFrmOrder.MdiParent = this;
                            ItemValue = objDataClass.ReturnSelectedDataTable(dtItem, " ItemId = " + objWatchList.gridWatchList.SelectedItems[0].Name.Substring(3));
                            if (ItemValue.Rows.Count > 0)
                            {
                                RateIncrementValue = objDataClass.ReturnSelectedDataTable(dtItemGroup, " GroupId = " + ItemValue.Rows[0]["GroupId"].ToString());
                            }
                            objfrmFrmOrder.ItemId = Convert.ToInt32(objWatchList.gridWatchList.SelectedItems[0].Name.Substring(3));
                            // The caption is set to Sell. The active-window path further down uses
                            // this caption to recognise an order window it may switch.
                            objfrmFrmOrder.Text = "Sell";
                            if (RateIncrementValue.Rows.Count > 0)
                            {
                                objfrmFrmOrder.nuRate.Increment = Convert.ToDecimal(RateIncrementValue.Rows[0]["RateIncrementBy"].ToString());
                            }
                            // Decimal places and rate both come from the row's Bid subitem, found
                            // under the row Name plus "_Bid".
                            objfrmFrmOrder.nuRate.DecimalPlaces = objDataClass.DecimalPlaces(objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Name].SubItems[objWatchList.gridWatchList.SelectedItems[0].Name+ "_Bid"].DecimalValue.ToString());
                            objfrmFrmOrder.ItemRate = Convert.ToDecimal(objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Name].SubItems[objWatchList.gridWatchList.SelectedItems[0].Name+ "_Bid"].DecimalValue.ToString());
                            objfrmFrmOrder.objWatchList = objWatchList;

                            // The new window is shown without being made modal.
                            objfrmFrmOrder.Show();
                        }

                    }
                    else if (ActiveMdiChild.Name == "frmOrder")
                    {
                        // Only a window captioned Buy or Sell is switched to Sell.
                        if (ActiveMdiChild.Text == "Buy" || ActiveMdiChild.Text == "Sell")
                        {
                            ((frmOrder)ActiveMdiChild).Text = "Sell";
                            // The Bid price is reloaded from dtOnlineData for the window's ItemId.
                            // Without a matching row, the rate fields keep their values.
                            dtRate = objDataClass.ReturnSelectedDataTable(dtOnlineData, " SymbolId =" + ((frmOrder)ActiveMdiChild).ItemId.ToString());
                            if (dtRate.Rows.Count > 0)
                            {
                                ((frmOrder)ActiveMdiChild).nuRate.DecimalPlaces = objDataClass.DecimalPlaces(dtRate.Rows[0]["Bid"].ToString());
                                ((frmOrder)ActiveMdiChild).nuRate.Value = Convert.ToDecimal(dtRate.Rows[0]["Bid"].ToString());
                                ((frmOrder)ActiveMdiChild).ItemRate = Convert.ToDecimal(dtRate.Rows[0]["Bid"].ToString());
                            }
                            ((frmOrder)ActiveMdiChild).ApplyColorAndFont();
                            // Colours and font are applied after the caption change, and the
                            // window is then focused.
                            ActiveMdiChild.Focus();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the form name.
                GenerateLog(ex.ToString(), "MainForm");
            }
        }

        /// <summary>
        /// Opens or updates a direct order window priced at Ask. Trading permission is checked
        /// before the connection. An existing direct order window is filled from the first open
        /// watch list. A new one is created only from an active watch list with one selected row.
        /// </summary>
        private void MenuDirectorder_Click(object sender, EventArgs e)
        {
            try
            {
                if (!AllowTrading)
                {
                    return;
                }
                if (!IsConnected)
                {
                    return;
                }




                // Every child is scanned. When a direct order window is found, the item comes from
                // the first watch list among the children, which need not be the active one.
                foreach (Form frm in MdiChildren)
                {

                    if (frm.Name == "frmDirectOrder")
                    {
                        // If no watch list is open, objWatchList keeps the window it held from an
                        // earlier command.
                        foreach (Form frmdir in MdiChildren)
                        {
                            if (frmdir.Name == "frmWatchList")
                            {
                                objWatchList = (frmWatchList)frmdir;
                                break;
                            }
                        }
                        if (objWatchList.gridWatchList.SelectedItems == null)
                        {
                            return;
                        }
                        if (objWatchList.gridWatchList.SelectedItems.Count == 1)
                        {
                            if (objWatchList.gridWatchList.SelectedItems[0].Text == "")
                            {
                                return;
                            }
                            // This check repeats the enclosing one and is always true at this
                            // point.
                            if (objWatchList.gridWatchList.SelectedItems.Count == 1)
                            {
                                // The same item-then-group lookup sets the spinner step.
                                // RateIncrementValue is left unchanged when the item is missing.
                                ItemValue = objDataClass.ReturnSelectedDataTable(dtItem, " ItemId = " + objWatchList.gridWatchList.SelectedItems[0].Name.Substring(3));
                                if (ItemValue.Rows.Count > 0)
                                {
                                    RateIncrementValue = objDataClass.ReturnSelectedDataTable(dtItemGroup, " GroupId = " + ItemValue.Rows[0]["GroupId"].ToString());
                                }

                                ((frmDirectOrder)frm).cmbItemCode.Text = objWatchList.gridWatchList.SelectedItems[0].Text;
                                ((frmDirectOrder)frm).ItemId = Convert.ToInt32(objWatchList.gridWatchList.SelectedItems[0].Name.Substring(3));
                                ((frmDirectOrder)frm).nuRate.DecimalPlaces = objDataClass.DecimalPlaces(objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Name].SubItems[objWatchList.gridWatchList.SelectedItems[0].Name+ "_Ask"].DecimalValue.ToString());
                                // The step changes only when a group row was found.
                                if (RateIncrementValue.Rows.Count > 0)
                                {
                                    ((frmDirectOrder)frm).nuRate.Increment = Convert.ToDecimal(RateIncrementValue.Rows[0]["RateIncrementBy"].ToString());
                                }
                                ((frmDirectOrder)frm).ItemRate = Convert.ToDecimal(objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Name].SubItems[objWatchList.gridWatchList.SelectedItems[0].Name+ "_Ask"].DecimalValue.ToString());
                                ((frmDirectOrder)frm).WindowState = FormWindowState.Normal;
                                ((frmDirectOrder)frm).objWatchList = objWatchList;

                                // A minimised window is restored to Normal, then focused, and the
                                // handler returns so no second window is made.
                                frm.Focus();
                                return;
                            }
                        }
                    }
                }
                // Control reaches this point when no direct order window was filled above.
                if (ActiveMdiChild != null)
                {
                    if (ActiveMdiChild.Name == "frmWatchList")
                    {
                        objWatchList = (frmWatchList)ActiveMdiChild;
                        if (objWatchList.gridWatchList.SelectedItems == null)
                        {
                            return;
                        }
                        // A row with empty text ends the handler without opening a window.
                        if (objWatchList.gridWatchList.SelectedItems[0].Text == "")
                        {
                            return;
                        }
                        // A new window is created only when exactly one row is selected.
                        if (objWatchList.gridWatchList.SelectedItems.Count == 1)
                        {
                            // The new direct order window gets the row text as its item code, the
                            // id from the row Name, and the Ask subitem for its rate and decimal
                            // places.
                            frmDirectOrder objfrmFrmOrder = new frmDirectOrder();
                            objfrmFrmOrder.MdiParent = this;
                            // This lookup follows the same path as above: the item id after the
                            // first three characters of the row Name, then its GroupId in
                            // dtItemGroup.
                            ItemValue = objDataClass.ReturnSelectedDataTable(dtItem, " ItemId = " + objWatchList.gridWatchList.SelectedItems[0].Name.Substring(3));
                            if (ItemValue.Rows.Count > 0)
                            {
                                RateIncrementValue = objDataClass.ReturnSelectedDataTable(dtItemGroup, " GroupId = " + ItemValue.Rows[0]["GroupId"].ToString());
                            }

                            objfrmFrmOrder.cmbItemCode.Text = objWatchList.gridWatchList.SelectedItems[0].Text;
                            objfrmFrmOrder.ItemId = Convert.ToInt32(objWatchList.gridWatchList.SelectedItems[0].Name.Substring(3));
                            objfrmFrmOrder.nuRate.DecimalPlaces = objDataClass.DecimalPlaces(objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Name].SubItems[objWatchList.gridWatchList.SelectedItems[0].Name+ "_Ask"].DecimalValue.ToString());
                            // The spinner step is set only when the group lookup returned a row.
                            if (RateIncrementValue.Rows.Count > 0)
                            {
                                objfrmFrmOrder.nuRate.Increment = Convert.ToDecimal(RateIncrementValue.Rows[0]["RateIncrementBy"].ToString());
                            }

                            objfrmFrmOrder.ItemRate = Convert.ToDecimal(objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Name].SubItems[objWatchList.gridWatchList.SelectedItems[0].Name+ "_Ask"].DecimalValue.ToString());
                            // The selected row is selected again through its index before the
                            // window is shown.
                            objWatchList.gridWatchList.Items[objWatchList.gridWatchList.SelectedItems[0].Index].Selected = true;
                            objfrmFrmOrder.objWatchList = objWatchList;
                            // The window is shown without being made modal.
                            objfrmFrmOrder.Show();
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged under the form name.
                GenerateLog(ex.ToString(), "MainForm");
            }
        }

        /// <summary>
        /// Empty handler: leaving the symbol box has no effect.
        /// </summary>
        private void cmbSymbols_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler: clicking the add-chart button has no effect.
        /// </summary>
        private void btnAddChart_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the caption bar of every open watch list. Each window is switched according to
        /// its own ControlBox state, so windows in mixed states each flip the other way. The button
        /// text ends up following the last window processed.
        /// </summary>
        private void btnRemoveWatchListHeader_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Form frm in MdiChildren)
                {

                    if (frm.Name == "frmWatchList")
                    {
                        // The height is saved first and set back after the change, so the window
                        // keeps the height it had before the caption was shown or hidden.
                        var Height = frm.Height;

                        if (!frm.ControlBox)
                        {
                            frm.ControlBox = true;
                            // The caption is restored from MYFormName in upper case. A window
                            // saved with the caption "Gold" comes back as "GOLD".
                            frm.Text = ((frmWatchList)frm).MYFormName.ToUpper();

                            frm.Height = Height;
                            btnRemoveWatchListHeader.Text = "Remove Header";


                        }
                        else
                        {
                            ((frmWatchList)frm).MYFormName = frm.Text;
                            // Layout is suspended while the caption and control box are removed
                            // and resumed once the height is set back.
                            frm.SuspendLayout();

                            frm.Text = "";

                            frm.ControlBox = false;
                            frm.Height = Height;
                            frm.ResumeLayout();
                            btnRemoveWatchListHeader.Text = "Add Header";


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "MainForm");
            }
        }

        /// <summary>
        /// Shows or hides the message panel by flipping the menu item's Checked state itself. It
        /// then rearranges the child windows, because the panel changes the space left for them.
        /// </summary>
        private void MenuMsgWindow_Click(object sender, EventArgs e)
        {
            try
            {
                if (MenuMsgWindow.Checked)
                {
                    MenuMsgWindow.Checked = false;
                    pnlMsgWindows.Visible = false;
                }
                else
                {
                    MenuMsgWindow.Checked = true;
                    pnlMsgWindows.Visible = true;
                }

                // These checks are separate ifs, so if more than one layout item is checked, each
                // layout runs in turn and the last one decides the result.
                if (MenuCascade.Checked)
                {
                    LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
                }
                if (MenuTileVertical.Checked)
                {
                    LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
                }
                if (MenuTileHorizontal.Checked)
                {
                    LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
                }
                // With maximise-all checked, every watch list is docked to fill the space again
                // after the panel changes.
                if (menuMaximiseAll.Checked)
                {
                    foreach (Form frm in MdiChildren)
                    {
                        if (frm.Name == "frmWatchList")
                        {
                            frm.Dock = DockStyle.Fill;
                        }

                    }
                }

                // When the header button's text is "D", every watch list loses its control box and
                // keeps its height.
                if (btnRemoveWatchListHeader.Text == "D")
                {
                    foreach (Form frm in MdiChildren)
                    {
                        if (frm.Name == "frmWatchList")
                        {
                            var Height = frm.Height;
                            frm.ControlBox = false;
                            frm.Height = Height;


                        }
                    }
                }


                // Order and direct order windows are placed relative to the bottom of the main
                // form. For example, with a form height of 900, an order height of 300 and a
                // visible panel height of 150, Top = 900 - (300 + 170 + 150) = 280. Without the
                // panel, Top is 430.
                foreach (Form _form in MdiChildren)
                {
                    if (_form.Name == "frmOrder" || _form.Name == "frmDirectOrder")
                    {
                        if (pnlMsgWindows.Visible == true)
                        {
                            _form.Top = this.Height - (_form.Height + 170 + this.pnlMsgWindows.Height);
                        }
                        else
                        {
                            _form.Top = this.Height - (_form.Height + 170);
                        }



                    }
                }

            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "MainForm");
            }
        }

        /// <summary>
        /// Keeps a single client window: an open one is focused, and a new one is created only if
        /// none exists.
        /// </summary>
        private void btnClientClient_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmClientClient")
                    {
                        frm.Focus();
                        return;
                    }
                }
                frmClientClient FrmClientClient = new frmClientClient();
                FrmClientClient.MdiParent = this;
                FrmClientClient.Show();
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "MainForm");
            }
        }

        /// <summary>
        /// Adds a tab in tabForms the first time a watch list, calendar, technical-analysis, news
        /// or alert window becomes active. A null Tag marks a window with no tab yet. The tab's Tag
        /// holds the form and the form's Tag holds the tab, and the close handler is attached once.
        /// </summary>
        private void MainForm_MdiChildActivate(object sender, EventArgs e)
        {
            try
            {
                if (ActiveMdiChild == null)
                {
                    // When no child is active, the tab strip is hidden.
                    tabForms.Visible = false;
                }
                else
                {
                    if (ActiveMdiChild.Name == "frmWatchList" && ActiveMdiChild.Tag == null)
                    {
                        // A watch-list tab is captioned with the list's MYFormName. The other
                        // window types get fixed captions.
                        TabPage tabPage = new TabPage(((frmWatchList)ActiveMdiChild).MYFormName);
                        tabPage.Tag = ActiveMdiChild;
                        tabPage.Parent = tabForms;
                        // Selecting the new tab raises tabForms_SelectedIndexChanged. The tab's
                        // Tag is set first, so that handler can already find the form.
                        tabForms.SelectedTab = tabPage;
                        tabPage.BackColor = SystemColors.Desktop;
                        tabPage.ForeColor = Color.White;
                        ActiveMdiChild.Tag = tabPage;
                        // The handler is attached only here. Once the form's Tag is set, later
                        // activations skip this block, so the form is never subscribed twice.
                        ActiveMdiChild.FormClosed += new FormClosedEventHandler(ActiveMdiChild_FormClosed);
                    }
                    if (ActiveMdiChild.Name == "frmCalender" && ActiveMdiChild.Tag == null)
                    {
                        TabPage tabPage = new TabPage("Calender");
                        tabPage.Tag = ActiveMdiChild;
                        tabPage.Parent = tabForms;
                        tabForms.SelectedTab = tabPage;
                        tabPage.BackColor = SystemColors.Desktop;
                        tabPage.ForeColor = Color.White;
                        ActiveMdiChild.Tag = tabPage;
                        ActiveMdiChild.FormClosed += new FormClosedEventHandler(ActiveMdiChild_FormClosed);
                    }

                    if (ActiveMdiChild.Name == "frmTechnicalAnalysis" && ActiveMdiChild.Tag == null)
                    {
                        TabPage tabPage = new TabPage("T.A.");
                        tabPage.Tag = ActiveMdiChild;
                        tabPage.Parent = tabForms;
                        tabForms.SelectedTab = tabPage;
                        tabPage.BackColor = SystemColors.Desktop;
                        tabPage.ForeColor = Color.White;
                        ActiveMdiChild.Tag = tabPage;
                        ActiveMdiChild.FormClosed += new FormClosedEventHandler(ActiveMdiChild_FormClosed);
                    }
                    if (ActiveMdiChild.Name == "frmNews")
                    {
                        // News and alert windows also count as untabbed when their Tag compares
                        // equal to the empty string.
                        if (ActiveMdiChild.Tag == null || ActiveMdiChild.Tag == "")
                        {
                            TabPage tabPage = new TabPage("News");
                            tabPage.Tag = ActiveMdiChild;
                            tabPage.Parent = tabForms;
                            tabForms.SelectedTab = tabPage;
                            tabPage.BackColor = SystemColors.Desktop;
                            tabPage.ForeColor = Color.White;
                            ActiveMdiChild.Tag = tabPage;
                            ActiveMdiChild.FormClosed += new FormClosedEventHandler(ActiveMdiChild_FormClosed);
                        }
                    }
                    if (ActiveMdiChild.Name == "frmAlert")
                    {
                        if (ActiveMdiChild.Tag == null || ActiveMdiChild.Tag == "")
                        {
                            TabPage tabPage = new TabPage("Alert");
                            tabPage.Tag = ActiveMdiChild;
                            tabPage.Parent = tabForms;
                            tabForms.SelectedTab = tabPage;
                            tabPage.BackColor = SystemColors.Desktop;
                            tabPage.ForeColor = Color.White;
                            ActiveMdiChild.Tag = tabPage;
                            ActiveMdiChild.FormClosed += new FormClosedEventHandler(ActiveMdiChild_FormClosed);
                        }
                    }
                    // The strip is shown whenever any child is active, including windows of types
                    // that get no tab.
                    if (!tabForms.Visible)
                    {
                        tabForms.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "MainForm");
            }
        }

        /// <summary>
        /// Disposes the tab linked to a closing form, which removes it from tabForms. The strip is
        /// hidden once no tabs are left. The cast relies on the form's Tag holding a TabPage, which
        /// holds because this handler is attached only after that Tag is set.
        /// </summary>
        private void ActiveMdiChild_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((sender as Form).Tag as TabPage).Dispose();
            if (tabForms.TabCount == 0)
            {
                tabForms.Visible = false;
            }
        }

        /// <summary>
        /// Resets every tab to the normal Control and Black colours, then marks the selected tab
        /// with Desktop and White. If the selected tab is linked to a form that is not active, that
        /// form is activated.
        /// </summary>
        private void tabForms_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < tabForms.TabPages.Count; i++)
                {
                    tabForms.TabPages[i].BackColor = SystemColors.Control;
                    tabForms.TabPages[i].ForeColor = Color.Black;
                }

                if (tabForms.SelectedTab != null && tabForms.SelectedTab.Tag != null)
                {
                    // Mono raises MdiChildActivate again when the active child is selected, and
                    // that handler selects this tab before it records it: only switch windows.
                    if (tabForms.SelectedTab.Tag != ActiveMdiChild)
                        (tabForms.SelectedTab.Tag as Form).Select();
                    // The highlight is applied after the reset loop, so only the selected tab
                    // keeps it.
                    tabForms.SelectedTab.BackColor = SystemColors.Desktop;
                    tabForms.SelectedTab.ForeColor = Color.White;
                }


            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "MainForm");
            }
        }

        /// <summary>
        /// Switches all watch lists between filling the MDI area and a normal maximised window,
        /// using the button text as the state. The text is read once before the loop, so every
        /// watch list gets the same action even though the text changes inside the loop.
        /// </summary>
        private void btnMaximise_Click(object sender, EventArgs e)
        {
            try
            {

                var Status = btnMaximise.Text;

                foreach (Form frm in MdiChildren)
                {

                    if (frm.Name == "frmWatchList")
                    {
                        if (Status == "N")
                        {
                            // With state "N", the window is docked to fill the area and the button
                            // changes to "M" with the minimise image.
                            frm.Dock = DockStyle.Fill;
                            btnMaximise.Text = "M";
                            btnMaximise.BackgroundImage = Properties.Resources.minimize;
                            btnMaximise.BackgroundImageLayout = ImageLayout.Zoom;
                        }
                        else
                        {
                            // In any other state the window is undocked, maximised and given a
                            // sizable border, and the button goes back to "N".
                            frm.Dock = DockStyle.None;
                            frm.WindowState = FormWindowState.Maximized;
                            frm.FormBorderStyle = FormBorderStyle.Sizable;
                            btnMaximise.Text = "N";
                            btnMaximise.BackgroundImage = Properties.Resources.FullScreen24;
                            btnMaximise.BackgroundImageLayout = ImageLayout.Zoom;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "MainForm");
            }

        }

        /// <summary>
        /// Switches the menu, icon toolbar and status strip to the system renderer.
        /// </summary>
        private void MenuSystem_Click(object sender, EventArgs e)
        {
            MainMenu.RenderMode = ToolStripRenderMode.System;
            toolBarIcons.RenderMode = ToolStripRenderMode.System;
            statusStrip.RenderMode = ToolStripRenderMode.System;

        }

        /// <summary>
        /// Switches only the menu and status strip to the professional renderer. The icon toolbar
        /// keeps whatever renderer it had.
        /// </summary>
        private void MenuXp_Click(object sender, EventArgs e)
        {
            MainMenu.RenderMode = ToolStripRenderMode.Professional;
            statusStrip.RenderMode = ToolStripRenderMode.Professional;

        }
        /// <summary>
        /// The menu item runs the same save as the toolbar button.
        /// </summary>
        private void MenuSaveWorkspace_Click(object sender, EventArgs e)
        {
            btnSaveWorkSpace_Click(sender, e);
        }

        private void btnSaveWorkSpace_Click(object sender, EventArgs e)
        {
            // Every watch list of the user is first marked closed. The open windows then save
            // their own state and mark themselves open, so they are the ones opened next time.
            string sql = "update WatchList_Master set isopen='0' WHERE USER_ID='" + EscapeSqlLiteral(userId) + "'";
            // This update has to run before the loop, because the loop is what marks the open
            // windows open again.
            objDataClass.ExecuteScalarQuery("", null, sql);
            // Watch lists save their workspace and orders windows save their grid layout. Other
            // child windows are not saved.
            foreach (Form frm in MdiChildren)
            {
                if (frm.Name == "frmWatchList")
                {

                    ((frmWatchList)frm).SaveWorkSpace();
                }
                else if (frm.Name == "frmOrders")
                {
                    ((frmOrders)frm).SaveGridLayout();
                }
            }


            // The main form's own workspace is saved last, after its children. This handler has no
            // try/catch, so an exception from the query or from any save reaches the caller.
            SaveWorkSpace();
        }

        /// <summary>
        /// Opens the alert window only while connected, and keeps a single instance. frmExist
        /// becomes 1 when an open alert window is found and focused. Otherwise a new window is
        /// created with a reference to this form.
        /// </summary>
        private void btnAlert_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsConnected)
                {
                    var frmExist = 0;
                    foreach (Form frm in MdiChildren)
                    {
                        if (frm.Name == "frmAlert")
                        {
                            frmExist = 1;
                            frm.Focus();
                            break;
                        }
                    }

                    if (frmExist == 0)
                    {

                        frmAlert frmAlertForm = new frmAlert();
                        frmAlertForm.objMainForm = this;
                        frmAlertForm.MdiParent = this;
                        frmAlertForm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the form name.
                GenerateLog(ex.ToString(), "MainForm");
            }
        }

    }
}
