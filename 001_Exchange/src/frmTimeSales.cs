/*
 * Shows a time-and-sales history for one symbol (ItemId) and can add live ticks to it. A search
 * runs on a BackgroundWorker. It builds a SQL query from the date range, the selected field radio
 * button and an optional value range, stores the result in dt_Timesell, and inserts the rows into
 * dgvTimenSales one by one through Invoke. When Live is checked, SignalR "GroupStockAlert"
 * messages from the main form's hub update the main form's online table and are marshalled to
 * LiveData, which puts a row for this symbol at the top. Colours and font come from per-user
 * registry keys that are created with defaults on load; the results can be exported to Excel with
 * ClosedXML.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ClosedXML.Excel;
using System.Threading;
using Microsoft.AspNet.SignalR.Client;

namespace Exchange
{
    public partial class frmTimeSales : MyForm
    {
        /// <summary>
        /// The field has the same name as its type; this instance is used for logging, message
        /// boxes and date-string conversion.
        /// </summary>
        DataClass DataClass = new DataClass();
        public string ItemName;
        /// <summary>
        /// Holds the registry's "Yes"/"No" text; only the exact value "No" hides cell borders in
        /// ApplyColorAndFont.
        /// </summary>
        public string ShowGrid;
        /// <summary>
        /// Supplies the hub, the delimiter, the header table and the online data table for live
        /// updates; when it is null, no live handler is registered.
        /// </summary>
        public MainForm objMainForm;
        /// <summary>
        /// Compared with the symbol id in the SQL filter and, as a string, with the id carried by
        /// each live message.
        /// </summary>
        public int ItemId;
        public int ItemId_Old;
        /// <summary>
        /// Starts with the eleven columns defined in the constructor and is replaced by the query
        /// result on each search. Export, scroll paging and live inserts all work on it.
        /// </summary>
        DataTable dt_Timesell = new DataTable();
        delegate void delegate_BindData(string Fromdt, string Todt, int index);
        public DataGridView dgvTimenSales;
        /// <summary>
        /// Recomputed from the grid's row count on every paging scroll, so its starting value of
        /// 100 is only used until the first scroll.
        /// </summary>
        int GlobalPageSizeInc = 100;
        Font objFont;
        /// <summary>
        /// Shared between the UI thread and the worker loop: Search sets it true, Stop sets it
        /// false, and the loop checks it before every row.
        /// </summary>
        bool bind = true;
        Microsoft.Win32.RegistryKey keyColor;
        /// <summary>
        /// The font key is opened writable, so the font dialog and the size buttons can save their
        /// choice into it. The colour key is opened read-only except when it has just been created.
        /// </summary>
        Microsoft.Win32.RegistryKey KeyFont;
        Color ColorBuy, ColorSell, ColorEvenRow, ColoroddRow, ColorGrid;
        private System.ComponentModel.BackgroundWorker bgwSearch;
        /// <summary>
        /// Set to +1 or -1 by the size buttons just before ChangeFontSize starts on its own thread,
        /// which reads it when it runs.
        /// </summary>
        private int increment;
        /// <summary>
        /// Holds the handle returned by hub.On. Disposing it removes the handler, which is done
        /// before registering again and when the form closes, so that only one handler stays
        /// attached.
        /// </summary>
        private IDisposable liveSubscription;

        public frmTimeSales()
        {
            InitializeComponent();
            bgwSearch = new System.ComponentModel.BackgroundWorker();
            bgwSearch.DoWork += new DoWorkEventHandler(bgwSearch_DoWork);
            bgwSearch.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwSearch_RunWorkerCompleted);
            bgwSearch.ProgressChanged += new ProgressChangedEventHandler(bgwSearch_ProgressChanged);
            // Must be true, because CancelAsync in btnClose_Click throws otherwise. The loop
            // itself stops through the bind flag, not through CancellationPending.
            bgwSearch.WorkerSupportsCancellation = true;
            // The column names and their order match the query's select list and the positional
            // cell copies in BindTimeSell and LiveData (0 = DATE to 10 = CLOSE).
            dt_Timesell.Columns.Add(new DataColumn("DATE", typeof(string)));
            dt_Timesell.Columns.Add(new DataColumn("TIME", typeof(string)));
            dt_Timesell.Columns.Add(new DataColumn("LTP", typeof(string)));
            dt_Timesell.Columns.Add(new DataColumn("BSZ", typeof(string)));
            dt_Timesell.Columns.Add(new DataColumn("BID", typeof(string)));
            dt_Timesell.Columns.Add(new DataColumn("ASZ", typeof(string)));
            dt_Timesell.Columns.Add(new DataColumn("ASK", typeof(string)));
            dt_Timesell.Columns.Add(new DataColumn("OPEN", typeof(string)));
            dt_Timesell.Columns.Add(new DataColumn("HIGH", typeof(string)));
            dt_Timesell.Columns.Add(new DataColumn("LOW", typeof(string)));
            dt_Timesell.Columns.Add(new DataColumn("CLOSE", typeof(string)));
        }


        private void bgwSearch_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        /// <summary>
        /// Runs on the UI thread however the search ended, including an early return after a date
        /// check fails, so the buttons and the spinner are always restored.
        /// </summary>
        private void bgwSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnSearch.Enabled = true;
            picLoading.Visible = false;
            btnClose.Text = "Close";
        }
        private void bgwSearch_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; any exception is caught and logged inside
            // SearchTimeAndSell or BindTimeSell.
            SearchTimeAndSell();
        }


        private void frmTimeSales_Load(object sender, EventArgs e)
        {
            try
            {
                if (objMainForm != null)
                {
                    // Registers the live handler when the form loads; CBLive_CheckedChanged
                    // replaces it with an identical one each time the box is toggled.
                    liveSubscription = objMainForm._hub.On("GroupStockAlert", delegate (dynamic x)
                    {
                        // Each message is expected to split into at least three parts: symbol id,
                        // header row number and value. Empty parts are dropped, so an empty field
                        // would shift the positions of the parts after it.
                        string[] LiveData = x.Split(new string[] { objMainForm.Delimeter }, StringSplitOptions.RemoveEmptyEntries);
                        // Rebuilds the array as ["t", symbolId, headerName, value]. For example,
                        // "15|3|101.5" with delimiter "|" becomes ["t","15",<Header of RowNo
                        // 3>,"101.5"]. The lookup assumes a header row exists for that number.
                        LiveData = new[] { "t", LiveData[0], objMainForm.dtAllHeaders.Select("RowNo='" + LiveData[1] + "'")[0]["Header"].ToString(), LiveData[2] };
                        DataRow[] dr = objMainForm.dtOnlineData.Select("SymbolId='" + LiveData[1] + "'");
                        int index = objMainForm.dtOnlineData.Rows.IndexOf(dr[0]);
                        // Writes the value into the main form's online table, in the column named
                        // by the header, on the row whose SymbolId matches. This happens for every
                        // symbol, not only for ItemId.
                        objMainForm.dtOnlineData.Rows[index][LiveData[2]] = LiveData[3];

                        // LiveData is called only when the callback arrives on a non-UI thread. A
                        // callback that is already on the UI thread updates the main table but
                        // adds no row here.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new frm_TSlivedata(this.LiveData), new object[] { LiveData[1], LiveData[2], LiveData[3] });
                        }
                    }
                        );
                }

                // Colour settings are stored per user id under LocalMachine; the key is opened
                // without write access.
                keyColor = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\TimeandSales\\Users\\" + Program.UserId + "\\Color");
                if (keyColor == null)
                {

                    // First run for this user: the defaults are written as Win32 colour integers
                    // stored as strings, then read back through the same conversion as the
                    // existing-key branch.
                    keyColor = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("software\\MelsaTix\\TimeandSales\\Users\\" + Program.UserId + "\\Color");
                    keyColor.SetValue("BuyColor", Convert.ToString(ColorTranslator.ToWin32(Color.Blue)));
                    keyColor.SetValue("SellColor", Convert.ToString(ColorTranslator.ToWin32(Color.Red)));
                    keyColor.SetValue("EvenRowColor", Convert.ToString(ColorTranslator.ToWin32(Color.White)));
                    keyColor.SetValue("OddRowColor", Convert.ToString(ColorTranslator.ToWin32(Color.WhiteSmoke)));
                    keyColor.SetValue("GridColor", Convert.ToString(ColorTranslator.ToWin32(SystemColors.Control)));
                    keyColor.SetValue("ShowGrid", "No");
                    ColorBuy = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("BuyColor")));
                    ColorSell = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("SellColor")));
                    ColorEvenRow = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("EvenRowColor")));
                    ColoroddRow = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("OddRowColor")));
                    ColorGrid = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("GridColor")));
                    ShowGrid = keyColor.GetValue("ShowGrid").ToString();
                }
                else
                {
                    ColorBuy = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("BuyColor")));
                    ColorSell = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("SellColor")));
                    ColorEvenRow = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("EvenRowColor")));
                    ColoroddRow = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("OddRowColor")));
                    ColorGrid = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("GridColor")));
                    ShowGrid = keyColor.GetValue("ShowGrid").ToString();
                }
                // Opened writable because MyContextMenu_ItemClicked and ChangeFontSize store new
                // values through this same key object.
                KeyFont = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\TimeandSales\\Users\\" + Program.UserId + "\\Font", true);
                if (KeyFont == null)
                {
                    KeyFont = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("software\\MelsaTix\\TimeandSales\\Users\\" + Program.UserId + "\\Font");
                    KeyFont.SetValue("Font", "Arial");
                    KeyFont.SetValue("FontBold", "No");
                    KeyFont.SetValue("FontSize", "8");
                    // The size text is parsed as a decimal and then truncated to an int, so a
                    // stored "9.75" gives a 9-point font. A new key gives regular Arial 8.
                    objFont = new Font(KeyFont.GetValue("Font").ToString(), (int)Convert.ToDecimal(KeyFont.GetValue("FontSize").ToString()));
                }
                else
                {
                    if (KeyFont.GetValue("FontBold").ToString() == "Yes")
                    {
                        objFont = new Font(KeyFont.GetValue("Font").ToString(), (int)Convert.ToDecimal(KeyFont.GetValue("FontSize").ToString()), FontStyle.Bold);
                    }
                    else
                    {
                        objFont = new Font(KeyFont.GetValue("Font").ToString(), (int)Convert.ToDecimal(KeyFont.GetValue("FontSize").ToString()));
                    }
                }
                if (dt_Timesell.Rows.Count > 0)
                {
                    // Removes any rows left over, so a reopened or reused form starts with an
                    // empty table.
                    dt_Timesell.Clear();
                }
                if (ItemName != null)
                {
                    this.Text = "Time & Sales -" + ItemName.ToUpper();
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere above is only logged; the form still opens, with whatever
                // colours and font had been set before the failure.
                DataClass.GenerateLog(ex.ToString(), "frmTimeSales_Load");
            }

        }
        private void frmTimeSales_SizeChanged(object sender, EventArgs e)
        {
        }
        private void frmTimeSales_Enter(object sender, EventArgs e)
        {
        }
        private void frmTimeSales_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the hub handler so that no further messages are marshalled into a closing
            // form.
            liveSubscription?.Dispose();
        }
        /// <summary>
        /// Rereads both registry keys and applies the colours, the border style and the font to the
        /// grid. The visual settings dialog holds a reference to this form, which lets it trigger
        /// this.
        /// </summary>
        public void ApplyColorAndFont()
        {
            try
            {
                keyColor = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\TimeandSales\\Users\\" + Program.UserId + "\\Color");
                KeyFont = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\TimeandSales\\Users\\" + Program.UserId + "\\Font", true);
                if (keyColor == null)
                {
                    // With no colour key, only the cell borders are removed; the current colours
                    // stay as they are.
                    dgvTimenSales.CellBorderStyle = DataGridViewCellBorderStyle.None;
                }
                else
                {
                    ColorBuy = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("BuyColor")));
                    ColorSell = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("SellColor")));
                    ColorEvenRow = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("EvenRowColor")));
                    ColoroddRow = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("OddRowColor")));
                    ColorGrid = ColorTranslator.FromWin32(Convert.ToInt32(keyColor.GetValue("GridColor")));
                    ShowGrid = keyColor.GetValue("ShowGrid").ToString();
                    // EvenRowColor goes to the alternating-row style and OddRowColor to the base
                    // row style.
                    dgvTimenSales.AlternatingRowsDefaultCellStyle.BackColor = ColorEvenRow;
                    dgvTimenSales.RowsDefaultCellStyle.BackColor = ColoroddRow;
                    dgvTimenSales.GridColor = ColorGrid;
                    // The column check is part of the loop condition. Rows whose Trade_Type is "B"
                    // get the buy colour, "S" the sell colour, and any other value keeps its
                    // current colour.
                    for (int i = 0; dgvTimenSales.Columns.Contains("Trade_Type") && i < dgvTimenSales.Rows.Count; i++)
                    {
                        if (dgvTimenSales.Rows[i].Cells["Trade_Type"].Value.ToString() == "B")
                        {
                            dgvTimenSales.Rows[i].DefaultCellStyle.ForeColor = ColorBuy;
                        }
                        if (dgvTimenSales.Rows[i].Cells["Trade_Type"].Value.ToString() == "S")
                        {
                            dgvTimenSales.Rows[i].DefaultCellStyle.ForeColor = ColorSell;
                        }
                    }
                    if (ShowGrid == "No")
                    {
                        dgvTimenSales.CellBorderStyle = DataGridViewCellBorderStyle.None;
                    }
                    else
                    {
                        dgvTimenSales.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    }
                }
                if (KeyFont != null)
                {
                    if (KeyFont.GetValue("FontBold").ToString() == "Yes")
                    {
                        objFont = new Font(KeyFont.GetValue("Font").ToString(), (int)Convert.ToDecimal(KeyFont.GetValue("FontSize").ToString()), FontStyle.Bold);
                    }
                    else
                    {
                        objFont = new Font(KeyFont.GetValue("Font").ToString(), (int)Convert.ToDecimal(KeyFont.GetValue("FontSize").ToString()));
                    }
                }
                else
                {
                    // Falls back to Arial 8 when the font key does not exist.
                    objFont = new Font("Arial", 8);
                }
                dgvTimenSales.Font = objFont;
            }
            catch (Exception ex)
            {
                DataClass.GenerateLog(ex.ToString(), "ApplyColorAndFont");
            }
        }
        private void MyContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (e.ClickedItem.Name == "MenuVisualSetting")
                {
                    // The dialog receives this form so it can act on it while the modal dialog is
                    // open.
                    frmTimeAndSalesVisualSettings objSetting = new frmTimeAndSalesVisualSettings();
                    objSetting.objTimeSales = this;
                    objSetting.ShowDialog();
                }
                else if (e.ClickedItem.Name == "MenuFont")
                {
                    FontDialog objFontDialog = new FontDialog();
                    objFontDialog.Font = dgvTimenSales.Font;
                    if (objFontDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The font is saved and applied only when the key already holds a FontBold
                        // value, which is the case once Load has created or read the key.
                        if (KeyFont.GetValue("FontBold") != null)
                        {
                            KeyFont.SetValue("Font", objFontDialog.Font.Name);
                            if (objFontDialog.Font.Bold)
                            {
                                KeyFont.SetValue("FontBold", "Yes");
                            }
                            else
                            {
                                KeyFont.SetValue("FontBold", "No");
                            }
                            // The size is saved as a float string such as "9.75"; Load later
                            // truncates it to 9.
                            KeyFont.SetValue("FontSize", objFontDialog.Font.Size.ToString());
                            if (KeyFont.GetValue("FontBold").ToString() == "Yes")
                            {
                                // The grid font is built with the truncated integer size, so a
                                // choice of 9.75 points is shown at 9 points right away.
                                this.objFont = new Font(objFontDialog.Font.Name, (int)Convert.ToDecimal(objFontDialog.Font.Size), FontStyle.Bold);
                            }
                            else
                            {
                                this.objFont = new Font(objFontDialog.Font.Name, (int)Convert.ToDecimal(objFontDialog.Font.Size));
                            }
                            dgvTimenSales.Font = this.objFont;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DataClass.GenerateLog(ex.ToString(), "MyContextMenu_ItemClicked");
            }
        }

        void grpTimeSales_Enter(object sender, System.EventArgs e)
        {
        }
        void myButton1_Click(object sender, System.EventArgs e)
        {
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset so that a previous Stop does not make the new loop return before its first
                // row.
                bind = true;
                btnSearch.Enabled = false;
                dgvTimenSales.DataSource = null;
                // If a search is still running, nothing new starts and Search stays disabled until
                // RunWorkerCompleted enables it again.
                if (!bgwSearch.IsBusy)
                {
                    picLoading.Visible = true;
                    // Must be set before RunWorkerAsync, because ReportProgress throws when
                    // progress reporting is off.
                    bgwSearch.WorkerReportsProgress = true;
                    bgwSearch.RunWorkerAsync();
                    // Switches the Close button into a Stop button; btnClose_Click branches on
                    // this text.
                    btnClose.Text = "Stop";
                }
            }
            catch (Exception ex)
            {
                DataClass.GenerateLog(ex.ToString(), "TimeSales");
            }
        }
        /// <summary>
        /// Runs on the worker thread and validates the range before querying. The date text goes
        /// through ConvertMdy and is joined with the time text.
        /// </summary>
        private void SearchTimeAndSell()
        {
            try
            {
                DateTime StartDateTime = Convert.ToDateTime(DataClass.ConvertMdy(dtpFromDate.Text) + " " + fromtime.Text);
                DateTime ToDateTime = Convert.ToDateTime(DataClass.ConvertMdy(dtpToDate.Text) + " " + totime.Text);
                // Convert.ToInt32 rounds to the nearest whole number, with ties going to the even
                // number. A span of 30.4 days becomes 30 and is allowed; 30.6 days becomes 31 and
                // is rejected.
                int noofdays = Convert.ToInt32((ToDateTime - StartDateTime).TotalDays);
                if (ToDateTime < StartDateTime)
                {
                    DataClass.DisplayMessage("to date always greater then from date.");
                    return;
                }
                if (noofdays > 30)
                {
                    DataClass.DisplayMessage("please select only 30 days period");
                    return;
                }
                // Both ends are passed as "yyyy-MM-dd HH:mm:ss" strings, which BindTimeSell places
                // inside the SQL BETWEEN literals.
                BindTimeSell(StartDateTime.ToString("yyyy-MM-dd HH:mm:ss"), ToDateTime.ToString("yyyy-MM-dd HH:mm:ss"), 0);
            }
            catch (Exception ex)
            {
                DataClass.DisplayMessage(ex.Message);
                DataClass.GenerateLog(ex.ToString(), "TimeSales");
            }
        }
        /// <summary>
        /// Runs on the worker thread. It clears the old results, builds a query for the selected
        /// mode, replaces dt_Timesell with the result, and inserts the grid rows one at a time
        /// through Invoke so that the UI keeps painting.
        /// </summary>
        public void BindTimeSell(string from, string to, int rowIndex)
        {
            if (dt_Timesell.Rows.Count > 0)
            {
                dt_Timesell.Rows.Clear();
            }
            if (dgvTimenSales.Rows.Count > 0)
            {
                // The grid belongs to the UI thread, so it is cleared through Invoke from this
                // worker thread.
                dgvTimenSales.Invoke((MethodInvoker)delegate ()
                {
                    dgvTimenSales.DataSource = null;
                    dgvTimenSales.Rows.Clear();
                });
            }
            try
            {
                DataGridViewRow row;
                DataClass objData = new DataClass();
                DataTable dt = new DataTable();
                string PValueRange = "";
                string Columns = "";
                string orderby = "";
                // Single quotes are doubled, because the range text is placed inside quoted SQL
                // literals further down.
                string RangeFrom = fromValueRange.Text.Replace("'", "''");
                string RangeTo = toValueRange.Text.Replace("'", "''");
                // Every mode returns the same eleven columns in the same order. Columns the mode
                // does not use are filled with empty strings, so the positional copies and the
                // shared grid columns still line up. Modes other than All also require their own
                // column to be non-null and apply the optional bounds.
                if (RBAll.Checked)
                {
                    // All mode adds no value filter, so any text in the range boxes is ignored.
                    Columns = "FORMAT(Log_date,'dd/MM/yyyy')DATE,FORMAT(Log_date,'HH:mm:ss.fff')TIME,LTP,bid_Qty BSZ,BID,Ask_Qty ASZ,ASK,[OPEN],HIGH,LOW,[CLOSE]";
                    orderby = "ORDER BY FORMAT(Log_date,'dd/MM/yyyy'),FORMAT(Log_date,'HH:mm:ss.fff') ";
                }
                else if (RBLTP.Checked)
                {
                    Columns = "FORMAT(Log_date,'dd/MM/yyyy')DATE,FORMAT(Log_date,'HH:mm:ss.fff')TIME,LTP,'' BSZ,''BID,'' ASZ,''ASK,''[OPEN],''HIGH,''LOW,''[CLOSE]";
                    orderby = "ORDER BY FORMAT(Log_date,'dd/MM/yyyy'),FORMAT(Log_date,'HH:mm:ss.fff') ";
                    PValueRange += " AND LTP IS NOT NULL";
                    if (!string.IsNullOrEmpty(fromValueRange.Text))
                    {
                        // An empty box adds no bound, so setting only "from" keeps every value
                        // from that bound upward.
                        PValueRange += " AND LTP >= '" + RangeFrom + "' ";
                    }
                    if (!string.IsNullOrEmpty(toValueRange.Text))
                    {
                        PValueRange += " AND LTP <= '" + RangeTo + "' ";
                    }
                }
                else if (RBBid.Checked)
                {
                    Columns = "FORMAT(Log_date,'dd/MM/yyyy')DATE,FORMAT(Log_date,'HH:mm:ss.fff')TIME,''LTP,'' BSZ,BID,'' ASZ,''ASK,''[OPEN],''HIGH,''LOW,''[CLOSE]";
                    // This mode adds no ORDER BY, so the rows come back in whatever order the
                    // server returns them.
                    orderby = "";
                    PValueRange += " AND BID IS NOT NULL";
                    if (!string.IsNullOrEmpty(fromValueRange.Text))
                    {
                        PValueRange += " AND BID >= '" + RangeFrom + "' ";
                    }
                    if (!string.IsNullOrEmpty(toValueRange.Text))
                    {
                        PValueRange += " AND BID <= '" + RangeTo + "' ";
                    }

                }
                else if (RBAsk.Checked)
                {
                    Columns = "FORMAT(Log_date,'dd/MM/yyyy')DATE,FORMAT(Log_date,'HH:mm:ss.fff')TIME,''LTP,''BSZ,''BID,'' ASZ,ASK,''[OPEN],''HIGH,''LOW,''[CLOSE]";
                    orderby = "ORDER BY FORMAT(Log_date,'dd/MM/yyyy'),FORMAT(Log_date,'HH:mm:ss.fff') ";
                    PValueRange += " AND ASK IS NOT NULL";
                    if (!string.IsNullOrEmpty(fromValueRange.Text))
                    {
                        PValueRange += " AND ASK >= '" + RangeFrom + "'  ";
                    }
                    if (!string.IsNullOrEmpty(toValueRange.Text))
                    {
                        PValueRange += " AND ASK <= '" + RangeTo + "'  ";
                    }

                }
                else if (RBOpen.Checked)
                {
                    Columns = "FORMAT(Log_date,'dd/MM/yyyy')DATE,FORMAT(Log_date,'HH:mm:ss.fff')TIME,''LTP,''BSZ,''BID,''ASZ,''ASK,[OPEN],''HIGH,''LOW,''[CLOSE]";
                    orderby = "ORDER BY FORMAT(Log_date,'dd/MM/yyyy'),FORMAT(Log_date,'HH:mm:ss.fff') ";
                    PValueRange += " AND [OPEN] IS NOT NULL";
                    if (!string.IsNullOrEmpty(fromValueRange.Text))
                    {
                        PValueRange += " AND [OPEN] >= '" + RangeFrom + "'  ";
                    }
                    if (!string.IsNullOrEmpty(toValueRange.Text))
                    {
                        PValueRange += " AND [OPEN] <= '" + RangeTo + "'  ";
                    }

                }
                else if (RBHigh.Checked)
                {
                    Columns = "FORMAT(Log_date,'dd/MM/yyyy')DATE,FORMAT(Log_date,'HH:mm:ss.fff')TIME,''LTP,''BSZ,''BID,''ASZ,''ASK,''[OPEN],HIGH,''LOW,''[CLOSE]";
                    orderby = "ORDER BY FORMAT(Log_date,'dd/MM/yyyy'),FORMAT(Log_date,'HH:mm:ss.fff') ";
                    PValueRange += " AND HIGH IS NOT NULL";
                    if (!string.IsNullOrEmpty(fromValueRange.Text))
                    {
                        PValueRange += " AND HIGH >= '" + RangeFrom + "'  ";
                    }
                    if (!string.IsNullOrEmpty(toValueRange.Text))
                    {
                        PValueRange += " AND HIGH <= '" + RangeTo + "' ";
                    }

                }
                else if (RBLow.Checked)
                {
                    Columns = "FORMAT(Log_date,'dd/MM/yyyy')DATE,FORMAT(Log_date,'HH:mm:ss.fff')TIME,''LTP,''BSZ,''BID,''ASZ,''ASK,''[OPEN],''HIGH,LOW,''[CLOSE]";
                    orderby = "ORDER BY FORMAT(Log_date,'dd/MM/yyyy'),FORMAT(Log_date,'HH:mm:ss.fff') ";
                    PValueRange += " AND LOW IS NOT NULL";
                    if (!string.IsNullOrEmpty(fromValueRange.Text))
                    {
                        PValueRange += " AND LOW >= '" + RangeFrom + "'  ";
                    }
                    if (!string.IsNullOrEmpty(toValueRange.Text))
                    {
                        PValueRange += " AND LOW <= '" + RangeTo + "'  ";
                    }

                }
                else if (RBCLose.Checked)
                {
                    Columns = "FORMAT(Log_date,'dd/MM/yyyy')DATE,FORMAT(Log_date,'HH:mm:ss.fff')TIME,''LTP,''BSZ,''BID,''ASZ,''ASK,''[OPEN],''HIGH,''LOW,[CLOSE]";
                    orderby = "ORDER BY FORMAT(Log_date,'dd/MM/yyyy'),FORMAT(Log_date,'HH:mm:ss.fff') ";
                    PValueRange += " AND [Close] IS NOT NULL";
                    if (!string.IsNullOrEmpty(fromValueRange.Text))
                    {
                        PValueRange += " AND [Close] >= '" + RangeFrom + "'  ";
                    }
                    if (!string.IsNullOrEmpty(toValueRange.Text))
                    {
                        PValueRange += " AND [Close] <= '" + RangeTo + "'  ";
                    }
                }
                // Reads rows for ItemId with Log_date between the two strings, both ends included.
                // WITH(NOLOCK) reads without taking shared locks.
                objData.ExecuteSelectQueryWithDataTable("", null, "SELECT " + Columns + "\r\n\t\t                     from Server_TimeAndCell.dbo.Trade_Log WITH(NOLOCK) WHERE Log_date BETWEEN '" + from + "' AND '" + to + "' AND Symbol_id = '" + ItemId + "' " + PValueRange + " " + orderby + " ;", out dt);
                int rowcount = dt.Rows.Count;
                int progress = 0;
                // This is the number of rows per progress step. For example, 2,500 rows give 25,
                // so progress is reported every 25 rows. Below 100 rows it is 0, so only the final
                // 100 is reported.
                int maximum = rowcount / 100;

                // From here on, export and scroll paging work on the query result, not on the
                // table built in the constructor.
                dt_Timesell = dt;
                int itr = 0;
                // Grid columns are created only once, from the first result. Later searches reuse
                // them, which relies on every mode producing the same column layout.
                if (dgvTimenSales.Columns.Count == 0)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // The delegate captures the loop variable i. This works because Invoke
                        // blocks until the delegate has run, so i has not changed yet.
                        dgvTimenSales.Invoke((MethodInvoker)delegate ()
                        {
                            dgvTimenSales.Columns.Add(dt.Columns[i].ToString(), dt.Columns[i].ToString());
                        });
                    }
                }
                for (int i = 0; i < rowcount; i++)
                {
                    // When Stop clears bind, the method returns at the next row, leaving the rows
                    // already inserted in the grid.
                    if (bind)
                    {
                        if (i % 50 == 0)
                        {
                            // A 2 ms pause every 50 rows gives the UI thread time to handle input
                            // between the Invoke calls.
                            Thread.Sleep(2);
                        }


                        dgvTimenSales.Invoke((MethodInvoker)delegate ()
                        {
                            row = new DataGridViewRow();
                            row.CreateCells(dgvTimenSales);
                            row.Cells[0].Value = dt.Rows[i][0];
                            row.Cells[1].Value = dt.Rows[i][1];
                            row.Cells[2].Value = dt.Rows[i][2];
                            row.Cells[3].Value = dt.Rows[i][3];
                            row.Cells[4].Value = dt.Rows[i][4];
                            row.Cells[5].Value = dt.Rows[i][5];
                            row.Cells[6].Value = dt.Rows[i][6];
                            row.Cells[7].Value = dt.Rows[i][7];
                            row.Cells[8].Value = dt.Rows[i][8];
                            row.Cells[9].Value = dt.Rows[i][9];
                            row.Cells[10].Value = dt.Rows[i][10];
                            // Each row is inserted at index 0, so the grid shows the result in
                            // reverse order. With the ascending ORDER BY, the newest tick ends up
                            // at the top.
                            dgvTimenSales.Rows.Insert(0, row);
                            // dgvTimenSales_SelectionChanged clears any selection, so this
                            // selection is removed again straight away.
                            dgvTimenSales.Rows[0].Selected = true;
                        });
                        itr++;
                        if (maximum == itr)
                        {
                            itr = 0;
                            // Values from 0 to 100 can be reported here. ProgressChanged is empty,
                            // so the numbers have no visible effect.
                            if (progress <= 100)
                            {
                                bgwSearch.ReportProgress(progress++);
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                if (rowcount > 0)
                {
                    bgwSearch.ReportProgress(100);
                }
            }
            catch (Exception ex)
            {
                DataClass.GenerateLog(ex.ToString(), "TimeSales");
            }
        }
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The button's text decides its role: "Close" closes the form, and "Stop" (set by
                // Search) ends the running load.
                if (btnClose.Text == "Close")
                {
                    btnSearch.Enabled = true;
                    this.Close();
                }
                else
                {
                    // Clearing bind is what makes the worker loop stop. CancelAsync only sets
                    // CancellationPending, which the loop never reads.
                    bind = false;
                    btnSearch.Enabled = true;
                    bgwSearch.CancelAsync();
                    dgvTimenSales.SuspendLayout();
                    picLoading.Visible = false;
                }
            }
            catch (Exception ex)
            {
                DataClass.GenerateLog(ex.ToString(), "TimeSales");
            }
        }
        private void CBLive_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (objMainForm != null)
                {
                    // Removes the previous handler before adding a new one, so toggling the box
                    // never leaves two handlers that would add each tick twice. LiveData itself
                    // checks CBLive.Checked, so while unchecked, ticks update the main table but
                    // add no rows.
                    liveSubscription?.Dispose();
                    liveSubscription = objMainForm._hub.On("GroupStockAlert", delegate (dynamic x)
                    {
                        string[] LiveData = x.Split(new string[] { objMainForm.Delimeter }, StringSplitOptions.RemoveEmptyEntries);
                        LiveData = new[] { "t", LiveData[0], objMainForm.dtAllHeaders.Select("RowNo='" + LiveData[1] + "'")[0]["Header"].ToString(), LiveData[2] };
                        DataRow[] dr = objMainForm.dtOnlineData.Select("SymbolId='" + LiveData[1] + "'");
                        int index = objMainForm.dtOnlineData.Rows.IndexOf(dr[0]);
                        objMainForm.dtOnlineData.Rows[index][LiveData[2]] = LiveData[3];
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new frm_TSlivedata(this.LiveData), new object[] { LiveData[1], LiveData[2], LiveData[3] });
                        }

                    });
                }
            }
            catch (Exception ex)
            {
                DataClass.GenerateLog(ex.ToString(), "TimeSales");
            }
        }
        private void from_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only typed characters are filtered: digits, '.', and control keys such as Backspace
            // get through. Several dots are still accepted.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }
        private void To_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Matches LiveData's signature so that the hub callback can pass it to Invoke.
        /// </summary>
        private delegate void frm_TSlivedata(string Symbolid, string ColumnName, string Value);
        /// <summary>
        /// Runs on the UI thread through Invoke. For this symbol it builds a row stamped with the
        /// local time and fills the column that matches the header, if the selected mode shows that
        /// column.
        /// </summary>
        public void LiveData(string ChangeItemId, string ColumnName, string value)
        {
            try
            {
                // The id in the message is compared as text with ItemId.ToString(), so "15"
                // matches ItemId 15.
                if (CBLive.Checked == true && ChangeItemId == ItemId.ToString())
                {
                    bool isvalidate = false;
                    // Header names are lowercased first, so "BidSize" matches "bidsize". A header
                    // that matches no branch adds nothing.
                    ColumnName = ColumnName.ToLower();
                    DataRow row = dt_Timesell.NewRow();
                    row["TIME"] = DateTime.Now.ToString("HH:mm:ss.fff");
                    row["DATE"] = DateTime.Now.ToString("dd/MM/yyyy");
                    // Each header fills only its own column, and only in All mode or in its own
                    // mode; the other columns stay DBNull. For example, a "bidsize" tick in Bid
                    // mode fills BSZ.
                    if (ColumnName == "last")
                    {
                        if (RBAll.Checked == true || RBLTP.Checked == true)
                        {
                            isvalidate = true;
                            row["LTP"] = value;
                        }
                    }

                    if (ColumnName == "bidsize")
                    {
                        if (RBAll.Checked == true || RBBid.Checked == true)
                        {
                            isvalidate = true;
                            row["BSZ"] = value;
                        }
                    }


                    if (ColumnName == "bid")
                    {
                        if (RBAll.Checked == true || RBBid.Checked == true)
                        {
                            isvalidate = true;
                            row["BID"] = value;
                        }
                    }

                    if (ColumnName == "ask")
                    {
                        if (RBAll.Checked == true || RBAsk.Checked == true)
                        {
                            isvalidate = true;
                            row["ASK"] = value;
                        }
                    }

                    if (ColumnName == "asksize")
                    {
                        if (RBAll.Checked == true || RBAsk.Checked == true)
                        {
                            isvalidate = true;
                            row["ASZ"] = value;
                        }
                    }

                    if (ColumnName == "open")
                    {
                        if (RBAll.Checked == true || RBOpen.Checked == true)
                        {
                            isvalidate = true;
                            row["OPEN"] = value;
                        }
                    }

                    if (ColumnName == "high")
                    {
                        if (RBAll.Checked == true || RBHigh.Checked == true)
                        {
                            isvalidate = true;
                            row["HIGH"] = value;
                        }
                    }
                    if (ColumnName == "low")
                    {
                        if (RBAll.Checked == true || RBLow.Checked == true)
                        {
                            isvalidate = true;
                            row["LOW"] = value;
                        }
                    }
                    if (ColumnName == "close")
                    {
                        if (RBAll.Checked == true || RBCLose.Checked == true)
                        {
                            isvalidate = true;
                            row["CLOSE"] = value;
                        }
                    }
                    if (isvalidate == true)
                    {
                        if (dgvTimenSales.Columns.Count == 0)
                        {
                            for (int i = 0; i < row.Table.Columns.Count; i++)
                            {
                                dgvTimenSales.Invoke((MethodInvoker)delegate ()
                                {
                                    dgvTimenSales.Columns.Add(row.Table.Columns[i].ToString(), row.Table.Columns[i].ToString());
                                });
                            }
                        }
                        // The tick is placed at the top of dt_Timesell, so Excel export includes
                        // live rows.
                        dt_Timesell.Rows.InsertAt(row, 0);
                        if (dgvTimenSales.Rows.Count > 0)
                        {
                            // Selects the current top row before the new one is added; the
                            // selection handler clears it again.
                            dgvTimenSales.Rows[0].Selected = true;
                            dgvTimenSales.CurrentCell = dgvTimenSales[0, 0];
                        }
                        // This method is already on the UI thread, so Invoke runs the delegate
                        // directly. Cells are copied by position, relying on the DATE-to-CLOSE
                        // column order.
                        dgvTimenSales.Invoke((MethodInvoker)delegate ()
                        {
                            DataGridViewRow newrow = new DataGridViewRow();
                            newrow.CreateCells(dgvTimenSales);
                            newrow.Cells[0].Value = row[0];
                            newrow.Cells[1].Value = row[1];
                            newrow.Cells[2].Value = row[2];
                            newrow.Cells[3].Value = row[3];
                            newrow.Cells[4].Value = row[4];
                            newrow.Cells[5].Value = row[5];
                            newrow.Cells[6].Value = row[6];
                            newrow.Cells[7].Value = row[7];
                            newrow.Cells[8].Value = row[8];
                            newrow.Cells[9].Value = row[9];
                            newrow.Cells[10].Value = row[10];
                            dgvTimenSales.Rows.Insert(0, newrow);
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                DataClass.GenerateLog(ex.ToString(), "LiveData");
            }
        }
        /// <summary>
        /// Exports the whole of dt_Timesell to the file the user picks, as a single worksheet named
        /// "Time&amp;Sell". This includes every queried row and every live row.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sdbExportFile = new SaveFileDialog();
                sdbExportFile.Filter = "Excel files (*.xlsx)|*.xlsx";
                sdbExportFile.Title = "Save an Excel File";
                if (sdbExportFile.ShowDialog() == DialogResult.OK)
                {
                    string ExportFilePath = sdbExportFile.FileName;
                    using (XLWorkbook wb = new XLWorkbook())
                    {
                        wb.Worksheets.Add(dt_Timesell, "Time&Sell");
                        wb.SaveAs(ExportFilePath);
                        DataClass.DisplayMessage("File saved");
                    }
                }
            }
            catch (Exception ex)
            {
                DataClass.GenerateLog(ex.ToString(), "TASExportToExcel");
            }
        }
        private void dgvTimenSales_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        private void dgvTimenSales_Scroll(object sender, ScrollEventArgs e)
        {
            // The top row index to restore once the new rows are appended, so the view stays where
            // it was instead of jumping.
            int pos = dgvTimenSales.Rows.Count - dgvTimenSales.DisplayedRowCount(false);
            if (e.Type == ScrollEventType.SmallIncrement || e.Type == ScrollEventType.LargeIncrement)
            {
                // Only downward scrolls by line or page load more rows, and only when the new
                // position is within one screenful of the last row.
                if (e.NewValue >= dgvTimenSales.Rows.Count - GetDisplayedRowsCount())
                {
                    int PageSize = 100;
                    int totalRecordCount = dt_Timesell.Rows.Count;
                    // The rows shown so far: a search shows all it found, a live tick adds one.
                    GlobalPageSizeInc = dgvTimenSales.Rows.Count;
                    if ((totalRecordCount - GlobalPageSizeInc) <= PageSize)
                    {
                        // For example, with 230 rows in dt_Timesell and 200 shown, PageSize
                        // becomes 30. When every row is already shown it is 0, and the method
                        // returns.
                        PageSize = (totalRecordCount - GlobalPageSizeInc);
                    }
                    if (PageSize <= 0)
                    {
                        return;
                    }
                    // Copies the next unshown slice of the table. The guard above ensures at least
                    // one row, which CopyToDataTable needs.
                    DataTable dt = dt_Timesell.Rows.Cast<System.Data.DataRow>().Skip(GlobalPageSizeInc).Take(PageSize).CopyToDataTable();

                    for (int iCountData = 0; dt.Rows.Count > iCountData; iCountData++)
                    {
                        DataGridViewRow row = new DataGridViewRow();
                        row.CreateCells(dgvTimenSales);
                        for (int iCell = 0; iCell < dt.Columns.Count; iCell++)
                        {
                            row.Cells[iCell].Value = dt.Rows[iCountData][iCell];
                        }
                        dgvTimenSales.Rows.Add(row);
                    }
                    // Lets the grid process the added rows before the scroll position is set.
                    Application.DoEvents();
                    dgvTimenSales.FirstDisplayedScrollingRowIndex = pos;
                    // Any value set here is overwritten by the grid's row count on the next paging
                    // scroll.
                    GlobalPageSizeInc += 100;
                }
            }
        }
        private int GetDisplayedRowsCount()
        {
            // Estimates how many rows fit by dividing the grid height by the height of the first
            // displayed row, using integer division. For example, 400 / 22 = 18. The header area
            // is included in the height.
            int rowHeight = dgvTimenSales.Rows[dgvTimenSales.FirstDisplayedScrollingRowIndex].Height;
            rowHeight = dgvTimenSales.Height / rowHeight;
            return rowHeight;
        }
        private void dgvTimenSales_SelectionChanged(object sender, EventArgs e)
        {
            // Clears every selection as soon as it happens, so rows never stay highlighted.
            dgvTimenSales.ClearSelection();
        }

        /// <summary>
        /// Started on a background thread by SaveFile_FileOk. While Live is checked, it only shows
        /// a message and writes nothing.
        /// </summary>
        public void SaveOnexcel()
        {
            try
            {
                if (CBLive.Checked == true)
                {
                    DataClass.DisplayMessage("please UnCheck Live Data");
                }
                else
                {
                    string ExportFilePath = SaveFile.FileName;
                    using (XLWorkbook wb = new XLWorkbook())
                    {
                        wb.Worksheets.Add(dt_Timesell, "Time&Sell");
                        // ".xlsx" is always appended, so the name "report" is saved as
                        // "report.xlsx".
                        wb.SaveAs(ExportFilePath + ".xlsx");
                        DataClass.DisplayMessage("File saved");
                    }
                }
            }
            catch (Exception ex)
            {
                DataClass.GenerateLog(ex.ToString(), "btnExcel_Click");
            }
        }

        private void SaveFile_FileOk(object sender, CancelEventArgs e)
        {
            if (!string.IsNullOrEmpty(SaveFile.FileName))
            {
                // A background thread, so the save does not hold the application open when it
                // exits.
                Thread objThread = new Thread(SaveOnexcel);
                objThread.IsBackground = true;
                objThread.Start();
            }
        }

        private void endDTP_DateSelected(object sender, DateRangeEventArgs e)
        {

        }

        private void btnIncrease_Click(object sender, EventArgs e)
        {
            increment = 1;
            try
            {
                // The size change runs on its own thread and reads the increment field that was
                // set just above.
                Thread objthread = new Thread(ChangeFontSize);
                objthread.IsBackground = true;
                objthread.Start();
            }
            catch (Exception ex)
            {
                DataClass.GenerateLog(ex.ToString(), "btnIncrease_Click");
            }
        }
        /// <summary>
        /// Steps the grid font by one point, keeping its style, and saves the new size to the
        /// registry.
        /// </summary>
        public void ChangeFontSize()
        {
            float x = dgvTimenSales.Font.Size;
            if (increment == 1)
            {
                // Growing stops once the size is 20.25 or more, and shrinking once it is 8.25 or
                // less. Starting from Arial 8, one increase gives 9; decreasing back to 8 then
                // blocks any further decrease.
                if (x >= 20.25) { return; }
            }
            if (increment == -1)
            {
                if (x <= 8.25) { return; }
            }
            x = x + increment;
            if (dgvTimenSales.Font.Style == FontStyle.Bold)
            {
                objFont = new Font(dgvTimenSales.Font.Name, x, FontStyle.Bold);
            }
            else
            {
                objFont = new Font(dgvTimenSales.Font.Name, x);
            }
            // The new font is applied to the grid through Invoke, which runs it on the UI thread.
            dgvTimenSales.Invoke((MethodInvoker)delegate ()
            {
                dgvTimenSales.Font = objFont;
            }
            );

            if (KeyFont != null)
            {
                // Saved as a float string such as "9". Load truncates any fractional part.
                KeyFont.SetValue("FontSize", x.ToString());
            }
        }

        private void btnDecrease_Click(object sender, EventArgs e)
        {
            // Same path as btnIncrease_Click, with a step of -1.
            increment = -1;
            try
            {
                Thread objthread = new Thread(ChangeFontSize);
                objthread.IsBackground = true;
                objthread.Start();
            }
            catch (Exception ex)
            {
                DataClass.GenerateLog(ex.ToString(), "btnDecrease_Click");
            }
        }

        private void btnDTPDropDwn_Click(object sender, EventArgs e)
        {

        }

        private void Dtp_DateSelected(object sender, DateRangeEventArgs e)
        {

        }

        private void txtDate_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
    }
}
