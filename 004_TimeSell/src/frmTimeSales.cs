/*
 * Shows the time-and-sales history and live ticks for one symbol in a grid. The constructor reads
 * the symbol id, a SQL Server connection string and a server address from its arguments, looks up
 * the symbol's name in SQL, and starts a SignalR connection on a pool thread. Search turns the
 * date and time pickers, the field radio buttons and the value range into a MongoDB JSON filter. A
 * background task then pages the trade_log collection 2000 documents at a time and adds each row
 * to the grid through Invoke. The bind flag and LoadNumber let Stop, or a newer search, end an
 * older loader; btnClose's text doubles as the Close/Stop state. With Live checked, hub broadcasts
 * pass through LiveData, which puts each new row first in both dt_Timesell and the grid.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.AspNet.SignalR.Client;
using System.IO;
using System.Linq;
using System.Drawing.Printing;
using ClosedXML.Excel;
using MongoDB.Driver;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson.Serialization;
using static MongoDB.Driver.WriteConcern;
using System.Threading;

namespace TimeSell
{
    public partial class frmTimeSales : System.Windows.Forms.Form
    {
        /// <summary>
        /// SQL Server connection string taken from args[1]; ExecuteSelectQueryWithDataTable reads
        /// it, so the constructor sets it before its first query.
        /// </summary>
        string ConnectionString = "";
        #region "Variable"
        /// <summary>
        /// Filled in Load from the first row of delimiter_master; if that table is empty, Rows[0]
        /// throws and Load logs the error.
        /// </summary>
        public string Delimeter = string.Empty;
        /// <summary>
        /// Server host from args[2]; it is trimmed and placed into the MongoDB connection string
        /// for every search.
        /// </summary>
        public string ClientServerIpAddress = "";
        /// <summary>
        /// Replaced by ConnectToServer unless the current one is still connected, and set to null
        /// when the form closes.
        /// </summary>
        public HubConnection connection_timesell;
        public IHubProxy _hub_timesell;
        /// <summary>
        /// The symbol name, plus " - " and the expiry when one exists; Load puts it in the title in
        /// upper case.
        /// </summary>
        public string ItemName;
        public string ShowGrid;
        /// <summary>
        /// Symbol id from args[0]. It is matched as a string in the Mongo filter and against live
        /// messages, and it is the key for JoinGroup and RemoveGroup.
        /// </summary>
        public int ItemId;
        public int ItemId_Old;
        /// <summary>
        /// Set while closing so that the Disconnected state raised by Stop does not trigger the
        /// automatic restart in connection_timesell_StateChanged.
        /// </summary>
        bool ConnectionClosedByUser = false;
        /// <summary>
        /// The last font built by ChangeFontSize; it is then handed to the grid on the UI thread.
        /// </summary>
        System.Drawing.Font objFont;
        /// <summary>
        /// Updated on each Pong from the hub.
        /// </summary>
        DateTime LastUpdate;
        /// <summary>
        /// Live rows, newest first. Its ten columns are added in the constructor, and LiveData
        /// copies cells by index, so this column order must match the grid's. Scroll paging and
        /// SaveOnexcel read from it.
        /// </summary>
        DataTable dt_Timesell = new DataTable();
        /// <summary>
        /// Signature used to marshal a broadcast's three fields onto the UI thread through Invoke.
        /// </summary>
        private delegate void LiveDataHandler(string Symbolid, string ColumnName, string Value);
        /// <summary>
        /// Filled on Load by USP_SEL_Header.
        /// </summary>
        DataTable dtAllHeaders = new DataTable();
        /// <summary>
        /// True while a search may keep loading; Stop sets it to false, and the loader checks it
        /// before each page and each row.
        /// </summary>
        bool bind = true;
        /// <summary>
        /// Rows already in the grid when scroll paging runs; read from the grid on each page.
        /// </summary>
        int GlobalPageSizeInc = 100;
        /// <summary>
        /// Number of the latest load; a loader whose number is older stops, so a stopped load never
        /// adds to the search started after it.
        /// </summary>
        int LoadNumber = 0;

        #endregion
         

        #region "All Form Events"
        /// <summary>
        /// Order matters here: ConnectionString must be set before the symbol lookup, and
        /// dt_Timesell needs its columns before any live tick arrives. Any exception, such as a
        /// missing argument, a non-numeric id or no matching symbol row, is logged, and every later
        /// step in the try block is skipped.
        /// </summary>
        public frmTimeSales(string[] args)
        {

            try
            {
                ItemId = Convert.ToInt32(args[0]);
                // The connection string arrives with "##" in place of spaces, so
                // "Initial##Catalog=x" becomes "Initial Catalog=x".
                ConnectionString = args[1].Replace("##", " ");
                DataTable dtsymbolinfo = new DataTable();
                ExecuteSelectQueryWithDataTable("", null, "select Symbol_name,Expire from symbol_master where symbol_id='" + ItemId + "'", out dtsymbolinfo);
                // With Symbol_Name "ABC" and Expire "JUN" this gives "ABC - JUN"; an empty or null
                // Expire gives just "ABC".
                ItemName = dtsymbolinfo.Rows[0]["Symbol_Name"].ToString() + ((string.IsNullOrEmpty(dtsymbolinfo.Rows[0]["Expire"].ToString())) ? "" : " - " + dtsymbolinfo.Rows[0]["Expire"].ToString());

                if (args[2] != null)
                {

                    ClientServerIpAddress = args[2];
                }

                

                InitializeComponent();

                dt_Timesell.Clear();

                // These names differ from the search grid's first column ("Log_date"); LiveData
                // uses them only when it has to build the grid's columns itself.
                dt_Timesell.Columns.Add(new DataColumn("DATE", typeof(string)));
                dt_Timesell.Columns.Add(new DataColumn("LTP", typeof(string)));
                dt_Timesell.Columns.Add(new DataColumn("BSZ", typeof(string)));
                dt_Timesell.Columns.Add(new DataColumn("BID", typeof(string)));
                dt_Timesell.Columns.Add(new DataColumn("ASK", typeof(string)));
                dt_Timesell.Columns.Add(new DataColumn("ASZ", typeof(string)));
                dt_Timesell.Columns.Add(new DataColumn("OPEN", typeof(string)));
                dt_Timesell.Columns.Add(new DataColumn("HIGH", typeof(string)));
                dt_Timesell.Columns.Add(new DataColumn("LOW", typeof(string)));
                dt_Timesell.Columns.Add(new DataColumn("CLOSE", typeof(string)));

                //SignalR connection to Server
                _ = Task.Run(() =>
                {
                    // Runs on a pool thread because ConnectToServer blocks on Start().Wait(),
                    // which would otherwise hold up the form from showing.
                    ConnectToServer();
                });
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "frmTimeSales");
            }

        }
        private void BackgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Hides the loading image and turns the Stop button back into Close.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            picLoading.Visible = false;
            btnClose.Text = "Close";
        }

        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
         
        }
        /// <summary>
        /// Reuses a connection that is already connected. Otherwise it builds a new connection and
        /// proxy, subscribes the Pong and BroadCastMsg handlers, and blocks until Start completes.
        /// Any failure, including a failed Start surfacing through Wait, goes to CheckTimer, which
        /// enables timer_Con at its 5000 ms interval.
        /// </summary>
        async void ConnectToServer()
        {
            try
            {
                // Signalr Connection url
                string url = "http://localhost:3456/";
                bool SignalrConnect = false;

                if (connection_timesell != null)
                {
                    if (connection_timesell.State == Microsoft.AspNet.SignalR.Client.ConnectionState.Connected)
                    {
                        // already connected
                        SignalrConnect = true;
                    }
                }

                if (!SignalrConnect)
                {
                    // Connect to url and create connection object and Hubproxy object
                    connection_timesell = new HubConnection(url);
                    // The hub name must match the server's hub; every Invoke and On handler below
                    // goes through this proxy.
                    _hub_timesell = connection_timesell.CreateHubProxy("ExcelHub");
                    connection_timesell.StateChanged += connection_timesell_StateChanged;
                    _hub_timesell.On<object>("Pong", (x) =>
                    {
                        LastUpdate = DateTime.Now;
                    });

                    // Invoke blocks this SignalR callback until LiveData has finished on the UI
                    // thread, so ticks are handled one at a time and in the order they arrive.
                    _hub_timesell.On<dynamic>("BroadCastMsg", (x) =>
                    {
                        try
                        {
                            // With RemoveEmptyEntries, a message like "t!!12!!Last!!101.5" gives
                            // DataItem[1] = "12" (symbol id), [2] = "Last" (field) and [3] =
                            // "101.5" (value). An empty field would shift the later ones down by
                            // one.
                            string[] DataItem = x.Split(new[] { "!!" }, StringSplitOptions.RemoveEmptyEntries);
                            if (this.InvokeRequired)
                            { this.Invoke(new LiveDataHandler(LiveData), DataItem[1], DataItem[2], DataItem[3]); }
                        }
                        finally
                        {
                            System.GC.SuppressFinalize(true);
                        }
                    });

                    // Start the connection
                    connection_timesell.Start().Wait();
                    // A successful start turns off the retry timer that an earlier failure may
                    // have started.
                    timer_Con.Enabled = false;
                    timer_Con.Stop();
                }
            }
            catch (Exception)
            {
                CheckTimer();
            }
        }
        /// <summary>
        /// Invoke is used because CheckTimer is reached from the pool thread in ConnectToServer,
        /// while timer_Con belongs to the UI thread. If the form has no window handle yet, Invoke
        /// throws and the error is logged.
        /// </summary>
        private void CheckTimer()
        {
            try
            {
                //Allow only one timer  start
                if (!timer_Con.Enabled)
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        timer_Con.Enabled = true;
                        timer_Con.Start();
                    });

                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "CheckTimer");
            }
        }
        private void connection_timesell_StateChanged(StateChange obj)
        {
            try
            {
                // Any disconnect the user did not cause restarts the connection right away. Wait
                // blocks this callback until Start finishes, and a failed restart is only logged.
                // The new connection joins the symbol's group again while Live is checked.
                if (!ConnectionClosedByUser && obj.NewState == Microsoft.AspNet.SignalR.Client.ConnectionState.Disconnected)
                {
                    // Start is called on the same connection object; the handlers attached in
                    // ConnectToServer stay in place.
                    connection_timesell.Start().Wait();
                    if (CBLive.Checked)
                    {
                        _hub_timesell.Invoke("JoinGroup", ItemId);
                    }
                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "Connection_StateChanged");
            }
        }
        /// <summary>
        /// Load attaches this handler and sets KeyPreview, so the form sees Escape and Enter before
        /// the focused control does.
        /// </summary>
        private void frmTimeSales_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyValue == (int)Keys.Escape)//escape
                {
                    // Close runs frmTimeSales_FormClosing, which stops the hub connection.
                    this.Close();
                }
                else if (e.KeyValue == (int)Keys.Enter)//enter
                {
                    // btnSearch is disabled while a load is running, so Enter cannot start a
                    // second search on top of one still loading.
                    if (btnSearch.Enabled == true)
                    {
                        bind = true;
                        SearchTimeAndSell();
                    }
                }

            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "frmTimeSales_KeyDown");
            }
           
        }
        /// <summary>
        /// Both lookups run before the focus and key setup; if either query fails or
        /// delimiter_master has no rows, the rest of this method is skipped and only the log
        /// records it.
        /// </summary>
        private void frmTimeSales_Load(object sender, EventArgs e)
        {
            try
            {
                ExecuteSelectQueryWithDataTable("", null, "Exec USP_SEL_Header", out dtAllHeaders);
                //Getting delimiter from db
                DataTable dtdelim = new DataTable();
                ExecuteSelectQueryWithDataTable("", null, "select delimiter from delimiter_master with(nolock)", out dtdelim);
                Delimeter = dtdelim.Rows[0]["delimiter"].ToString();
                fromValueRange.Focus();
                this.BringToFront();
                this.Focus();
                // Without KeyPreview, key presses would go only to the focused text box and never
                // reach frmTimeSales_KeyDown.
                this.KeyPreview = true;
                this.KeyDown += new KeyEventHandler(frmTimeSales_KeyDown);

                if (dt_Timesell.Rows.Count > 0)
                {
                    dt_Timesell.Clear();
                }

                if (ItemName != null)
                {
                    // The "Time & Sales" prefix is what btnExcel_Click replaces with "TAS" to name
                    // the worksheet.
                    this.Text = "Time & Sales -" + ItemName.ToUpper();
                }

            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "frmTimeSales_Load");
            }
        }
        private void frmTimeSales_SizeChanged(object sender, EventArgs e)
        {
        }
        private void frmTimeSales_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The flag is set before Stop so that the Disconnected state Stop raises does not restart
        /// the connection. ExitThread ends this thread's message loop.
        /// </summary>
        private void frmTimeSales_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            Application.ExitThread();
            ConnectionClosedByUser = true;
            connection_timesell.Stop();
            connection_timesell = null;

        }
        private void MyContextMenu_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
        }
        private void grpTimeSales_Enter(object sender, EventArgs e)
        {
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The loader checks bind before every page and row, so it must be true again before a
            // new search starts after a Stop; the old loader stops by its load number.
            bind = true;
            SearchTimeAndSell();
        }
        /// <summary>
        /// Builds DateTime values only to check the range; the query itself uses ISO strings built
        /// from the same text boxes.
        /// </summary>
        private void SearchTimeAndSell()
        {
            try
            {
                // Sets en-US so that Convert.ToDateTime reads the "MM/dd/yyyy HH:mm:ss" text
                // produced by ConvertMdy.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-us");
                // The pickers show dd/MM/yyyy; ConvertMdy swaps day and month, and the masked box
                // supplies HH:mm:ss together with its colons.
                DateTime frm_dt = Convert.ToDateTime(ConvertMdy(dtpFromDate.Text) + " " + fromtime.Text);
                DateTime to_dt = Convert.ToDateTime(ConvertMdy(dtpToDate.Text) + " " + totime.Text);
                // Convert.ToInt32 rounds to the nearest whole number: a span of 2.4 days gives 2
                // and passes, while 2.6 days gives 3 and is rejected.
                int Days = Convert.ToInt32((to_dt - frm_dt).TotalDays);
                if(to_dt < frm_dt)
                {
                    DisplayMessage("to date always greater then from date.");
                    return;
                }
                if(Days > 2)
                {
                    DisplayMessage("please select only 2 days");
                    return;
                }
                // ConvertYMD gives yyyy-MM-dd, so the bounds read like "yyyy-MM-ddT00:00:00Z". The
                // trailing Z makes ISODate treat the entered times as UTC.
                BindTimeSell(ConvertYMD(dtpFromDate.Text) + "T" + fromtime.Text + "Z", ConvertYMD(dtpToDate.Text) + "T" + totime.Text + "Z", 0);
            }
            catch (Exception ex)
            {
                // Shows the full exception text, such as a parse failure from an incomplete time
                // mask.
                DisplayMessage(ex.ToString());
                GenerateLog(ex.ToString(), "TimeSales");
            }
        }
        /// <summary>
        /// Turns btnClose into Stop and disables Search for the whole load; the loader or
        /// btnClose_Click restores both. The grid is cleared first so the new search starts with an
        /// empty view.
        /// </summary>
        public void BindTimeSell(string fromDate, string toDate, int rowIndex)
        {
            btnSearch.Enabled = false;
            btnClose.Text = "Stop";
            if (dgvTimenSales.Rows.Count > 0)
            {
                dgvTimenSales.Invoke((MethodInvoker)delegate ()
                {
                    dgvTimenSales.DataSource = null;
                    dgvTimenSales.Rows.Clear();
                });
            }
            try
            {
                // strFieldTerm is appended after Symbol_id inside the filter. For LTP with From
                // 100 and To 105 it becomes " ,LTP: { $ne: '' , $gte: '100' , $lte: '105' }". With
                // only From filled it is an $eq on From, and with neither filled it only requires
                // a non-empty field.
                string strFieldTerm = "", strterm = "";
                // Escaping lets quotes typed in the range boxes stay inside the single-quoted JSON
                // strings; for example, a'b becomes a\'b. Backslashes are doubled first so that
                // the ones added for quotes are not doubled again.
                string fromValue = EscapeFilterValue(fromValueRange.Text), toValue = EscapeFilterValue(toValueRange.Text);
                // With All checked, no field term is added, so every document for the symbol in
                // the date range matches.
                if (!RBAll.Checked)
                {
                    if (RBLTP.Checked)
                    {
                        strFieldTerm += " ,LTP: {    $ne: '' ";
                        if (!string.IsNullOrEmpty(fromValueRange.Text))
                        {
                            strterm = " , $eq: '" + fromValue + "' ";
                        }
                        if (!string.IsNullOrEmpty(toValueRange.Text))
                        {
                            strterm = " , $gte: '" + fromValue + "' , $lte: '" + toValue + "' ";
                        }

                        strFieldTerm += strterm + "}";
                    }
                    else if (RBBid.Checked)
                    {
                        strFieldTerm += " ,bid:{   $ne: '' ";
                        if (!string.IsNullOrEmpty(fromValueRange.Text))
                        {
                            strterm = " , $eq: '" + fromValue + "' ";
                        }
                        if (!string.IsNullOrEmpty(toValueRange.Text))
                        {
                            strterm = " , $gte: '" + fromValue + "' , $lte: '" + toValue + "' ";
                        }

                        strFieldTerm += strterm + "}";
                    }
                    else if (RBAsk.Checked)
                    {
                        strFieldTerm += "  ,Ask : {   $ne: '' ";
                        if (!string.IsNullOrEmpty(fromValueRange.Text))
                        {
                            strterm = " , $eq: '" + fromValue + "' ";
                        }
                        if (!string.IsNullOrEmpty(toValueRange.Text))
                        {
                            strterm = " , $gte: '" + fromValue + "' , $lte: '" + toValue + "' ";
                        }

                        strFieldTerm += strterm + "}";
                    }
                    else if (RBOpen.Checked)
                    {
                        // The field names in these branches must match the stored document keys
                        // exactly, including case and the quoted 'Open ' key with its trailing
                        // space.
                        strFieldTerm += "  , 'Open ': {   $ne: '' ";
                        if (!string.IsNullOrEmpty(fromValueRange.Text))
                        {
                            strterm = " ,  $eq: '" + fromValue + "' ";
                        }
                        if (!string.IsNullOrEmpty(toValueRange.Text))
                        {
                            strterm = " , $gte: '" + fromValue + "' , $lte: '" + toValue + "' ";
                        }

                        strFieldTerm += strterm + "}";
                    }
                    else if (RBHigh.Checked)
                    {
                        strFieldTerm += " ,High: {   $ne: '' ";
                        if (!string.IsNullOrEmpty(fromValueRange.Text))
                        {
                            strterm = " ,  $eq: '" + fromValue + "' ";
                        }
                        if (!string.IsNullOrEmpty(toValueRange.Text))
                        {
                            strterm = " , $gte: '" + fromValue + "' , $lte: '" + toValue + "' ";
                        }

                        strFieldTerm += strterm + "}";
                    }
                    else if (RBLow.Checked)
                    {
                        strFieldTerm += "  ,Low: {   $ne: ''  ";
                        if (!string.IsNullOrEmpty(fromValueRange.Text))
                        {
                            strterm = " ,  $eq: '" + fromValue + "' ";
                        }
                        if (!string.IsNullOrEmpty(toValueRange.Text))
                        {
                            strterm = " , $gte: '" + fromValue + "' , $lte: '" + toValue + "' ";
                        }

                        strFieldTerm += strterm + "}";

                    }
                    else if (RBCLose.Checked)
                    {
                        strFieldTerm += " ,Close: {  $ne: '' ";
                        if (!string.IsNullOrEmpty(fromValueRange.Text))
                        {
                            strterm = " ,  $eq: '" + fromValue + "'";
                        }
                        if (!string.IsNullOrEmpty(toValueRange.Text))
                        {
                            strterm = " , $gte: '" + fromValue + "' , $lte: '" + toValue + "' ";
                        }

                        strFieldTerm += strterm + "}";

                    }
                }


                // Server selection gives up after 5 s and each connect after 10 s; the database,
                // the auth source and port 17027 are fixed.
                var connStr = "mongodb://YOUR_MONGO_USER:YOUR_MONGO_PASSWORD@"+ ClientServerIpAddress.Trim() + ":17027/?serverSelectionTimeoutMS=5000&connectTimeoutMS=10000&authSource=ETradeServer_TimeSell";

                var client = new MongoClient(connStr);
                var db = client.GetDatabase("ETradeServer_TimeSell");
                var tbl = db.GetCollection<BsonDocument>("trade_log");
                // Example result: { Log_date: { $gte: ISODate("...T00:00:00Z"),$lte:
                // ISODate("...T23:59:59Z") }, Symbol_id:"12" ,LTP: {...}}. Symbol_id is matched as
                // a string.
                string MongoString = "{ Log_date: { $gte: ISODate(\"" + fromDate + "\"),$lte: ISODate(\"" + toDate + "\") }, Symbol_id:\"" + ItemId + "\"" + strFieldTerm + "}";

                // dt is used only for its column names; the grid gets ten text columns in the
                // order that Rows.Add fills them below.
                dgvTimenSales.Columns.Clear();
                DataTable dt = new DataTable();
                dt.Columns.Add("Log_date", typeof(string));
                dt.Columns.Add("LTP", typeof(string));
                dt.Columns.Add("BSZ", typeof(string));
                dt.Columns.Add("BID", typeof(string));
                dt.Columns.Add("ASK", typeof(string));
                dt.Columns.Add("ASZ", typeof(string));
                dt.Columns.Add("OPEN", typeof(string));
                dt.Columns.Add("HIGH", typeof(string));
                dt.Columns.Add("LOW", typeof(string));
                dt.Columns.Add("CLOSE", typeof(string));
               
                try
                {

                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dgvTimenSales.Columns.Add(dt.Columns[i].ColumnName, dt.Columns[i].ColumnName);
                    }
                    dgvTimenSales.Columns[0].Width = 150; //date

                    dgvTimenSales.Columns[1].Width = 50; //ltp
                    dgvTimenSales.Columns[2].Width = 30; //bsz
                    dgvTimenSales.Columns[3].Width = 60; //bid
                    dgvTimenSales.Columns[4].Width = 60; //ask
                    dgvTimenSales.Columns[5].Width = 50; //asz

                    dgvTimenSales.Columns[6].Width = 50; //open
                    dgvTimenSales.Columns[7].Width = 50; //high
                    dgvTimenSales.Columns[8].Width = 50; //low
                    dgvTimenSales.Columns[9].Width = 50; //close
                }
                catch (Exception)
                {
                }
                // Up to 10000 pages of 2000 documents, so a single search can read at most
                // 20,000,000 documents before the loop ends by itself.
                int count = 10000;
                int take = 2000;
                int _skipCount = 0;
                // Bumping LoadNumber here makes any loader still running from an earlier search
                // see an older number and stop at its next check.
                int load = ++LoadNumber;
                
                // The loop runs on a pool thread, so the UI stays responsive; every grid change is
                // marshalled back to the UI thread with Invoke.
                _ = Task.Run(() =>
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (bind && load == LoadNumber)
                        {
                            // Find(string) parses MongoString as a JSON filter, and each call
                            // reads one page. A failed read ends the load with a message.
                            List<BsonDocument> dataToProcess;
                            try
                            {
                                // Page i skips i × 2000 documents; for example, the third page
                                // reads documents 4000 to 5999.
                                dataToProcess = tbl.Find(MongoString).Skip(_skipCount).Limit(take).ToList();
                            }
                            catch (Exception ex)
                            {
                                GenerateLog(ex.ToString(), "TimeSales");
                                if (load == LoadNumber)
                                {
                                    this.Invoke(new Action(() => { btnClose.Text = "Close"; btnSearch.Enabled = true; }));
                                    DisplayMessage(ex.Message);
                                }
                                break;
                            }

                            // An empty page ends the load and restores the buttons, unless a newer
                            // load has them. "No Record found" is shown only when the very first
                            // page is empty.
                            if (dataToProcess.Count == 0 && load == LoadNumber)
                            {
                                if(this.InvokeRequired)
                                {
                                    this.Invoke(new Action(() => { btnClose.Text = "Close"; btnSearch.Enabled = true; }));
                                }
                                else
                                {
                                    btnClose.Text = "Close";
                                    btnSearch.Enabled = true;
                                }
                                if (i == 0)
                                {
                                    DisplayMessage("No Record found...");
                                    break;
                                }
                                    break;
                            }
                            foreach (var item in dataToProcess)
                            {
                                try
                                {
                                    // bind is re-read for every row, so Stop or a newer load takes
                                    // effect within one row. Returning here skips the button reset,
                                    // which btnClose_Click or the newer load has already done.
                                    if (bind && load == LoadNumber)
                                    {
                                        if (this.InvokeRequired)
                                        {
                                            this.Invoke(new Action(() => {
                                                try
                                                {
                                                    // Values are read by element position in each
                                                    // document, not by name: 7 date, 9 LTP, 4 BSZ, 3
                                                    // BID, 1 ASK, 2 ASZ, 10 OPEN, 6 HIGH, 8 LOW, 5
                                                    // CLOSE. A document with fewer elements throws here,
                                                    // and that row is skipped.
                                                    dgvTimenSales.Rows.Add(ChangeDateTime(item[7].ToString()), item[9].ToString(), item[4].ToString(), item[3].ToString(), item[1].ToString(), item[2].ToString(), item[10].ToString(), item[6].ToString(), item[8].ToString(), item[5].ToString());
                                                }
                                                catch (Exception) { }
                                            }));
                                        }
                                    }
                                    else
                                        return;
                                }
                                catch (Exception)
                                {
                                }

                            }
                            // Pauses 300 ms between pages, which spaces out the bursts of Invoke
                            // calls the UI thread has to process.
                            Thread.Sleep(300);
                            _skipCount = _skipCount + take;                         
                        }
                        else
                            break;
                        
                    }
                });
               
            }

            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "TimeSales");

            }
        }
         
        /// <summary>
        /// The button's text is the state. "Close" closes the form; "Stop" clears bind, so the
        /// running loader stops at its next page or row check, and the buttons are restored right
        /// away.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnClose.Text == "Close")
                {
                    btnSearch.Enabled = true;
                    this.Close();
                }
                else
                {
                    btnClose.Text = "Close";
                    bind = false;
                    btnSearch.Enabled = true;
                    picLoading.Visible = false;
                }
               
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "TimeSales");

            }

        }
        /// <summary>
        /// Subscribes to or leaves the hub group for this symbol; if no connection object exists
        /// yet, the change is not sent, though StateChanged joins again after a reconnect.
        /// </summary>
        private void CBLive_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (connection_timesell != null)
                {
                    if (CBLive.Checked == true)
                    {
                        _hub_timesell.Invoke("JoinGroup", ItemId);
                    }
                    else
                    {
                        _hub_timesell.Invoke("RemoveGroup", ItemId);
                    }
                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "TimeSales");
            }
        }
        /// <summary>
        /// Lets through digits, '.', and control keys such as Backspace; any other typed key is
        /// discarded by setting Handled.
        /// </summary>
        private void from_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar)
                && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Attached to both toValueRange and the To box, with the same rule as from_KeyPress.
        /// </summary>
        private void To_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar)
                && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Runs on the UI thread through the Invoke in the BroadCastMsg handler. Each tick fills
        /// DATE plus one field, and only when the matching radio button or All is checked. With Bid
        /// checked, a "Bid" tick of 101.5 adds a row with DATE and BID; a "Last" tick adds nothing.
        /// Field names not listed below are ignored.
        /// </summary>
        public void LiveData(string ChangeItemId, string ColumnName, string value)
        {
            try
            {
                if (CBLive.Checked == true && ChangeItemId == ItemId.ToString())
                {
                    bool valuechange = false;
                    // Field names are compared in lower case; the watch list names the last
                    // price "Last".
                    // bidsize goes with the Bid filter, and asksize with the Ask filter.
                    ColumnName = ColumnName.ToLower();
                    DataRow r = dt_Timesell.NewRow();
                    r["DATE"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff");
                    if (ColumnName == "last")
                    {
                        if (RBAll.Checked || RBLTP.Checked)
                        {
                            valuechange = true;
                            r["LTP"] = value;
                        }
                    }
                    if (ColumnName == "bidsize")
                    {
                        if (RBAll.Checked || RBBid.Checked)
                        {
                            valuechange = true;
                            r["BSZ"] = value;
                        }
                    }
                    if (ColumnName == "bid")
                    {
                        if (RBAll.Checked || RBBid.Checked)
                        {
                            valuechange = true;
                            r["BID"] = value;
                        }
                    }
                    if (ColumnName == "ask")
                    {
                        if (RBAll.Checked || RBAsk.Checked)
                        {
                            valuechange = true;
                            r["ASK"] = value;
                        }
                    }
                    if (ColumnName == "asksize")
                    {
                        if (RBAll.Checked || RBAsk.Checked)
                        {
                            valuechange = true;
                            r["ASZ"] = value;
                        }
                    }
                    if (ColumnName == "open")
                    {
                        if (RBAll.Checked || RBOpen.Checked)
                        {
                            valuechange = true;
                            r["OPEN"] = value;
                        }
                    }
                    if (ColumnName == "high")
                    {
                        if (RBAll.Checked || RBHigh.Checked)
                        {
                            valuechange = true;
                            r["HIGH"] = value;
                        }
                    }
                    if (ColumnName == "low")
                    {
                        if (RBAll.Checked || RBLow.Checked)
                        {
                            valuechange = true;
                            r["LOW"] = value;
                        }
                    }
                    if (ColumnName == "close")
                    {
                        if (RBAll.Checked || RBCLose.Checked)
                        {
                            valuechange = true;
                            r["CLOSE"] = value;
                        }
                    }
                    if (valuechange)
                    {
                        // If no search has built the grid's columns yet, they are created here
                        // from dt_Timesell's names, starting with DATE.
                        if (dgvTimenSales.Columns.Count == 0)
                        {
                            for (int i = 0; i < r.Table.Columns.Count; i++)
                            {
                                dgvTimenSales.Invoke((MethodInvoker)delegate ()
                                {
                                    dgvTimenSales.Columns.Add(r.Table.Columns[i].ToString(), r.Table.Columns[i].ToString());
                                });
                            }

                            dgvTimenSales.Columns[0].Width = 150; //date

                            dgvTimenSales.Columns[1].Width = 50; //ltp
                            dgvTimenSales.Columns[2].Width = 30; //bsz
                            dgvTimenSales.Columns[3].Width = 60; //bid
                            dgvTimenSales.Columns[4].Width = 30; //ask
                            dgvTimenSales.Columns[5].Width = 50; //asz

                            dgvTimenSales.Columns[6].Width = 50; //open
                            dgvTimenSales.Columns[7].Width = 50; //high
                            dgvTimenSales.Columns[8].Width = 50; //low
                            dgvTimenSales.Columns[9].Width = 50; //close
                        }
                        // Rows are inserted at the top so the newest tick is first, the same order
                        // the scroll paging reads from.
                        dt_Timesell.Rows.InsertAt(r, 0);
                        if (dgvTimenSales.Rows.Count > 0)
                        {
                            dgvTimenSales.Rows[0].Selected = true;
                            dgvTimenSales.CurrentCell = dgvTimenSales[0, 0];
                        }

                        //================ insert new
                        dgvTimenSales.Invoke((MethodInvoker)delegate ()
                        {
                            DataGridViewRow newrow = new DataGridViewRow();
                            newrow.CreateCells(dgvTimenSales);
                            newrow.Cells[0].Value = r[0];
                            newrow.Cells[1].Value = r[1];
                            newrow.Cells[2].Value = r[2];
                            newrow.Cells[3].Value = r[3];
                            newrow.Cells[4].Value = r[4];
                            newrow.Cells[5].Value = r[5];
                            newrow.Cells[6].Value = r[6];
                            newrow.Cells[7].Value = r[7];
                            newrow.Cells[8].Value = r[8];
                            newrow.Cells[9].Value = r[9];
                            dgvTimenSales.Rows.Insert(0, newrow);
                        });

                         
                    }
                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "LiveData");
            }
        }
        /// <summary>
        /// Refuses to export while Live is on. It copies every grid cell by column index into a
        /// string table whose columns take the grid column names, then writes that table to one
        /// worksheet in the chosen file.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
           
            try
            {
               
                if (CBLive.Checked == true)
                {
                    DisplayMessage("please UnCheck Live Data");
                    return;
                }
                if (dgvTimenSales.Rows.Count > 0)
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    // ClosedXML writes only xlsx, so no other type is offered.
                    sfd.Filter = "Excel files (*.xlsx)|*.xlsx";
                    sfd.Title = "Save an Excel File";
                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        DataTable dt = new DataTable();

                        foreach (DataGridViewColumn col in dgvTimenSales.Columns)
                        {
                            dt.Columns.Add(col.Name);
                        }

                        foreach (DataGridViewRow row in dgvTimenSales.Rows)
                        {
                            DataRow dRow = dt.NewRow();
                            foreach (DataGridViewCell cell in row.Cells)
                            {
                                dRow[cell.ColumnIndex] = cell.Value;
                            }
                            dt.Rows.Add(dRow);
                        }

                        using (XLWorkbook wb = new XLWorkbook())
                        {
                            // The sheet name comes from this window's title: "Time & Sales -ABC"
                            // becomes "TAS -ABC". "/" is stripped because Excel sheet names cannot
                            // contain it.
                            wb.Worksheets.Add(dt, this.Text.Trim().Replace("Time & Sales", "TAS").Replace("/", ""));
                            wb.SaveAs(sfd.FileName);
                            DisplayMessage("File saved");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "TASExportToExcel");
            }
        }

        private void dgvTimenSales_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// When the user scrolls down to the last screen of rows, it appends up to 100 more rows
        /// from dt_Timesell. For example, with 250 table rows and 120 grid rows it adds table rows
        /// 120 to 219, then the last 30, and after that nothing.
        /// </summary>
        private void dgvTimenSales_Scroll(object sender, ScrollEventArgs e)
        {
            // Computed before rows are added, so the view can be put back where the user was once
            // the grid grows.
            int firstDisplayedRowIndex = dgvTimenSales.Rows.Count - dgvTimenSales.DisplayedRowCount(false);

            if (e.Type == ScrollEventType.SmallIncrement || e.Type == ScrollEventType.LargeIncrement)
            {
                if (e.NewValue >= dgvTimenSales.Rows.Count - GetDisplayedRowsCount())
                {
                    int DataSetGroupCount = 100;
                    int TableRowCount = dt_Timesell.Rows.Count;
                    // The rows shown so far: a search shows all it found, a live tick adds one.
                    GlobalPageSizeInc = dgvTimenSales.Rows.Count;

                    if (TableRowCount - GlobalPageSizeInc <= DataSetGroupCount)
                    {
                        DataSetGroupCount = (TableRowCount - GlobalPageSizeInc);
                    }
                    // No rows left to hand over: CopyToDataTable throws on an empty set.
                    if (DataSetGroupCount <= 0)
                    {
                        return;
                    }
                    DataTable newDT = System.Data.DataTableExtensions.CopyToDataTable(dt_Timesell.Rows.Cast<DataRow>().Skip(GlobalPageSizeInc).Take(DataSetGroupCount));

                    for (int i = 0; newDT.Rows.Count > i; i++)
                    {
                        DataGridViewRow row = new System.Windows.Forms.DataGridViewRow();
                        row.CreateCells(dgvTimenSales);
                        for (int iCell = 0; iCell < newDT.Columns.Count; iCell++)
                        {
                            row.Cells[iCell].Value = newDT.Rows[i][iCell];
                        }
                        dgvTimenSales.Rows.Add(row);
                    }

                    // Lets the grid process the added rows before the scroll position is set.
                    System.Windows.Forms.Application.DoEvents();
                    dgvTimenSales.FirstDisplayedScrollingRowIndex = firstDisplayedRowIndex;
                    GlobalPageSizeInc += 100;
                }
            }


        }
        /// <summary>
        /// no the rows dispalyed in UI, calculated from bottom
        /// </summary>

        int GetDisplayedRowsCount()
        {
            // Divides the grid height by the height of the first visible row; for example, 398 px
            // with 22 px rows gives 18 rows.
            int rowHeight = dgvTimenSales.Rows[dgvTimenSales.FirstDisplayedScrollingRowIndex].Height;
            return dgvTimenSales.Height / rowHeight;
        }
        /// <summary>
        /// Clears the selection as soon as it changes, so no row stays highlighted.
        /// </summary>
        private void dgvTimenSales_SelectionChanged(object sender, EventArgs e)
        {
            dgvTimenSales.ClearSelection();

        }
        /// <summary>
        /// Writes dt_Timesell, which holds only live rows, to a sheet named "Time&amp;Sell".
        /// ".xlsx" is appended to the name picked in SaveFile, so "trades" is saved as
        /// "trades.xlsx".
        /// </summary>
        public void SaveOnexcel()
        {
            try
            {

                if (CBLive.Checked == true)
                {
                    DisplayMessage("please UnCheck Live Data");
                    return;
                }
                //Save on excel
                using (XLWorkbook wb = new XLWorkbook())
                {
                    wb.Worksheets.Add(dt_Timesell, "Time&Sell");
                    wb.SaveAs(SaveFile.FileName + ".xlsx"); DisplayMessage("File saved");
                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "btnExcel_Click");
            }
        }
        /// <summary>
        /// FileOk fires after the user confirms a name; a blank name writes nothing.
        /// </summary>
        private void SaveFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!string.IsNullOrEmpty(SaveFile.FileName))
            {
                SaveOnexcel();

            }
        }
        private void btnIncrease_Click(object sender, EventArgs e)
        {
            ChangeFontSize(1);
        }
        #endregion
        #region "User Defined Functions"
        /// <summary>
        /// Appends to log/&lt;prefix&gt;_&lt;ddMMyyyy&gt;.txt under the current directory, with a
        /// 12-hour hh:mm:ss stamp before each entry. Every failure is swallowed, so logging never
        /// throws into the many catch blocks that call it.
        /// </summary>
        public void GenerateLog(string Logtxt, string fileprefix)
        {
            try
            {
                Logtxt = DateTime.Now.ToString("hh:mm:ss ") + Logtxt.Replace("MelsaTix", "");
                if (!Directory.Exists("log"))
                {
                    Directory.CreateDirectory("log");
                }
                File.AppendAllText(@"log//" + fileprefix + "_" + DateTime.Now.ToString("ddMMyyyy") + ".txt", Logtxt + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs on a pool thread and applies the new font through Invoke. The size moves one point
        /// per click and stops past the bounds: from the designer's 9.25 it can rise to 20.25 and
        /// fall to 8.25. Bold is kept when the grid font is bold.
        /// </summary>
        public void ChangeFontSize(int step)
        {
            _ = Task.Run(() =>
            {
                if (CBLive.Checked == true)
                {
                    DisplayMessage("please UnCheck Live Data");
                    return;
                }
                // The cells take their font from DefaultCellStyle, which the designer sets.
                float f = dgvTimenSales.DefaultCellStyle.Font.Size;
                if (step == 1 && f >= 20.25)
                {
                    return;
                }
                else if (step == -1 && f <= 08.25)
                {
                    return;
                }

                f = f + step;
                if (dgvTimenSales.Font.Style == FontStyle.Bold)
                {
                    objFont = new System.Drawing.Font(dgvTimenSales.Font.Name, f, FontStyle.Bold);
                }
                else
                {
                    objFont = new System.Drawing.Font(dgvTimenSales.Font.Name, f);
                }

                dgvTimenSales.Invoke((MethodInvoker)delegate ()
                {
                    dgvTimenSales.DefaultCellStyle.Font = objFont;
                    // Mono sizes rows neither by AutoSizeRowsMode nor by the font (where the mode
                    // sizes them, the heights below are not applied): rows old and new fit the font.
                    dgvTimenSales.RowTemplate.Height = objFont.Height + 8;
                    foreach (DataGridViewRow row in dgvTimenSales.Rows)
                    {
                        row.Height = dgvTimenSales.RowTemplate.Height;
                    }
                });
            });

        }
        private void btnDecrease_Click(object sender, EventArgs e)
        {
            ChangeFontSize(-1);
        }
        /// <summary>
        /// Turns "yyyy-MM-ddTHH:mm:ss.fffZ" into "dd/MM/yyyy HH:mm:ss.fff". Empty input, or text
        /// without a 'T' or with fewer than three date parts, returns "".
        /// </summary>
        private string ChangeDateTime(string sDateTime)
        {
            try
            {
                if (!string.IsNullOrEmpty(sDateTime))
                {

                    //Log_date
                    var dateAndTime = sDateTime.Split('T');
                    string sdate = dateAndTime[0];
                    string stime = dateAndTime[1].Replace("Z", "");
                    var dateParts = sdate.Split('-');
                    return dateParts[2] + "/" + dateParts[1] + "/" + dateParts[0] + " " + stime;
                }
                return "";
            }
            catch (Exception)
            {

                return "";
            }
        }
        /// <summary>
        /// Swaps the first two '/' parts, so dd/MM/yyyy becomes MM/dd/yyyy; text that is empty or
        /// only slashes returns "".
        /// </summary>
        public string DateToMDY(string dt)
        {
            string[] arrdt = dt.Split('/');
            if (dt.Replace('/', ' ').Trim() == "")
                return "";
            else
                return arrdt[1] + "/" + arrdt[0] + "/" + arrdt[2];

        }
        /// <summary>
        /// A new TopMost form is used as the owner so the box appears above this window, which is
        /// itself TopMost.
        /// </summary>
        public void DisplayMessage(string msg)
        {
            MessageBox.Show(new Form() { TopMost = true }, msg, "MelsaTix", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// dd/MM/yyyy becomes MM/dd/yyyy for the en-US parse in SearchTimeAndSell; "" is returned
        /// unchanged, and text with fewer than three parts throws.
        /// </summary>
        public string ConvertMdy(string dmy)
        {
            if (dmy == "")
            {
                return dmy;
            }
            else
            {
                string[] parts = dmy.Split('/');
                return parts[1] + '/' + parts[0] + '/' + parts[2];
            }
        }
        /// <summary>
        /// dd/MM/yyyy becomes yyyy-MM-dd, the date part of the ISODate bounds.
        /// </summary>
        public string ConvertYMD(string dmy)
        {
            if (dmy == "")
            {
                return dmy;
            }
            else
            {
                string[] parts = dmy.Split('/');
                return parts[2] + '-' + parts[1] + '-' + parts[0];
            }
        }
        private string EscapeFilterValue(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        /// <summary>
        /// Runs InLineQuery as text when it is non-empty; otherwise it runs procedureName as a
        /// stored procedure with sqlParameter. The command timeout is 6000 seconds. The caller
        /// always gets a table, empty if nothing was filled.
        /// </summary>
        public void ExecuteSelectQueryWithDataTable(string procedureName, SqlParameter[] sqlParameter, string InLineQuery, out DataTable dataTable)
        {
            dataTable = new DataTable();
            Random RetryWait = new Random();

            try
            {
                using (SqlConnection connection = new SqlConnection(ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand("", connection))
                    {
                        using (SqlDataAdapter da = new SqlDataAdapter(command))
                        {
                            if (string.IsNullOrEmpty(InLineQuery))
                            {
                                command.CommandText = procedureName;
                                command.CommandType = CommandType.StoredProcedure;
                                command.Parameters.AddRange(sqlParameter);
                            }
                            else
                            {
                                command.CommandText = InLineQuery;
                                command.CommandType = CommandType.Text;
                            }
                            command.CommandTimeout = 6000;
                            da.SelectCommand = command;
                            // Fill opens the closed connection itself and closes it again; the
                            // using blocks dispose everything even when Fill throws.
                            da.Fill(dataTable);
                        }
                    }
                }
            }
            catch (SqlException sqlex)
            {
                //deadlock victim: wait before returning
                if (sqlex.Number == 1205)
                {
                    // On a deadlock (error 1205) it waits a random 1000 to 4999 ms, then returns
                    // the empty table without retrying. Any other SQL error is rethrown with
                    // "Database Error: " in front of its message.
                    System.Threading.Thread.Sleep(RetryWait.Next(1000, 5000));
                }
                else
                {
                    throw new Exception("Database Error: " + sqlex.Message, sqlex);
                }
            }
            catch (Exception ex)
            {
                // Non-SQL failures, such as a bad connection string, are rethrown with
                // "Application Error: " in front, keeping the original exception as the inner
                // exception.
                throw new Exception("Application Error: " + ex.Message, ex);
            }
        }
        #endregion
    }
}
