/*
 * Shows one saved watchlist as a grid of symbol rows that update from a live hub. Loading copies
 * the list's saved colours, font and window layout into the shared row of objMainForm.dtWatchList
 * and builds the grid columns. LayoutSetting then applies the layout, and rows are filled from
 * objMainForm.dtOnlineData, requesting each symbol's data and joining its group. Hub handlers
 * registered in OndataArrival pass updates to the UI thread, where ProcessServerData and
 * ProcessServerData_FillJson find cells by the name "Row<symbol id>_<column name>". Symbol rows
 * are named "Row<id>" and blank rows "New<n>"; the save methods turn those names back into id
 * lists for the WorkSpace and User_Onlinedata tables, and closing with DelWatchList set deletes
 * the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using ActiveGrid;
using Exchange.Properties;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace Exchange
{
    public class frmWatchList : MyForm, IDisposable
    {
        #region "Variables"

        /// <summary>
        /// The owning main form. Its hub, connections, shared tables and logger are used
        /// throughout, so it must be set before the form loads.
        /// </summary>
        public MainForm objMainForm;
        public frmWatchList objWatchList;
        public frmAddAlert objAddAlert;

        /// <summary>
        /// objlistFont comes from the saved font settings in LayoutSetting and is given to every
        /// row and cell. objPreFont is a fixed Tahoma 12 used for the cells' pre- and post-text.
        /// </summary>
        public Font objlistFont, objPreFont;
        /// <summary>
        /// Lock taken by both live-update handlers, so a cell is not changed by two updates at
        /// once.
        /// </summary>
        private object syncRoot = new object();
        public DataTable dtSymbols = new System.Data.DataTable();
        /// <summary>
        /// All set in LayoutSetting from Win32 colour numbers stored in drWatchListSetup.
        /// ProcessServerData picks its flash colours from these.
        /// </summary>
        public Color ColorBackHigh, ColorBackLow, ColorForeHigh, ColorForeLow, ColorRow, ColorAlternateRow, NormalUpColor, NormalDownColor, UnchangedColor, ForeColor, btnGridColor, Background;
        /// <summary>
        /// Points at this list's row in objMainForm.dtWatchList, found by name in frmClient_Load.
        /// Changes made through it are changes to that shared table. When it stays null, loading
        /// stops after LayoutSetting with an error message.
        /// </summary>
        public DataRow drWatchListSetup = null;
        /// <summary>
        /// Set by the Delete menu just before Close. frmClient_FormClosing reads it to decide
        /// whether the list is removed from the database.
        /// </summary>
        public bool DelWatchList;
        /// <summary>
        /// Index of the last selected row. It is kept when the form loses focus or a row is
        /// clicked, and used to reselect that row on Enter and to pick the row for the TAS menu.
        /// </summary>
        int SelectedRow = 0;
        /// <summary>
        /// Read once by LayoutSetting, which then resets it. While true, the window is placed at
        /// the origin and two blank rows are added.
        /// </summary>
        public bool NewWatchList = false;
        public bool AutoLogin;
        /// <summary>
        /// WatchListName is copied into MYFormName at load, and the queries use MYFormName after
        /// that. RowName holds the name of the last blank row made by InsertBlankRow or
        /// InsertSymbol, which gridWatchList_AfterLabelEdit looks up when an edit ends.
        /// </summary>
        public string WatchListName = "", RowName = "";
        /// <summary>
        /// Comma-separated column widths from the saved workspace. They are used only when their
        /// count equals the number of headers.
        /// </summary>
        public string[] Symbol_Width;
        /// <summary>
        /// Comma-separated display positions from the saved workspace, used under the same count
        /// rule as the widths.
        /// </summary>
        public string[] Symbol_Position;
        /// <summary>
        /// Set by LayoutSetting from the AllowSort setting. While false, clicking a header does not
        /// sort.
        /// </summary>
        private bool AllowSort = true;
        public DataTable dtNewSignalR = new DataTable();
        /// <summary>
        /// Default column titles, split from the comma list the constructor loads. They are used
        /// only when the list has no saved workspace.
        /// </summary>
        private string[] ColumnName;
        #endregion

        #region "WindowsForm Events"

        /// <summary>
        /// The default column list is read before the designer code runs, so it is ready for
        /// frmClient_Load.
        /// </summary>
        public frmWatchList()
        {
            string Cols = "";
            Cols = objDataClass.ExecuteScalarQuery("", null, "EXEC USP_SEL_SYMBOL").ToString();
            ColumnName = Cols.Split(',');
            InitializeComponent();
        }

        /// <summary>
        /// The finalizer takes the same Dispose(true) path as an explicit call.
        /// </summary>
        ~frmWatchList()
        {
            Dispose(true);
        }

        /// <summary>
        /// Hides the base Dispose. After disposing, it tells the runtime that the finalizer need
        /// not run.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the designer container, which holds the grid, menus, timer and tooltip, then
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Registers the hub handlers for this window. When objMainForm._hub is null, no handler is
        /// added and the grid gets no live updates. It is called from frmClient_Load, and each
        /// handler is removed again when the form closes.
        /// </summary>
        public void OndataArrival()
        {

            if (objMainForm._hub != null)
            {
                // A GroupStockAlert message is one string split by objMainForm.Delimeter into the
                // symbol id, the header row number and the new value. Empty pieces are removed, so
                // an empty value leaves only two pieces and the handler ends in the empty catch.
                IDisposable groupStockAlert = objMainForm._hub.On("GroupStockAlert", x =>
                {
                    try
                    {
                        // Any message counts as a sign of life for the connection, even one that
                        // fails below.
                        objMainForm.LastPingDateTime = DateTime.Now;

                        string[] results = x.Split(new string[] { objMainForm.Delimeter }, StringSplitOptions.RemoveEmptyEntries);
                        // The row index in dtOnlineData is taken from the first row with this
                        // symbol id. If there is none, dr[0] throws and the message is dropped by
                        // the empty catch.
                        DataRow[] dr = objMainForm.dtOnlineData.Select("SymbolId='" + results[0] + "'");
                        int Index = objMainForm.dtOnlineData.Rows.IndexOf(dr[0]);

                        // The header row number is turned into the column header text. That text
                        // must equal the suffix of a cell name for ProcessServerData to find the
                        // cell.
                        DataTable dtHeader = objMainForm.dtAllHeaders.Select("RowNo='" + results[1] + "'").CopyToDataTable();
                        // The Excel message has the shape t!!<symbol id>!!<header>!!<value>.
                        string exceldata = "t!!" + results[0] + "!!" + dtHeader.Rows[0]["Header"].ToString() + "!!" + results[2];

                        // The grid update is dispatched only when the handler runs off the UI
                        // thread. Invoke blocks until ProcessServerData finishes there.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new livedata(ProcessServerData), new object[] { Index, dtHeader.Rows[0]["Header"], results[2], results[0] });
                        }

                        // Forwarding to Excel runs on the thread pool after the grid update,
                        // whether or not the grid was updated.
                        Task.Run(() => AlertInExcel(exceldata));

                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // This finally, like the others in the form, only marks the form as
                        // needing no finalization.
                        GC.SuppressFinalize(this);
                    }
                });

                // Data_Response carries a JSON object of column names and values for one symbol.
                // Parsing runs on the thread pool. Every property, SymbolId included, is passed to
                // the UI thread as one column/value pair for that symbol id, and a property with
                // no matching cell changes nothing.
                IDisposable dataResponse = objMainForm._hub.On("Data_Response", x =>
                {
                    Task.Run(() =>
                    {
                        var results = JsonConvert.DeserializeObject<dynamic>(x);
                        foreach (var res in results)
                        {
                            if (this.InvokeRequired)
                            {
                                // Each property is a separate Invoke that waits for the UI thread,
                                // so a large object updates the row cell by cell.
                                this.Invoke(new livedata_json(ProcessServerData_FillJson), new object[] { res.Name.ToString(), res.Value.ToString(), results["SymbolId"].ToString() });
                            }
                        }
                        return;
                    });
                });
                // The handlers go with the window, so a closed one runs no later update.
                FormClosed += (s, a) => { groupStockAlert.Dispose(); dataResponse.Dispose(); };
            }
        }

        #region AlerExcel

        /// <summary>
        /// Sends a string to the local hub's SendToClient method, but only when Excel output is
        /// allowed and the local connection is up. The send is started without waiting for it, and
        /// errors raised before it starts are swallowed.
        /// </summary>
        private async Task AlertInExcel(string x)
        {

            try
            {

                if (objMainForm.allow_excel && objMainForm.Selfconnection.State == Microsoft.AspNet.SignalR.Client.ConnectionState.Connected)
                {
                    objMainForm._Selfhub.Invoke("SendToClient", x);
                }
            }
            catch
            {

            }
        }
        #endregion

        #endregion

        #region [ Events ]

        /// <summary>
        /// Load order matters. The watchlist's saved settings are copied into the shared row first
        /// and the grid columns are built. LayoutSetting then applies colours and fonts from that
        /// row, the window takes its saved bounds, and only then are rows filled from dtOnlineData.
        /// </summary>
        private void frmClient_Load(object sender, EventArgs e)
        {
            try
            {
                // From here on, the queries and the shared table are matched by MYFormName, not by
                // WatchListName.
                MYFormName = WatchListName;

                if (objMainForm._Selfhub != null)
                {

                    // The local hub's RequestCurrentValue is answered by SendCurrentValue, and the
                    // handler is removed again when the window closes.
                    IDisposable requestCurrentValue = objMainForm._Selfhub.On("RequestCurrentValue", new Action<object>(SendCurrentValue));
                    FormClosed += (s, a) => requestCurrentValue.Dispose();
                }

                OndataArrival();

                if (!String.IsNullOrEmpty(WatchListName))
                {
                    // Reads the list's workspace for the current user, joined with its colour and
                    // font rows. The left joins let a list without stored colours or font still
                    // return a row. A list with no WorkSpace row returns nothing, and lists marked
                    // as mobile are left out.
                    string query = " SELECT * from WorkSpace A JOIN WatchList_Master B ON A.WatchList_ID=B.WatchList LEFT JOIN Color_Master C ON B.Watchlist=c.WatchList_ID "
                                    + " LEFT JOIN Font_Master d ON B.Watchlist=d.WatchList_ID WHERE WatchList_name='" + SqlText(WatchListName) + "' AND USER_ID='" + objMainForm.userId + "' AND ISNULL(b.is_mobile,0)=0 ";
                    DataSet ds = new DataSet();
                    DataTable dtSymbols = new DataTable();

                    objDataClass.ExecuteSelectQueryWithDataSet("", null, query, out ds);


                    try
                    {
                        // Finds this list's row in the shared dtWatchList by name. When the query
                        // returned a row, its settings overwrite the shared row's; when it
                        // returned nothing, the shared row is used as it stands. Either way the
                        // search stops at the first match.
                        for (int i = 0; i < objMainForm.dtWatchList.Rows.Count; i++)
                        {
                            if (WatchListName == objMainForm.dtWatchList.Rows[i]["WatchListName"].ToString())
                            {
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    // Colour fields are copied only when a colour is stored.
                                    // Otherwise the shared row keeps the values it already had.
                                    if (!String.IsNullOrEmpty(ds.Tables[0].Rows[0]["downBackColor"].ToString()))
                                    {
                                        objMainForm.dtWatchList.Rows[i]["downBackColor"] = ds.Tables[0].Rows[0]["downBackColor"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["downForeColor"] = ds.Tables[0].Rows[0]["downForeColor"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["upBackColor"] = ds.Tables[0].Rows[0]["upBackColor"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["upForeColor"] = ds.Tables[0].Rows[0]["upForeColor"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["RowColor"] = ds.Tables[0].Rows[0]["RowColor"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["NormalUpColor"] = ds.Tables[0].Rows[0]["NormalUpColor"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["NormalDownColor"] = ds.Tables[0].Rows[0]["NormalDownColor"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["UnchangedColor"] = ds.Tables[0].Rows[0]["UnchangedColor"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["AlternateRowColor"] = ds.Tables[0].Rows[0]["AlternateRowColor"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["Background"] = ds.Tables[0].Rows[0]["Background"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["btnGridColor"] = ds.Tables[0].Rows[0]["btnGridColor"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["AllowSort"] = ds.Tables[0].Rows[0]["AllowSort"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["ShowGrid"] = ds.Tables[0].Rows[0]["ShowGrid"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["ForeColor"] = ds.Tables[0].Rows[0]["ForeColor"].ToString();
                                    }
                                    // The font is stored on its own (Tools > Font), with or
                                    // without colours.
                                    if (!String.IsNullOrEmpty(ds.Tables[0].Rows[0]["FontName"].ToString()))
                                    {
                                        objMainForm.dtWatchList.Rows[i]["FontName"] = ds.Tables[0].Rows[0]["FontName"].ToString();
                                        objMainForm.dtWatchList.Rows[i]["FontSize"] = ds.Tables[0].Rows[0]["FontSize"].ToString();
                                        // The stored bit reads "True" or "False" here. It is
                                        // mapped to "Yes" or "No" because LayoutSetting tests
                                        // FontBold against "Yes".
                                        objMainForm.dtWatchList.Rows[i]["FontBold"] = ds.Tables[0].Rows[0]["FontBold"].ToString() == "True" ? "Yes" : "No";
                                    }
                                    // Each window setting falls back to a default when the stored
                                    // value is empty: visible and header "Yes", left 232, top 98,
                                    // width 550, height 311. These values are parsed into the
                                    // window bounds further down.
                                    objMainForm.dtWatchList.Rows[i]["W_Visible"] = string.IsNullOrEmpty(ds.Tables[0].Rows[0]["W_Visible"].ToString()) ? "Yes" : ds.Tables[0].Rows[0]["W_Visible"].ToString();
                                    objMainForm.dtWatchList.Rows[i]["W_Header"] = string.IsNullOrEmpty(ds.Tables[0].Rows[0]["W_Header"].ToString()) ? "Yes" : ds.Tables[0].Rows[0]["W_Header"].ToString();
                                    objMainForm.dtWatchList.Rows[i]["W_Left"] = string.IsNullOrEmpty(ds.Tables[0].Rows[0]["W_Left"].ToString()) ? "232" : ds.Tables[0].Rows[0]["W_Left"].ToString();
                                    objMainForm.dtWatchList.Rows[i]["W_Top"] = string.IsNullOrEmpty(ds.Tables[0].Rows[0]["W_Top"].ToString()) ? "98" : ds.Tables[0].Rows[0]["W_Top"].ToString();
                                    objMainForm.dtWatchList.Rows[i]["W_Width"] = string.IsNullOrEmpty(ds.Tables[0].Rows[0]["W_Width"].ToString()) ? "550" : ds.Tables[0].Rows[0]["W_Width"].ToString();
                                    objMainForm.dtWatchList.Rows[i]["W_Height"] = string.IsNullOrEmpty(ds.Tables[0].Rows[0]["W_Height"].ToString()) ? "311" : ds.Tables[0].Rows[0]["W_Height"].ToString();
                                    drWatchListSetup = objMainForm.dtWatchList.Rows[i];
                                    break;
                                }
                                else
                                {
                                    drWatchListSetup = objMainForm.dtWatchList.Rows[i];
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors while copying settings are logged and loading continues, so
                        // drWatchListSetup may still be null afterwards.
                        objMainForm.GenerateLog(ex.ToString(), "Watchlist");
                    }

                    gridWatchList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                    ActiveColumnHeader SymbolColHeader = new ActiveColumnHeader();
                    dtSymbols = new DataTable();

                    // With a saved workspace, column titles come from the saved header list, and
                    // widths and positions come from the saved comma lists.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Symbol_Width = ds.Tables[0].Rows[0]["Symbol_Width"].ToString().Split(',');
                        Symbol_Position = ds.Tables[0].Rows[0]["Symbol_Position"].ToString().Split(',');
                        string[] HeaderName = null;
                        // GenerateDatatable gives back the header titles used below from the saved
                        // symbol and header lists.
                        objDataClass.GenerateDatatable(ds.Tables[0].Rows[0]["Symbol_Name"].ToString(), ds.Tables[0].Rows[0]["Header_Name"].ToString(), out HeaderName, out dtSymbols);
                        int j = 0;
                        foreach (string str in HeaderName)
                        {
                            SymbolColHeader = new ActiveColumnHeader();
                            SymbolColHeader.Text = str;
                            // Column names drop the spaces from the title, so "Last Size" becomes
                            // "LastSize". Cell names are built from this name, and the header menu
                            // strips spaces from titles the same way to find a column.
                            SymbolColHeader.Name = str.Replace(" ", "");
                            if (str.ToLower() == "symbol")
                                SymbolColHeader.TextAlign = HorizontalAlignment.Left;
                            else
                                SymbolColHeader.TextAlign = HorizontalAlignment.Center;
                            // Saved widths apply only when there is one per header. With three
                            // headers and the list "80,60", every column gets 100 instead.
                            if (Symbol_Width.Length == HeaderName.Length)
                            {
                                SymbolColHeader.Width = Convert.ToInt32(Symbol_Width[j]);
                            }
                            else
                            {
                                SymbolColHeader.Width = 100;
                            }
                            // Saved positions follow the same rule; otherwise columns keep the
                            // order of the header list.
                            if (HeaderName.Length == Symbol_Position.Length)
                            {
                                SymbolColHeader.DisplayIndex = Convert.ToInt32(Symbol_Position[j]);
                            }
                            else
                            {
                                SymbolColHeader.DisplayIndex = j;
                            }
                            gridWatchList.Columns.Add(SymbolColHeader);
                            j++;
                        }
                    }
                    else
                    {
                        // Without a saved workspace, the default column list from the constructor
                        // is used, each column 90 wide in list order.
                        int i = 0;
                        foreach (string colName in ColumnName)
                        {
                            SymbolColHeader = new ActiveColumnHeader();
                            SymbolColHeader.Text = colName;
                            SymbolColHeader.Name = colName.Replace(" ", "");
                            if (colName.ToLower() == "symbol")
                                SymbolColHeader.TextAlign = HorizontalAlignment.Left;
                            else
                                SymbolColHeader.TextAlign = HorizontalAlignment.Center;
                            SymbolColHeader.Width = 90;
                            SymbolColHeader.DisplayIndex = i;
                            gridWatchList.Columns.Add(SymbolColHeader);
                            i++;
                        }
                    }
                    // Queue Track appears in the menu only when the main form enables it.
                    if (objMainForm.QueueTrack)
                    {
                        MenuQueueTrack.Visible = true;
                    }
                }

                // Runs before the null check, even when the list was not found; with no row it
                // leaves colours and fonts as they were.
                LayoutSetting();

                // Without a matching row there are no bounds to apply, so loading stops here after
                // an error message and the grid stays empty.
                if (drWatchListSetup == null)
                {
                    objDataClass.DisplayMessage("Error : Watchlist Name Not Found in dataTable");
                    return;
                }

                // Bounds come from the shared row, which holds either saved values or the defaults
                // set above. A non-numeric value throws and is logged by the outer catch.
                this.Left = Convert.ToInt32(drWatchListSetup["W_Left"].ToString());
                this.Top = Convert.ToInt32(drWatchListSetup["W_Top"].ToString());
                this.Width = Convert.ToInt32(drWatchListSetup["W_Width"].ToString());
                this.Height = Convert.ToInt32(drWatchListSetup["W_Height"].ToString());

                gridWatchList.LabelEdit = false;

                // The main form's FillData runs before this list fills its own rows from
                // dtOnlineData.
                objMainForm.FillData();

                FillData_dtOnlineData();
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Doubles each single quote so text can sit inside a quoted SQL literal: a'b becomes a''b.
        /// A null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Adds one row for a symbol from a dtOnlineData row. Nothing is added when ItemId is 0 or
        /// ItemName is empty. The row is named "Row&lt;ItemId&gt;", the key that the save methods
        /// and live updates rely on, and its first column shows the row's exchange value.
        /// </summary>
        public void InsertItemWithDataRow(String ItemName, int ItemId, DataRow row)
        {
            try
            {
                if (ItemId != 0 && ItemName.ToString() != "")
                {
                    using (ActiveRow item = new ActiveRow())
                    {
                        var Exp = new DateTime();
                        item.Text = row["exchange"].ToString();
                        item.Name = "Row" + ItemId.ToString();

                        item.Font = objlistFont;
                        item.ForeColor = ForeColor;

                        for (int i = 0; i < gridWatchList.Columns.Count; i++)
                        {
                            // Grid column names are normalised to match the data columns. For
                            // example "Open.Int" becomes "OpenInt" and then "OpenInterest"; a name
                            // that already reads "OpenInterest" stays as it is.
                            var columnName = gridWatchList.Columns[i].Name.Replace(".", "").Replace(" ", "").Replace("OpenInterest", "OpenInt").Replace("OpenInt", "OpenInterest").TrimEnd();

                            // A cell is added only when the column's value differs from the row's
                            // exchange value. So the Exchange column gets no cell, and neither
                            // does any other column whose text matches it. A grid column with no
                            // matching data column throws, and the row is not added.
                            if (row["exchange"].ToString() != row[columnName].ToString())
                            {
                                ActiveRow.ActiveCell subitem = new ActiveRow.ActiveCell(item, String.Empty);
                                subitem.Name = String.Format("{0}_{1}", item.Name, columnName.TrimEnd());
                                // The "#N/A" marker is removed from the text before display.
                                subitem.Text = row[columnName].ToString().Replace("#N/A", "");

                                // An Expire value whose first word parses as dd/MM/yyyy is shown
                                // as dd-MMM-yyyy; anything else is shown as it came.
                                if (columnName == "Expire" && DateTime.TryParseExact(subitem.Text.Split(' ')[0], "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out Exp))
                                {
                                    subitem.Text = Exp.ToString("dd-MMM-yyyy");
                                }

                                subitem.HorizontalAlignment = StringAlignment.Far;
                                subitem.Font = objlistFont;
                                subitem.FlashFont = objlistFont;
                                subitem.PreTextFont = objPreFont;
                                subitem.PostTextFont = objPreFont;
                                // New cells start in the unchanged colour, and LayoutSetting keeps
                                // that rule when it restyles rows.
                                subitem.TextForeColor = UnchangedColor;


                                item.SubItems.Add(subitem);
                            }
                        }

                        // Any existing copy is taken out before the add. Both steps go through
                        // Invoke when called off the UI thread.
                        if (gridWatchList.Items.Contains(item))
                        {
                            if (gridWatchList.InvokeRequired)
                            {
                                this.Invoke(new Action(() => { gridWatchList.Items.Remove(item); }));
                            }
                            else
                            {
                                gridWatchList.Items.Remove(item);
                            }
                        }

                        if (gridWatchList.InvokeRequired)
                        {
                            this.Invoke(new Action(() => { gridWatchList.Items.Add(item); }));
                        }
                        else
                        {
                            gridWatchList.Items.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
        }

        /// <summary>
        /// Appends an empty row named "New&lt;n&gt;" with one empty cell per column after the
        /// first. n is one more than the largest number already used by a New row: with New1 and
        /// New4 present the next is New5, and with none it is New1.
        /// </summary>
        public void InsertBlankRow()
        {
            try
            {
                using (ActiveRow item = new ActiveRow())
                {
                    ArrayList InsertedItem = new ArrayList();
                    for (int i = 0; i < gridWatchList.Items.Count; i++)
                    {
                        if (gridWatchList.Items[i].Name.StartsWith("New"))
                        {
                            // Substring(3) strips the "New" prefix. A New row without a number
                            // after the prefix throws here, and no row is added.
                            InsertedItem.Add(Convert.ToInt32(gridWatchList.Items[i].Name.Substring(3)));
                        }
                    }

                    item.Text = "";
                    if (InsertedItem.Count > 0)
                    {
                        int n = Convert.ToInt32(InsertedItem[0].ToString());
                        for (int i = 1; i < InsertedItem.Count; i++)
                        {
                            if (Convert.ToInt32(InsertedItem[i].ToString()) > n)
                            {
                                n = Convert.ToInt32(InsertedItem[i].ToString());
                            }
                        }

                        n++;
                        item.Name = "New" + n.ToString();
                    }
                    else
                    {
                        item.Name = "New1";
                    }

                    // RowName remembers this row so that typing a symbol into it can be handled in
                    // gridWatchList_AfterLabelEdit.
                    this.RowName = item.Name;
                    item.Font = objlistFont;
                    // Blank rows are drawn with white text, while symbol rows use the list's
                    // ForeColor.
                    item.ForeColor = Color.White;

                    // Cells start at column 1 because column 0 shows the row's own text.
                    for (int i = 1; i < gridWatchList.Columns.Count; i++)
                    {
                        ActiveRow.ActiveCell subitem = new ActiveRow.ActiveCell(item, String.Empty);
                        subitem.Name = String.Format("{0}_{1}", item.Name, gridWatchList.Columns[i].Name);
                        subitem.HorizontalAlignment = StringAlignment.Far;
                        subitem.Font = objlistFont;
                        subitem.FlashFont = objlistFont;
                        subitem.PreTextFont = objPreFont;
                        subitem.PostTextFont = objPreFont;
                        subitem.TextForeColor = Color.White;
                        item.SubItems.Add(subitem);
                    }
                    // When the grid was empty, the new row only switches label editing off.
                    // Otherwise the new row is selected as soon as it is added.
                    if (gridWatchList.Items.Count == 0)
                    {
                        gridWatchList.Items.Add(item);
                        if (item.Grid != null)
                        {
                            item.Grid.LabelEdit = false;
                        }
                    }
                    else
                    {
                        gridWatchList.Items.Add(item);
                        gridWatchList.Items[item.Index].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
        }

        /// <summary>
        /// Applies the visual settings from drWatchListSetup to the grid and its rows. For a new
        /// list it first places the window, resets the arrange checks on the main form and adds two
        /// blank rows. When that list has no saved workspace, it also copies the default colours
        /// from the registry into the shared row.
        /// </summary>
        public void LayoutSetting()
        {
            try
            {
                // Per-user defaults are read from the local machine registry. When the key does
                // not exist, rkdefault is null and the defaults are skipped.
                RegistryKey rkdefault = Registry.LocalMachine.OpenSubKey(@"software\MelsaTix\WatchList\Users\" + Program.UserId + @"\DefaultSettings");
                if (NewWatchList == true)
                {
                    this.Top = 0;
                    this.Left = 0;
                    this.Width = 1000;
                    objMainForm.MenuNone.Checked = true;
                    objMainForm.MenuTileHorizontal.Checked = false;
                    objMainForm.MenuTileVertical.Checked = false;
                    objMainForm.menuMaximiseAll.Checked = false;
                    objMainForm.MenuCascade.Checked = false;

                    // Reset before the blank rows are added, so a later call does not repeat the
                    // new-list setup.
                    NewWatchList = false;
                    InsertBlankRow();
                    InsertBlankRow();

                    // A list with no saved workspace (W_Visible keeps the table's "No") is a new
                    // list: it takes the defaults that Visual Settings' "Set As Default" stored.
                    if (drWatchListSetup != null && drWatchListSetup["W_Visible"].ToString() == "No")
                    {
                        if (rkdefault != null)
                        {
                            // The defaults are taken only when upBackColor is present, and then
                            // every other value is expected too. A missing one makes ToString
                            // throw, and the outer catch logs it, ending the layout pass before
                            // any colour is applied.
                            if (rkdefault.GetValue("upBackColor") != null)
                            {
                                drWatchListSetup["Background"] = Convert.ToInt32(rkdefault.GetValue("Background").ToString());
                                drWatchListSetup["upBackColor"] = Convert.ToInt32(rkdefault.GetValue("upBackColor").ToString());
                                drWatchListSetup["downBackColor"] = Convert.ToInt32(rkdefault.GetValue("downBackColor").ToString());
                                drWatchListSetup["upForeColor"] = Convert.ToInt32(rkdefault.GetValue("upForeColor").ToString());
                                drWatchListSetup["downForeColor"] = Convert.ToInt32(rkdefault.GetValue("downForeColor").ToString());
                                drWatchListSetup["RowColor"] = Convert.ToInt32(rkdefault.GetValue("RowColor").ToString());
                                drWatchListSetup["AlternaterowColor"] = Convert.ToInt32(rkdefault.GetValue("AlternateRowColor").ToString());
                                drWatchListSetup["NormalUpColor"] = Convert.ToInt32(rkdefault.GetValue("NormalUpColor").ToString());
                                drWatchListSetup["NormalDownColor"] = Convert.ToInt32(rkdefault.GetValue("NormalDownColor").ToString());
                                drWatchListSetup["UnchangedColor"] = Convert.ToInt32(rkdefault.GetValue("UnchangedColor").ToString());
                                drWatchListSetup["ForeColor"] = Convert.ToInt32(rkdefault.GetValue("ForeColor").ToString());
                                drWatchListSetup["btnGridColor"] = Convert.ToInt32(rkdefault.GetValue("btnGridColor").ToString());
                                // AllowSort and ShowGrid are stored as text, while the colours are
                                // stored as numbers.
                                drWatchListSetup["AllowSort"] = rkdefault.GetValue("AllowSort").ToString();
                                drWatchListSetup["ShowGrid"] = rkdefault.GetValue("ShowGrid").ToString();
                            }
                        }
                    }
                    this.Focus();
                }
                // The key is closed once its values have been read, whether or not they were used.
                if (rkdefault != null)
                {
                    rkdefault.Close();
                }

                if (drWatchListSetup != null)
                {
                    // Colours are stored as Win32 colour numbers, which hold red in the lowest
                    // byte: 255 gives pure red and 16711680 pure blue.
                    Background = ColorTranslator.FromWin32(Convert.ToInt32(drWatchListSetup["Background"].ToString()));
                    ColorBackHigh = ColorTranslator.FromWin32(Convert.ToInt32(drWatchListSetup["upBackColor"].ToString()));
                    ColorBackLow = ColorTranslator.FromWin32(Convert.ToInt32(drWatchListSetup["downBackColor"].ToString()));
                    ColorForeHigh = ColorTranslator.FromWin32(Convert.ToInt32(drWatchListSetup["upForeColor"].ToString()));
                    ColorForeLow = ColorTranslator.FromWin32(Convert.ToInt32(drWatchListSetup["downForeColor"].ToString()));
                    ColorRow = ColorTranslator.FromWin32(Convert.ToInt32(drWatchListSetup["RowColor"].ToString()));
                    ColorAlternateRow = ColorTranslator.FromWin32(Convert.ToInt32(drWatchListSetup["AlternaterowColor"].ToString()));
                    NormalUpColor = ColorTranslator.FromWin32(Convert.ToInt32(drWatchListSetup["NormalUpColor"].ToString()));
                    NormalDownColor = ColorTranslator.FromWin32(Convert.ToInt32(drWatchListSetup["NormalDownColor"].ToString()));
                    UnchangedColor = ColorTranslator.FromWin32(Convert.ToInt32(drWatchListSetup["UnchangedColor"].ToString()));
                    ForeColor = ColorTranslator.FromWin32(Convert.ToInt32(drWatchListSetup["ForeColor"].ToString()));
                    btnGridColor = ColorTranslator.FromWin32(Convert.ToInt32(drWatchListSetup["btnGridColor"].ToString()));

                    // The pre/post font is fixed and does not follow the saved font.
                    objPreFont = new Font("Tahoma", 12, FontStyle.Regular);

                        if (drWatchListSetup["fontBold"].ToString() == "Yes")
                        {
                            // The saved size is cut to a whole number, so "10.75" gives a 10-point
                            // font. FontBold must read "Yes" for bold, which is why loading maps
                            // the stored value to Yes or No.
                            objlistFont = new Font(drWatchListSetup["fontName"].ToString(), (int)Convert.ToDecimal(drWatchListSetup["fontSize"].ToString()), FontStyle.Bold);
                        }
                        else
                        {
                            objlistFont = new Font(drWatchListSetup["fontName"].ToString(), (int)Convert.ToDecimal(drWatchListSetup["fontSize"].ToString()));
                        }

                        // The grid background takes the row colour. The alternate colour goes to
                        // the grid's own alternate and gradient properties.
                        gridWatchList.Font = objlistFont;
                        gridWatchList.BackColor = ColorRow;
                        gridWatchList.BorderStyle = BorderStyle.None;
                        gridWatchList.BackColorActiveGrid = ColorAlternateRow;
                        gridWatchList.AlternatingBackColor = ColorRow;
                        gridWatchList.AlternateRowColorActiveGrid = ColorRow;
                        gridWatchList.AlternatingGradientEndColor = ColorAlternateRow;

                        try
                        {
                            // AllowSort may be stored as True/False or as Yes/No.
                            // Convert.ToBoolean handles the first and throws on the second, and
                            // the catch then accepts "yes" in any case.
                            if (Convert.ToBoolean(drWatchListSetup["AllowSort"].ToString()))
                            {
                                AllowSort = true;
                            }
                            else
                            {
                                AllowSort = false;
                            }
                        }
                        catch
                        {
                            if (drWatchListSetup["AllowSort"].ToString().ToLower() == "yes")
                            {
                                AllowSort = true;
                            }
                            else
                            {
                                AllowSort = false;
                            }
                        }
                        // ShowGrid has no Yes/No fallback. Text other than True or False throws to
                        // the outer catch, which also skips restyling the rows below.
                        if (Convert.ToBoolean(drWatchListSetup["ShowGrid"].ToString()))
                        {
                            gridWatchList.GridLines = true;
                        }
                        else
                        {
                            gridWatchList.GridLines = false;
                        }
                }

                // Restyles every existing row with the current font. Each row needs a cell for
                // every column from 1 on; a shorter row throws and ends the pass.
                foreach (ActiveRow item in gridWatchList.Items)
                {
                    item.Font = objlistFont;
                    item.ForeColor = ForeColor;
                    for (int ctr = 1; ctr < gridWatchList.Columns.Count; ctr++)
                    {
                        item.SubItems[ctr].Font = objlistFont;
                        // Cells whose text colour equals the current up or down colour keep it.
                        // Any other colour, including old colours after a settings change, is
                        // reset to the unchanged colour.
                        if (!(item.SubItems[ctr].TextForeColor == this.NormalUpColor || item.SubItems[ctr].TextForeColor == this.NormalDownColor))
                        {
                            item.SubItems[ctr].TextForeColor = this.UnchangedColor;
                        }
                        // The Trade Time column takes the plain fore colour instead.
                        if (item.SubItems[ctr].Column != null && item.SubItems[ctr].Column.Text == "Trade Time")
                        {
                            item.SubItems[ctr].TextForeColor = this.ForeColor;
                        }

                        item.ForeColor = ForeColor;
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        private void frmClient_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // File > Delete, Delete All and the list's Delete close a deleted list with
                // DelWatchList set: the list leaves WatchList_Master with its window.
                if (DelWatchList)
                {
                    // The delete passes the user and list name as parameters, so the name needs no
                    // quote doubling here. It runs on its own connection, opened and closed within
                    // this block.
                    using (System.Data.SqlClient.SqlConnection db = new System.Data.SqlClient.SqlConnection(objDataClass.ConnectionString()))
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("DELETE FROM WatchList_Master WHERE USER_ID=@UserId AND WatchList_name=@Name", db))
                    {
                        cmd.Parameters.AddWithValue("@UserId", objMainForm.userId);
                        cmd.Parameters.AddWithValue("@Name", MYFormName);
                        db.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
        }

        /// <summary>
        /// Saves the column widths, display order, header text and symbol order for this watchlist.
        /// The database writes form one batch that resolves the watchlist id first.
        /// </summary>
        public void SaveWorkSpace()
        {
            try
            {
                string[] CName;
                string symbolIds = "";
                string width = "";
                string position = "";
                string Header_Name = "";
                SortedList sortedlist = new SortedList();

                // Finds this list's row in the shared dtWatchList; nothing is saved when the name
                // is not found.
                for (int i = 0; i < objMainForm.dtWatchList.Rows.Count; i++)
                {
                    if (objMainForm.dtWatchList.Rows[i]["WatchListName"].ToString() == MYFormName)
                    {
                        for (int j = 0; j < gridWatchList.Columns.Count; j++)
                        {
                            string Key = gridWatchList.Columns[j].Name;
                            // Each column's width and display index are also written to the shared
                            // row under <column name>_Width and <column name>_Position, so those
                            // columns must exist in dtWatchList.
                            this.objMainForm.dtWatchList.Rows[i][Key + "_Width"] = this.gridWatchList.Columns[j].Width;
                            this.objMainForm.dtWatchList.Rows[i][Key + "_Position"] = this.gridWatchList.Columns[j].DisplayIndex;
                            // Keyed by DisplayIndex, the sorted list hands the columns back in
                            // on-screen order. Display indexes in a list view are distinct, so no
                            // key repeats.
                            sortedlist.Add(this.gridWatchList.Columns[j].DisplayIndex, this.gridWatchList.Columns[j]);
                        }
                        // Names, widths and positions are saved in the same, visible order, as
                        // the load pairs them by index.
                        foreach (ColumnHeader s in sortedlist.Values)
                        {
                            // With Bid at display index 1, width 80, and Last at 0, width 60, the
                            // strings become "Last,Bid", "60,80" and "0,1" once the trailing
                            // commas are cut.
                            Header_Name += SqlText(s.Text) + ",";
                            width += s.Width + ",";
                            position += s.DisplayIndex + ",";
                        }
                        for (int j = 0; j < gridWatchList.Items.Count; j++)
                        {
                            var symbol_name = gridWatchList.Items[j].Name;
                            // Row names are "Row<id>" or "New<n>"; a blank row is saved as "0", as
                            // OpenSaveWorkSpace does.
                            symbolIds += (symbol_name.StartsWith("New") ? "0" : SqlText(symbol_name.Substring(3, symbol_name.Length - 3))) + ",";
                        }
                        // The trailing commas are cut off only when there is at least one column.
                        // With no rows, symbolIds is "" and Substring(0, -1) throws.
                        if (!string.IsNullOrEmpty(Header_Name) && !string.IsNullOrEmpty(position) && !String.IsNullOrEmpty(width))
                        {
                            position = position.Substring(0, position.Length - 1);
                            Header_Name = Header_Name.Substring(0, Header_Name.Length - 1);
                            width = width.Substring(0, width.Length - 1);
                            symbolIds = symbolIds.Substring(0, symbolIds.Length - 1);

                            // The batch looks up the list id by name and user and sets isopen to
                            // 1. It then updates this user's workspace row or inserts one, and
                            // does nothing to the workspace when the id is not found. W_Header is
                            // written as "No" while ControlBox is true and "Yes" while it is
                            // false.
                            string query = " DECLARE @WatchList_id int=0; "
                                       + "SELECT @WatchList_id=Watchlist FROM WatchList_Master WHERE WatchList_name='" + SqlText(MYFormName) + "' AND USER_ID='" + objMainForm.userId + "'; update WatchList_Master set isopen='1' WHERE WatchList_name='" + SqlText(MYFormName) + "' AND USER_ID='" + objMainForm.userId + "';\r\n"
                                       + "                                    if (@WatchList_id>0)\r\n"
                                       + "                                    BEGIN\r\n"
                                       + "                                            IF EXISTS(SELECT 1 FROM workspace WHERE WatchList_ID=@WatchList_id AND Created_By='" + objMainForm.userId + "')\r\n"
                                       + "                                            BEGIN\r\n"
                                       + "                                                UPDATE workspace SET symbol_name='" + symbolIds + "',W_Visible='Yes',W_Header='" + (ControlBox ? "No" : "Yes") + "',W_Left='" + this.Left.ToString() + "',W_Top='" + this.Top.ToString() + "',W_Width='" + this.Width.ToString() + "',W_Height='" + this.Height.ToString() + "',Symbol_Width='" + width + "',Symbol_Position='" + position + "',Created_On=GETDATE(),header_name='" + Header_Name + "' WHERE WatchList_ID=@WatchList_id AND Created_By='" + objMainForm.userId + "';\r\n"
                                       + "                                            END\r\n"
                                       + "                                            ELSE\r\n"
                                       + "                                            BEGIN\r\n"
                                       + "                                                INSERT INTO workspace (symbol_name,Symbol_Width,Symbol_Position,header_name,WatchList_ID,Created_By,Created_On,W_Visible,W_Header,W_Left,W_Top,W_Width,W_Height)\r\n"
                                       + "                                                    VALUES ('" + symbolIds + "','" + width + "','" + position + "','" + Header_Name + "',@WatchList_id,'" + objMainForm.userId + "',GETDATE(),'Yes','" + (ControlBox ? "No" : "Yes") + "','" + this.Left.ToString() + "','" + this.Top.ToString() + "','" + this.Width.ToString() + "','" + this.Height.ToString() + "');\r\n"
                                       + "                                            END\r\n"
                                       + "                                    END ";
                            // The font row is inserted when missing and updated otherwise.
                            // FontBold is written as 1 for "Yes" and 0 for anything else.
                            query += "IF NOT EXISTS(SELECT 1 FROM font_master WHERE WatchList_ID=@WatchList_id)\r\n" +
                                "BEGIN\r\n" +
                                "INSERT INTO font_master(FontBold,FontSize,FontName,WatchList_ID,Create_By) \r\n" +
                                "VALUES('" + (objMainForm.dtWatchList.Rows[i]["FontBold"].ToString() == "Yes" ? "1" : "0") + "','" + (objMainForm.dtWatchList.Rows[i]["FontSize"].ToString()) + "','" + SqlText(objMainForm.dtWatchList.Rows[i]["FontName"].ToString()) + "',@WatchList_id,'" + objMainForm.userId + "')" +
                                "  END ELSE" +
                                "  UPDATE font_master SET FontBold='" + (objMainForm.dtWatchList.Rows[i]["FontBold"].ToString() == "Yes" ? "1" : "0") + "',FontSize='" + (objMainForm.dtWatchList.Rows[i]["FontSize"].ToString()) + "',FontName='" + SqlText(objMainForm.dtWatchList.Rows[i]["FontName"].ToString()) + "' WHERE WatchList_ID=@WatchList_id ";

                            // The symbol order is rewritten in full. Old rows for this list and
                            // user are deleted, then one row is inserted per entry in symbolIds
                            // with its index as show order. For "12,0,7" that is three rows with
                            // orders 0, 1 and 2, the 0 standing for a blank row.
                            query += "Delete from User_Onlinedata where WatchList_ID=@WatchList_id AND Created_By='" + objMainForm.userId + "';";
                            CName = symbolIds.Split(',');

                            if (CName.Length > 0)
                            {
                                for (int showOrder = 0; showOrder < CName.Length; showOrder++)
                                {
                                    query += "Insert into User_Onlinedata values(@WatchList_id,'" + objMainForm.userId + "','" + CName[showOrder] + "','" + showOrder.ToString() + "');";
                                }
                            }
                            // All statements go to the database as one batch in a single call.
                            objDataClass.ExecuteInsertQuery("", null, query);
                        }
                        // The shared row gets the window bounds even when the batch was skipped
                        // because there were no columns.
                        objMainForm.dtWatchList.Rows[i]["W_Visible"] = "Yes";
                        objMainForm.dtWatchList.Rows[i]["W_Left"] = this.Left;
                        objMainForm.dtWatchList.Rows[i]["W_Top"] = this.Top;
                        objMainForm.dtWatchList.Rows[i]["W_Width"] = this.Width;
                        objMainForm.dtWatchList.Rows[i]["W_Height"] = this.Height;
                        // With the control box shown, the shared W_Header is left as it is; with
                        // it hidden, W_Header is set to "No". Both branches end the search.
                        if (ControlBox == true)
                        {
                            break;
                        }
                        else
                        {
                            objMainForm.dtWatchList.Rows[i]["W_Header"] = "No";
                        }
                        break;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Same save as SaveWorkSpace, without setting isopen. Rows with an empty
        /// name or text are saved as "0", so blank rows keep their place in the order.
        /// </summary>
        public void OpenSaveWorkSpace()
        {
            try
            {
                string[] CName;
                string symbolIds = "";
                string width = "";
                string position = "";
                string Header_Name = "";
                SortedList sortedlist = new SortedList();

                for (int i = 0; i < objMainForm.dtWatchList.Rows.Count; i++)
                {
                    // Same lookup as SaveWorkSpace: only the first row named MYFormName is saved.
                    if (objMainForm.dtWatchList.Rows[i]["WatchListName"].ToString() == MYFormName)
                    {
                        for (int j = 0; j < gridWatchList.Columns.Count; j++)
                        {
                            string Key = gridWatchList.Columns[j].Name;
                            this.objMainForm.dtWatchList.Rows[i][Key + "_Width"] = this.gridWatchList.Columns[j].Width;
                            this.objMainForm.dtWatchList.Rows[i][Key + "_Position"] = this.gridWatchList.Columns[j].DisplayIndex;
                            sortedlist.Add(this.gridWatchList.Columns[j].DisplayIndex, this.gridWatchList.Columns[j]);
                        }
                        // Names, widths and positions are saved in the same, visible order, as
                        // the load pairs them by index.
                        foreach (ColumnHeader s in sortedlist.Values)
                        {
                            Header_Name += SqlText(s.Text) + ",";
                            width += s.Width + ",";
                            position += s.DisplayIndex + ",";
                        }
                        for (int j = 0; j < gridWatchList.Items.Count; j++)
                        {
                            var symbol_name = gridWatchList.Items[j].Name;
                            var Commodity = gridWatchList.Items[j].Text;
                            // A row counts as a symbol only when it has both a name and text. Its
                            // id is the name after the three-letter prefix, so "Row12" gives 12.
                            // Blank New rows have empty text and are saved as 0.
                            if (!string.IsNullOrEmpty(symbol_name) && !string.IsNullOrEmpty(Commodity))
                            {
                                symbolIds += SqlText(symbol_name.Substring(3, symbol_name.Length - 3)) + ",";
                            }
                            else
                            {
                                symbolIds += "0" + ",";
                            }
                        }
                        if (!string.IsNullOrEmpty(Header_Name) && !string.IsNullOrEmpty(position) && !String.IsNullOrEmpty(width))
                        {
                            position = position.Substring(0, position.Length - 1);
                            Header_Name = Header_Name.Substring(0, Header_Name.Length - 1);
                            width = width.Substring(0, width.Length - 1);
                            symbolIds = symbolIds.Substring(0, symbolIds.Length - 1);
                            
                            // Unlike SaveWorkSpace, this batch leaves the isopen flag alone; the
                            // workspace, font and symbol order are written the same way.
                            string query = " DECLARE @WatchList_id int=0; "
                                        + "SELECT @WatchList_id=Watchlist FROM WatchList_Master WHERE WatchList_name='" + SqlText(MYFormName) + "' AND USER_ID='" + objMainForm.userId + "'\r\n"
                                       + "                                    if(@WatchList_id>0)\r\n"
                                       + "                                    BEGIN\r\n"
                                       + "                                            IF EXISTS(SELECT 1 FROM workspace WHERE WatchList_ID=@WatchList_id AND Created_By='" + objMainForm.userId + "')\r\n"
                                       + "                                            BEGIN\r\n"
                                       + "                                                UPDATE workspace SET symbol_name='" + symbolIds + "',W_Visible='Yes',W_Header='" + (ControlBox ? "No" : "Yes") + "',W_Left='" + this.Left.ToString() + "',W_Top='" + this.Top.ToString() + "',W_Width='" + this.Width.ToString() + "',W_Height='" + this.Height.ToString() + "',Symbol_Width='" + width + "',Symbol_Position='" + position + "',Created_On=GETDATE(),header_name='" + Header_Name + "' WHERE WatchList_ID=@WatchList_id AND Created_By='" + objMainForm.userId + "';\r\n"
                                       + "                                            END\r\n"
                                       + "                                            ELSE\r\n"
                                       + "                                            BEGIN\r\n"
                                       + "                                                INSERT INTO workspace (symbol_name,Symbol_Width,Symbol_Position,header_name,WatchList_ID,Created_By,Created_On,W_Visible,W_Header,W_Left,W_Top,W_Width,W_Height)\r\n"
                                       + "                                                    VALUES ('" + symbolIds + "','" + width + "','" + position + "','" + Header_Name + "',@WatchList_id,'" + objMainForm.userId + "',GETDATE(),'Yes','" + (ControlBox ? "No" : "Yes") + "','" + this.Left.ToString() + "','" + this.Top.ToString() + "','" + this.Width.ToString() + "','" + this.Height.ToString() + "');\r\n"
                                       + "                                            END\r\n"
                                       + "                                    END ";
                            query += "IF NOT EXISTS(SELECT 1 FROM font_master WHERE WatchList_ID=@WatchList_id)\r\n" +
                                "BEGIN\r\n" +
                                "INSERT INTO font_master(FontBold,FontSize,FontName,WatchList_ID,Create_By) \r\n" +
                                "VALUES('" + (objMainForm.dtWatchList.Rows[i]["FontBold"].ToString() == "Yes" ? "1" : "0") + "','" + (objMainForm.dtWatchList.Rows[i]["FontSize"].ToString()) + "','" + SqlText(objMainForm.dtWatchList.Rows[i]["FontName"].ToString()) + "',@WatchList_id,'" + objMainForm.userId + "')" +
                                "  END ELSE" +
                                "  UPDATE font_master SET FontBold='" + (objMainForm.dtWatchList.Rows[i]["FontBold"].ToString() == "Yes" ? "1" : "0") + "',FontSize='" + (objMainForm.dtWatchList.Rows[i]["FontSize"].ToString()) + "',FontName='" + SqlText(objMainForm.dtWatchList.Rows[i]["FontName"].ToString()) + "' WHERE WatchList_ID=@WatchList_id ";

                            query += "Delete from User_Onlinedata where WatchList_ID=@WatchList_id AND Created_By='" + objMainForm.userId + "';";
                            CName = symbolIds.Split(',');
                            
                            if (CName.Length > 0)
                            {
                                for (int showOrder = 0; showOrder < CName.Length; showOrder++)
                                {
                                    query += "Insert into User_Onlinedata values(@WatchList_id,'" + objMainForm.userId + "','" + CName[showOrder] + "','" + showOrder.ToString() + "');";
                                }
                            }
                            objDataClass.ExecuteInsertQuery("", null, query);
                        }
                        // The shared row takes the window bounds exactly as in SaveWorkSpace.
                        objMainForm.dtWatchList.Rows[i]["W_Visible"] = "Yes";
                        objMainForm.dtWatchList.Rows[i]["W_Left"] = this.Left;
                        objMainForm.dtWatchList.Rows[i]["W_Top"] = this.Top;
                        objMainForm.dtWatchList.Rows[i]["W_Width"] = this.Width;
                        objMainForm.dtWatchList.Rows[i]["W_Height"] = this.Height;
                        if (ControlBox == true)
                        {
                            break;
                        }
                        else
                        {
                            objMainForm.dtWatchList.Rows[i]["W_Header"] = "No";
                        }
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Used when the window is closed from its button or its Close menu item. It records column
        /// widths and positions in the shared row and passes each row's id to
        /// objMainForm.RemoveGroup. Nothing is written to the database here.
        /// </summary>
        public void SaveWorkSpace_RemoveGroup()
        {
            try
            {
                string symbolIds = "";
                string width = "";
                string position = "";
                string Header_Name = "";
                for (int i = 0; i < objMainForm.dtWatchList.Rows.Count; i++)
                {
                    // The loop does not stop at the first match, so every shared row with this
                    // name is processed.
                    if (objMainForm.dtWatchList.Rows[i]["WatchListName"].ToString() == MYFormName)
                    {
                        for (int j = 0; j < gridWatchList.Columns.Count; j++)
                        {
                            string Key = gridWatchList.Columns[j].Name;
                            this.objMainForm.dtWatchList.Rows[i][Key + "_Width"] = this.gridWatchList.Columns[j].Width;
                            this.objMainForm.dtWatchList.Rows[i][Key + "_Position"] = this.gridWatchList.Columns[j].DisplayIndex;
                            Header_Name += this.gridWatchList.Columns[j].Text + ",";
                            width += gridWatchList.Columns[j].Width + ",";
                            position += gridWatchList.Columns[j].DisplayIndex + ",";
                        }
                        for (int j = 0; j < gridWatchList.Items.Count; j++)
                        {
                            var symbol_name = gridWatchList.Items[j].Name;
                            // Every row is handled, blank ones too. The text after the first three
                            // characters goes to RemoveGroup, so "Row12" passes 12 and "New2"
                            // passes 2.
                            symbolIds += symbol_name.Substring(3, symbol_name.Length - 3) + ",";
                            objMainForm.RemoveGroup(symbol_name.Substring(3, symbol_name.Length - 3));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// True when the trimmed main string starts with the trimmed compare string, taking the
        /// prefix through objDataClass.SubString. "ABCDEF" against " ABC " gives true.
        /// </summary>
        private bool CompareString(string mainString, string compareWith)
        {
            if (objDataClass.SubString(mainString.Trim(), 0, compareWith.Trim().Length) == compareWith.Trim())
                return true;

            return false;
        }

        /// <summary>
        /// Reselects the row stored in SelectedRow when the form is entered, if that index is still
        /// in range.
        /// </summary>
        private void frmClient_Enter(object sender, EventArgs e)
        {
            if (SelectedRow < this.gridWatchList.Items.Count)
            {
                this.gridWatchList.Items[SelectedRow].Selected = true;
            }
        }

        /// <summary>
        /// Saves the column layout and leaves the symbol groups before closing, the same as the
        /// Close menu item.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            SaveWorkSpace_RemoveGroup();
            this.Close();
        }

        /// <summary>
        /// Adds a row for a symbol unless a row with the same text exists. position -1 appends; any
        /// other value inserts at that index. Exceptions, such as a symbol missing from
        /// dtOnlineData, are swallowed and no row is added.
        /// </summary>
        public void AddItemInActiveGrid(String ItemName, int ItemId, int position)
        {
            try
            {
                if (gridWatchList.FindItemWithText(ItemName.Trim()) == null)
                {
                    using (ActiveRow item = new ActiveRow())
                    {
                        item.Text = ItemName.Trim();
                        // The row id is the symbol id of the symbol's row in dtOnlineData.
                        DataRow[] drSymbol = objMainForm.dtOnlineData.Select(" symbol='" + ItemName + "' ");
                        item.Name = "Row" + drSymbol[0]["symbolid"].ToString();
                        item.Font = objlistFont;
                        item.ForeColor = ForeColor;
                        for (int i = 1; i < gridWatchList.Columns.Count; i++)
                        {
                            ActiveRow.ActiveCell subitem = new ActiveRow.ActiveCell(item, String.Empty);
                            subitem.Name = String.Format("{0}_{1}", item.Name, gridWatchList.Columns[i].Name);
                            // The TradeTime cell's text is set to empty explicitly. Every cell
                            // starts empty and is filled by live updates.
                            if (gridWatchList.Columns[i].Name.ToString() == "TradeTime")
                            {
                                subitem.Text = "";
                            }
                            subitem.HorizontalAlignment = StringAlignment.Far;
                            subitem.Font = objlistFont;
                            subitem.FlashFont = objlistFont;
                            subitem.PreTextFont = objPreFont;
                            subitem.PostTextFont = objPreFont;
                            subitem.TextForeColor = UnchangedColor;
                            item.SubItems.Add(subitem);
                        }
                        if (position == -1)
                        {
                            gridWatchList.Items.Add(item);
                        }
                        else
                        {
                            gridWatchList.Items.Insert(position, item);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        #endregion

        /// <summary>
        /// Keyboard shortcuts for the grid. They work only when the main connection exists, is
        /// connected and a row is selected; with no main connection nothing happens at all.
        /// </summary>
        private void gridWatchList_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                    if (objMainForm.connection != null)
                    {
                        if (objMainForm.connection.State != Microsoft.AspNet.SignalR.Client.ConnectionState.Connected)
                        {
                            return;
                        }
                        if (gridWatchList.SelectedItems.Count == 0)
                        {
                            return;
                        }

                        // Ctrl+S saves the workspace, including the isopen flag.
                        if (e.Control && e.KeyCode == Keys.S)
                        {
                            SaveWorkSpace();
                        }
                        // F5 opens the pivot point dialog for the selected symbol, whose id is the
                        // row name after its prefix. The dialog needs cells named <row>_Close,
                        // <row>_PD_High and <row>_PD_LOW. If any is missing, a message is shown
                        // from a thread-pool task instead.
                        if (e.KeyCode == Keys.F5)
                        {
                            frmPivotPoint f = new frmPivotPoint();
                            f.objMainForm = (MainForm)this.MdiParent;

                            DataTable dt = new DataTable();
                            string symbols = gridWatchList.SelectedItems[0].Name.Substring(3);                    
                            // The symbol name and expiry for the title come from symbol_master.
                            // With no matching row, dt.Rows[0] throws into the empty catch.
                            objDataClass.ExecuteSelectQueryWithDataTable("", null, "select Symbol_name,Expire from symbol_master where symbol_id='" + SqlText(symbols) + "'", out dt);
                            f.Text = "Pivot Point " + gridWatchList.SelectedItems[0].Text + "-" + dt.Rows[0]["Symbol_Name"].ToString() + " " + dt.Rows[0]["Expire"].ToString();
                            f.ItemId = Convert.ToInt32(gridWatchList.SelectedItems[0].Name.Substring(3));
                            ActiveRow.ActiveCell ClosePrice = gridWatchList.Items[gridWatchList.SelectedItems[0].Name].SubItems[gridWatchList.SelectedItems[0].Name + "_Close"];
                            ActiveRow.ActiveCell HighPrice = gridWatchList.Items[gridWatchList.SelectedItems[0].Name].SubItems[gridWatchList.SelectedItems[0].Name + "_PD_High"];
                            ActiveRow.ActiveCell LowPrice = gridWatchList.Items[gridWatchList.SelectedItems[0].Name].SubItems[gridWatchList.SelectedItems[0].Name + "_PD_LOW"];
                            if (ClosePrice == null || LowPrice == null || HighPrice == null)
                            {
                                Task.Run(() =>
                                {
                                    MessageBox.Show(new Form() { TopMost = true }, " Please Add Close,PD_LOW,PD_High after that you have access PDR.");
                                });
                            }
                            else
                            {
                                // The three values are read from the cells' DecimalValue, so the
                                // dialog gets the current numbers.
                                f.CloseVal = ClosePrice.DecimalValue;
                                f.LowVal = LowPrice.DecimalValue;
                                f.HighVal = HighPrice.DecimalValue;
                                f.objWatchList = this;
                                f.ShowDialog();
                            }
                        }
                        // Insert adds a blank row below the selection through InsertSymbol.
                        if (e.KeyCode.ToString() == "Insert")
                        {
                            InsertSymbol();
                        }
                    }
            }
            catch (Exception)
            {
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Sorts the grid once by the clicked column when sorting is allowed. The other headers are
        /// reset first, then a comparer for the clicked column is set, its sort direction is
        /// switched, and the sorter is removed again.
        /// </summary>
        private void gridWatchList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                if (AllowSort)
                {
                    // Get the new sorting column.
                    // The header stays in the grid: disposing it would take the column out.
                    ActiveColumnHeader NewSortingColumn = gridWatchList.Columns[e.Column];
                    {
                        // Resetting every other header leaves only the clicked column marked as
                        // sorted.
                        foreach (ActiveColumnHeader ColumnHead in gridWatchList.Columns)
                        {
                            if (!ColumnHead.Equals(NewSortingColumn))
                            {
                                ColumnHead.Reset();
                            }
                        }

                        // Create a comparer.
                        gridWatchList.ListViewItemSorter = new ActiveGridItemComparer(NewSortingColumn);

                        NewSortingColumn.SwitchSortOrder();
                        // Sorted once: rows added later keep the place they are inserted at.
                        gridWatchList.ListViewItemSorter = null;
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        private void btnExprtToExcl_Click(object sender, EventArgs e)
        {           
        }

        /// <summary>
        /// Handles the row context menu by item name. When the main connection exists but is not
        /// connected, every choice is ignored; when it is null, choices still run.
        /// </summary>
        private void MyContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                    if (objMainForm.connection != null)
                    {
                        if (objMainForm.connection.State != Microsoft.AspNet.SignalR.Client.ConnectionState.Connected)
                        {
                            return;
                        }
                    }
                if (e.ClickedItem.Name != "MenuAddAlert")
                {
                    // The menu is hidden for every choice except Add Alert, which leaves it open
                    // with its submenu.
                    MyContextMenu.Visible = false;
                }
                this.Focus();
                if (e.ClickedItem.Name == "MenuColor")
                {
                    frmVisualSettings frmVisualSttng = new frmVisualSettings();
                    frmVisualSttng.objMainForm = (MainForm)this.MdiParent;
                    frmVisualSttng.Text = "Color";
                    frmVisualSttng.objWatchList = this;
                    frmVisualSttng.ShowDialog();
                }
                if (e.ClickedItem.Name == "menuFont")
                {
                    // The chosen font is written to the shared row, saved to font_master and then
                    // applied through LayoutSetting. FontSize is cut to a whole number, so 10.5
                    // gives 10.
                    FontDialog dlgFont = new FontDialog();
                    dlgFont.Font = gridWatchList.Font;
                    if (dlgFont.ShowDialog() == DialogResult.OK)
                    {
                        for (int i = 0; i < objMainForm.dtWatchList.Rows.Count; i++)
                        {
                            if (objMainForm.dtWatchList.Rows[i]["WatchListName"].ToString() == MYFormName)
                            {
                                objMainForm.dtWatchList.Rows[i]["FontName"] = dlgFont.Font.Name;
                                if (dlgFont.Font.Bold == true)
                                {
                                    objMainForm.dtWatchList.Rows[i]["FontBold"] = "Yes";
                                }
                                else
                                {
                                    objMainForm.dtWatchList.Rows[i]["FontBold"] = "No";
                                }
                                objMainForm.dtWatchList.Rows[i]["FontSize"] = Convert.ToString((int)Convert.ToDecimal(dlgFont.Font.Size));
                               
                                // FontBold goes to the database as the bool's text, True or False,
                                // and frmClient_Load later maps "True" back to "Yes".
                                string query = "DECLARE @WHATCLIST INT=0; SELECT TOP 1 @WHATCLIST=Watchlist FROM WatchList_Master WHERE WatchList_name='" + SqlText(MYFormName) + "' AND USER_ID='" + objMainForm.userId + "' \r\n" +

                                "IF NOT EXISTS(SELECT 1 FROM font_master WHERE WatchList_ID=@WHATCLIST)\r\n" +
                                "BEGIN\r\n" +
                                "INSERT INTO font_master(FontBold,FontSize,FontName,WatchList_ID,Create_By) \r\n" +
                                "VALUES('" + (dlgFont.Font.Bold.ToString()) + "','" + Convert.ToString((int)Convert.ToDecimal(dlgFont.Font.Size)) + "','" + SqlText(dlgFont.Font.Name) + "',@WHATCLIST,'" + objMainForm.userId + "')" +
                                "  END ELSE" +
                                "  UPDATE font_master SET FontBold='" + (dlgFont.Font.Bold.ToString()) + "',FontSize='" + Convert.ToString((int)Convert.ToDecimal(dlgFont.Font.Size)) + "',FontName='" + SqlText(dlgFont.Font.Name) + "' WHERE WatchList_ID=@WHATCLIST ";

                                objDataClass.ExecuteInsertQuery("", null, query); break;
                            }
                        }
                        LayoutSetting();
                    }
                }

                if (e.ClickedItem.Name == "MenuRename")
                {
                    frmRenameWatchList frmRenmWhtList = new frmRenameWatchList();
                    frmRenmWhtList.objMainForm = (MainForm)this.MdiParent;
                    frmRenmWhtList.ShowDialog();
                }
                if (e.ClickedItem.Name == "MenuResetColumns")
                {
                    // Reset Columns puts only the first eighteen columns back into default order.
                    // The indexer finds columns by name, and a name missing from the grid throws
                    // into the logging catch.
                    gridWatchList.Columns["Symbol"].DisplayIndex = 0;
                    gridWatchList.Columns["LastSize"].DisplayIndex = 1;
                    gridWatchList.Columns["Last"].DisplayIndex = 2;
                    gridWatchList.Columns["BidSize"].DisplayIndex = 3;
                    gridWatchList.Columns["Bid"].DisplayIndex = 4;
                    gridWatchList.Columns["Ask"].DisplayIndex = 5;
                    gridWatchList.Columns["AskSize"].DisplayIndex = 6;
                    gridWatchList.Columns["High"].DisplayIndex = 7;
                    gridWatchList.Columns["Low"].DisplayIndex = 8;
                    gridWatchList.Columns["Open"].DisplayIndex = 9;
                    gridWatchList.Columns["NetChange"].DisplayIndex = 10;
                    gridWatchList.Columns["Settlement"].DisplayIndex = 11;
                    gridWatchList.Columns["Volume"].DisplayIndex = 12;
                    gridWatchList.Columns["PercChange"].DisplayIndex = 13;
                    gridWatchList.Columns["OpenInterest"].DisplayIndex = 14;
                    gridWatchList.Columns["PrevSettlement"].DisplayIndex = 15;
                    gridWatchList.Columns["PrevHigh"].DisplayIndex = 16;
                    gridWatchList.Columns["PrevLow"].DisplayIndex = 17;

                    gridWatchList.Refresh();
                }
                // Add Blank inserts a row and saves the order at once, with blank rows stored as
                // 0.
                if (e.ClickedItem.Name == "MenuInsertSymbol")
                {
                    InsertSymbol();
                    OpenSaveWorkSpace();
                }
                if (e.ClickedItem.Name == "MenuDelete")
                {
                    // Delete asks for confirmation and removes the list's entry from the main
                    // form's Watch List menu. It then calls Delete on the list's shared row and
                    // closes with DelWatchList set, so frmClient_FormClosing removes the list from
                    // the database.
                    DialogResult result = MessageBox.Show(new Form() { TopMost = true }, "Are you sure want to delete", Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                    for (int j = 0; j < objMainForm.MenuWatchList.DropDownItems.Count; j++)
                    {
                        if (objMainForm.MenuWatchList.DropDownItems[j].Text == MYFormName)
                        {
                            objMainForm.MenuWatchList.DropDownItems.RemoveAt(j);
                            break;
                        }
                    }
                    for (int i = 0; i < objMainForm.dtWatchList.Rows.Count; i++)
                    {
                        if (objMainForm.dtWatchList.Rows[i]["WatchListName"].ToString() == MYFormName)
                        {
                            objMainForm.dtWatchList.Rows[i].Delete();
                            break;
                        }
                    }
                    DelWatchList = true;
                    this.Close();
                }

                if (e.ClickedItem.Name == "MenuTimeSales")
                {
                    if (gridWatchList.Items[SelectedRow] != null)
                    {
                        // TAS opens only for users with allow_tas set to 1 in user_master; an
                        // empty scalar result stops it with a message.
                        if (string.IsNullOrEmpty(objDataClass.ExecuteScalarQuery("", null, "select 1 from user_master where user_id='" + Program.UserId + "' and isnull(allow_tas,0)=1")))
                        {
                            objDataClass.DisplayMessage("please contact with administrator");
                            return;
                        }
                        this.Invoke(new MethodInvoker(() =>
                        {
                            using (var reptdata = new DataClass())
                            {
                                // A separate program in the current directory is started with
                                // three space-separated arguments. They are the symbol id, the
                                // connection string with its spaces replaced by "##", and the
                                // server address.
                                System.Diagnostics.Process.Start(Path.Combine(Directory.GetCurrentDirectory(), "TimeSell.exe"), gridWatchList.Items[SelectedRow].Name.Substring(3) 
                                    + " " + reptdata.ConnectionString().Replace(" ", "##") + " " + objMainForm.ClientServerIpAddress);
                                
                            }
                        }));
                    }
                }
                
                // Close saves the column layout, leaves the symbol groups and closes without a
                // workspace save.
                if (e.ClickedItem.Name == "CloseWatchlist")
                {
                    SaveWorkSpace_RemoveGroup();
                    this.Close();
                }
                if (e.ClickedItem.Name == "FittoWindow")
                {
                    try
                    {
                        // Fit to Window docks every open watchlist form to fill its parent, not
                        // just this one.
                        foreach (Form frm in Application.OpenForms)
                        {
                            if (frm.Name == "frmWatchList")
                            {
                                frm.Dock = DockStyle.Fill;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        objMainForm.GenerateLog(ex.ToString(), "FittoWindow");
                    }
                }
                // Delete Row asks first, removes the selected symbol and saves the new order.
                if (e.ClickedItem.Name == "MenuDeleteSymbol")
                {
                    if (gridWatchList.SelectedItems.Count == 0)
                    {
                        return;
                    }
                    string selectedItem = gridWatchList.SelectedItems[0].Name;
                    DialogResult result = MessageBox.Show(new Form() { TopMost = true }, "Are you sure want to delete", Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                    DeleteSymbol(selectedItem);
                    OpenSaveWorkSpace();
                }
                if (e.ClickedItem.Name == "MenuQueueTrack")
                {
                    if (objMainForm.QueueTrack)
                    {
                        // Queue Track needs exactly one selected row. An open queue track window
                        // is pointed at this symbol and reparented to the main form. Otherwise the
                        // shared queue track table is cleared and a new window is opened.
                        if (gridWatchList.SelectedItems.Count == 1)
                        {
                            foreach (Form frm in System.Windows.Forms.Application.OpenForms)
                            {
                                if (frm.Name == "frmQueueTrack")
                                {
                                    ((frmQueueTrack)frm).ItemName = gridWatchList.SelectedItems[0].Text;
                                    ((frmQueueTrack)frm).ItemId = Convert.ToInt32(gridWatchList.SelectedItems[0].Name.Substring(3));
                                    ((frmQueueTrack)frm).objMainForm = (MainForm)this.MdiParent;
                                    ((frmQueueTrack)frm).ChangeItemValuesInQueueTrack();
                                    frm.Focus();
                                    MainForm.SetParent((int)frm.Handle, (int)objMainForm.Handle);
                                    return;
                                }
                            }
                            frmQueueTrack ftrack = new frmQueueTrack();
                            ftrack.ItemName = gridWatchList.SelectedItems[0].Text;
                            objMainForm.dtQueueTrack.Clear();
                            ftrack.ItemId = Convert.ToInt32(gridWatchList.SelectedItems[0].Name.Substring(3));
                            ftrack.objMainForm = (MainForm)this.MdiParent;
                            ftrack.Show();
                            MainForm.SetParent((int)ftrack.Handle, (int)objMainForm.Handle);
                        }
                    }
                }
                // Reuses an open alert form for the selected symbol among this form's children, or
                // creates one as a child of the main form.
                if (e.ClickedItem.Name == "menuOthers")
                {
                    int b = 0;
                    if (gridWatchList.SelectedItems.Count == 1)
                    {
                        foreach (Form frm in this.MdiChildren)
                        {
                            if (frm.Name == "frmAlert")
                            {
                                b = 1;
                                ((frmAlert)frm).objMainForm = objMainForm;
                                frm.MdiParent = objMainForm;
                                ((frmAlert)frm)._ItemName = gridWatchList.SelectedItems[0].Text;
                                ((frmAlert)frm)._ItemId = Convert.ToInt32(gridWatchList.SelectedItems[0].Name.Substring(3));
                                frm.Focus();
                                break;
                            }
                        }
                        if (b == 0)
                        {
                            frmAlert alert = new frmAlert();
                            alert.objMainForm = objMainForm;
                            alert.MdiParent = objMainForm;
                            alert._ItemName = gridWatchList.SelectedItems[0].Text;
                            alert._ItemId = Convert.ToInt32(gridWatchList.SelectedItems[0].Name.Substring(3));
                            objAddAlert.objWatchList = this;
                            alert.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Undocks the form when a resize starts. It reapplies the bounds it had while docked, so
        /// the window does not fall back to its earlier undocked size.
        /// </summary>
        private void frmWatchList_ResizeBegin(object sender, EventArgs e)
        {
            this.SuspendLayout();
            int savedHeight = this.Height, savedWidth = this.Width;
            int savedTop = this.Top, savedLeft = this.Left;
            this.Dock = DockStyle.None;
            this.Top = savedTop; this.Left = savedLeft;
            this.Height = savedHeight;
            this.Width = savedWidth;
            this.ResumeLayout();
        }

        /// <summary>
        /// Opens the script panel dialog with this form as its watchlist.
        /// </summary>
        private void watchlistSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmWatchListSetUp frmwatch = new frmWatchListSetUp();
            frmwatch.objWatchList = this;
            frmwatch.ShowDialog();
        }

        /// <summary>
        /// Cancels a resize while the column's current width is under 20 pixels. The check reads
        /// the width before the change, not the one being dragged to. Invoke runs the check on the
        /// UI thread and waits for it.
        /// </summary>
        private void gridWatchList_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
                this.Invoke(new MethodInvoker(() =>
                {
                    try
                    {
                        if (gridWatchList.Columns[e.ColumnIndex].Width < 20)
                        {
                            e.Cancel = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        objMainForm.GenerateLog(ex.ToString(), "Watchlist");
                    }
                }));
        }

        /// <summary>
        /// Remembers the selected row when focus leaves. With no single selection, the stored index
        /// falls back to 0.
        /// </summary>
        private void frmWatchList_Deactivate(object sender, EventArgs e)
        {            
            if (this.gridWatchList.SelectedItems.Count == 1)
            {
                SelectedRow = this.gridWatchList.SelectedItems[0].Index;
            }
            else
            {
                SelectedRow = 0;
            }
        }

        #region Drag & Drop

        /// <summary>
        /// Moves the selected row to the row under the drop point. The grid fills the form from
        /// (0,0), so form client coordinates serve as grid coordinates. A drop outside any row, or
        /// with no selection, does nothing.
        /// </summary>
        private void gridWatchList_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (this.gridWatchList.SelectedItems.Count == 0)
                {
                    return;
                }

                Point de = this.PointToClient(new Point(e.X, e.Y));
                ListViewItem destinationItem = this.gridWatchList.GetItemAt(de.X, de.Y);
                if (destinationItem == null)
                {
                    return;
                }

                int destinationIndex = destinationItem.Index;

                ActiveRow row = gridWatchList[this.gridWatchList.SelectedItems[0].Index];

                // The row is taken out before it is inserted again at the index of the drop
                // target.
                gridWatchList.RemoveRow(row.Name);

                gridWatchList.Items.Insert(destinationIndex, row);
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Starts a drag carrying the item's text, allowing copy or move.
        /// </summary>
        private void gridWatchList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                DoDragDrop(e.Item.ToString(), DragDropEffects.Copy | DragDropEffects.Move);
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "gridWatchList_ItemDrag");
            }
        }

        /// <summary>
        /// Only text drops are accepted, and they are shown as copies; anything else shows no drop
        /// effect.
        /// </summary>
        private void gridWatchList_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        #endregion

        /// <summary>
        /// When the main form's header button reads "Remove Header1", the window keeps a sizable
        /// border. Otherwise its title and control box are removed and its height is kept. The save
        /// methods read ControlBox to store W_Header.
        /// </summary>
        private void frmWatchList_Activated(object sender, EventArgs e)
        {
            if (objMainForm.btnRemoveWatchListHeader.Text == "Remove Header1")
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
            }
            else
            {
                int savedHeight = this.Height;
                this.Text = "";
                this.ControlBox = false;
                this.Height = savedHeight;
            }
        }

        /// <summary>
        /// Maximising is turned into filling the parent: the state returns to Normal and the form
        /// is docked instead.
        /// </summary>
        private void frmWatchList_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
                this.Dock = DockStyle.Fill;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Delete on the grid asks for confirmation, removes the selected symbol and saves the new
        /// order, the same as the Delete Row menu item.
        /// </summary>
        private void gridWatchList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                //delete selected tag name
                if (gridWatchList.SelectedItems.Count == 0)
                {
                    return;
                }
                string selectedItem = gridWatchList.SelectedItems[0].Name;
                DialogResult result = MessageBox.Show(new Form() { TopMost = true }, "Are you sure want to delete", Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.No)
                {
                    return;
                }
                DeleteSymbol(selectedItem);
                OpenSaveWorkSpace();
            }
        }

        /// <summary>
        /// Win32 call that walks the child windows of a window, calling the callback for each until
        /// it returns false.
        /// </summary>
        [DllImport("user32.Dll", CharSet = CharSet.Auto)]
        static extern int EnumChildWindows(IntPtr hWndParent, EnumWinCallBack callBackFunc, IntPtr lParam);

        /// <summary>
        /// Callback shape for EnumChildWindows; returning false stops the walk.
        /// </summary>
        delegate bool EnumWinCallBack(IntPtr hwnd, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        /// <summary>
        /// Matches the Win32 RECT layout, four ints in this order, so GetWindowRect can fill it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        private void gridWatchList_OnRowHeaderLeftMouseClick(object sender, PreviewKeyDownEventArgs e)
        {}

        /// <summary>
        /// Screen rectangle of the header bar, set before each menu opening and compared with the
        /// mouse position.
        /// </summary>
        Rectangle _headerRect;
        

        /// <summary>
        /// Records the screen rectangle of the first child window of the grid, which the menu code
        /// treats as the header bar, and stops the walk there. A failed call leaves an empty
        /// rectangle, so no point is inside it.
        /// </summary>
        bool EnumWindowCallBack(IntPtr hwnd, IntPtr lParam)
        {
            RECT rc;

                if (!GetWindowRect(hwnd, out rc))
                    _headerRect = Rectangle.Empty;
                else
                    _headerRect = new Rectangle(rc.Left, rc.Top, rc.Right - rc.Left, rc.Bottom - rc.Top);

                return false;
        }

        /// <summary>
        /// Returns the columns in on-screen order by placing each at its DisplayIndex: A at 2, B at
        /// 0 and C at 1 give B, C, A. Display indexes must run from 0 without gaps, as a list view
        /// keeps them.
        /// </summary>
        public ColumnHeader[] GetOrderedHeaders(ListView lv)
        {
            ColumnHeader[] myCols = new ColumnHeader[lv.Columns.Count];
            foreach (ColumnHeader myHeader in lv.Columns)
            {
                myCols[myHeader.DisplayIndex] = myHeader;
            }
            return myCols;
        }

        /// <summary>
        /// Decides which menu a right-click opens. When the mouse is over the header bar, the row
        /// menu is cancelled and a menu of column titles in screen order is shown instead. Each
        /// title is checked while its column has a width above zero.
        /// </summary>
        private void regularListViewMenu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                try
                {
                    EnumChildWindows(gridWatchList.Handle, EnumWindowCallBack, IntPtr.Zero);
                }
                catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                    // Without user32 (Mono), the header bar is the strip above the top row.
                    int headerBottom = gridWatchList.TopItem != null ? gridWatchList.TopItem.Bounds.Top : gridWatchList.Font.Height + 8;
                    _headerRect = gridWatchList.RectangleToScreen(new Rectangle(0, 0, gridWatchList.ClientSize.Width, headerBottom));
                }
                if (_headerRect.Contains(Control.MousePosition))
                {
                    e.Cancel = true;
                    HeaderMenu.Items.Clear();

                    ColumnHeader[] arrColumnHeader = GetOrderedHeaders(gridWatchList);
                    for (int j = 0; j < arrColumnHeader.Length; j++)
                    {
                        HeaderMenu.Items.Add(arrColumnHeader[j].Text, null, mnuColumnHeaderRight_Click);
                    }

                    for (int k = 0; k < HeaderMenu.Items.Count; k++)
                    {
                        for (int j = 0; j < gridWatchList.Columns.Count; j++)
                        {
                            if (HeaderMenu.Items[k].Text == gridWatchList.Columns[j].Text)
                            {
                                // A width of 0 counts as a hidden column.
                                if (gridWatchList.Columns[j].Width != 0)
                                {
                                    ((ToolStripMenuItem)HeaderMenu.Items[k]).Checked = true;
                                    break;
                                }
                                else
                                {
                                    ((ToolStripMenuItem)HeaderMenu.Items[k]).Checked = false;
                                    break;
                                }
                            }
                        }
                    }
                    HeaderMenu.Show(Control.MousePosition);
                }
            }
            catch(Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
        }

        private void gridWatchList_Click(object sender, EventArgs e)
        {
        }

        private void gridWatchList_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Shows or hides the column named by the clicked title, then flips the check mark to
        /// match. The title loses its spaces to give the column name, as column names were built at
        /// load. A hidden column comes back 60 wide, not at its earlier width.
        /// </summary>
        public void mnuColumnHeaderRight_Click(object sender, EventArgs e)
        {
            try
            {
                for (int j = 0; j < HeaderMenu.Items.Count; j++)
                {
                    // A menu item's ToString returns its text, so the clicked item is found by
                    // title.
                    if (sender.ToString() == HeaderMenu.Items[j].Text)
                    {
                        if (!((ToolStripMenuItem)HeaderMenu.Items[j]).Checked)
                        {
                            gridWatchList.ShowColumn(HeaderMenu.Items[j].Text.Replace(" ", ""), 60);
                            ((ToolStripMenuItem)HeaderMenu.Items[j]).Checked = true;
                            break;
                        }
                        else
                        {
                            gridWatchList.HideColumn(HeaderMenu.Items[j].Text.Replace(" ", ""));
                            ((ToolStripMenuItem)HeaderMenu.Items[j]).Checked = false;
                            break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
        }

        private void visualSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmVisualSettings frmVisualSttng = new frmVisualSettings();
            frmVisualSttng.objWatchList = this;
            frmVisualSttng.ShowDialog();
        }

        /// <summary>
        /// Inserts a blank row below the selected row, or before the last row when nothing is
        /// selected. When the selected row is already blank, only label editing is switched off and
        /// no row is added. Names follow the same New&lt;n&gt; numbering as InsertBlankRow.
        /// </summary>
        private void InsertSymbol()
        {
            try
            {
                    if (objMainForm.connection != null)
                    {
                        if (objMainForm.connection.State != Microsoft.AspNet.SignalR.Client.ConnectionState.Connected)
                        {
                            return;
                        }
                    }
                if (gridWatchList.SelectedItems != null)
                {
                    try
                    {
                        // With no selection this indexer throws; the error is logged and insertion
                        // goes on.
                        if (gridWatchList.SelectedItems[0].Name.StartsWith("New"))
                        {
                            gridWatchList.LabelEdit = false;
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        objMainForm.GenerateLog(ex.ToString(), "Watchlist");
                    }
                }
                using (ActiveRow item = new ActiveRow())
                {
                    ArrayList InsertedItem = new ArrayList();
                    for (int i = 0; i < gridWatchList.Items.Count; i++)
                    {
                        if (gridWatchList.Items[i].Name.StartsWith("New"))
                        {
                            InsertedItem.Add(Convert.ToInt32(gridWatchList.Items[i].Name.Substring(3)));
                        }
                    }

                    item.Text = "";
                    if (InsertedItem.Count > 0)
                    {
                        int n = Convert.ToInt32(InsertedItem[0].ToString());
                        for (int i = 1; i < InsertedItem.Count; i++)
                        {
                            if (Convert.ToInt32(InsertedItem[i].ToString()) > n)
                            {
                                n = Convert.ToInt32(InsertedItem[i].ToString());
                            }
                        }

                        n++;
                        item.Name = "New" + n.ToString();
                    }
                    else
                    {
                        item.Name = "New1";
                    }

                    this.RowName = item.Name;
                    item.Font = objlistFont;
                    item.ForeColor = ForeColor;

                    for (int i = 1; i < gridWatchList.Columns.Count; i++)
                    {
                        using (ActiveRow.ActiveCell subitem = new ActiveRow.ActiveCell(item, String.Empty))
                        {
                            subitem.Name = String.Format("{0}_{1}", item.Name, gridWatchList.Columns[i].Name);
                            subitem.HorizontalAlignment = StringAlignment.Far;
                            subitem.Font = objlistFont;
                            subitem.FlashFont = objlistFont;
                            subitem.PreTextFont = objPreFont;
                            subitem.PostTextFont = objPreFont;
                            subitem.TextForeColor = UnchangedColor;
                            item.SubItems.Add(subitem);
                        }
                    }
                    if (gridWatchList.Items.Count == 0)
                    {
                        gridWatchList.Items.Add(item);
                        if (item.Grid != null)
                        {
                            item.Grid.LabelEdit = false;
                        }
                    }
                    else
                    {
                        if (gridWatchList.SelectedItems.Count > 0)
                        {
                            if (gridWatchList.Items.Count > 0)
                            {
                                // The new row lands directly after the selected row.
                                gridWatchList.Items.Insert(gridWatchList.SelectedItems[0].Index + 1, item);
                            }
                        }
                        else
                        {
                            // With five rows and no selection, the new row goes to index 4, just
                            // above the last row.
                            gridWatchList.Items.Insert(gridWatchList.Items.Count - 1, item);
                        }
                        if (item.Grid != null)
                            item.Grid.LabelEdit = false;
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Turns the text typed into a blank row into a symbol row. The typed text is upper-cased
        /// and trimmed, and the edit itself is cancelled so the label is not kept as typed. The
        /// text must not already appear in the grid and must be a Symbol in dtOnlineData; otherwise
        /// nothing changes.
        /// </summary>
        private void gridWatchList_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {

            try
            {
                // The row being edited is found by RowName, the last blank row created, not by the
                // edit event's index.
                ActiveRow item = gridWatchList.Items[RowName];
                if (e.Label == null)
                {
                    return;
                }
                if (item == null)
                {
                    return;
                }
                string inputstr = e.Label.ToUpper().Trim();
                e.CancelEdit = true;
                foreach (ActiveRow ar in gridWatchList.Items)
                {
                    if (ar.Text.ToUpper().Trim() == inputstr)
                    {
                        return;
                    }
                }
                
                var flag = 0;
                    if (objMainForm.dtOnlineData.Rows.Count > 0)
                    {
                        for (int i = 0; i < objMainForm.dtOnlineData.Rows.Count; i++)
                        {
                            // The comparison is case-sensitive against the upper-cased input,
                            // after trimming both sides.
                            if (objMainForm.dtOnlineData.Rows[i]["Symbol"].ToString().Trim() == inputstr.Trim())
                            {
                                flag = 1;
                                break;
                            }
                        }
                    }
                if (flag == 0)
                    return;

                //delete bind columns of symbol
                for (int j = 1; j < gridWatchList.Columns.Count; j++)
                {
                    // The blank row's cells are removed from the grid and from its _cells lookup
                    // before the row goes, so their names do not linger.
                    gridWatchList.RemoveColumn(item.SubItems[j].Name.Trim());
                    if (gridWatchList._cells.ContainsKey(item.SubItems[j].Name.Trim()))
                    {
                        gridWatchList._cells.Remove(item.SubItems[j].Name.Trim());
                    }

                }
                // The next row is selected first, unless the edited row is the last one.
                if (item.Index != gridWatchList.Items.Count - 1)
                {
                    gridWatchList.Items[item.Index + 1].Selected = true;
                }

                gridWatchList.RemoveRow(item.Name);

                if (gridWatchList.Items.Count > 0)
                {
                    // The symbol row is inserted at the event's item index, where the blank row
                    // was.
                    AddItemInActiveGrid(inputstr, 0, e.Item);
                }
                else
                {
                    AddItemInActiveGrid(inputstr, 0, -1);
                }

                // Keeps two blank rows at the end. One is added if the last row is not blank, and
                // another, which is then selected, if the second-last row is not blank either.
                if (!gridWatchList.Items[gridWatchList.Items.Count - 1].Name.StartsWith("New"))
                {
                    InsertBlankRow();
                }
                if (!gridWatchList.Items[gridWatchList.Items.Count - 2].Name.StartsWith("New"))
                {
                    InsertBlankRow();
                    gridWatchList.Items[gridWatchList.Items.Count - 2].Selected = true;
                }

                gridWatchList.LabelEdit = false;
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
        }

        /// <summary>
        /// Removes a row by its name and leaves its group, so "Row12" passes 12 to RemoveGroup. An
        /// empty grid gets a blank row back so there is always a row to type into.
        /// </summary>
        public void DeleteSymbol(String Symbol)
        {
            try
            {
                objMainForm.RemoveGroup(Symbol.Substring(3));
                gridWatchList.RemoveRow(Symbol);
                if (gridWatchList.Items.Count == 0)
                    InsertBlankRow();
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
        }

        /// <summary>
        /// Typing on a blank row starts label editing and replays the key through SendKeys so it
        /// lands in the edit box. A full stop is ignored.
        /// </summary>
        private void gridWatchList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                return;
            }

            try
            {
                if (gridWatchList.SelectedItems != null && gridWatchList.SelectedItems.Count > 0)
                {
                    if (gridWatchList.SelectedItems[0].Name.StartsWith("New"))
                    {
                        gridWatchList.LabelEdit = true;
                        System.Windows.Forms.SendKeys.Send(e.KeyChar.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
        }

        private void MenuBid_Click(object sender, EventArgs e)
        {
            if (this.gridWatchList.SelectedItems != null && this.gridWatchList.SelectedItems.Count > 0)
            {

            }
        }

        private void MenuAsk_Click(object sender, EventArgs e)
        {
            if (this.gridWatchList.SelectedItems != null)
            {
                
            }
        }

        private void MenuLast_Click(object sender, EventArgs e)
        {
            if (this.gridWatchList.SelectedItems != null)
            {
                
            }
        }

        /// <summary>
        /// Alert submenu item. It reuses an open alert form among the main form's children for the
        /// selected symbol, or opens a new one, setting the item name and the id taken from the row
        /// name.
        /// </summary>
        private void menuOthers_Click(object sender, EventArgs e)
        {
            int b = 0;
            if (gridWatchList.SelectedItems.Count == 1)
            {
                foreach (Form frm in objMainForm.MdiChildren)
                {
                    if (frm.Name == "frmAlert")
                    {
                        b = 1;
                        ((frmAlert)frm).objMainForm = objMainForm;
                        frm.MdiParent = objMainForm;
                        ((frmAlert)frm)._ItemName = gridWatchList.SelectedItems[0].Text;
                        ((frmAlert)frm)._ItemId = Convert.ToInt32(gridWatchList.SelectedItems[0].Name.Substring(3));
                        frm.Focus();
                        break;
                    }
                }
                if (b == 0)
                {
                    frmAlert alert = new frmAlert();
                    alert.objMainForm = objMainForm;
                    alert.MdiParent = objMainForm;
                    alert._ItemName = gridWatchList.SelectedItems[0].Text;
                    alert._ItemId = Convert.ToInt32(gridWatchList.SelectedItems[0].Name.Substring(3));
                    alert.Show();
                }
            }
        }

        /// <summary>
        /// A click on a symbol row records the cell for the Excel link and copies a formula to the
        /// clipboard. Clicking the first column copies the whole row, tab-separated; any other
        /// column copies one formula for that cell. Blank rows and clicks with no selection stop at
        /// the start.
        /// </summary>
        private void gridWatchList_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (gridWatchList.SelectedItems.Count == 0 || gridWatchList.SelectedItems[0].Text == "")
                {
                    return;
                }

                // The first cell of the clicked row is given a red background.
                gridWatchList.SelectedItems[0].SubItems[1].BackColor = Color.Red;
                SelectedRow = gridWatchList.SelectedItems[0].Index;
                string SelectedSymbol = gridWatchList.SelectedItems[0].Name;

                ListViewHitTestInfo info = gridWatchList.HitTest(e.Location);
                int columnIndex = info.Item.SubItems.IndexOf(info.SubItem);

                using (ActiveRow.ActiveCell Cell = gridWatchList.FindCell(info.SubItem.Name))
                {
                    if (Cell != null)
                    {
                        // The clicked cell's name and text, and this list's name, are stored in
                        // Program's Excel fields.
                        Program.ExcelColumnName = info.SubItem.Name;
                        Program.ExcelCellValue = Cell.Text;
                        Program.Excel_Watchlist_Id = this.WatchListName;
                    }

                    // Blank rows allow label editing so a symbol can be typed in; symbol rows do
                    // not.
                    if (gridWatchList.SelectedItems[0].Name.StartsWith("New"))
                    {
                        gridWatchList.LabelEdit = true;
                    }
                    else
                    {
                        gridWatchList.LabelEdit = false;
                    }


                    string formula = ""; string restString = "";
                    var subItems = gridWatchList.SelectedItems[0].SubItems;
                    // The symbol text used in formulas is the row text followed by the Symbol cell
                    // and then the Expire cell, each with a trailing space. The walk stops at
                    // Expire.
                    string Symbol = gridWatchList.SelectedItems[0].Text + " ";
                    foreach (var subitem in subItems)
                    {
                        if (subitem.GetType() == typeof(ActiveRow.ActiveCell))
                        {
                            using (ActiveRow.ActiveCell cell = (ActiveRow.ActiveCell)subitem)
                            {
                                if (cell.Name.Contains("Symbol"))
                                {
                                    Symbol = Symbol + cell.Text + " ";
                                }
                                else if (cell.Name.Contains("Expire"))
                                {
                                    Symbol = Symbol + cell.Text + " ";
                                    break;
                                }
                            }
                        }
                    }

                    if (columnIndex == 0)
                    {
                        foreach (var subitem in subItems)
                        {
                            if (subitem.GetType() == typeof(ActiveRow.ActiveCell))
                            {
                                using (ActiveRow.ActiveCell cell = (ActiveRow.ActiveCell)subitem)
                                {
                                    // Cell names are "Row<id>_<column>". Substring(3) drops "Row"
                                    // and each underscore becomes "!!", so cell Row12_Last holding
                                    // 10.5 gives 12!!Last!!10.5. Expire, Exchange and Symbol cells
                                    // are copied as plain text, the rest as
                                    // =DWT("12!!Last!!10.5!!<symbol text>").
                                    restString = cell.Name.Substring(3).Replace("_", "!!") + "!!" + cell.Text;
                                    if (restString.Contains("Expire") || restString.Contains("Exchange") || restString.Contains("Symbol"))
                                    { formula = formula + cell.Text + "\t"; }
                                    else
                                        formula = formula + "=DWT(\"" + restString + "!!" + Symbol + "\")" + "\t";
                                }
                                continue;
                            }

                            if (subitem.GetType() == typeof(ListViewItem.ListViewSubItem))
                            {
                                // Plain list-view cells are copied with their braces removed.
                                formula = formula + ((ListViewItem.ListViewSubItem)subitem).Text.Replace("{", "").Replace("}", "") + "\t";
                                ((ListViewItem.ListViewSubItem)subitem).Text.Replace("{", "").Replace("}", "");
                            }
                        }
                        Clipboard.SetText(formula);
                    }
                    else
                    {
                        // The single-cell formula has the same shape as in the whole-row case.
                        restString = Cell.Name.Substring(3).Replace("_", "!!");
                        formula = "=DWT(\"" + restString + "!!" + Cell.Text + "!!" + Symbol + "\")";
                        Clipboard.SetText(formula);
                    }
                }

            }
            catch (Exception ex)
            {
                objDataClass.GenerateLog(ex.ToString(), "gridWatchList_MouseClick");
            }
            finally
            {
                GC.SuppressFinalize(true);
            }
        }

        /// <summary>
        /// Refills the grid from dtOnlineData in the saved order. For each symbol it asks the hub
        /// for current data, adds blank rows for gaps in Show_order, adds the symbol row and joins
        /// its group.
        /// </summary>
        public void FillData_dtOnlineData()
        {
            try
            {

                DataTable dt = new DataTable();
                // The query turns the saved id list into a filter: "12,7" becomes 12' OR
                // SYMBOLid='7, which, wrapped in quotes below, reads SYMBOLid='12' OR
                // SYMBOLid='7'.
                string Query = " SELECT REPLACE(TRIM(Symbol_Name),',',''' OR SYMBOLid=''')Symbol_Name,Header_Name,Symbol_Position from WorkSpace A WITH(NOLOCK) JOIN WatchList_Master D WITH(NOLOCK) "
                                          + "ON A.WatchList_ID=D.Watchlist  WHERE d.WatchList_name='" + SqlText(MYFormName) + "' AND a.Created_By='" + objMainForm.userId + "' ";
                objDataClass.ExecuteSelectQueryWithDataTable("", null, Query, out dt);

                if (dt.Rows.Count > 0 && !String.IsNullOrEmpty(dt.Rows[0]["Symbol_Name"].ToString()))
                {
                    // CopyToDataTable throws if nothing matches. The catch then only logs it, and
                    // the grid stays empty. Quotes in the name are doubled for the filter.
                    DataTable dtSymbols = objMainForm.dtOnlineData.Select("WatchList_name='" + MYFormName.Replace("'", "''") + "' and created_by = '" + objMainForm.userId + "'", "Show_order asc").CopyToDataTable();

                    // Narrows the list's rows to the saved ids, still sorted by Show_order.
                    dtSymbols = dtSymbols.Select("SYMBOLid='" + dt.Rows[0]["Symbol_Name"].ToString() + "'", "Show_order asc").CopyToDataTable();

                    // Reorders the table's columns from the saved header list before the rows are
                    // built.
                    Extention.SetColumnsOrderFilldata(dtSymbols, dt.Rows[0]["Header_Name"].ToString().Split(','));
                    if (dtSymbols.Rows.Count > 0)
                    {
                        // Old rows are cleared first, through Invoke when called off the UI
                        // thread.
                        if (gridWatchList.Items.Count > 0)
                        {
                            if (gridWatchList.InvokeRequired)
                            {
                                this.Invoke(new Action(() => { gridWatchList.Items.Clear(); }));
                            }
                            else
                            {
                                gridWatchList.Items.Clear();
                            }
                        }

                        int Flag = 0;
                            for (int i = 0; i < dtSymbols.Rows.Count; i++)
                            {
                                if (objMainForm._hub != null && !string.IsNullOrEmpty(Convert.ToString(dtSymbols.Rows[i]["Symbolid"])))
                                {
                                    // Requests are spaced 100 ms apart on the thread running the
                                    // fill, so 20 symbols add about two seconds.
                                    System.Threading.Thread.Sleep(100);
                                    objMainForm._hub.Invoke("Data_Request", dtSymbols.Rows[i]["Symbolid"].ToString());                                    
                                }

                                // Flag tracks the next expected Show_order. A gap adds one blank
                                // row per missing order, so a jump from 0 to 3 puts two blank rows
                                // in between.
                                while (Flag < Convert.ToInt32(dtSymbols.Rows[i]["Show_order"]))
                                {
                                    InsertBlankRow();
                                    Flag++;
                                }

                                // Each symbol row is named from SymbolId, the key live updates use
                                // to find its cells.
                                InsertItemWithDataRow(dtSymbols.Rows[i]["Symbol"].ToString(), Convert.ToInt32(dtSymbols.Rows[i]["SymbolId"].ToString()), dtSymbols.Rows[i]);
                                objMainForm.JoinGroup(dtSymbols.Rows[i]["SymbolId"].ToString());
                                // Flag moves past the order just filled, so a following symbol
                                // whose order equals Flag needs no blank row.
                                Flag++;
                            }
                    }                    
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Joins the groups of this list's saved symbols without touching the grid. It returns at
        /// once when dtOnlineData is empty, and builds the symbol selection the same way as
        /// FillData_dtOnlineData.
        /// </summary>
        public void FillData_dtOnlineDataJoinGroupOnly()
        {
            try
            {
                

                if (objMainForm.dtOnlineData.Rows.Count <= 0) return;

                DataTable dt = new DataTable();
                string Query = " SELECT REPLACE(TRIM(Symbol_Name),',',''' OR SYMBOLid=''')Symbol_Name,Header_Name,Symbol_Position from WorkSpace A WITH(NOLOCK) JOIN WatchList_Master D WITH(NOLOCK) "
                                          + "ON A.WatchList_ID=D.Watchlist  WHERE d.WatchList_name='" + SqlText(MYFormName) + "' AND a.Created_By='" + objMainForm.userId + "' ";
                objDataClass.ExecuteSelectQueryWithDataTable("", null, Query, out dt);

                if (dt.Rows.Count > 0 && !String.IsNullOrEmpty(dt.Rows[0]["Symbol_Name"].ToString()))
                {
                    DataTable dtSymbols = objMainForm.dtOnlineData.Select("WatchList_name='" + MYFormName.Replace("'", "''") + "' and created_by = '" + objMainForm.userId + "'", "Show_order asc").CopyToDataTable();

                    dtSymbols = dtSymbols.Select("SYMBOLid='" + dt.Rows[0]["Symbol_Name"].ToString() + "'", "Show_order asc").CopyToDataTable();

                    Extention.SetColumnsOrderFilldata(dtSymbols, dt.Rows[0]["Header_Name"].ToString().Split(','));
                    if (dtSymbols.Rows.Count > 0)
                    {
                            for (int i = 0; i < dtSymbols.Rows.Count; i++)
                            {
                                objMainForm.JoinGroup(dtSymbols.Rows[i]["SymbolId"].ToString());
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Signature used to pass a GroupStockAlert update through Invoke.
        /// </summary>
        delegate void livedata(int RowIndex, string ColumnName, string Value, string Symbolid);
        /// <summary>
        /// Applies one value to the cell named Row&lt;symbol id&gt;_&lt;column&gt;. When both the
        /// old and the new text are numbers, the cell flashes down colours if the value fell and up
        /// colours otherwise, equal values included. DecimalValue then takes the new number.
        /// Otherwise the text is replaced, unless the value is "Retrieving...".
        /// </summary>
        public void ProcessServerData(int RowIndex, string ColumnName, string Value, string Symbolid)
        {
            try
            {
                lock (syncRoot)
                {
                    if (gridWatchList.Items.Count > 0)
                    {
                        decimal previousValue, latestvalue;
                        previousValue = 0;
                        latestvalue = 0;
                        using (ActiveRow.ActiveCell subitem = gridWatchList.FindCell("Row" + Symbolid + "_" + ColumnName))
                        {
                            if (subitem != null)
                            {
                                // An empty or non-numeric cell fails the first parse, so its first
                                // number is written as plain text without a flash. An empty cell
                                // then 10.5 shows 10.5 unflashed, and a later 10.25 flashes down.
                                if (decimal.TryParse(subitem.Text.Trim(), out previousValue) && decimal.TryParse(Value.Trim(), out latestvalue))
                                {
                                    subitem.FlashFont = objlistFont;
                                    if (previousValue > latestvalue)
                                    {
                                        subitem.FlashForeColor = ColorForeLow; subitem.FlashBackColor = NormalDownColor;
                                    }
                                    else
                                    {
                                        subitem.FlashBackColor = NormalUpColor;
                                        subitem.FlashForeColor = ColorForeHigh;
                                    }
                                    subitem.DecimalValue = latestvalue;
                                }
                                else if(Value != "Retrieving...")
                                {
                                    subitem.Text = Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// Signature used to pass one Data_Response property through Invoke.
        /// </summary>
        delegate void livedata_json(string ColumnName, string Value, string Symbolid);
        /// <summary>
        /// Sets a cell's DecimalValue from a Data_Response property. Only numeric values are
        /// applied, and no flash colours are chosen here. Text values and unknown columns change
        /// nothing.
        /// </summary>
        public void ProcessServerData_FillJson(string ColumnName, string Value, string Symbolid)
        {
            try
            {
                lock (syncRoot)
                {
                    if (gridWatchList.Items.Count > 0)
                    {
                        decimal latestvalue;
                        latestvalue = 0;
                        using (ActiveRow.ActiveCell subitem = gridWatchList.FindCell("Row" + Symbolid + "_" + ColumnName))
                        {
                            if (subitem != null && decimal.TryParse(Value.Trim(), out latestvalue))
                            {
                                subitem.DecimalValue = latestvalue;
                            }
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "ProcessServerData_FillJson");
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Answers a RequestCurrentValue from the local hub. The request reads &lt;symbol
        /// id&gt;!!&lt;column&gt;, and the reply excel!!&lt;symbol id&gt;!!&lt;column&gt;!!&lt;cell
        /// text&gt; goes back through AlertInExcel. A cell that is not found gets no reply.
        /// </summary>
        private void SendCurrentValue(dynamic data)
        {
            try
            {
                string[] res = data.Split(new string[] { "!!" }, StringSplitOptions.RemoveEmptyEntries);
                if (gridWatchList.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        using (ActiveRow.ActiveCell cell = gridWatchList.FindCell("Row" + res[0] + "_" + res[1]))
                        {
                            if (cell != null)
                            {
                                string value = "excel!!" + res[0] + "!!" + res[1] + "!!" + cell.Text.ToString();
                                Task.Run(() => AlertInExcel(value));
                            }
                        }
                    }));
                }
                else
                {
                    using (ActiveRow.ActiveCell cell = gridWatchList.FindCell("Row" + res[0] + "_" + res[1]))
                    {
                        if (cell != null)
                        {
                            string value = "excel!!" + res[0] + "!!" + res[1] + "!!" + cell.Text.ToString();
                            Task.Run(() => AlertInExcel(value));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "Watchlist");
            }
        }

        #region [---------------- Get Header Array From CSV and Arrange sequence by Position----------------]
        /// <summary>
        /// Pairs each header with the position at the same index and returns the headers sorted by
        /// position, with spaces and dots removed. For "Last Size,Bid" and "1,0" the result is
        /// {"Bid","LastSize"}. A repeated header, fewer positions than headers, or a non-numeric
        /// position makes the result null.
        /// </summary>
        public void getdataColumnPosition(string header, string position, out string[] HeaderName)
        {
            try
            {
                string[] Headers = header.Split(',');
                string[] Positions = position.Split(',');

                List<string> newArrayHeader = new List<string>();
                Dictionary<string, int> dicHeader_Position = new Dictionary<string, int>();

                //Convert to dictionary of header and position
                int j = 0;
                foreach (string str in Headers)
                {
                    dicHeader_Position.Add(str.Replace(" ", "").Replace(".", ""), Convert.ToInt32(Positions[j].ToString()));
                    j++;
                }

                //Order by position and add to new array.
                foreach (KeyValuePair<string, int> key in (from x in dicHeader_Position orderby x.Value ascending select x))
                {
                    newArrayHeader.Add(key.Key);
                }
                HeaderName = newArrayHeader.ToArray();
            }
            catch (Exception)
            {
                HeaderName = null;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container holding the grid, menus, timer and tooltip; Dispose(bool) disposes
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timerPingServer;
        private System.Windows.Forms.ContextMenuStrip MyContextMenu;
        private System.Windows.Forms.ToolStripMenuItem MenuRename;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuColor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem watchlistSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuTimeSales;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        public System.Windows.Forms.ToolStripMenuItem MenuQueueTrack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem MenuInsertSymbol;
        private System.Windows.Forms.ContextMenuStrip HeaderMenu;
        private System.Windows.Forms.ToolStripMenuItem MenuDeleteSymbol;
        private System.Windows.Forms.ToolStripMenuItem CloseWatchlist;
        private System.Windows.Forms.ToolStripMenuItem FittoWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem MenuAddAlert;
        private System.Windows.Forms.ToolStripMenuItem MenuBid;
        private System.Windows.Forms.ToolStripMenuItem MenuAsk;
        private System.Windows.Forms.ToolStripMenuItem MenuLast;
        private System.Windows.Forms.ToolStripMenuItem menuOthers;
        /// <summary>
        /// The grid that every method here works on. Its column Names form the suffix of every cell
        /// name.
        /// </summary>
        public ActiveGrid.ActiveGrid gridWatchList;

        /// <summary>
        /// Designer setup. Most menu items have no Click handler of their own and are handled by
        /// name in MyContextMenu_ItemClicked. The Add Alert subitems, the script panel item, and
        /// the grid and form events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWatchList));
            this.gridWatchList = new ActiveGrid.ActiveGrid(this.components);
            this.MyContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.watchlistSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuColor = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuInsertSymbol = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDeleteSymbol = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseWatchlist = new System.Windows.Forms.ToolStripMenuItem();
            this.FittoWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuTimeSales = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuQueueTrack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuAddAlert = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBid = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAsk = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLast = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOthers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerPingServer = new System.Windows.Forms.Timer(this.components);
            this.HeaderMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MyContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridWatchList
            // 
            this.gridWatchList.AllowColumnReorder = true;
            this.gridWatchList.AllowDrop = true;
            this.gridWatchList.AllowFlashing = true;
            this.gridWatchList.AlternateRowColorActiveGrid = System.Drawing.Color.Red;
            this.gridWatchList.AlternatingBackColor = System.Drawing.Color.Green;
            this.gridWatchList.AlternatingGradientEndColor = System.Drawing.Color.Black;
            this.gridWatchList.AlternatingGradientStartColor = System.Drawing.Color.Green;
            this.gridWatchList.BackColor = System.Drawing.Color.Black;
            this.gridWatchList.BackColorActiveGrid = System.Drawing.Color.Black;
            this.gridWatchList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridWatchList.ContextMenuStrip = this.MyContextMenu;
            this.gridWatchList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridWatchList.FlashBackColor = System.Drawing.Color.Green;
            this.gridWatchList.FlashDuration = 1000;
            this.gridWatchList.FlashFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridWatchList.FlashForeColor = System.Drawing.SystemColors.Highlight;
            this.gridWatchList.FlashGradientEndColor = System.Drawing.Color.LightBlue;
            this.gridWatchList.FlashGradientStartColor = System.Drawing.Color.AliceBlue;
            this.gridWatchList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridWatchList.ForeColor = System.Drawing.Color.Black;
            this.gridWatchList.ForeColorNegativeValues = System.Drawing.Color.Red;
            this.gridWatchList.FullRowSelect = true;
            this.gridWatchList.GridLines = true;
            this.gridWatchList.GroupIndex = 0;
            this.gridWatchList.LabelWrap = false;
            this.gridWatchList.Location = new System.Drawing.Point(0, 0);
            this.gridWatchList.MultiSelect = false;
            this.gridWatchList.Name = "gridWatchList";
            this.gridWatchList.OwnerDraw = true;
            this.gridWatchList.Size = new System.Drawing.Size(550, 309);
            this.gridWatchList.TabIndex = 0;
            this.gridWatchList.UseCompatibleStateImageBehavior = false;
            this.gridWatchList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.gridWatchList_AfterLabelEdit);
            this.gridWatchList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.gridWatchList_ColumnClick);
            this.gridWatchList.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.gridWatchList_ColumnWidthChanging);
            this.gridWatchList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.gridWatchList_ItemDrag);
            this.gridWatchList.SelectedIndexChanged += new System.EventHandler(this.gridWatchList_SelectedIndexChanged);
            this.gridWatchList.Click += new System.EventHandler(this.gridWatchList_Click);
            this.gridWatchList.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridWatchList_DragDrop);
            this.gridWatchList.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridWatchList_DragEnter);
            this.gridWatchList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridWatchList_KeyPress);
            this.gridWatchList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridWatchList_KeyUp);
            this.gridWatchList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridWatchList_MouseClick);
            this.gridWatchList.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridWatchList_PreviewKeyDown);
            // 
            // MyContextMenu
            // 
            this.MyContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.watchlistSetupToolStripMenuItem,
            this.toolStripSeparator4,
            this.MenuRename,
            this.toolStripSeparator1,
            this.MenuColor,
            this.MenuInsertSymbol,
            this.MenuDeleteSymbol,
            this.CloseWatchlist,
            this.FittoWindow,
            this.toolStripSeparator3,
            this.MenuTimeSales,
            this.MenuQueueTrack,
            this.toolStripSeparator6,
            this.MenuAddAlert});
            this.MyContextMenu.Name = "MyContextMenu";
            this.MyContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.MyContextMenu.Size = new System.Drawing.Size(165, 204);
            this.MyContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.regularListViewMenu_Opening);
            this.MyContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MyContextMenu_ItemClicked);
            // 
            // watchlistSetupToolStripMenuItem
            // 
            this.watchlistSetupToolStripMenuItem.Name = "watchlistSetupToolStripMenuItem";
            this.watchlistSetupToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.watchlistSetupToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.watchlistSetupToolStripMenuItem.Text = "Script Panel";
            this.watchlistSetupToolStripMenuItem.ToolTipText = "Script Panel";
            this.watchlistSetupToolStripMenuItem.Click += new System.EventHandler(this.watchlistSetupToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(161, 6);
            // 
            // MenuRename
            // 
            this.MenuRename.Image = global::Exchange.Properties.Resources.rename_small;
            this.MenuRename.Name = "MenuRename";
            this.MenuRename.Size = new System.Drawing.Size(164, 22);
            this.MenuRename.Text = "Rename";
            this.MenuRename.ToolTipText = "Rename";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(161, 6);
            // 
            // MenuColor
            // 
            this.MenuColor.Image = global::Exchange.Properties.Resources.color2;
            this.MenuColor.Name = "MenuColor";
            this.MenuColor.Size = new System.Drawing.Size(164, 22);
            this.MenuColor.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.MenuColor.Text = "Visual Setting";
            this.MenuColor.ToolTipText = "Visual Setting";
            // 
            // MenuInsertSymbol
            // 
            this.MenuInsertSymbol.Name = "MenuInsertSymbol";
            this.MenuInsertSymbol.Size = new System.Drawing.Size(164, 22);
            this.MenuInsertSymbol.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.MenuInsertSymbol.Text = "Add Blank";
            this.MenuInsertSymbol.ToolTipText = "Add Blank";
            // 
            // MenuDeleteSymbol
            // 
            this.MenuDeleteSymbol.Name = "MenuDeleteSymbol";
            this.MenuDeleteSymbol.Size = new System.Drawing.Size(164, 22);
            this.MenuDeleteSymbol.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.MenuDeleteSymbol.Text = "Delete Row";
            this.MenuDeleteSymbol.ToolTipText = "Delete Row";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(161, 6);
            // 
            // MenuTimeSales
            // 
            this.MenuTimeSales.Image = global::Exchange.Properties.Resources.timeandsale21;
            this.MenuTimeSales.Name = "MenuTimeSales";
            this.MenuTimeSales.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.MenuTimeSales.Size = new System.Drawing.Size(164, 22);
            this.MenuTimeSales.Text = "TAS";
            this.MenuTimeSales.ToolTipText = "TAS";
            // 
            // FittoWindow
            // 
            this.FittoWindow.Name = "FittoWindow";
            this.FittoWindow.Size = new System.Drawing.Size(164, 22);
            this.FittoWindow.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.FittoWindow.Text = "Fit to Window";
            this.FittoWindow.ToolTipText = "Fit to Window";
            // 
            // CloseWatchlist
            // 
            this.CloseWatchlist.Name = "CloseWatchlist";
            this.CloseWatchlist.Size = new System.Drawing.Size(164, 22);
            this.CloseWatchlist.Text = "Close";
            this.CloseWatchlist.ToolTipText = "Close";
            // 
            // MenuQueueTrack
            // 
            this.MenuQueueTrack.Name = "MenuQueueTrack";
            this.MenuQueueTrack.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.MenuQueueTrack.Size = new System.Drawing.Size(164, 22);
            this.MenuQueueTrack.Text = "Queue Track";
            this.MenuQueueTrack.ToolTipText = "Queue Track";
            this.MenuQueueTrack.Visible = false;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(161, 6);
            // 
            // MenuAddAlert
            // 
            this.MenuAddAlert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuBid,
            this.MenuAsk,
            this.MenuLast,
            this.menuOthers});
            this.MenuAddAlert.Image = global::Exchange.Properties.Resources.alert_3d_new_copy;
            this.MenuAddAlert.Name = "MenuAddAlert";
            this.MenuAddAlert.Size = new System.Drawing.Size(164, 22);
            this.MenuAddAlert.Text = "Add Alert";
            this.MenuAddAlert.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.MenuAddAlert.ToolTipText = "Add Alert";
            this.MenuAddAlert.Visible = false;
            // 
            // MenuBid
            // 
            this.MenuBid.Name = "MenuBid";
            this.MenuBid.Size = new System.Drawing.Size(109, 22);
            this.MenuBid.Text = "Bid";
            this.MenuBid.Click += new System.EventHandler(this.MenuBid_Click);
            // 
            // MenuAsk
            // 
            this.MenuAsk.Name = "MenuAsk";
            this.MenuAsk.Size = new System.Drawing.Size(109, 22);
            this.MenuAsk.Text = "Ask";
            this.MenuAsk.Click += new System.EventHandler(this.MenuAsk_Click);
            // 
            // MenuLast
            // 
            this.MenuLast.Name = "MenuLast";
            this.MenuLast.Size = new System.Drawing.Size(109, 22);
            this.MenuLast.Text = "Last";
            this.MenuLast.Click += new System.EventHandler(this.MenuLast_Click);
            // 
            // menuOthers
            // 
            this.menuOthers.Name = "menuOthers";
            this.menuOthers.Size = new System.Drawing.Size(109, 22);
            this.menuOthers.Text = "Others";
            this.menuOthers.Click += new System.EventHandler(this.menuOthers_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 6);
            // 
            // timerPingServer
            // 
            this.timerPingServer.Enabled = true;
            this.timerPingServer.Interval = 5000;
            // 
            // HeaderMenu
            // 
            this.HeaderMenu.Name = "HeaderMenu";
            this.HeaderMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // frmWatchList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(550, 309);
            this.Controls.Add(this.gridWatchList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmWatchList";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "WatchList";
            this.toolTip1.SetToolTip(this, "WatchList");
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.frmWatchList_Activated);
            this.Deactivate += new System.EventHandler(this.frmWatchList_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmClient_FormClosing);
            this.Load += new System.EventHandler(this.frmClient_Load);
            this.ResizeBegin += new System.EventHandler(this.frmWatchList_ResizeBegin);
            this.Enter += new System.EventHandler(this.frmClient_Enter);
            this.Resize += new System.EventHandler(this.frmWatchList_Resize);
            this.MyContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
