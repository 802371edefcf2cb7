/*
 * Keeps a map from symbol id to data-table row, opens or focuses watch list child windows,
 * switches the menus and status labels between connected and disconnected, keeps a short rolling
 * message log, forwards order messages to the hub and loads the lookup and order tables from one
 * SQL batch. On close, the user picks between saving the workspace, not saving it, or cancelling.
 * After a save or no-save choice, the connections and helper processes are shut down and the UI
 * thread's message loop ends. SaveWorkSpace writes per-user settings under HKLM (order grid
 * layout, alerts, watch list subkeys, main window state) and stores one watch list's layout in the
 * workspace table. dtWatchList is the shared record of each watch list's layout, filled from the
 * open child forms and read back by the save steps.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using System.Diagnostics;
using System.Net;
using Microsoft.Win32;
using System.Net.Mime;
using Font = System.Drawing.Font;
using SystemColors = System.Drawing.SystemColors;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using System.Media;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using unvell.ReoGrid;
#endregion

namespace Exchange
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Records which data-table row holds a symbol; adding an id that is already present throws
        /// from the underlying Add, so callers must delete an entry before re-adding it.
        /// </summary>
        public void AddSymbolinHt(int Symbolid, int DataTableRecordNo)
        {
            htSymbols.Add(Symbolid, DataTableRecordNo);
        }
        /// <summary>
        /// Does nothing when the map was never created, and removes only an id whose lookup returns
        /// a non-null entry, so unknown ids are ignored.
        /// </summary>
        public void DeleteSymbolinHt(int Symbolid)
        {
            if (htSymbols == null)
            {
                return;
            }
            if (htSymbols[Symbolid] != null)
            {
                htSymbols.Remove(Symbolid);
            }
        }

        /// <summary>
        /// Returns -1 when the map is missing or the id has no entry, otherwise the stored row
        /// number converted through its string form; for example, with 17 mapped to 4 the call for
        /// 17 gives 4 and the call for 99 gives -1, so callers must test for -1 before indexing a
        /// row.
        /// </summary>
        public int GetDTRecordNoFromHt(int Symbolid)
        {
            if (htSymbols == null)
            {
                return -1;
            }
            if (htSymbols[Symbolid] == null)
            {
                return -1;
            }
            return Convert.ToInt32(htSymbols[Symbolid].ToString());
        }
        /// <summary>
        /// ConnectToServer and SendDataToExcel each run on their own thread-pool task, so neither
        /// blocks the UI thread and neither waits for the other; no order between them is
        /// guaranteed.
        /// </summary>
        private void InitializeConnection()
        {
            Task.Run(() =>
            {
                ConnectToServer();
            });
            Task.Run(() =>
            {
                SendDataToExcel();
            });
        }
        /// <summary>
        /// The sender's text is the watch list name: an already open list with that name, compared
        /// case-insensitively, is focused and its tab highlighted; otherwise a new list window is
        /// created.
        /// </summary>
        public void mnuWatchList_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Form childForm in this.MdiChildren)
                {
                    // Only children whose Name is "frmWatchList" are cast, so other MDI children
                    // never reach the cast.
                    if (childForm.Name == "frmWatchList" && string.Equals(((frmWatchList)childForm).MYFormName, sender.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        childForm.Focus();
                        // Every tab whose caption matches the name is selected and recoloured; the
                        // colours of other tabs are left as they are.
                        foreach (TabPage rt in tabForms.TabPages)
                        {
                            if (string.Equals(rt.Text, sender.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                tabForms.SelectedTab = rt;
                                tabForms.SelectedTab.BackColor = SystemColors.Desktop;
                                tabForms.SelectedTab.ForeColor = Color.White;
                            }
                        }
                        // Leaving here keeps a second window with the same name from being opened.
                        return;
                    }
                }
                // Text, WatchListName and MYFormName all get the upper-cased name, so "gold" and
                // "GOLD" lead to the same window; MYFormName is what the lookup above and
                // SaveWorkSpace match against.
                frmWatchList wl = new frmWatchList()
                {
                    Text = sender.ToString().ToUpper(),
                    WatchListName = sender.ToString().ToUpper(),
                    MYFormName = sender.ToString().ToUpper(),
                    MdiParent = this,
                    objMainForm = this,
                    Dock = DockStyle.Fill
                };
                wl.Show();
                // After a new list opens, only the None arrangement stays checked; SaveWorkSpace
                // later stores these five check states as the Main_* flags.
                this.MenuNone.Checked = true;
                this.MenuTileHorizontal.Checked = false; this.MenuTileVertical.Checked = false;
                this.menuMaximiseAll.Checked = false; this.MenuCascade.Checked = false;
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the menu click never raises an error to
                // the user.
                GenerateLog(ex.ToString(), "MainForm");
            }
        }

        private void TimerDateTime_Tick(object sender, EventArgs e)
        {
            // Each tick starts PingServerTime on the thread pool and does not wait for it, so a
            // ping slower than the timer interval runs alongside the next one.
            Task.Run(() => { PingServerTime(); });
        }

        /// <summary>
        /// Reachability is probed by opening an HTTP read of the root of ClientServerIpAddress; any
        /// exception, such as a refused connection or an error status, counts as down, and
        /// InternetUp is set to the same value that is returned.
        /// </summary>
        public bool CheckInternetConnection()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    using (client.OpenRead("http://" + ClientServerIpAddress))
                    {
                        InternetUp = true;
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                InternetUp = false;
                return false;
            }
        }


        /// <summary>
        /// A prefix test: the trimmed main string is cut by objDataClass.SubString from position 0
        /// to the trimmed length of CompareWith, and the result is compared with the trimmed
        /// CompareWith.
        /// </summary>
        private bool CompareString(string MainString, string CompareWith)
        {
            if (objDataClass.SubString(MainString.Trim(), 0, CompareWith.Trim().Length) == CompareWith.Trim())
                return true;
            else
                return false;
        }
        /// <summary>
        /// Runs as async void, so callers cannot await it, and the empty catch hides any failure.
        /// It waits 100 ms, stops the connection, and gives the stop five seconds before
        /// DisposeSafe.
        /// </summary>
        private async void CloseAllConnection()
        {
            try
            {
                await Task.Delay(100);
                if (connection != null)
                {
                    connection.Stop();
                    await Task.Delay(5000);
                    connection.DisposeSafe();
                }
                // Every running process with this name is killed and waited on before its handle
                // is disposed, so none is left when the loop ends.
                foreach (Process p in Process.GetProcessesByName("MelsaTix"))
                {
                    p.Kill();
                    p.WaitForExit();
                    p.Dispose();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// One switch for every menu and toolbar button that needs a live session. True enables
        /// them, shows the green status text and the connected label, and hides the disconnected
        /// one. False does the reverse with red text.
        /// </summary>
        private void ToggleEnable(bool Flag)
        {
            try
            {
                MenuView.Enabled = Flag; MenuTools.Enabled = Flag; MenuReports.Enabled = Flag;
                MenuWatchList.Enabled = Flag; menuWindow.Enabled = Flag; MenuHelp.Enabled = Flag;
                MenuFileWatchList.Enabled = Flag; menuDeleteAll.Enabled = Flag; btnNewWatchlist.Enabled = Flag;
                btnRename.Enabled = Flag; btnAddChart.Enabled = Flag;
                btnAlert.Enabled = Flag; btnDeletewatchlist.Enabled = Flag; btnRemoveWatchListHeader.Enabled = Flag;
                btnClientClient.Enabled = Flag; MenuStyle.Enabled = Flag;
                btnMaximise.Enabled = Flag; MenuSaveWorkspace.Enabled = Flag;
                btnSaveWorkspace.Enabled = Flag; lblMsg.ForeColor = Color.White;
                
                btnReconnect.Enabled = Flag;
                reConnectToolStripMenuItem.Enabled = Flag; 
                // Only the status labels differ between the two states; all the Enabled properties
                // above already follow Flag.
                if (Flag == true)
                {
                    lblDisc.Visible = false;
                    lblMsg.Text = "       Pswd      ";
                    lblMsg.BackColor = Color.Green;
                    lblMsg.ForeColor = Color.White;
                    lblConnected.Visible = true;                    
                }
                else
                {
                    lblMsg.Text = "     No Pswd     ";
                    lblMsg.BackColor = Color.Red;
                    lblMsg.ForeColor = Color.White;
                    lblConnected.Visible = false;
                    lblDisc.Visible = true;
                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "MainForm");
            }
        }
        /// <summary>
        /// Keeps dtMessage newest-first and capped: at 25 or more rows the row at index 24 is
        /// dropped before the new row goes in at index 0, so a full table of 25 stays at 25.
        /// </summary>
        private void UpdateStatusBar(string msg)
        {
            try
            {
                // NewRow takes the dtMessage schema, so the dtTime and Message columns must
                // already exist or the assignments throw into the catch below.
                DataRow r = dtMessage.NewRow();
                r["dtTime"] = System.DateTime.Now;
                r["Message"] = msg;
                if (dtMessage.Rows.Count >= 25) { dtMessage.Rows.RemoveAt(24); }
                dtMessage.Rows.InsertAt(r, 0);
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "MainForm");
            }
        }
        /// <summary>
        /// Hands an order message (ADD TRADE..., CANCEL TRADE...) to the exchange hub.
        /// </summary>
        public void Send_Data(string msg)
        {
            try
            {
                // Exceptions thrown by Invoke are logged under "Send_Data" and not rethrown, so
                // the caller gets no sign that the message was not handed over.
                _hub.Invoke("Send_Data", msg);
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "Send_Data");
            }
        }

        /// <summary>
        /// Fills the exchanges, symbol groups, the symbols of the user's subscribed exchanges, the
        /// user's clients and the user's orders, in that order, from one batch.
        /// </summary>
        private void FillOrderTables()
        {
            try
            {
                // The five SELECTs return five result sets that Fill maps, in order, onto the five
                // tables passed below; reordering either list puts rows into the wrong table.
                using (System.Data.SqlClient.SqlConnection db = new System.Data.SqlClient.SqlConnection(objDataClass.ConnectionString()))
                using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter("SELECT Exchange_Id ExchangeId, Exchange_Name ExchangeName FROM Exchange_Master; "
                    + "SELECT GroupId, GroupName, RateIncrementby FROM SymbolGroup_Master; "
                    + "SELECT A.Symbol_id ItemId, A.Symbol_Name ItemName, A.Exchange_Id ExchangeId, A.Group_Id GroupId FROM Symbol_Master A JOIN ExchangeRights_Master B ON A.Exchange_Id=B.Exchange_Id WHERE B.Rights=1 AND B.user_id=@UserId; "
                    + "SELECT ClientClientId, ClientClientName FROM ClientClient_Master WHERE user_id=@UserId; "
                    + "SELECT T.*, ISNULL(C.ClientClientName,'') ClientClientName, S.Symbol_Name ItemName FROM Trade_Master T JOIN Symbol_Master S ON S.Symbol_id=T.ItemId LEFT JOIN ClientClient_Master C ON C.ClientClientId=T.ClientClientId WHERE T.user_id=@UserId", db))
                {
                    // The one @UserId parameter serves the three queries that are restricted to
                    // the user's rights, clients and trades.
                    da.SelectCommand.Parameters.AddWithValue("@UserId", userId);
                    // Ignore drops result columns that the target tables do not define, instead of
                    // adding them, so each table keeps the schema it already has.
                    da.MissingSchemaAction = MissingSchemaAction.Ignore;
                    // Start record 0 with max records 0 means every row of every result set is
                    // read.
                    da.Fill(0, 0, dtExchangeMaster, dtItemGroup, dtItem, dtClientClient, dtTrade);
                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "MainForm");
            }
        }

        /// <summary>
        /// Opens the name dialog modally and passes this form in, so the dialog can call back into
        /// the main form.
        /// </summary>
        private void tlbNewWatchlist_Click(object sender, EventArgs e)
        {
            frmWatchListName frm = new frmWatchListName()
            {
                objMainForm = this
            };
            frm.ShowDialog();
        }

        /// <summary>
        /// Doubling single quotes lets a value sit inside a T-SQL quoted literal, for example A'B
        /// becomes A''B; null becomes an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Cancel keeps the window open. No marks the workspace unsaved. Yes runs the save. Every
        /// path except Cancel then shuts down and exits the thread.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // A throwaway TopMost form owns the prompt so that it appears above other windows.
                Form fm = new Form
                {
                    TopMost = true
                };
                DialogResult Ret = MessageBox.Show(fm, "Do you want to save workspace", Program.SoftwareName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (Ret == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                // Each open watch list runs its SaveWorkSpace_RemoveGroup before the per-user key
                // is marked "No"; SaveWorkSpace later writes "Yes" to the same value.
                if (Ret == DialogResult.No)
                {
                    foreach (Form childForm in this.MdiChildren)
                    {
                        if (childForm.Name == "frmWatchList")
                        {
                            ((frmWatchList)childForm).SaveWorkSpace_RemoveGroup();
                        }
                    }
                    // OpenSubKey with true asks for write access, and a missing key is created so
                    // that SetValue always has a key to write to.
                    KeyMDIValue = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\MelsaTix\WatchList\Users\" + Program.UserId, true);
                    if (KeyMDIValue == null)
                    {
                        KeyMDIValue = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"software\MelsaTix\WatchList\Users\" + Program.UserId);
                    }
                    KeyMDIValue.SetValue("Main_WorkSapceSave", "No");
                }
                if (Ret == DialogResult.Yes)
                {
                    // The same save as the toolbar's Save W.Space.
                    btnSaveWorkSpace_Click(sender, e);
                }
                // The login form is closed before the shutdown starts.
                if (objServerLogin != null) { objServerLogin.Close(); } 
                // CloseAllConnection is async void, so this task ends at its first await; the
                // close goes on without waiting for the stop, the 5 s delay or the dispose.
                Task.Run(() =>
                {
                    CloseAllConnection();
                });                
                // Unlike the connection shutdown, processes with this name are killed
                // synchronously on the closing thread, and each is waited for before its handle is
                // disposed.
                foreach (Process p in Process.GetProcessesByName("TimeSell"))
                {
                    p.Kill();
                    p.WaitForExit();
                    p.Dispose();
                }                
                // Ends the message loop of this thread instead of exiting the whole process.
                Application.ExitThread();
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "MainForm");
                // Also called on failure, so the form still closes when saving or shutting down
                // throws.
                Application.ExitThread();
            }
        }
        /// <summary>
        /// Runs in a fixed order: order grid settings, the selected watch list's layout (into the
        /// database and dtWatchList), every open list's bounds, the alert subkeys, the watch list
        /// subkeys, and the main window values. One try wraps it all, so an exception stops the
        /// remaining steps while earlier registry writes stay.
        /// </summary>
        private void SaveWorkSpace()
        {
            try
            {
                // The order settings and the database write for the selected list run only when
                // dtOrdersSetting has a row, and only row 0 is read.
                if (dtOrdersSetting.Rows.Count > 0)
                {
                    RegistryKey KeyOrder = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\MelsaTix\Trade\Users\" + Program.UserId, true);
                    if (KeyOrder == null)
                    {
                        KeyOrder = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"software\MelsaTix\Trade\Users\" + Program.UserId);
                    }

                    string SYMBOLS = "";
                    string SYMBOLS_Width = "";
                    string SYMBOLS_Position = "";
                    string strHeaderName = "";
                    // Only the first dtWatchList row whose name equals the selected list's
                    // MYFormName is handled, because of the break at the end of the match.
                    for (int i = 0; i < dtWatchList.Rows.Count; i++)
                    {
                        // objWatchList is the list of the last order; it is null until an order
                        // window has been opened from a list.
                        if (objWatchList != null && dtWatchList.Rows[i]["WatchListName"].ToString() == objWatchList.MYFormName)
                        {
                            for (int j = 0; j < objWatchList.gridWatchList.Columns.Count; j++)
                            {
                                string columnName = objWatchList.gridWatchList.Columns[j].Name;
                                // dtWatchList must have a "<column name>_Width" and a "<column
                                // name>_Position" column for every grid column, or the assignment
                                // throws and the save stops.
                                dtWatchList.Rows[i][columnName + "_Width"] = objWatchList.gridWatchList.Columns[j].Width;
                                dtWatchList.Rows[i][columnName + "_Position"] = objWatchList.gridWatchList.Columns[j].DisplayIndex;

                                // Header texts, widths and display positions are joined in the
                                // same column order with a trailing comma; for widths 80, 60 and
                                // 100 this gives "80,60,100,", trimmed below to "80,60,100".
                                strHeaderName = strHeaderName + objWatchList.gridWatchList.Columns[j].Text + ",";
                                SYMBOLS_Width = SYMBOLS_Width + objWatchList.gridWatchList.Columns[j].Width + ",";
                                SYMBOLS_Position = SYMBOLS_Position + objWatchList.gridWatchList.Columns[j].DisplayIndex + ",";
                            }

                            for (int j = 0; j < objWatchList.gridWatchList.Items.Count; j++)
                            {
                                string ItemName = objWatchList.gridWatchList.Items[j].Name;
                                SYMBOLS = SYMBOLS + ItemName.Substring(3, ItemName.Length - 3) + ",";
                            }
                            // The database write needs at least one grid column; with none, the
                            // three lists stay empty and only the dtWatchList row is updated.
                            if (!string.IsNullOrEmpty(strHeaderName) && !string.IsNullOrEmpty(SYMBOLS_Position) && !string.IsNullOrEmpty(SYMBOLS_Width))
                            {
                                SYMBOLS_Position = SYMBOLS_Position.Substring(0, SYMBOLS_Position.Length - 1);
                                strHeaderName = strHeaderName.Substring(0, strHeaderName.Length - 1);
                                SYMBOLS_Width = SYMBOLS_Width.Substring(0, SYMBOLS_Width.Length - 1);

                                // The batch finds the list's id by name and user. When the id is
                                // above 0, it updates that user's workspace row or inserts one;
                                // when no list is found, the id stays 0 and nothing is written.
                                // Text values pass through EscapeSqlLiteral, while the numbers and
                                // joined lists are concatenated as they are. W_Header comes from
                                // the main form's ControlBox: "No" when it is shown.
                                string strSql = " DECLARE @WatchList_id int=0; SELECT @WatchList_id=Watchlist FROM WatchList_Master WHERE WatchList_name='" + EscapeSqlLiteral(this.objWatchList.MYFormName) + "' AND USER_ID='" + EscapeSqlLiteral(userId) + "'\r\n" +
                                    "                                    if(@WatchList_id>0)\r\n" +
                                    "                                    BEGIN\r\n" +
                                    "                                            IF EXISTS(SELECT 1 FROM workspace WHERE WatchList_ID=@WatchList_id AND Created_By='" + EscapeSqlLiteral(userId) + "')\r\n" +
                                    "                                            BEGIN\r\n" +
                                    "                                                UPDATE workspace SET W_Visible='Yes',W_Header='" + (this.ControlBox == true ? "No" : "Yes") + "',W_Left='" + this.objWatchList.Left + "',W_Top='" + this.objWatchList.Top + "',W_Width='" + this.objWatchList.Width + "',W_Height='" + this.objWatchList.Height + "',Symbol_Width='" + SYMBOLS_Width + "',Symbol_Position='" + SYMBOLS_Position + "',Created_On=GETDATE(),header_name='" + EscapeSqlLiteral(strHeaderName) + "' WHERE WatchList_ID=@WatchList_id AND Created_By='" + EscapeSqlLiteral(userId) + "';\r\n" +
                                    "                                            END\r\n" +
                                    "                                            ELSE\r\n" +
                                    "                                            BEGIN\r\n" +
                                    "                                                INSERT INTO workspace (Symbol_Width,Symbol_Position,header_name,WatchList_ID,Created_By,Created_On,W_Visible,W_Header,W_Left,W_Top,W_Width,W_Height)\r\n" +
                                    "                                                    VALUES ('" + SYMBOLS_Width + "','" + SYMBOLS_Position + "','" + EscapeSqlLiteral(strHeaderName) + "',@WatchList_id,'" + EscapeSqlLiteral(userId) + "',GETDATE(),'Yes','" + (this.ControlBox == true ? "No" : "Yes") + "','" + this.objWatchList.Left + "','" + this.objWatchList.Top + "','" + this.objWatchList.Width + "','" + this.objWatchList.Height + "');\r\n" +
                                    "                                            END\r\n" +
                                    "                                    END ";

                                objDataClass.ExecuteUpdateQuery("", null, strSql);
                            }
                            // The same bounds are mirrored into dtWatchList. W_Header is only ever
                            // set to "No" here, never back to "Yes".
                            dtWatchList.Rows[i]["W_Visible"] = "Yes";
                            dtWatchList.Rows[i]["W_Left"] = objWatchList.Left;
                            dtWatchList.Rows[i]["W_Top"] = objWatchList.Top;
                            dtWatchList.Rows[i]["W_Width"] = objWatchList.Width;
                            dtWatchList.Rows[i]["W_Height"] = objWatchList.Height;
                            if (this.ControlBox == false)
                            {
                                dtWatchList.Rows[i]["W_Header"] = "No";
                            }
                            break;
                        }
                    }

                    // The order window's colours, grid flag, font and size are copied from row 0
                    // as strings, one registry value per setting.
                    KeyOrder.SetValue("OrderBuyColor", dtOrdersSetting.Rows[0]["BuyColor"].ToString());
                    KeyOrder.SetValue("OrderSellColor", dtOrdersSetting.Rows[0]["SellColor"].ToString());
                    KeyOrder.SetValue("OrderCancelColor", dtOrdersSetting.Rows[0]["CancelColor"].ToString());
                    KeyOrder.SetValue("OrderHighlightColor", dtOrdersSetting.Rows[0]["HighlightColor"].ToString());
                    KeyOrder.SetValue("OrderGridColor", dtOrdersSetting.Rows[0]["GridColor"].ToString());
                    KeyOrder.SetValue("OrderBackColor", dtOrdersSetting.Rows[0]["BackColor"].ToString());
                    KeyOrder.SetValue("OrderForeColor", dtOrdersSetting.Rows[0]["ForeColor"].ToString());
                    KeyOrder.SetValue("OrderShowGrid", dtOrdersSetting.Rows[0]["ShowGrid"].ToString());
                    KeyOrder.SetValue("OrderFontName", dtOrdersSetting.Rows[0]["FontName"].ToString());
                    KeyOrder.SetValue("OrderFontSize", dtOrdersSetting.Rows[0]["FontSize"].ToString());
                    KeyOrder.SetValue("OrderFontBold", dtOrdersSetting.Rows[0]["FontBold"].ToString());
                    KeyOrder.SetValue("OrderForm_Width", dtOrdersSetting.Rows[0]["Form_Width"].ToString());
                    KeyOrder.SetValue("OrderForm_Height", dtOrdersSetting.Rows[0]["Form_Height"].ToString());

                    // One width value per order grid column; each name here must exist as a column
                    // in dtOrdersSetting or the indexer throws.
                    KeyOrder.SetValue("ColOrderNo_Width", dtOrdersSetting.Rows[0]["ColOrderNo_Width"].ToString());
                    KeyOrder.SetValue("ColOrder_dt_Width", dtOrdersSetting.Rows[0]["ColOrder_dt_Width"].ToString());
                    KeyOrder.SetValue("ColOrder_Time_Width", dtOrdersSetting.Rows[0]["ColOrder_Time_Width"].ToString());
                    KeyOrder.SetValue("ColOrder_ex_dt_Width", dtOrdersSetting.Rows[0]["ColOrder_ex_dt_Width"].ToString());
                    KeyOrder.SetValue("ColOrder_ex_Time_Width", dtOrdersSetting.Rows[0]["ColOrder_ex_Time_Width"].ToString());
                    KeyOrder.SetValue("ColClientClientId_Width", dtOrdersSetting.Rows[0]["ColClientClientId_Width"].ToString());
                    KeyOrder.SetValue("ColClientClientName_Width", dtOrdersSetting.Rows[0]["ColClientClientName_Width"].ToString());
                    KeyOrder.SetValue("ColItemId_Width", dtOrdersSetting.Rows[0]["ColItemId_Width"].ToString());
                    KeyOrder.SetValue("ColItemName_Width", dtOrdersSetting.Rows[0]["ColItemName_Width"].ToString());
                    KeyOrder.SetValue("ColRate_Width", dtOrdersSetting.Rows[0]["ColRate_Width"].ToString());
                    KeyOrder.SetValue("ColQty_Width", dtOrdersSetting.Rows[0]["ColQty_Width"].ToString());
                    KeyOrder.SetValue("ColProcess_qty_Width", dtOrdersSetting.Rows[0]["ColProcess_qty_Width"].ToString());
                    KeyOrder.SetValue("ColBalqty_Width", dtOrdersSetting.Rows[0]["ColBalqty_Width"].ToString());
                    KeyOrder.SetValue("ColAmount_Width", dtOrdersSetting.Rows[0]["ColAmount_Width"].ToString());
                    KeyOrder.SetValue("ColProcessAmt_Width", dtOrdersSetting.Rows[0]["ColProcessAmt_Width"].ToString());
                    KeyOrder.SetValue("ColTrade_type_Width", dtOrdersSetting.Rows[0]["ColTrade_type_Width"].ToString());
                    KeyOrder.SetValue("ColProcessed_Width", dtOrdersSetting.Rows[0]["ColProcessed_Width"].ToString());
                    KeyOrder.SetValue("ColCancel_Width", dtOrdersSetting.Rows[0]["ColCancel_Width"].ToString());
                    KeyOrder.SetValue("ColValidity_Width", dtOrdersSetting.Rows[0]["ColValidity_Width"].ToString());
                    KeyOrder.SetValue("ColLot_type_Width", dtOrdersSetting.Rows[0]["ColLot_type_Width"].ToString());
                    KeyOrder.SetValue("ColCurr_Width", dtOrdersSetting.Rows[0]["ColCurr_Width"].ToString());
                    KeyOrder.SetValue("ColRemarks_Width", dtOrdersSetting.Rows[0]["ColRemarks_Width"].ToString());

                    // Display positions use the same column names with a _Position suffix, so the
                    // grid's order can be restored with its widths.
                    KeyOrder.SetValue("ColOrderNo_Position", dtOrdersSetting.Rows[0]["ColOrderNo_Position"].ToString());
                    KeyOrder.SetValue("ColOrder_dt_Position", dtOrdersSetting.Rows[0]["ColOrder_dt_Position"].ToString());
                    KeyOrder.SetValue("ColOrder_Time_Position", dtOrdersSetting.Rows[0]["ColOrder_Time_Position"].ToString());
                    KeyOrder.SetValue("ColOrder_ex_dt_Position", dtOrdersSetting.Rows[0]["ColOrder_ex_dt_Position"].ToString());
                    KeyOrder.SetValue("ColOrder_ex_Time_Position", dtOrdersSetting.Rows[0]["ColOrder_ex_Time_Position"].ToString());
                    KeyOrder.SetValue("ColClientClientId_Position", dtOrdersSetting.Rows[0]["ColClientClientId_Position"].ToString());
                    KeyOrder.SetValue("ColClientClientName_Position", dtOrdersSetting.Rows[0]["ColClientClientName_Position"].ToString());
                    KeyOrder.SetValue("ColItemId_Position", dtOrdersSetting.Rows[0]["ColItemId_Position"].ToString());
                    KeyOrder.SetValue("ColItemName_Position", dtOrdersSetting.Rows[0]["ColItemName_Position"].ToString());
                    KeyOrder.SetValue("ColRate_Position", dtOrdersSetting.Rows[0]["ColRate_Position"].ToString());
                    KeyOrder.SetValue("ColQty_Position", dtOrdersSetting.Rows[0]["ColQty_Position"].ToString());
                    KeyOrder.SetValue("ColProcess_qty_Position", dtOrdersSetting.Rows[0]["ColProcess_qty_Position"].ToString());
                    KeyOrder.SetValue("ColBalqty_Position", dtOrdersSetting.Rows[0]["ColBalqty_Position"].ToString());
                    KeyOrder.SetValue("ColAmount_Position", dtOrdersSetting.Rows[0]["ColAmount_Position"].ToString());
                    KeyOrder.SetValue("ColProcessAmt_Position", dtOrdersSetting.Rows[0]["ColProcessAmt_Position"].ToString());
                    KeyOrder.SetValue("ColTrade_type_Position", dtOrdersSetting.Rows[0]["ColTrade_type_Position"].ToString());
                    KeyOrder.SetValue("ColProcessed_Position", dtOrdersSetting.Rows[0]["ColProcessed_Position"].ToString());
                    KeyOrder.SetValue("ColCancel_Position", dtOrdersSetting.Rows[0]["ColCancel_Position"].ToString());
                    KeyOrder.SetValue("ColValidity_Position", dtOrdersSetting.Rows[0]["ColValidity_Position"].ToString());
                    KeyOrder.SetValue("ColLot_type_Position", dtOrdersSetting.Rows[0]["ColLot_type_Position"].ToString());
                    KeyOrder.SetValue("ColCurr_Position", dtOrdersSetting.Rows[0]["ColCurr_Position"].ToString());
                    KeyOrder.SetValue("ColRemarks_Position", dtOrdersSetting.Rows[0]["ColRemarks_Position"].ToString());
                }

                // Each open watch list child updates only the first dtWatchList row with its name;
                // other child forms match no row and are skipped.
                foreach (Form childForm in this.MdiChildren)
                {
                    if (dtWatchList.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtWatchList.Rows.Count; i++)
                        {
                            if (childForm.Name == "frmWatchList" && dtWatchList.Rows[i]["WatchListName"].ToString() == ((frmWatchList)childForm).MYFormName)
                            {
                                dtWatchList.Rows[i]["W_Visible"] = "Yes";
                                dtWatchList.Rows[i]["W_Left"] = childForm.Left;
                                dtWatchList.Rows[i]["W_Top"] = childForm.Top;
                                dtWatchList.Rows[i]["W_Width"] = childForm.Width;
                                dtWatchList.Rows[i]["W_Height"] = childForm.Height;
                                if (childForm.ControlBox == false)
                                {
                                    dtWatchList.Rows[i]["W_Header"] = "No";
                                }
                                break;
                            }
                        }
                    }
                }

                #region AlertSave

                // Existing alerts are removed by deleting the whole per-user alert tree, and each
                // alert is then written back as a subkey named by its AlertId, so an alert deleted
                // in the app is gone after the save.
                KeyAlert = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\MelsaTix\Alert\Users\" + Program.UserId, true);
                if (KeyAlert == null)
                {
                    Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"software\MelsaTix\Alert\Users\" + Program.UserId);
                }
                else
                {
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"software\MelsaTix\Alert\Users\" + Program.UserId);
                }


                // With no alerts left, an existing per-user alert key stays deleted after this
                // step.
                if (dtAlert.Rows.Count > 0)
                {
                    for (int i = 0; i < dtAlert.Rows.Count; i++)
                    {
                        // CreateSubKey opens a subkey that already exists, so two rows with the
                        // same AlertId write into one subkey and the later row's values win.
                        KeyAlert = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"software\MelsaTix\Alert\Users\" + Program.UserId + "\\" + dtAlert.Rows[i]["AlertId"].ToString());
                        KeyAlert.SetValue("ColAlertid", dtAlert.Rows[i]["AlertId"].ToString());
                        KeyAlert.SetValue("ColFieldName", dtAlert.Rows[i]["FieldName"].ToString());
                        KeyAlert.SetValue("ColItemId", dtAlert.Rows[i]["ItemId"].ToString());
                        KeyAlert.SetValue("ColItemName", dtAlert.Rows[i]["ItemName"].ToString());
                        KeyAlert.SetValue("ColHigh", dtAlert.Rows[i]["High"].ToString());
                        KeyAlert.SetValue("ColLow", dtAlert.Rows[i]["Low"].ToString());
                        KeyAlert.SetValue("ColCurrentVal", dtAlert.Rows[i]["CurrentVal"].ToString());
                        KeyAlert.SetValue("ColStatus", dtAlert.Rows[i]["Status"].ToString());
                        KeyAlert.SetValue("ColComments", dtAlert.Rows[i]["Comments"].ToString());
                        KeyAlert.SetValue("ColPopUpAlert", dtAlert.Rows[i]["PopUpAlert"].ToString());
                        KeyAlert.SetValue("ColAudioAlert", dtAlert.Rows[i]["AudioAlert"].ToString());
                        KeyAlert.SetValue("ColEmailAlert", dtAlert.Rows[i]["EmailAlert"].ToString());
                        KeyAlert.SetValue("ColQuoteAlert", dtAlert.Rows[i]["QuoteAlert"].ToString());
                        KeyAlert.SetValue("ColReArm", dtAlert.Rows[i]["ReArm"].ToString());
                        KeyAlert.SetValue("ColAudioAlertPath", dtAlert.Rows[i]["AudioAlertPath"].ToString());
                    }
                }

                // The watch list subkeys are rebuilt with one subkey per watch list name; the
                // DefaultSettings subkey of frmVisualSettings stays. The main window values below
                // are then written into the key.
                keyWatchListValue = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\MelsaTix\WatchList\Users\" + Program.UserId, true);
                if (keyWatchListValue == null)
                {
                    Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"software\MelsaTix\WatchList\Users\" + Program.UserId);
                }
                else
                {
                    foreach (string subKey in keyWatchListValue.GetSubKeyNames())
                    {
                        if (!subKey.Equals("DefaultSettings", StringComparison.OrdinalIgnoreCase)) { keyWatchListValue.DeleteSubKeyTree(subKey); }
                    }
                }



                // Each row gets an empty subkey named after its list, and rows with the same name
                // share one subkey.
                for (int i = 0; i < dtWatchList.Rows.Count; i++)
                {
                    keyWatchListValue = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"software\MelsaTix\WatchList\Users\" + Program.UserId + "\\" + dtWatchList.Rows[i]["WatchListName"].ToString());

                }

                // The per-user key is reopened writable because keyWatchListValue now points at
                // the last list subkey and not at the parent.
                KeyMDIValue = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\MelsaTix\WatchList\Users\" + Program.UserId, true);
                if (KeyMDIValue == null)
                {
                    KeyMDIValue = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"software\MelsaTix\WatchList\Users\" + Program.UserId);
                }
                // "Yes" here is the counterpart of the "No" written when the user closes without
                // saving.
                KeyMDIValue.SetValue("Main_WorkSapceSave", "Yes");

                // Visibility and check states are stored as the strings "Yes" and "No", not as
                // booleans.
                if (toolBarIcons.Visible == true) { KeyMDIValue.SetValue("Main_ToolBar", "Yes"); }
                else
                { KeyMDIValue.SetValue("Main_ToolBar", "No"); }
                // A watch list stores its MYFormName with type "WatchList", another child stores
                // its control Name with type "Other", and with no active child only
                // Main_ActiveWindow is written, as "No".
                if (this.ActiveMdiChild != null)
                {
                    if (this.ActiveMdiChild.Name == "frmWatchList")
                    {
                        KeyMDIValue.SetValue("Main_ActiveWindowType", "WatchList");
                        KeyMDIValue.SetValue("Main_ActiveWindow", ((frmWatchList)ActiveMdiChild).MYFormName);
                    }
                    else
                    {
                        KeyMDIValue.SetValue("Main_ActiveWindowType", "Other");
                        KeyMDIValue.SetValue("Main_ActiveWindow", ActiveMdiChild.Name);
                    }
                }
                else
                {
                    KeyMDIValue.SetValue("Main_ActiveWindow", "No");
                }
                if (statusStrip.Visible == true) { KeyMDIValue.SetValue("Main_StatusBar", "Yes"); }
                else
                { KeyMDIValue.SetValue("Main_StatusBar", "No"); }
                if (MenuMsgWindow.Checked == true) { KeyMDIValue.SetValue("Main_MsgWindow", "Yes"); }
                else
                { KeyMDIValue.SetValue("Main_MsgWindow", "No"); }
                if (menuMaximiseAll.Checked == true) { KeyMDIValue.SetValue("Main_MaximiseAll", "Yes"); }
                else
                { KeyMDIValue.SetValue("Main_MaximiseAll", "No"); }
                if (MenuCascade.Checked == true) { KeyMDIValue.SetValue("Main_Cascade", "Yes"); }
                else
                { KeyMDIValue.SetValue("Main_Cascade", "No"); }
                if (MenuTileHorizontal.Checked == true) { KeyMDIValue.SetValue("Main_TileHorizontal", "Yes"); }
                else
                { KeyMDIValue.SetValue("Main_TileHorizontal", "No"); }
                if (MenuTileVertical.Checked == true) { KeyMDIValue.SetValue("Main_TileVertical", "Yes"); }
                else
                { KeyMDIValue.SetValue("Main_TileVertical", "No"); }
                if (MenuNone.Checked == true) { KeyMDIValue.SetValue("Main_None", "Yes"); }
                else
                { KeyMDIValue.SetValue("Main_None", "No"); }
                // Size and position are stored as strings of the current bounds.
                KeyMDIValue.SetValue("MainMdi_Height", this.Height.ToString());
                KeyMDIValue.SetValue("MainMdi_Width", this.Width.ToString());
                KeyMDIValue.SetValue("MainMdi_Left", this.Left.ToString());
                KeyMDIValue.SetValue("MainMdi_Top", this.Top.ToString());
                #endregion
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so closing the form goes on even when the
                // save stops part way.
                GenerateLog(ex.ToString(), "MainForm");
            }
        }
    }
}
