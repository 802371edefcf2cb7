/*
 * Declares the main window as a partial Windows Forms class that holds the program's shared state:
 * many public DataTables, registry key fields, two SignalR hub connection and proxy pairs,
 * connection and trading flags, and timestamps. The constructor builds the designer controls and
 * then repaints the MDI client area to match the form. A finalizer calls Dispose(false), and a
 * Win32 SetParent import lets a window handle be given a new parent.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.AspNet.SignalR.Client;
using Dotnetrix.Controls;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Exchange
{
    public partial class MainForm : Form
    {
        public int TicksItemId=0;
        public int QueueItemId=0;

        public bool allow_excel;
        DataClass objDataClass = new DataClass();

        /// <summary>
        /// Every public table is created empty when the form is built, so other code can read or
        /// fill it without first checking for null.
        /// </summary>
        public DataTable dtExchangeMaster = new DataTable();
        public DataTable dtItemGroup = new DataTable();
        public DataTable dtItem = new DataTable();
        public DataTable dtOnlineData = new DataTable();
        public DataTable dtWatchList = new DataTable();
        public DataTable dtSymbols = new DataTable();
        
        public DataTable dtTicksData = new DataTable();
        public DataTable dtQueueTrack =new DataTable ();
        public DataTable dtClientClient = new DataTable();
        public DataTable dtWorkspace = new DataTable();
        public DataTable dtOrdersSetting = new DataTable();

        public DataTable dtMessage = new DataTable();
        public DataTable dtTradeMessage = new DataTable();
        public DataTable dtAlert = new DataTable();
        DataTable ItemValue = new DataTable();
        DataTable RateIncrementValue = new DataTable();
        DataTable dtRate = new DataTable();
        DataTable dtLastValue=new DataTable();
        /// <summary>
        /// LastUpdate keeps the full construction time, while QueueDateValue and TicksDateValue
        /// keep only its date, set to midnight.
        /// </summary>
        public DateTime LastUpdate = DateTime.Now;
        public  DateTime QueueDateValue = DateTime.Now.Date;
        public DateTime TicksDateValue = DateTime.Now.Date;

        public DataTable dtAllHeaders = new DataTable();
        public DataTable dt_UserWatchList = new DataTable();

        public frmServerLogin objServerLogin;        
        public String userId;
        public String passwd;
        public String LicenseExpireOn;
        public String serverBuffer;
        private Microsoft.Win32.RegistryKey key;
        private Microsoft.Win32.RegistryKey keyWatchList;
        private Microsoft.Win32.RegistryKey keyWatchListValue;
        private Microsoft.Win32.RegistryKey KeyMDIValue;
        private Microsoft.Win32.RegistryKey KeyAlert;
        public frmWatchList objWatchList;

        /// <summary>
        /// The first connection and proxy pair, kept apart from the Selfconnection and _Selfhub
        /// pair declared further down.
        /// </summary>
        public HubConnection connection;
        public IHubProxy _hub;
        public bool ConnectionCloseByUser = false;
        public bool IsConnected = false;
        public String ClientServerIpAddress;
        public String ClientServerPort;
        public bool ExprtToExl = false;
        public bool QueueTrack = false;
        public bool AllWatchListLoaded = false;

        public String UserName;
        public String App_Version = Application.ProductVersion;


        public string Delimeter=string.Empty;
        public System.Data.DataTable dtTrade=new System.Data.DataTable();
        public System.Data.DataTable dtPendingTrade = new System.Data.DataTable();

        public IHubProxy _Selfhub;
        public HubConnection Selfconnection;
        public bool InternetUp = true;
        public string sDataReceived = "";
        /// <summary>
        /// Ping and pong times both start at construction time, so the gap between them starts near
        /// zero.
        /// </summary>
        public DateTime LastPingDateTime = DateTime.Now;
        public DateTime LastPongDateTime = DateTime.Now;
        public bool AllowTrading = true;

        public MainForm()
        {
            InitializeComponent();
            // The MdiClient hosts child forms and is painted in its own system colour by default,
            // so its BackColor is set to the form's colour after InitializeComponent has added it.
            foreach (Control sc in this.Controls)
            {
                if (sc is MdiClient)
                    sc.BackColor = this.BackColor;
            }
           
        }

        /// <summary>
        /// This finalizer runs Dispose(false) on the finalizer thread, which leaves the managed
        /// controls alone, and then suppresses further finalization of this instance.
        /// </summary>
        ~MainForm()
        {
            Dispose(false);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Win32 SetParent takes window handles as int here and returns the previous parent's
        /// handle, or zero if the call fails.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetParent")]
        public static extern int SetParent(int hWndChild, int hWndNewParent);
    }
}
