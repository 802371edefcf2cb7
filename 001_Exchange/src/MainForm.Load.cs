/*
 * Runs the main window's startup. It reads a delimiter and the user's export flag from the
 * database and makes sure one alert window is open. If the settings registry key exists, it then
 * gives the in-memory tables for exchanges, items, trades, alerts, ticks, watch lists, messages,
 * order settings and workspace their columns and defaults, and fills alerts, order-grid settings
 * and the saved workspace from the user's registry subkeys. It reads the server address and port
 * and starts the connection, then restores the window bounds and bars, or falls back to a
 * maximised default. It opens the user's default or open watch lists, or a selection window when
 * none is marked, and last applies the saved arrangement and active watch list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography;
using System.Windows.Forms;
using Exchange.Transactions;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.Win32;
using System.Data.OleDb;
namespace Exchange
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Load handler that fills the form's shared tables and settings; every later step depends
        /// on the tables getting their columns here, so nothing that reads them should run before
        /// this handler finishes.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Both database reads run before the registry check below, so they happen even
                // when the settings key is missing and the load ends early; the nolock hint reads
                // delimiter_master without waiting on other transactions' locks.
                Delimeter = objDataClass.ExecuteScalarQuery("", null, "select delimiter from delimiter_master with(nolock)");
                // The user id has each single quote doubled before it is placed inside the SQL
                // literal, e.g. ab'c becomes 'ab''c'; isnull turns a null exportToExcel into 0,
                // which converts to false.
                allow_excel = Convert.ToBoolean(objDataClass.ExecuteScalarQuery("", null, "select top 1 isnull(exportToExcel,0)exportToExcel from user_master where user_id='" + Convert.ToString(Program.UserId).Replace("'", "''") + "';"));
                // Flag for whether an alert window already exists among the MDI children, so at
                // most one is created by this handler.
                int check_alert = 0;
                // Child windows are matched by their Name, not by type; the first match gets focus
                // and the search stops there.
                foreach (Form child_form in MdiChildren)
                {
                    if (child_form.Name == "frmAlert")
                    {
                        check_alert = 1;
                        child_form.Focus();
                        break;
                    }
                }
                // No existing alert window was found, so one is created with a back reference to
                // this form and shown inside it.
                if (check_alert == 0)
                {
                    frmAlert objAlert = new frmAlert();
                    objAlert.objMainForm = this;
                    objAlert.MdiParent = this;
                    objAlert.Show();
                }
                // The tab strip starts hidden; it is searched later by tab text when the active
                // watch list is restored.
                tabForms.Visible = false;
                // With auto generation off, binding dtMessage to this grid later adds no columns,
                // so only the columns already defined on the grid are shown.
                dgvMsg.AutoGenerateColumns = false;
                // Sorting is turned off on the fixed columns of the message, trade message and
                // news grids, so their rows stay in the order they were added.
                dgvMsg.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvMsg.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvTradeMsg.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvTradeMsg.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvTradeMsg.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvNews.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvNews.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                btnMaximise.BackgroundImage = Properties.Resources.minimize;
                btnMaximise.BackgroundImageLayout = ImageLayout.Zoom;
                // Machine-wide settings key that holds the server address and port read near the
                // end of the handler; it is stored in a field so it stays available after the
                // load.
                key = Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\settings");
                // Without the settings key the handler stops here: none of the tables below get
                // columns, no connection is started and no watch list opens.
                if (key == null)
                {
                    objDataClass.DisplayMessage("Update Server Settings first.");
                    return;
                }
                btnMaximise.ImageIndex = 0;
                // The signed-in user's id, name and password are copied from Program into this
                // form's fields for later use.
                userId = Program.UserId;
                UserName = Program.UserName;
                passwd = Program.password;
                string ExpireOn = string.Empty;
                // The expiry shown comes from Program when it has a non-empty value and from this
                // form's own LicenseExpireOn field otherwise.
                if (!string.IsNullOrEmpty(Program.LicenseExpireOn))
                {
                    ExpireOn = Program.LicenseExpireOn;
                }
                else
                {
                    ExpireOn = LicenseExpireOn;
                }
                lblExpireOn.Text = "Expire On :-" + ExpireOn;
                // ExchangeId and GroupId appear in several of these tables under the same names,
                // so item rows can be matched to their exchange and group by those columns.
                dtExchangeMaster.Columns.Add(new DataColumn("ExchangeId", typeof(int)));
                dtExchangeMaster.Columns.Add(new DataColumn("ExchangeName", typeof(string)));
                dtExchangeMaster.Columns.Add(new DataColumn("Curr", typeof(string)));
                dtItemGroup.Columns.Add(new DataColumn("GroupId", typeof(int)));
                dtItemGroup.Columns.Add(new DataColumn("GroupName", typeof(string)));
                dtItemGroup.Columns.Add(new DataColumn("Conversion", typeof(int)));
                dtItemGroup.Columns.Add(new DataColumn("Unit", typeof(string)));
                dtItemGroup.Columns.Add(new DataColumn("RateIncrementby", typeof(decimal)));
                dtItemGroup.Columns.Add(new DataColumn("QuotationUnit", typeof(int)));
                dtItemGroup.Columns.Add(new DataColumn("QuotationUnitMeasurement", typeof(string)));
                dtItem.Columns.Add(new DataColumn("ItemId", typeof(int)));
                dtItem.Columns.Add(new DataColumn("ItemName", typeof(string)));
                dtItem.Columns.Add(new DataColumn("ExchangeId", typeof(int)));
                dtItem.Columns.Add(new DataColumn("GroupId", typeof(int)));
                // Trade table schema; dtPendingTrade is cloned from it below, so any column added
                // here also appears in the pending table.
                dtTrade.Columns.Add(new DataColumn("Order_No", typeof(int)));
                dtTrade.Columns.Add(new DataColumn("Order_dt", typeof(DateTime)));
                dtTrade.Columns.Add(new DataColumn("Order_ex_dt", typeof(DateTime)));
                dtTrade.Columns.Add(new DataColumn("ClientClientId", typeof(int)));
                dtTrade.Columns.Add(new DataColumn("ClientClientName", typeof(string)));
                dtTrade.Columns.Add(new DataColumn("ItemId", typeof(int)));
                dtTrade.Columns.Add(new DataColumn("ItemName", typeof(string)));
                dtTrade.Columns.Add(new DataColumn("Rate", typeof(decimal)));
                dtTrade.Columns.Add(new DataColumn("Qty", typeof(int)));
                dtTrade.Columns.Add(new DataColumn("Conversion", typeof(int)));
                dtTrade.Columns.Add(new DataColumn("Process_Rate", typeof(decimal)));
                dtTrade.Columns.Add(new DataColumn("Process_Qty", typeof(int)));
                dtTrade.Columns.Add(new DataColumn("Balance_Qty", typeof(int)));
                dtTrade.Columns.Add(new DataColumn("Amount", typeof(decimal)));
                dtTrade.Columns.Add(new DataColumn("Processed_Amt", typeof(decimal)));
                dtTrade.Columns.Add(new DataColumn("Trade_Type", typeof(string)));
                dtTrade.Columns.Add(new DataColumn("Processed", typeof(string)));
                dtTrade.Columns.Add(new DataColumn("Cancel", typeof(string)));
                dtTrade.Columns.Add(new DataColumn("Validity", typeof(string)));
                dtTrade.Columns.Add(new DataColumn("Lot_type", typeof(string)));
                dtTrade.Columns.Add(new DataColumn("Curr", typeof(string)));
                dtTrade.Columns.Add(new DataColumn("Order_Type", typeof(string)));
                dtTrade.Columns.Add(new DataColumn("Remarks", typeof(string)));
                dtAlert.Columns.Add(new DataColumn("AlertId", typeof(int)));
                dtAlert.Columns.Add(new DataColumn("FieldName", typeof(string)));
                dtAlert.Columns.Add(new DataColumn("ItemId", typeof(int)));
                dtAlert.Columns.Add(new DataColumn("ItemName", typeof(string)));
                dtAlert.Columns.Add(new DataColumn("High", typeof(decimal)));
                dtAlert.Columns.Add(new DataColumn("Low", typeof(decimal)));
                dtAlert.Columns.Add(new DataColumn("CurrentVal", typeof(decimal)));
                dtAlert.Columns.Add(new DataColumn("Status", typeof(string)));
                dtAlert.Columns.Add(new DataColumn("Comments", typeof(string)));
                dtAlert.Columns.Add(new DataColumn("PopUpAlert", typeof(string)));
                dtAlert.Columns.Add(new DataColumn("AudioAlert", typeof(string)));
                dtAlert.Columns.Add(new DataColumn("EmailAlert", typeof(string)));
                dtAlert.Columns.Add(new DataColumn("QuoteAlert", typeof(string)));
                dtAlert.Columns.Add(new DataColumn("ReArm", typeof(string)));
                dtAlert.Columns.Add(new DataColumn("AudioAlertPath", typeof(string)));
                // Only these trade columns get defaults; the rest, such as Order_dt, Amount,
                // Trade_Type, Validity and Balance_Qty, start as DBNull in a new row until set.
                dtTrade.Columns["Order_No"].DefaultValue = 0;
                dtTrade.Columns["ClientClientId"].DefaultValue = 0;
                dtTrade.Columns["ClientClientName"].DefaultValue = "";
                dtTrade.Columns["ItemId"].DefaultValue = 0;
                dtTrade.Columns["ItemName"].DefaultValue = "";
                dtTrade.Columns["Rate"].DefaultValue = 0;
                dtTrade.Columns["Qty"].DefaultValue = 0;
                dtTrade.Columns["Process_Rate"].DefaultValue = 0;
                dtTrade.Columns["Process_Qty"].DefaultValue = 0;
                dtTrade.Columns["Cancel"].DefaultValue = "No";
                dtTrade.Columns["Curr"].DefaultValue = "";
                dtTrade.Columns["Order_Type"].DefaultValue = "";
                dtTrade.Columns["Remarks"].DefaultValue = "";
                // Cloned after the defaults are set, so the pending table gets the same columns
                // and the same default values, but no rows.
                dtPendingTrade = dtTrade.Clone();
                // dtQueueTrack below repeats these four tick columns after its bid and ask
                // columns, so a tick row's values can be copied across by column name.
                dtTicksData.Columns.Add(new DataColumn("lastQty", typeof(int)));
                dtTicksData.Columns.Add(new DataColumn("lastPrice", typeof(decimal)));
                dtTicksData.Columns.Add(new DataColumn("trade_type", typeof(string)));
                dtTicksData.Columns.Add(new DataColumn("date_time", typeof(DateTime)));
                dtQueueTrack.Columns.Add(new DataColumn("BidSize", typeof(int)));
                dtQueueTrack.Columns.Add(new DataColumn("Bid", typeof(decimal)));
                dtQueueTrack.Columns.Add(new DataColumn("AskSize", typeof(int)));
                dtQueueTrack.Columns.Add(new DataColumn("Ask", typeof(decimal)));
                dtQueueTrack.Columns.Add(new DataColumn("lastQty", typeof(int)));
                dtQueueTrack.Columns.Add(new DataColumn("lastPrice", typeof(decimal)));
                dtQueueTrack.Columns.Add(new DataColumn("trade_type", typeof(string)));
                dtQueueTrack.Columns.Add(new DataColumn("date_time", typeof(DateTime)));
                // WatchListName comes first; per-symbol width and position columns follow, then
                // the styling and window-layout columns added after the loop.
                dtWatchList.Columns.Add(new DataColumn("WatchListName", typeof(string)));
                // The stored procedure's scalar result is one comma-separated list of field names,
                // and each name becomes a column.
                string[] watchListColumns = objDataClass.ExecuteScalarQuery("", null, "EXEC USP_SEL_SYMBOL").ToString().Split(',');
                // Running position counter: the nth name in the list gets n-1 as its default
                // position.
                int j = 0;
                // SymbolId leads the live-data table, followed by one string column per name, in
                // list order.
                dtOnlineData.Columns.Add(new DataColumn("SymbolId", typeof(int)));
                // Spaces are removed from each name to form the column name, e.g. "Last Price,Bid"
                // yields LastPrice_Width (default 100) and LastPrice_Position (default 0), then
                // Bid_Width (100) and Bid_Position (1), plus string columns LastPrice and Bid in
                // dtOnlineData. Two names that match once spaces are removed would produce a
                // duplicate column name, which DataColumnCollection.Add rejects with an exception
                // that ends the load in the catch below.
                foreach (var symbol in watchListColumns)
                {
                    var colname = symbol.Replace(" ", "");
                    dtWatchList.Columns.Add(new DataColumn(colname + "_Width", typeof(int)));
                    dtWatchList.Columns[colname + "_Width"].DefaultValue = 100;
                    dtWatchList.Columns.Add(new DataColumn(colname + "_Position", typeof(int)));
                    dtWatchList.Columns[colname + "_Position"].DefaultValue = j;
                    j++;
                    dtOnlineData.Columns.Add(new DataColumn(colname, typeof(string)));
                }
                // Styling and window-layout columns of each watch list; their defaults are
                // assigned further down, after the order and workspace tables are built.
                dtWatchList.Columns.Add(new DataColumn("downBackColor", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("downForeColor", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("upBackColor", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("upForeColor", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("RowColor", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("AlternateRowColor", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("AllowSort", typeof(string)));
                dtWatchList.Columns.Add(new DataColumn("FontName", typeof(string)));
                dtWatchList.Columns.Add(new DataColumn("FontSize", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("FontBold", typeof(string)));
                dtWatchList.Columns.Add(new DataColumn("Last_Items", typeof(string)));
                dtWatchList.Columns.Add(new DataColumn("ShowGrid", typeof(string)));
                dtWatchList.Columns.Add(new DataColumn("NormalUpColor", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("NormalDownColor", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("UnchangedColor", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("ForeColor", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("btnGridColor", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("Background", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("W_Visible", typeof(string)));
                dtWatchList.Columns.Add(new DataColumn("W_Header", typeof(string)));
                dtWatchList.Columns.Add(new DataColumn("W_Left", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("W_Top", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("W_Width", typeof(int)));
                dtWatchList.Columns.Add(new DataColumn("W_Height", typeof(int)));
                // Message and trade message tables are bound to their grids near the end of the
                // handler, after the workspace has been restored.
                dtMessage.Columns.Add(new DataColumn("dtTime", typeof(DateTime)));
                dtMessage.Columns.Add(new DataColumn("Message", typeof(string)));
                dtTradeMessage.Columns.Add(new DataColumn("dtTime", typeof(DateTime)));
                dtTradeMessage.Columns.Add(new DataColumn("Trade_Type", typeof(string)));
                dtTradeMessage.Columns.Add(new DataColumn("Message", typeof(string)));
                dtClientClient.Columns.Add(new DataColumn("ClientClientId", typeof(int)));
                dtClientClient.Columns.Add(new DataColumn("ClientClientName", typeof(string)));
                // Called once the trade, alert, tick, watch list, message and client tables have
                // their columns, but before the order-settings and workspace tables get theirs.
                FillOrderTables();
                // The column names here match the registry value names read below, with
                // OrderBuyColor and the other Order-prefixed values filling the first thirteen
                // columns. FontBold is a bool here, while the watch list table stores its FontBold
                // as a string.
                dtOrdersSetting.Columns.Add(new DataColumn("BuyColor", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("SellColor", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("CancelColor", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("HighlightColor", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("GridColor", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("BackColor", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ForeColor", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ShowGrid", typeof(string)));
                dtOrdersSetting.Columns.Add(new DataColumn("FontName", typeof(string)));
                dtOrdersSetting.Columns.Add(new DataColumn("FontSize", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("FontBold", typeof(bool)));
                dtOrdersSetting.Columns.Add(new DataColumn("Form_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("Form_Height", typeof(int)));
                // One width and one position column for each column of the order grid, in matching
                // pairs.
                dtOrdersSetting.Columns.Add(new DataColumn("ColOrderNo_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColOrder_dt_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColOrder_Time_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColOrder_ex_dt_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColOrder_ex_Time_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColClientClientId_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColClientClientName_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColItemId_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColItemName_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColRate_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColQty_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColProcess_qty_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColBalqty_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColAmount_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColProcessAmt_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColTrade_type_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColProcessed_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColCancel_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColValidity_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColLot_type_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColCurr_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColRemarks_Width", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColOrderNo_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColOrder_dt_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColOrder_Time_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColOrder_ex_dt_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColOrder_ex_Time_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColClientClientId_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColClientClientName_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColItemId_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColItemName_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColRate_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColQty_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColProcess_qty_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColBalqty_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColAmount_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColProcessAmt_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColTrade_type_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColProcessed_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColCancel_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColValidity_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColLot_type_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColCurr_Position", typeof(int)));
                dtOrdersSetting.Columns.Add(new DataColumn("ColRemarks_Position", typeof(int)));
                // Workspace flags are stored as "Yes"/"No" strings, and the main window's bounds
                // as integers.
                dtWorkspace.Columns.Add(new DataColumn("Main_ActiveWindow", typeof(string)));
                dtWorkspace.Columns.Add(new DataColumn("Main_ActiveWindowType", typeof(string)));
                dtWorkspace.Columns.Add(new DataColumn("Main_MsgWindow", typeof(string)));
                dtWorkspace.Columns.Add(new DataColumn("Main_StatusBar", typeof(string)));
                dtWorkspace.Columns.Add(new DataColumn("Main_ToolBar", typeof(string)));
                dtWorkspace.Columns.Add(new DataColumn("Main_ToolMarketItem", typeof(string)));
                dtWorkspace.Columns.Add(new DataColumn("Main_WorkSapceSave", typeof(string)));
                dtWorkspace.Columns.Add(new DataColumn("Main_MaximiseAll", typeof(string)));
                dtWorkspace.Columns.Add(new DataColumn("Main_Cascade", typeof(string)));
                dtWorkspace.Columns.Add(new DataColumn("Main_TileHorizontal", typeof(string)));
                dtWorkspace.Columns.Add(new DataColumn("Main_TileVertical", typeof(string)));
                dtWorkspace.Columns.Add(new DataColumn("Main_None", typeof(string)));
                dtWorkspace.Columns.Add(new DataColumn("MainMdi_Height", typeof(int)));
                dtWorkspace.Columns.Add(new DataColumn("MainMdi_Width", typeof(int)));
                dtWorkspace.Columns.Add(new DataColumn("MainMdi_Left", typeof(int)));
                dtWorkspace.Columns.Add(new DataColumn("MainMdi_Top", typeof(int)));
                // These defaults describe a workspace with the watch list as active window type,
                // tool and status bars shown, message window hidden and no arrangement chosen;
                // they fill any row created with NewRow before values are assigned.
                dtWorkspace.Columns["Main_ActiveWindow"].DefaultValue = "";
                dtWorkspace.Columns["Main_ActiveWindowType"].DefaultValue = "WatchList";
                dtWorkspace.Columns["Main_MsgWindow"].DefaultValue = "No";
                dtWorkspace.Columns["Main_StatusBar"].DefaultValue = "Yes";
                dtWorkspace.Columns["Main_ToolBar"].DefaultValue = "Yes";
                dtWorkspace.Columns["Main_ToolMarketItem"].DefaultValue = "Yes";
                dtWorkspace.Columns["Main_WorkSapceSave"].DefaultValue = "No";
                dtWorkspace.Columns["Main_MaximiseAll"].DefaultValue = "No";
                dtWorkspace.Columns["Main_Cascade"].DefaultValue = "No";
                dtWorkspace.Columns["Main_TileHorizontal"].DefaultValue = "No";
                dtWorkspace.Columns["Main_TileVertical"].DefaultValue = "No";
                dtWorkspace.Columns["Main_None"].DefaultValue = "No";
                // Colors are stored as plain integers. btnGridColor is the only default built from
                // a Color, through ColorTranslator.ToWin32.
                dtWatchList.Columns["downBackColor"].DefaultValue = 90;
                dtWatchList.Columns["downForeColor"].DefaultValue = 16777215;
                dtWatchList.Columns["upBackColor"].DefaultValue = 10240;
                dtWatchList.Columns["upForeColor"].DefaultValue = 16777215;
                dtWatchList.Columns["RowColor"].DefaultValue = 2368548;
                dtWatchList.Columns["NormalUpColor"].DefaultValue = 32768;
                dtWatchList.Columns["NormalDownColor"].DefaultValue = 255;
                dtWatchList.Columns["UnchangedColor"].DefaultValue = 16777215;
                dtWatchList.Columns["AlternateRowColor"].DefaultValue = 0;
                dtWatchList.Columns["Background"].DefaultValue = 0;
                dtWatchList.Columns["btnGridColor"].DefaultValue = ColorTranslator.ToWin32(Color.White);
                dtWatchList.Columns["AllowSort"].DefaultValue = "No";
                dtWatchList.Columns["FontName"].DefaultValue = "Tahoma";
                dtWatchList.Columns["FontSize"].DefaultValue = 14;
                dtWatchList.Columns["FontBold"].DefaultValue = "No";
                dtWatchList.Columns["Last_Items"].DefaultValue = "";
                // ShowGrid defaults to "false", while the other watch list flags use "No"/"Yes",
                // so code reading a flag has to compare against the right pair of words.
                dtWatchList.Columns["ShowGrid"].DefaultValue = "false";
                dtWatchList.Columns["ForeColor"].DefaultValue = 33023;
                dtWatchList.Columns["W_Visible"].DefaultValue = "No";
                dtWatchList.Columns["W_Header"].DefaultValue = "Yes";
                dtWatchList.Columns["W_Left"].DefaultValue = 0;
                dtWatchList.Columns["W_Top"].DefaultValue = 0;
                // A watch list window starts at the top left, 900 by 400, hidden, with its header
                // shown.
                dtWatchList.Columns["W_Width"].DefaultValue = 900;
                dtWatchList.Columns["W_Height"].DefaultValue = 400;
                // The per-user watchlist key is created when it is absent, so GetSubKeyNames below
                // always has a key to read. It is only read here, so it is opened read-only.
                keyWatchList = Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\WatchList\\Users\\" + Program.UserId + "\\");
                if (keyWatchList == null)
                {
                    keyWatchList = Registry.LocalMachine.CreateSubKey("software\\MelsaTix\\WatchList\\Users\\" + Program.UserId + "\\");
                }
                // Subkey names of the per-user watch list key are listed; each one is opened in
                // turn.
                string[] skeys = keyWatchList.GetSubKeyNames();
                for (int ik = 0; ik < skeys.Length; ik++)
                {
                    RegistryKey k = Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\WatchList\\Users\\" + Program.UserId + "\\" + skeys[ik]);
                }
                // Alerts live under a separate per-user key; when it does not exist, dtAlert stays
                // empty.
                KeyAlert = Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\Alert\\Users\\" + Program.UserId);
                if (KeyAlert != null)
                {
                    // The subkey names are captured before KeyAlert is reassigned inside the loop,
                    // so the loop still visits every name; after the loop the field holds the last
                    // subkey opened.
                    string[] sAlertkeys = KeyAlert.GetSubKeyNames();
                    for (int ia = 0; ia < sAlertkeys.Length; ia++)
                    {
                        // Each subkey holds one alert; a subkey that cannot be opened is skipped.
                        KeyAlert = Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\Alert\\Users\\" + Program.UserId + "\\" + sAlertkeys[ia]);

                        if (KeyAlert != null)
                        {
                            // Each alert subkey is expected to hold every Col value read here; a
                            // missing ColFieldName, ColItemName, ColHigh or ColLow makes GetValue
                            // return null, and the ToString call throws, which ends the load in
                            // the catch.
                            DataRow dr = dtAlert.NewRow();
                            dr["AlertId"] = Convert.ToInt32(KeyAlert.GetValue("ColAlertid"));
                            dr["FieldName"] = KeyAlert.GetValue("ColFieldName").ToString();
                            dr["ItemId"] = Convert.ToInt32(KeyAlert.GetValue("ColItemId"));
                            dr["ItemName"] = KeyAlert.GetValue("ColItemName").ToString();
                            // A blank or whitespace-only bound is stored as DBNull, meaning that
                            // side has no limit; any other value, such as "105.5", is converted to
                            // the decimal column type when it is assigned.
                            if (KeyAlert.GetValue("ColHigh").ToString().Trim() == "")
                            {
                                dr["High"] = DBNull.Value;
                            }
                            else
                            {
                                dr["High"] = KeyAlert.GetValue("ColHigh");
                            }
                            if (KeyAlert.GetValue("ColLow").ToString().Trim() == "")
                            {
                                dr["Low"] = DBNull.Value;
                            }
                            else
                            {
                                dr["Low"] = KeyAlert.GetValue("ColLow");
                            }
                            dr["CurrentVal"] = KeyAlert.GetValue("ColCurrentVal");
                            dr["Status"] = KeyAlert.GetValue("ColStatus");
                            dr["Comments"] = KeyAlert.GetValue("ColComments");
                            dr["PopUpAlert"] = KeyAlert.GetValue("ColPopUpAlert");
                            dr["AudioAlert"] = KeyAlert.GetValue("ColAudioAlert");
                            dr["QuoteAlert"] = KeyAlert.GetValue("ColQuoteAlert");
                            dr["EmailAlert"] = KeyAlert.GetValue("ColEmailAlert");
                            dr["AudioAlertPath"] = KeyAlert.GetValue("ColAudioAlertPath");
                            dr["ReArm"] = KeyAlert.GetValue("ColReArm");
                            dtAlert.Rows.Add(dr);
                        }
                    }
                }
                // Order-grid settings are read only when OrderBuyColor exists, and then all the
                // other values are read as well; each is turned into a string and parsed, so a
                // missing or non-numeric value throws and ends the load.
                RegistryKey keyOrderSetting = Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\Trade\\Users\\" + Program.UserId, true);
                if (keyOrderSetting != null && keyOrderSetting.GetValue("OrderBuyColor") != null)
                {
                    DataRow dr = dtOrdersSetting.NewRow();
                    dr["BuyColor"] = Convert.ToInt32(keyOrderSetting.GetValue("OrderBuyColor").ToString());
                    dr["SellColor"] = Convert.ToInt32(keyOrderSetting.GetValue("OrderSellColor").ToString());
                    dr["CancelColor"] = Convert.ToInt32(keyOrderSetting.GetValue("OrderCancelColor").ToString());
                    dr["HighlightColor"] = Convert.ToInt32(keyOrderSetting.GetValue("OrderHighlightColor").ToString());
                    dr["GridColor"] = Convert.ToInt32(keyOrderSetting.GetValue("OrderGridColor").ToString());
                    dr["BackColor"] = Convert.ToInt32(keyOrderSetting.GetValue("OrderBackColor").ToString());
                    dr["ForeColor"] = Convert.ToInt32(keyOrderSetting.GetValue("OrderForeColor").ToString());
                    dr["ShowGrid"] = keyOrderSetting.GetValue("OrderShowGrid").ToString();
                    dr["FontName"] = keyOrderSetting.GetValue("OrderFontName").ToString();
                    dr["FontSize"] = Convert.ToInt32(keyOrderSetting.GetValue("OrderFontSize").ToString());
                    // Convert.ToBoolean on the string accepts only "True" or "False" in any letter
                    // case; any other text throws.
                    dr["FontBold"] = Convert.ToBoolean(keyOrderSetting.GetValue("OrderFontBold").ToString());
                    dr["Form_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("OrderForm_Width").ToString());
                    dr["Form_Height"] = Convert.ToInt32(keyOrderSetting.GetValue("OrderForm_Height").ToString());
                    dr["ColOrderNo_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColOrderNo_Width").ToString());
                    dr["ColOrder_dt_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColOrder_dt_Width").ToString());
                    dr["ColOrder_Time_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColOrder_Time_Width").ToString());
                    dr["ColOrder_ex_dt_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColOrder_ex_dt_Width").ToString());
                    dr["ColOrder_ex_Time_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColOrder_ex_Time_Width").ToString());
                    dr["ColClientClientId_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColClientClientId_Width").ToString());
                    dr["ColClientClientName_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColClientClientName_Width").ToString());
                    dr["ColItemId_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColItemId_Width").ToString());
                    dr["ColItemName_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColItemName_Width").ToString());
                    dr["ColRate_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColRate_Width").ToString());
                    dr["ColQty_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColQty_Width").ToString());
                    dr["ColProcess_qty_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColProcess_qty_Width").ToString());
                    dr["ColBalqty_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColBalqty_Width").ToString());
                    dr["ColAmount_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColAmount_Width").ToString());
                    dr["ColProcessAmt_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColProcessAmt_Width").ToString());
                    dr["ColTrade_type_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColTrade_type_Width").ToString());
                    dr["ColProcessed_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColProcessed_Width").ToString());
                    dr["ColCancel_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColCancel_Width").ToString());
                    dr["ColLot_type_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColLot_type_Width").ToString());
                    dr["ColValidity_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColValidity_Width").ToString());
                    dr["ColCurr_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColCurr_Width").ToString());
                    dr["ColRemarks_Width"] = Convert.ToInt32(keyOrderSetting.GetValue("ColRemarks_Width").ToString());
                    dr["ColOrderNo_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColOrderNo_Position").ToString());
                    dr["ColOrder_dt_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColOrder_dt_Position").ToString());
                    dr["ColOrder_Time_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColOrder_Time_Position").ToString());
                    dr["ColOrder_ex_dt_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColOrder_ex_dt_Position").ToString());
                    dr["ColOrder_ex_Time_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColOrder_ex_Time_Position").ToString());
                    dr["ColClientClientId_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColClientClientId_Position").ToString());
                    dr["ColClientClientName_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColClientClientName_Position").ToString());
                    dr["ColItemId_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColItemId_Position").ToString());
                    dr["ColItemName_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColItemName_Position").ToString());
                    dr["ColRate_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColRate_Position").ToString());
                    dr["ColQty_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColQty_Position").ToString());
                    dr["ColProcess_qty_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColProcess_qty_Position").ToString());
                    dr["ColBalqty_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColBalqty_Position").ToString());
                    dr["ColAmount_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColAmount_Position").ToString());
                    dr["ColProcessAmt_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColProcessAmt_Position").ToString());
                    dr["ColTrade_type_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColTrade_type_Position").ToString());
                    dr["ColProcessed_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColProcessed_Position").ToString());
                    dr["ColLot_type_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColLot_type_Position").ToString());
                    dr["ColCancel_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColCancel_Position").ToString());
                    dr["ColValidity_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColValidity_Position").ToString());
                    dr["ColCurr_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColCurr_Position").ToString());
                    dr["ColRemarks_Position"] = Convert.ToInt32(keyOrderSetting.GetValue("ColRemarks_Position").ToString());
                    // At most one settings row is added, so readers use row 0.
                    dtOrdersSetting.Rows.Add(dr);
                }
                // Workspace values are stored directly on the same per-user WatchList key whose
                // subkeys were listed above, and are loaded only when Main_ActiveWindow is
                // present.
                RegistryKey KeyWorkSpace = Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\WatchList\\Users\\" + Program.UserId, true);
                if (KeyWorkSpace != null && KeyWorkSpace.GetValue("Main_ActiveWindow") != null)
                {
                    DataRow dr = dtWorkspace.NewRow();
                    dr["Main_ActiveWindow"] = KeyWorkSpace.GetValue("Main_ActiveWindow");
                    dr["Main_ActiveWindowType"] = KeyWorkSpace.GetValue("Main_ActiveWindowType");
                    dr["Main_MsgWindow"] = KeyWorkSpace.GetValue("Main_MsgWindow");
                    dr["Main_StatusBar"] = KeyWorkSpace.GetValue("Main_StatusBar");
                    dr["Main_ToolBar"] = KeyWorkSpace.GetValue("Main_ToolBar");
                    dr["Main_ToolMarketItem"] = KeyWorkSpace.GetValue("Main_ToolMarketItem");
                    dr["Main_WorkSapceSave"] = KeyWorkSpace.GetValue("Main_WorkSapceSave");
                    dr["Main_MaximiseAll"] = KeyWorkSpace.GetValue("Main_MaximiseAll");
                    dr["Main_Cascade"] = KeyWorkSpace.GetValue("Main_Cascade");
                    dr["Main_TileHorizontal"] = KeyWorkSpace.GetValue("Main_TileHorizontal");
                    dr["Main_TileVertical"] = KeyWorkSpace.GetValue("Main_TileVertical");
                    dr["Main_None"] = KeyWorkSpace.GetValue("Main_None");
                    dr["MainMdi_Height"] = KeyWorkSpace.GetValue("MainMdi_Height");
                    dr["MainMdi_Left"] = KeyWorkSpace.GetValue("MainMdi_Left");
                    dr["MainMdi_Top"] = KeyWorkSpace.GetValue("MainMdi_Top");
                    dr["MainMdi_Width"] = KeyWorkSpace.GetValue("MainMdi_Width");
                    dtWorkspace.Rows.Add(dr);
                }
                // The server address and port come from the settings key opened at the start and
                // are read before InitializeConnection; if either value is missing, ToString on
                // the null result throws and no connection is made.
                ClientServerIpAddress = key.GetValue("ipAddress").ToString();
                ClientServerPort = key.GetValue("portNumber").ToString();
                InitializeConnection();
                // With a saved row, the exact bounds, bars and message window are restored and
                // each of their menu checks mirrors its "Yes"/"No" flag. Any value other than "Yes"
                // counts as off. The arrangement and active window follow once the lists are open.
                if (dtWorkspace.Rows.Count > 0)
                {
                    // The saved bounds are applied in this order: width, height, left, top.
                    this.Width = Convert.ToInt32(dtWorkspace.Rows[0]["MainMdi_Width"].ToString());
                    this.Height = Convert.ToInt32(dtWorkspace.Rows[0]["MainMdi_Height"].ToString());
                    this.Left = Convert.ToInt32(dtWorkspace.Rows[0]["MainMdi_Left"].ToString());
                    this.Top = Convert.ToInt32(dtWorkspace.Rows[0]["MainMdi_Top"].ToString());
                    if (dtWorkspace.Rows[0]["Main_ToolBar"].ToString() == "Yes")
                    {
                        toolBarIcons.Visible = true;
                        menuToolBar.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        toolBarIcons.Visible = false;
                        menuToolBar.CheckState = CheckState.Unchecked;
                    }
                    if (dtWorkspace.Rows[0]["Main_StatusBar"].ToString() == "Yes")
                    {
                        MenuStatusBar.CheckState = CheckState.Checked;
                        statusStrip.Visible = true;
                    }
                    else
                    {
                        MenuStatusBar.CheckState = CheckState.Unchecked;
                        statusStrip.Visible = false;
                    }
                    if (dtWorkspace.Rows[0]["Main_MsgWindow"].ToString() == "Yes")
                    {
                        MenuMsgWindow.Checked = true;
                        pnlMsgWindows.Visible = true;
                    }
                    else
                    {
                        MenuMsgWindow.CheckState = CheckState.Unchecked;
                        pnlMsgWindows.Visible = false;
                    }
                    // Only the market toolbar's menu check is set here; no control's visibility is
                    // changed for this flag.
                    if (dtWorkspace.Rows[0]["Main_ToolMarketItem"].ToString() == "Yes")
                    {
                        MenuMarketToolBar.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        MenuMarketToolBar.CheckState = CheckState.Unchecked;
                    }
                }
                else
                {
                    // Without a saved workspace, the tool and status bars are shown with their
                    // menu items checked, the message panel is hidden and the main window is
                    // maximised.
                    this.toolBarIcons.Visible = true;
                    this.statusStrip.Visible = true;
                    MenuMarketToolBar.CheckState = CheckState.Checked;
                    this.menuToolBar.CheckState = CheckState.Checked;
                    MenuStatusBar.CheckState = CheckState.Checked;
                    MenuMsgWindow.Checked = false;
                    pnlMsgWindows.Visible = false;
                    WindowState = FormWindowState.Maximized;
                }

                // The message tables are bound only after their columns were added above.
                dgvMsg.DataSource = dtMessage;
                dgvTradeMsg.DataSource = dtTradeMessage;
                // The first main tab is selected and the loaded flag is set before any watch list
                // window is created below.
                tbMain.SelectedIndex = 0;
                AllWatchListLoaded = true;
                // All headers are loaded into dtAllHeaders before any watch list window opens.
                objDataClass.ExecuteSelectQueryWithDataTable("", null, "Exec USP_SEL_Header", out dtAllHeaders);
                DataTable defaultWatchList = new DataTable();
                // Selects the user's non-mobile watch lists that are marked as default or open;
                // the user id's single quotes are doubled as in the export flag query.
                objDataClass.ExecuteSelectQueryWithDataTable("", null, "SELECT WatchList_name,Watchlist from WatchList_Master where (ISNULL(IsDefault,0)=1 or ISNULL(IsOpen,0)=1) AND ISNULL(Is_Mobile,0)=0 AND USER_ID='" + Convert.ToString(userId).Replace("'", "''") + "' ", out defaultWatchList);
                if (defaultWatchList.Rows.Count > 0)
                {
                    // Each selected list gets its own window whether or not dtWatchList already
                    // had a row for it.
                    for (int i = 0; i < defaultWatchList.Rows.Count; i++)
                    {
                        // Names are upper-cased, so a list saved as "Metals" and one saved as
                        // "METALS" map to the same row and window title.
                        string watchListName = defaultWatchList.Rows[i]["WatchList_name"].ToString().ToUpper();
                        // A settings row is added only when none exists for the name, so
                        // dtWatchList holds one row per name; quotes are doubled for the Select
                        // filter, e.g. A'B is matched as 'A''B'.
                        if (dtWatchList.Select(" WatchlistName = '" + watchListName.Replace("'", "''") + "'").Length == 0)
                        {
                            DataRow dr = dtWatchList.NewRow();
                            dr["WatchListName"] = watchListName;
                            dtWatchList.Rows.Add(dr);
                        }
                        // The upper-cased name is used as the window's list name, title and
                        // MYFormName; MYFormName is what the active-window restore below compares
                        // against.
                        frmWatchList objWL = new frmWatchList();
                        objWL.WatchListName = watchListName;
                        objWL.MdiParent = this;
                        objWL.objMainForm = this;
                        objWL.Text = watchListName;
                        objWL.NewWatchList = true;
                        objWL.MYFormName = watchListName;
                        objWL.Show();
                    }
                }
                else
                {
                    // With no default or open list, all of the user's non-mobile lists are loaded
                    // into dt_UserWatchList; the selection window opens only if there is at least
                    // one, otherwise no watch list window appears.
                    objDataClass.ExecuteSelectQueryWithDataTable("", null, "SELECT WatchList_name,Watchlist,ISNULL(IsDefault,0)IsDefault from WatchList_Master where ISNULL(Is_Mobile,0)=0 AND USER_ID='" + Convert.ToString(userId).Replace("'", "''") + "' ", out dt_UserWatchList);
                    if (dt_UserWatchList.Rows.Count > 0)
                    {
                        frmSelectWatchList frmWs = new frmSelectWatchList(this);
                        frmWs.objMainForm = this;
                        frmWs.MdiParent = this;
                        frmWs.Show();
                    }
                }
                // The saved arrangement and active window are restored once the watch list windows
                // are open: each opening window resets the arrangement to None.
                if (dtWorkspace.Rows.Count > 0)
                {
                    // A saved arrangement is applied through its menu handler, which also sets
                    // its check mark alone.
                    if (dtWorkspace.Rows[0]["Main_MaximiseAll"].ToString() == "Yes")
                    {
                        // Each arrangement flag is checked on its own in this order, so a row with
                        // several "Yes" flags runs each matching handler in turn.
                        menuMaximiseAll_Click(this, EventArgs.Empty);
                    }
                    if (dtWorkspace.Rows[0]["Main_Cascade"].ToString() == "Yes")
                    {
                        MenuCascade_Click(this, EventArgs.Empty);
                    }
                    if (dtWorkspace.Rows[0]["Main_TileHorizontal"].ToString() == "Yes")
                    {
                        MenuTileHorizontal_Click(this, EventArgs.Empty);
                    }
                    if (dtWorkspace.Rows[0]["Main_TileVertical"].ToString() == "Yes")
                    {
                        MenuTileVertical_Click(this, EventArgs.Empty);
                    }
                    // The None arrangement has no handler call; only its menu check is set.
                    if (dtWorkspace.Rows[0]["Main_None"].ToString() == "Yes")
                    {
                        MenuNone.CheckState = CheckState.Checked;
                    }
                    // The active window is restored only when the saved type is WatchList, by
                    // matching MYFormName against the saved name.
                    if (dtWorkspace.Rows[0]["Main_ActiveWindowType"].ToString() == "WatchList")
                    {
                        string selForm = dtWorkspace.Rows[0]["Main_ActiveWindow"].ToString();
                        foreach (Form child_form in MdiChildren)
                        {
                            if (child_form.Name == "frmWatchList" && ((frmWatchList)child_form).MYFormName == selForm)
                            {
                                // Activated once the main window shows, which first activates
                                // its last child.
                                BeginInvoke(new Action(child_form.Activate));
                            }
                        }
                        // The tab whose text equals the saved name is selected; if several match,
                        // the last one wins.
                        foreach (TabPage tab in tabForms.TabPages)
                        {
                            if (tab.Text == selForm)
                            {
                                tabForms.SelectedTab = tab;
                            }
                        }
                    }
                    // Watch list windows get their control box back, and every other child window
                    // is undocked.
                    foreach (Form child_form in MdiChildren)
                    {
                        if (child_form.Name == "frmWatchList")
                        {
                            child_form.ControlBox = true;
                        }
                        else
                        {
                            child_form.Dock = DockStyle.None;
                        }
                    }
                    // When the header button shows "D", watch list windows lose their control box;
                    // the height is captured first and written back afterwards, so each window
                    // keeps the height it had before the change.
                    if (btnRemoveWatchListHeader.Text == "D")
                    {
                        foreach (Form child_form in MdiChildren)
                        {
                            if (child_form.Name == "frmWatchList")
                            {
                                int Ht = child_form.Height;
                                child_form.ControlBox = false;
                                child_form.Height = Ht;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the "MainForm" tag and shown to the user. Startup
                // stops at the failing step.
                GenerateLog(ex.ToString(), "MainForm");
                objDataClass.DisplayMessage(ex.Message);
            }
        }
    }
}
