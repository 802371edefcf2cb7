using Exchange.Properties;
using randz.CustomControls;
using Slusser.Components;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Exchange
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds the whole window. Each container's layout is suspended and each grid is put in
        /// BeginInit before its properties are set. The matching ResumeLayout and EndInit calls at
        /// the end must stay last, so layout runs once on the finished tree. The order of the
        /// form's Controls.Add calls sets z-order, and z-order decides docking precedence. Here
        /// tabForms is added before pnlMsgWindows, so it docks just above the message panel.
        /// Reordering those calls changes the layout. TimerDateTime is enabled here, so it ticks
        /// every 1000 ms from construction, before Load runs. The three grids bind by
        /// DataPropertyName, so their sources must expose "dtTime" plus "Message" or "message". The
        /// Trade_Type column and both news columns are bound but start hidden. lblDisc and
        /// lblConnected also start hidden, so neither connection state shows until code makes one
        /// visible. BtnLogin starts disabled. MenuFile and MenuExit both claim Alt+F4, and
        /// MenuNewWatchList shares F4 with the toolbar tooltip text.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            statusStrip = new System.Windows.Forms.StatusStrip();
            toolStripStatusImage = new System.Windows.Forms.ToolStripStatusLabel();
            lblExpireOn = new System.Windows.Forms.ToolStripStatusLabel();
            lblConnectedTime = new System.Windows.Forms.ToolStripStatusLabel();
            lblMsg = new System.Windows.Forms.ToolStripStatusLabel();
            lblDisc = new System.Windows.Forms.ToolStripStatusLabel();
            lblConnected = new System.Windows.Forms.ToolStripStatusLabel();
            TimerDateTime = new System.Windows.Forms.Timer(components);
            toolBarIcons = new System.Windows.Forms.ToolStrip();
            BtnLogin = new System.Windows.Forms.ToolStripButton();
            btnLogout = new System.Windows.Forms.ToolStripButton();
            btnReconnect = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            btnNewWatchlist = new System.Windows.Forms.ToolStripButton();
            btnSaveWorkspace = new System.Windows.Forms.ToolStripButton();
            btnSetDefault = new System.Windows.Forms.ToolStripButton();
            btnRename = new System.Windows.Forms.ToolStripButton();
            btnDeletewatchlist = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            btnVisualSetting = new System.Windows.Forms.ToolStripButton();
            btnWatchlistSetup = new System.Windows.Forms.ToolStripButton();
            btnProperties = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            btnRemoteSupport = new System.Windows.Forms.ToolStripButton();
            toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            btnAlert = new System.Windows.Forms.ToolStripButton();
            btnAddChart = new System.Windows.Forms.ToolStripButton();
            btnExcel = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            btnClientClient = new System.Windows.Forms.ToolStripButton();
            btnRemoveWatchListHeader = new System.Windows.Forms.ToolStripButton();
            btnMaximise = new System.Windows.Forms.ToolStripButton();
            toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            tbMsg = new Dotnetrix.Controls.TabPageEX();
            this.dgvMsg = new System.Windows.Forms.DataGridView();
            this.dtTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tbTrade = new Dotnetrix.Controls.TabPageEX();
            this.dgvTradeMsg = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Trade_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tbNews = new Dotnetrix.Controls.TabPageEX();
            this.dgvNews = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            MenuClose = new System.Windows.Forms.ToolStripMenuItem();
            mdiClientController1 = new Slusser.Components.MdiClientController();
            pnlMsgWindows = new System.Windows.Forms.Panel();
            pnlMsgWindow = new System.Windows.Forms.Panel();
            tbMain = new Dotnetrix.Controls.TabControlEX();
            panel1 = new System.Windows.Forms.Panel();
            btnClosemsgWindow = new MyButton();
            verticalLabel1 = new randz.CustomControls.VerticalLabel();
            tabForms = new FlatTabControl.FlatTabControl();
            MainMenu = new System.Windows.Forms.MenuStrip();
            MenuFile = new System.Windows.Forms.ToolStripMenuItem();
            MenuFileWatchList = new System.Windows.Forms.ToolStripMenuItem();
            MenuNewWatchList = new System.Windows.Forms.ToolStripMenuItem();
            MenuRename = new System.Windows.Forms.ToolStripMenuItem();
            Menudelete = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            MenuSaveWorkspace = new System.Windows.Forms.ToolStripMenuItem();
            menuDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            MenuStyle = new System.Windows.Forms.ToolStripMenuItem();
            MenuSystem = new System.Windows.Forms.ToolStripMenuItem();
            MenuXp = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            reConnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            logOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            setAsDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            MenuExit = new System.Windows.Forms.ToolStripMenuItem();
            MenuView = new System.Windows.Forms.ToolStripMenuItem();
            menuToolBar = new System.Windows.Forms.ToolStripMenuItem();
            MenuStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            MenuMarketToolBar = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            MenuTimenSales = new System.Windows.Forms.ToolStripMenuItem();
            menuQueueTrack = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            menuAlert = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            MenuMsgWindow = new System.Windows.Forms.ToolStripMenuItem();
            MenuMessageTab = new System.Windows.Forms.ToolStripMenuItem();
            MenuTools = new System.Windows.Forms.ToolStripMenuItem();
            MenuColor = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            MenuFont = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            MenuProperties = new System.Windows.Forms.ToolStripMenuItem();
            MenuWatchListSetUp = new System.Windows.Forms.ToolStripMenuItem();
            MenuReports = new System.Windows.Forms.ToolStripMenuItem();
            MenuReport = new System.Windows.Forms.ToolStripMenuItem();
            MenuOrder = new System.Windows.Forms.ToolStripMenuItem();
            MenuBuyOrder = new System.Windows.Forms.ToolStripMenuItem();
            MenuSellOrder = new System.Windows.Forms.ToolStripMenuItem();
            MenuDirectorder = new System.Windows.Forms.ToolStripMenuItem();
            MenuPendingOrder = new System.Windows.Forms.ToolStripMenuItem();
            MenuProcessedOrder = new System.Windows.Forms.ToolStripMenuItem();
            MenuTodayOrderBook = new System.Windows.Forms.ToolStripMenuItem();
            MenuOrderBook = new System.Windows.Forms.ToolStripMenuItem();
            MenuWatchList = new System.Windows.Forms.ToolStripMenuItem();
            menuWindow = new System.Windows.Forms.ToolStripMenuItem();
            MenuCascade = new System.Windows.Forms.ToolStripMenuItem();
            MenuTileVertical = new System.Windows.Forms.ToolStripMenuItem();
            MenuTileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            MenuNone = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            menuMaximiseAll = new System.Windows.Forms.ToolStripMenuItem();
            MenuCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            MenuMonitor = new System.Windows.Forms.ToolStripMenuItem();
            MenuMonitorTA = new System.Windows.Forms.ToolStripMenuItem();
            MenuMonitorNews = new System.Windows.Forms.ToolStripMenuItem();
            MenuMonitorCalender = new System.Windows.Forms.ToolStripMenuItem();
            MenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            MenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            CallTime = new System.Windows.Forms.Label();
            Clock = new System.Windows.Forms.Label();
            dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            btnExportToExcel = new MyButton();
            statusStrip.SuspendLayout();
            toolBarIcons.SuspendLayout();
            this.tbMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMsg)).BeginInit();
            this.tbTrade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTradeMsg)).BeginInit();
            this.tbNews.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNews)).BeginInit();
            contextMenuStrip1.SuspendLayout();
            pnlMsgWindows.SuspendLayout();
            pnlMsgWindow.SuspendLayout();
            tbMain.SuspendLayout();
            panel1.SuspendLayout();
            MainMenu.SuspendLayout();
            SuspendLayout();
            // 
            // statusStrip
            // 
            statusStrip.AutoSize = false;
            statusStrip.BackColor = System.Drawing.Color.White;
            statusStrip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusImage, lblExpireOn, lblConnectedTime, lblMsg, lblDisc, lblConnected });
            statusStrip.Location = new System.Drawing.Point(0, 841);
            statusStrip.Name = "statusStrip";
            statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            statusStrip.RightToLeft = System.Windows.Forms.RightToLeft.No;
            statusStrip.ShowItemToolTips = true;
            statusStrip.Size = new System.Drawing.Size(1332, 34);
            statusStrip.SizingGrip = false;
            statusStrip.TabIndex = 4;
            statusStrip.Text = "StatusStrip";
            statusStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(statusStrip_ItemClicked);
            // 
            // toolStripStatusImage
            // 
            toolStripStatusImage.AutoToolTip = true;
            toolStripStatusImage.BackgroundImage = Exchange.Properties.Resources.DataWire_logo;
            toolStripStatusImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            toolStripStatusImage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            toolStripStatusImage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            toolStripStatusImage.ForeColor = System.Drawing.SystemColors.Control;
            toolStripStatusImage.Name = "toolStripStatusImage";
            toolStripStatusImage.Size = new System.Drawing.Size(36, 28);
            toolStripStatusImage.Text = "      ";
            toolStripStatusImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripStatusImage.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            toolStripStatusImage.ToolTipText = "Properties      ";
            // 
            // lblExpireOn
            // 
            lblExpireOn.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            lblExpireOn.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            lblExpireOn.Name = "lblExpireOn";
            lblExpireOn.Size = new System.Drawing.Size(1232, 28);
            lblExpireOn.Spring = true;
            // 
            // lblConnectedTime
            // 
            lblConnectedTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            lblConnectedTime.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            lblConnectedTime.Name = "lblConnectedTime";
            lblConnectedTime.Size = new System.Drawing.Size(40, 28);
            lblConnectedTime.Text = "       ";
            // 
            // lblMsg
            // 
            lblMsg.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            lblMsg.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new System.Drawing.Size(4, 28);
            // 
            // lblDisc
            // 
            lblDisc.BackColor = System.Drawing.Color.Red;
            lblDisc.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            lblDisc.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            lblDisc.ForeColor = System.Drawing.Color.White;
            lblDisc.Name = "lblDisc";
            lblDisc.Size = new System.Drawing.Size(88, 28);
            lblDisc.Text = "   No Data  ";
            lblDisc.ToolTipText = "Disconnected";
            lblDisc.Visible = false;
            // 
            // lblConnected
            // 
            lblConnected.BackColor = System.Drawing.Color.Green;
            lblConnected.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            lblConnected.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            lblConnected.ForeColor = System.Drawing.Color.White;
            lblConnected.Name = "lblConnected";
            lblConnected.Size = new System.Drawing.Size(57, 28);
            lblConnected.Text = "   OK   ";
            lblConnected.ToolTipText = "Connected";
            lblConnected.Visible = false;
            // 
            // TimerDateTime
            // 
            TimerDateTime.Enabled = true;
            TimerDateTime.Interval = 1000;
            TimerDateTime.Tick += new System.EventHandler(TimerDateTime_Tick);
            // 
            // toolBarIcons
            // 
            toolBarIcons.AutoSize = false;
            toolBarIcons.BackColor = System.Drawing.Color.White;
            toolBarIcons.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolBarIcons.ImageScalingSize = new System.Drawing.Size(20, 20);
            toolBarIcons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { BtnLogin, btnLogout, btnReconnect, toolStripSeparator6, btnNewWatchlist, btnSaveWorkspace, btnSetDefault, btnRename, btnDeletewatchlist, toolStripSeparator10, btnVisualSetting, btnWatchlistSetup, btnProperties, toolStripSeparator11, btnRemoteSupport, toolStripLabel2, toolStripLabel3, toolStripLabel1, btnAlert, btnAddChart, btnExcel, toolStripSeparator8, btnClientClient, btnRemoveWatchListHeader, btnMaximise, toolStripButton1 });
            toolBarIcons.Location = new System.Drawing.Point(0, 34);
            toolBarIcons.Name = "toolBarIcons";
            toolBarIcons.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            toolBarIcons.Size = new System.Drawing.Size(1332, 47);
            toolBarIcons.TabIndex = 1;
            toolBarIcons.Text = "toolStrip1";
            toolBarIcons.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(toolBarIcons_ItemClicked);
            // 
            // BtnLogin
            // 
            BtnLogin.Enabled = false;
            BtnLogin.Font = new System.Drawing.Font("Segoe UI", 7F);
            BtnLogin.Image = ((System.Drawing.Image)(resources.GetObject("BtnLogin.Image")));
            BtnLogin.ImageTransparentColor = System.Drawing.Color.Magenta;
            BtnLogin.Name = "BtnLogin";
            BtnLogin.Size = new System.Drawing.Size(41, 44);
            BtnLogin.Text = "Login";
            BtnLogin.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            BtnLogin.Click += new System.EventHandler(BtnLogin_Click);
            // 
            // btnLogout
            // 
            btnLogout.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnLogout.Image = ((System.Drawing.Image)(resources.GetObject("btnLogout.Image")));
            btnLogout.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnLogout.Name = "btnLogout";
            btnLogout.Size = new System.Drawing.Size(51, 44);
            btnLogout.Text = "LogOut";
            btnLogout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnLogout.Click += new System.EventHandler(btnLogout_Click);
            // 
            // btnReconnect
            // 
            btnReconnect.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnReconnect.Image = ((System.Drawing.Image)(resources.GetObject("btnReconnect.Image")));
            btnReconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnReconnect.Name = "btnReconnect";
            btnReconnect.Size = new System.Drawing.Size(69, 44);
            btnReconnect.Text = "ReConnect";
            btnReconnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnReconnect.Click += new System.EventHandler(btnReconnect_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(6, 47);
            // 
            // btnNewWatchlist
            // 
            btnNewWatchlist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnNewWatchlist.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnNewWatchlist.Image = ((System.Drawing.Image)(resources.GetObject("btnNewWatchlist.Image")));
            btnNewWatchlist.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnNewWatchlist.Name = "btnNewWatchlist";
            btnNewWatchlist.Size = new System.Drawing.Size(58, 44);
            btnNewWatchlist.Text = "New WL ";
            btnNewWatchlist.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnNewWatchlist.ToolTipText = "New Watchlist (F4)";
            btnNewWatchlist.Click += new System.EventHandler(tlbNewWatchlist_Click);
            // 
            // btnSaveWorkspace
            // 
            btnSaveWorkspace.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnSaveWorkspace.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnSaveWorkspace.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveWorkspace.Image")));
            btnSaveWorkspace.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSaveWorkspace.Name = "btnSaveWorkspace";
            btnSaveWorkspace.Size = new System.Drawing.Size(83, 44);
            btnSaveWorkspace.Text = "Save W.Space";
            btnSaveWorkspace.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnSaveWorkspace.ToolTipText = "Save Workspace";
            btnSaveWorkspace.Click += new System.EventHandler(btnSaveWorkSpace_Click);
            // 
            // btnSetDefault
            // 
            btnSetDefault.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnSetDefault.Image = ((System.Drawing.Image)(resources.GetObject("btnSetDefault.Image")));
            btnSetDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSetDefault.Name = "btnSetDefault";
            btnSetDefault.Size = new System.Drawing.Size(68, 44);
            btnSetDefault.Text = "Set Default";
            btnSetDefault.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnSetDefault.Click += new System.EventHandler(btnSetDefault_Click);
            // 
            // btnRename
            // 
            btnRename.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnRename.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnRename.Image = ((System.Drawing.Image)(resources.GetObject("btnRename.Image")));
            btnRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRename.Name = "btnRename";
            btnRename.Size = new System.Drawing.Size(74, 44);
            btnRename.Text = "Rename WL";
            btnRename.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnRename.Click += new System.EventHandler(btnRename_Click);
            // 
            // btnDeletewatchlist
            // 
            btnDeletewatchlist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnDeletewatchlist.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnDeletewatchlist.Image = ((System.Drawing.Image)(resources.GetObject("btnDeletewatchlist.Image")));
            btnDeletewatchlist.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnDeletewatchlist.Name = "btnDeletewatchlist";
            btnDeletewatchlist.Size = new System.Drawing.Size(64, 44);
            btnDeletewatchlist.Text = "&Delete WL";
            btnDeletewatchlist.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnDeletewatchlist.ToolTipText = "Delete WatchList";
            btnDeletewatchlist.Click += new System.EventHandler(btnDeletewatchlist_Click);
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new System.Drawing.Size(6, 47);
            // 
            // btnVisualSetting
            // 
            btnVisualSetting.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnVisualSetting.Image = ((System.Drawing.Image)(resources.GetObject("btnVisualSetting.Image")));
            btnVisualSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnVisualSetting.Name = "btnVisualSetting";
            btnVisualSetting.Size = new System.Drawing.Size(29, 44);
            btnVisualSetting.Text = "VS";
            btnVisualSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnVisualSetting.Click += new System.EventHandler(btnVisualSetting_Click);
            // 
            // btnWatchlistSetup
            // 
            btnWatchlistSetup.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnWatchlistSetup.Image = ((System.Drawing.Image)(resources.GetObject("btnWatchlistSetup.Image")));
            btnWatchlistSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnWatchlistSetup.Name = "btnWatchlistSetup";
            btnWatchlistSetup.Size = new System.Drawing.Size(41, 44);
            btnWatchlistSetup.Text = "Script";
            btnWatchlistSetup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnWatchlistSetup.Click += new System.EventHandler(btnWatchlistSetup_Click);
            // 
            // btnProperties
            // 
            btnProperties.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnProperties.Image")));
            btnProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnProperties.Name = "btnProperties";
            btnProperties.Size = new System.Drawing.Size(48, 44);
            btnProperties.Text = "Setting";
            btnProperties.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnProperties.Click += new System.EventHandler(btnProperties_Click);
            // 
            // toolStripSeparator11
            // 
            toolStripSeparator11.Name = "toolStripSeparator11";
            toolStripSeparator11.Size = new System.Drawing.Size(6, 47);
            // 
            // btnRemoteSupport
            // 
            btnRemoteSupport.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnRemoteSupport.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoteSupport.Image")));
            btnRemoteSupport.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRemoteSupport.Name = "btnRemoteSupport";
            btnRemoteSupport.Size = new System.Drawing.Size(29, 44);
            btnRemoteSupport.Text = "RS";
            btnRemoteSupport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripLabel2
            // 
            toolStripLabel2.Name = "toolStripLabel2";
            toolStripLabel2.Size = new System.Drawing.Size(0, 44);
            // 
            // toolStripLabel3
            // 
            toolStripLabel3.Name = "toolStripLabel3";
            toolStripLabel3.Size = new System.Drawing.Size(0, 44);
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new System.Drawing.Size(0, 44);
            // 
            // btnAlert
            // 
            btnAlert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnAlert.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnAlert.Image = ((System.Drawing.Image)(resources.GetObject("btnAlert.Image")));
            btnAlert.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAlert.Name = "btnAlert";
            btnAlert.Size = new System.Drawing.Size(36, 44);
            btnAlert.Text = "Alert";
            btnAlert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnAlert.ToolTipText = "Alert";
            btnAlert.Click += new System.EventHandler(btnAlert_Click);
            // 
            // btnAddChart
            // 
            btnAddChart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnAddChart.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnAddChart.Image = ((System.Drawing.Image)(resources.GetObject("btnAddChart.Image")));
            btnAddChart.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAddChart.Name = "btnAddChart";
            btnAddChart.Size = new System.Drawing.Size(65, 44);
            btnAddChart.Text = "Add Chart";
            btnAddChart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnAddChart.ToolTipText = "Add Chart";
            btnAddChart.Click += new System.EventHandler(btnAddChart_Click);
            // 
            // btnExcel
            // 
            btnExcel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnExcel.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExcel.Image")));
            btnExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnExcel.Name = "btnExcel";
            btnExcel.Size = new System.Drawing.Size(44, 44);
            btnExcel.Text = "EXCEL";
            btnExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnExcel.Click += new System.EventHandler(btnExcel_Click);
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new System.Drawing.Size(6, 47);
            // 
            // btnClientClient
            // 
            btnClientClient.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnClientClient.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnClientClient.Image = Resources.add_client;
            btnClientClient.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnClientClient.Name = "btnClientClient";
            btnClientClient.Size = new System.Drawing.Size(47, 44);
            btnClientClient.Text = "Clients";
            btnClientClient.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnClientClient.Visible = false;
            btnClientClient.Click += new System.EventHandler(btnClientClient_Click);
            // 
            // btnRemoveWatchListHeader
            // 
            btnRemoveWatchListHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnRemoveWatchListHeader.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            btnRemoveWatchListHeader.Enabled = false;
            btnRemoveWatchListHeader.Font = new System.Drawing.Font("Segoe UI", 7F);
            btnRemoveWatchListHeader.Image = Resources.header;
            btnRemoveWatchListHeader.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRemoveWatchListHeader.Name = "btnRemoveWatchListHeader";
            btnRemoveWatchListHeader.Size = new System.Drawing.Size(29, 44);
            btnRemoveWatchListHeader.Text = "Remove Header";
            btnRemoveWatchListHeader.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnRemoveWatchListHeader.ToolTipText = "Remove Watchlist Header";
            btnRemoveWatchListHeader.Visible = false;
            btnRemoveWatchListHeader.Click += new System.EventHandler(btnRemoveWatchListHeader_Click);
            // 
            // btnMaximise
            // 
            btnMaximise.AutoSize = false;
            btnMaximise.BackgroundImage = Resources.FullScreen241;
            btnMaximise.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btnMaximise.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMaximise.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMaximise.Name = "btnMaximise";
            btnMaximise.Size = new System.Drawing.Size(34, 27);
            btnMaximise.Text = "N";
            btnMaximise.ToolTipText = "Maximise/Restore";
            btnMaximise.Visible = false;
            btnMaximise.Click += new System.EventHandler(btnMaximise_Click);
            // 
            // toolStripButton1
            // 
            toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Size = new System.Drawing.Size(29, 44);
            toolStripButton1.Text = "toolStripButton1";
            toolStripButton1.Visible = false;
            // 
            // tbMsg
            // 
            this.tbMsg.Controls.Add(this.dgvMsg);
            this.tbMsg.ImageIndex = 0;
            this.tbMsg.Location = new System.Drawing.Point(4, 4);
            this.tbMsg.Margin = new System.Windows.Forms.Padding(4);
            this.tbMsg.Name = "tbMsg";
            this.tbMsg.Size = new System.Drawing.Size(1303, 89);
            this.tbMsg.TabIndex = 1;
            this.tbMsg.Text = "Journal";
            toolTip1.SetToolTip(this.tbMsg, "General (Ctrl+M)");
            this.tbMsg.ToolTipText = "General (Ctrl+M)";
            // 
            // dgvMsg
            // 
            this.dgvMsg.AllowUserToAddRows = false;
            this.dgvMsg.AllowUserToDeleteRows = false;
            this.dgvMsg.AllowUserToResizeColumns = false;
            this.dgvMsg.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvMsg.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMsg.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMsg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMsg.ColumnHeadersHeight = 22;
            this.dgvMsg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMsg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dtTime,
            this.Message});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMsg.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMsg.GridColor = System.Drawing.SystemColors.Control;
            this.dgvMsg.Location = new System.Drawing.Point(0, 0);
            this.dgvMsg.Margin = new System.Windows.Forms.Padding(4);
            this.dgvMsg.MultiSelect = false;
            this.dgvMsg.Name = "dgvMsg";
            this.dgvMsg.ReadOnly = true;
            this.dgvMsg.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMsg.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvMsg.RowHeadersVisible = false;
            this.dgvMsg.RowHeadersWidth = 51;
            this.dgvMsg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvMsg.Size = new System.Drawing.Size(1303, 89);
            this.dgvMsg.TabIndex = 3;
            this.dgvMsg.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvMsg_RowsAdded);
            // 
            // dtTime
            // 
            this.dtTime.DataPropertyName = "dtTime";
            dataGridViewCellStyle5.Format = "dd/MM/yyyy HH:mm:ss tt";
            this.dtTime.DefaultCellStyle = dataGridViewCellStyle5;
            this.dtTime.FillWeight = 9.894609F;
            this.dtTime.HeaderText = "Time";
            this.dtTime.MinimumWidth = 6;
            this.dtTime.Name = "dtTime";
            this.dtTime.ReadOnly = true;
            this.dtTime.Width = 262;
            // 
            // Message
            // 
            this.Message.DataPropertyName = "Message";
            this.Message.FillWeight = 0.2576723F;
            this.Message.HeaderText = "Message";
            this.Message.MinimumWidth = 6;
            this.Message.Name = "Message";
            this.Message.ReadOnly = true;
            this.Message.Width = 710;
            // 
            // tbTrade
            // 
            this.tbTrade.Controls.Add(this.dgvTradeMsg);
            this.tbTrade.Location = new System.Drawing.Point(4, 4);
            this.tbTrade.Margin = new System.Windows.Forms.Padding(4);
            this.tbTrade.Name = "tbTrade";
            this.tbTrade.Size = new System.Drawing.Size(1303, 89);
            this.tbTrade.TabIndex = 2;
            this.tbTrade.Text = "Alert";
            toolTip1.SetToolTip(this.tbTrade, "Alert (Ctrl+A)");
            this.tbTrade.ToolTipText = "Alert (Ctrl+A)";
            // 
            // dgvTradeMsg
            // 
            this.dgvTradeMsg.AllowUserToAddRows = false;
            this.dgvTradeMsg.AllowUserToDeleteRows = false;
            this.dgvTradeMsg.AllowUserToResizeColumns = false;
            this.dgvTradeMsg.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvTradeMsg.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvTradeMsg.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTradeMsg.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTradeMsg.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTradeMsg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvTradeMsg.ColumnHeadersHeight = 22;
            this.dgvTradeMsg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTradeMsg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.Trade_Type});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTradeMsg.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvTradeMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTradeMsg.GridColor = System.Drawing.SystemColors.Control;
            this.dgvTradeMsg.Location = new System.Drawing.Point(0, 0);
            this.dgvTradeMsg.Margin = new System.Windows.Forms.Padding(4);
            this.dgvTradeMsg.MultiSelect = false;
            this.dgvTradeMsg.Name = "dgvTradeMsg";
            this.dgvTradeMsg.ReadOnly = true;
            this.dgvTradeMsg.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTradeMsg.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvTradeMsg.RowHeadersVisible = false;
            this.dgvTradeMsg.RowHeadersWidth = 51;
            this.dgvTradeMsg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTradeMsg.Size = new System.Drawing.Size(1303, 89);
            this.dgvTradeMsg.TabIndex = 2;
            this.dgvTradeMsg.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvTradeMsg_RowsAdded);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "dtTime";
            dataGridViewCellStyle10.Format = "dd/MM/yyyy HH:mm:ss tt";
            dataGridViewCellStyle10.NullValue = null;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn1.FillWeight = 43.23638F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Time";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "message";
            this.dataGridViewTextBoxColumn2.FillWeight = 169.7028F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Message";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // Trade_Type
            // 
            this.Trade_Type.DataPropertyName = "Trade_Type";
            this.Trade_Type.FillWeight = 87.061F;
            this.Trade_Type.HeaderText = "Trade_Type";
            this.Trade_Type.MinimumWidth = 6;
            this.Trade_Type.Name = "Trade_Type";
            this.Trade_Type.ReadOnly = true;
            this.Trade_Type.Visible = false;
            // 
            // tbNews
            // 
            this.tbNews.Controls.Add(this.dgvNews);
            this.tbNews.Location = new System.Drawing.Point(4, 4);
            this.tbNews.Margin = new System.Windows.Forms.Padding(4);
            this.tbNews.Name = "tbNews";
            this.tbNews.Size = new System.Drawing.Size(1303, 89);
            this.tbNews.TabIndex = 3;
            this.tbNews.Text = "News";
            toolTip1.SetToolTip(this.tbNews, "News (Ctrl+N)");
            this.tbNews.ToolTipText = "News (Ctrl+N)";
            // 
            // dgvNews
            // 
            this.dgvNews.AllowUserToAddRows = false;
            this.dgvNews.AllowUserToDeleteRows = false;
            this.dgvNews.AllowUserToResizeColumns = false;
            this.dgvNews.AllowUserToResizeRows = false;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvNews.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvNews.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNews.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvNews.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNews.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvNews.ColumnHeadersHeight = 22;
            this.dgvNews.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvNews.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNews.DefaultCellStyle = dataGridViewCellStyle13;
            this.dgvNews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNews.GridColor = System.Drawing.SystemColors.Control;
            this.dgvNews.Location = new System.Drawing.Point(0, 0);
            this.dgvNews.Margin = new System.Windows.Forms.Padding(4);
            this.dgvNews.MultiSelect = false;
            this.dgvNews.Name = "dgvNews";
            this.dgvNews.ReadOnly = true;
            this.dgvNews.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.dgvNews.RowHeadersVisible = false;
            this.dgvNews.RowHeadersWidth = 51;
            this.dgvNews.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvNews.Size = new System.Drawing.Size(1303, 89);
            this.dgvNews.TabIndex = 3;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "dtTime";
            dataGridViewCellStyle14.Format = "dd/MM/yyyy HH:mm:ss tt";
            dataGridViewCellStyle14.NullValue = null;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn3.FillWeight = 25.38072F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Time";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "message";
            dataGridViewCellStyle15.Format = "dd/MM/yyyy HH:mm:ss tt";
            dataGridViewCellStyle15.NullValue = null;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewTextBoxColumn4.FillWeight = 174.6194F;
            this.dataGridViewTextBoxColumn4.HeaderText = "Message";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuClose });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(115, 28);
            // 
            // MenuClose
            // 
            MenuClose.Name = "MenuClose";
            MenuClose.Size = new System.Drawing.Size(114, 24);
            MenuClose.Text = "&Close";
            // 
            // mdiClientController1
            // 
            mdiClientController1.AutoScroll = false;
            mdiClientController1.ParentForm = this;
            // 
            // pnlMsgWindows
            // 
            pnlMsgWindows.Controls.Add(pnlMsgWindow);
            pnlMsgWindows.Controls.Add(panel1);
            pnlMsgWindows.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlMsgWindows.Location = new System.Drawing.Point(0, 723);
            pnlMsgWindows.Margin = new System.Windows.Forms.Padding(4);
            pnlMsgWindows.Name = "pnlMsgWindows";
            pnlMsgWindows.Size = new System.Drawing.Size(1332, 118);
            pnlMsgWindows.TabIndex = 65;
            // 
            // pnlMsgWindow
            // 
            pnlMsgWindow.Controls.Add(tbMain);
            pnlMsgWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMsgWindow.Location = new System.Drawing.Point(21, 0);
            pnlMsgWindow.Margin = new System.Windows.Forms.Padding(4);
            pnlMsgWindow.Name = "pnlMsgWindow";
            pnlMsgWindow.Size = new System.Drawing.Size(1311, 118);
            pnlMsgWindow.TabIndex = 7;
            // 
            // tbMain
            // 
            tbMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            tbMain.BackColor = System.Drawing.Color.SteelBlue;
            tbMain.Controls.Add(tbMsg);
            tbMain.Controls.Add(tbTrade);
            tbMain.Controls.Add(tbNews);
            tbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tbMain.Location = new System.Drawing.Point(0, 0);
            tbMain.Margin = new System.Windows.Forms.Padding(4);
            tbMain.Multiline = true;
            tbMain.Name = "tbMain";
            tbMain.SelectedIndex = 0;
            tbMain.SelectedTabColor = System.Drawing.SystemColors.Control;
            tbMain.ShowToolTips = true;
            tbMain.Size = new System.Drawing.Size(1311, 118);
            tbMain.TabColor = System.Drawing.SystemColors.Control;
            tbMain.TabIndex = 5;
            tbMain.SelectedIndexChanged += new System.EventHandler(tbMain_SelectedIndexChanged);
            // 
            // panel1
            // 
            panel1.Controls.Add(btnClosemsgWindow);
            panel1.Controls.Add(verticalLabel1);
            panel1.Dock = System.Windows.Forms.DockStyle.Left;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new System.Windows.Forms.Padding(4);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(21, 118);
            panel1.TabIndex = 1;
            // 
            // btnClosemsgWindow
            // 
            btnClosemsgWindow.BackColor = System.Drawing.SystemColors.Desktop;
            btnClosemsgWindow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnClosemsgWindow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnClosemsgWindow.ForeColor = System.Drawing.Color.White;
            btnClosemsgWindow.Location = new System.Drawing.Point(-4, 0);
            btnClosemsgWindow.Margin = new System.Windows.Forms.Padding(4);
            btnClosemsgWindow.Name = "btnClosemsgWindow";
            btnClosemsgWindow.Size = new System.Drawing.Size(27, 28);
            btnClosemsgWindow.TabIndex = 4;
            btnClosemsgWindow.Text = "X";
            btnClosemsgWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnClosemsgWindow.UseVisualStyleBackColor = false;
            btnClosemsgWindow.Click += new System.EventHandler(btnClosemsgWindow_Click);
            // 
            // verticalLabel1
            // 
            verticalLabel1.BackColor = System.Drawing.SystemColors.Desktop;
            verticalLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            verticalLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            verticalLabel1.ForeColor = System.Drawing.Color.White;
            verticalLabel1.Location = new System.Drawing.Point(0, 0);
            verticalLabel1.Margin = new System.Windows.Forms.Padding(4);
            verticalLabel1.Name = "verticalLabel1";
            verticalLabel1.Size = new System.Drawing.Size(21, 118);
            verticalLabel1.TabIndex = 6;
            verticalLabel1.Text = "    DATA Wire";
            verticalLabel1.TextDrawMode = randz.CustomControls.DrawMode.GDIPlus;
            // 
            // tabForms
            // 
            tabForms.Dock = System.Windows.Forms.DockStyle.Bottom;
            tabForms.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            tabForms.Location = new System.Drawing.Point(0, 696);
            tabForms.Margin = new System.Windows.Forms.Padding(4);
            tabForms.myBackColor = System.Drawing.SystemColors.Control;
            tabForms.Name = "tabForms";
            tabForms.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tabForms.SelectedIndex = 0;
            tabForms.Size = new System.Drawing.Size(1332, 27);
            tabForms.TabIndex = 67;
            tabForms.SelectedIndexChanged += new System.EventHandler(tabForms_SelectedIndexChanged);
            tabForms.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(tabForms_MouseDoubleClick);
            // 
            // MainMenu
            // 
            MainMenu.AutoSize = false;
            MainMenu.BackColor = System.Drawing.Color.DimGray;
            MainMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            MainMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuFile, MenuView, MenuTools, MenuOrder, MenuReports, MenuWatchList, menuWindow, MenuMonitor, MenuHelp });
            MainMenu.Location = new System.Drawing.Point(0, 0);
            MainMenu.Name = "MainMenu";
            MainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            MainMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
            MainMenu.Size = new System.Drawing.Size(1332, 34);
            MainMenu.TabIndex = 0;
            MainMenu.TabStop = true;
            MainMenu.Tag = "menuStrip1";
            // 
            // MenuFile
            // 
            MenuFile.CheckOnClick = true;
            MenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuFileWatchList, toolStripSeparator12, MenuSaveWorkspace, menuDeleteAll, toolStripSeparator13, MenuStyle, toolStripSeparator1, loginToolStripMenuItem, reConnectToolStripMenuItem, logOutToolStripMenuItem, setAsDefaultToolStripMenuItem, MenuExit });
            MenuFile.ForeColor = System.Drawing.Color.White;
            MenuFile.Name = "MenuFile";
            MenuFile.ShortcutKeyDisplayString = "Alt+F4";
            MenuFile.ShortcutKeys = Keys.F4 | Keys.Alt;
            MenuFile.Size = new System.Drawing.Size(46, 30);
            MenuFile.Text = "&File";
            // 
            // MenuFileWatchList
            // 
            MenuFileWatchList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuNewWatchList, MenuRename, Menudelete });
            MenuFileWatchList.Name = "MenuFileWatchList";
            MenuFileWatchList.Size = new System.Drawing.Size(201, 26);
            MenuFileWatchList.Text = "&WatchList";
            // 
            // MenuNewWatchList
            // 
            MenuNewWatchList.Name = "MenuNewWatchList";
            MenuNewWatchList.ShortcutKeys = Keys.F4;
            MenuNewWatchList.Size = new System.Drawing.Size(146, 26);
            MenuNewWatchList.Text = "New";
            MenuNewWatchList.Click += new System.EventHandler(MenuNewWatchList_Click);
            // 
            // MenuRename
            // 
            MenuRename.Name = "MenuRename";
            MenuRename.Size = new System.Drawing.Size(146, 26);
            MenuRename.Text = "Rename";
            MenuRename.Click += new System.EventHandler(MenuRename_Click);
            // 
            // Menudelete
            // 
            Menudelete.Name = "Menudelete";
            Menudelete.Size = new System.Drawing.Size(146, 26);
            Menudelete.Text = "Delete";
            Menudelete.Click += new System.EventHandler(Menudelete_Click);
            // 
            // toolStripSeparator12
            // 
            toolStripSeparator12.Name = "toolStripSeparator12";
            toolStripSeparator12.Size = new System.Drawing.Size(198, 6);
            // 
            // MenuSaveWorkspace
            // 
            MenuSaveWorkspace.Name = "MenuSaveWorkspace";
            MenuSaveWorkspace.Size = new System.Drawing.Size(201, 26);
            MenuSaveWorkspace.Text = "Save WorkSpace";
            MenuSaveWorkspace.Click += new System.EventHandler(MenuSaveWorkspace_Click);
            // 
            // menuDeleteAll
            // 
            menuDeleteAll.Name = "menuDeleteAll";
            menuDeleteAll.Size = new System.Drawing.Size(201, 26);
            menuDeleteAll.Text = "Delete All ";
            menuDeleteAll.Click += new System.EventHandler(menuDeleteAll_Click);
            // 
            // toolStripSeparator13
            // 
            toolStripSeparator13.Name = "toolStripSeparator13";
            toolStripSeparator13.Size = new System.Drawing.Size(198, 6);
            toolStripSeparator13.Visible = false;
            // 
            // MenuStyle
            // 
            MenuStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuSystem, MenuXp });
            MenuStyle.Name = "MenuStyle";
            MenuStyle.Size = new System.Drawing.Size(201, 26);
            MenuStyle.Text = "Menu Style";
            MenuStyle.Visible = false;
            // 
            // MenuSystem
            // 
            MenuSystem.Name = "MenuSystem";
            MenuSystem.Size = new System.Drawing.Size(175, 26);
            MenuSystem.Text = "System";
            MenuSystem.Click += new System.EventHandler(MenuSystem_Click);
            // 
            // MenuXp
            // 
            MenuXp.Name = "MenuXp";
            MenuXp.Size = new System.Drawing.Size(175, 26);
            MenuXp.Text = "Windows Xp";
            MenuXp.Click += new System.EventHandler(MenuXp_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(198, 6);
            // 
            // loginToolStripMenuItem
            // 
            loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            loginToolStripMenuItem.Size = new System.Drawing.Size(201, 26);
            loginToolStripMenuItem.Text = "Login";
            loginToolStripMenuItem.Click += new System.EventHandler(BtnLogin_Click);
            // 
            // reConnectToolStripMenuItem
            // 
            reConnectToolStripMenuItem.Name = "reConnectToolStripMenuItem";
            reConnectToolStripMenuItem.Size = new System.Drawing.Size(201, 26);
            reConnectToolStripMenuItem.Text = "Re Connect";
            reConnectToolStripMenuItem.Click += new System.EventHandler(btnReconnect_Click);
            // 
            // logOutToolStripMenuItem
            // 
            logOutToolStripMenuItem.Name = "logOutToolStripMenuItem";
            logOutToolStripMenuItem.Size = new System.Drawing.Size(201, 26);
            logOutToolStripMenuItem.Text = "Log Out";
            logOutToolStripMenuItem.Click += new System.EventHandler(btnLogout_Click);
            // 
            // setAsDefaultToolStripMenuItem
            // 
            setAsDefaultToolStripMenuItem.Name = "setAsDefaultToolStripMenuItem";
            setAsDefaultToolStripMenuItem.Size = new System.Drawing.Size(201, 26);
            setAsDefaultToolStripMenuItem.Text = "Set As Default";
            setAsDefaultToolStripMenuItem.Click += new System.EventHandler(btnSetDefault_Click);
            // 
            // MenuExit
            // 
            MenuExit.Name = "MenuExit";
            MenuExit.ShortcutKeys = Keys.F4 | Keys.Alt;
            MenuExit.Size = new System.Drawing.Size(201, 26);
            MenuExit.Text = "&Exit";
            MenuExit.Click += new System.EventHandler(MenuExit_Click);
            // 
            // MenuView
            // 
            MenuView.Checked = true;
            MenuView.CheckOnClick = true;
            MenuView.CheckState = System.Windows.Forms.CheckState.Checked;
            MenuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuToolBar, MenuStatusBar, MenuMarketToolBar, toolStripSeparator7, MenuTimenSales, menuQueueTrack, toolStripSeparator9, menuAlert, toolStripSeparator14, MenuMsgWindow, MenuMessageTab });
            MenuView.ForeColor = System.Drawing.Color.White;
            MenuView.Name = "MenuView";
            MenuView.Size = new System.Drawing.Size(55, 30);
            MenuView.Text = "&View";
            // 
            // menuToolBar
            // 
            menuToolBar.Checked = true;
            menuToolBar.CheckOnClick = true;
            menuToolBar.CheckState = System.Windows.Forms.CheckState.Checked;
            menuToolBar.Name = "menuToolBar";
            menuToolBar.Size = new System.Drawing.Size(232, 26);
            menuToolBar.Text = "Tool Bar";
            menuToolBar.Click += new System.EventHandler(menuToolBar_Click);
            // 
            // MenuStatusBar
            // 
            MenuStatusBar.Checked = true;
            MenuStatusBar.CheckOnClick = true;
            MenuStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            MenuStatusBar.Name = "MenuStatusBar";
            MenuStatusBar.Size = new System.Drawing.Size(232, 26);
            MenuStatusBar.Text = "Status Bar";
            MenuStatusBar.Click += new System.EventHandler(MenuStatusBar_Click);
            // 
            // MenuMarketToolBar
            // 
            MenuMarketToolBar.Checked = true;
            MenuMarketToolBar.CheckOnClick = true;
            MenuMarketToolBar.CheckState = System.Windows.Forms.CheckState.Checked;
            MenuMarketToolBar.Name = "MenuMarketToolBar";
            MenuMarketToolBar.Size = new System.Drawing.Size(232, 26);
            MenuMarketToolBar.Text = "Market ToolBar";
            MenuMarketToolBar.Visible = false;
            MenuMarketToolBar.Click += new System.EventHandler(MenuMarketToolBar_Click);
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new System.Drawing.Size(229, 6);
            // 
            // MenuTimenSales
            // 
            MenuTimenSales.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            MenuTimenSales.Name = "MenuTimenSales";
            MenuTimenSales.ShortcutKeys = Keys.F7;
            MenuTimenSales.Size = new System.Drawing.Size(232, 26);
            MenuTimenSales.Text = "Time && Sales";
            MenuTimenSales.Click += new System.EventHandler(MenuTimenSales_Click);
            // 
            // menuQueueTrack
            // 
            menuQueueTrack.Name = "menuQueueTrack";
            menuQueueTrack.ShortcutKeys = Keys.F10;
            menuQueueTrack.Size = new System.Drawing.Size(232, 26);
            menuQueueTrack.Text = "Queue Track";
            menuQueueTrack.Visible = false;
            menuQueueTrack.Click += new System.EventHandler(menuQueueTrack_Click);
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new System.Drawing.Size(229, 6);
            // 
            // menuAlert
            // 
            menuAlert.Name = "menuAlert";
            menuAlert.ShortcutKeys = Keys.F12;
            menuAlert.Size = new System.Drawing.Size(232, 26);
            menuAlert.Text = "Alert";
            menuAlert.Click += new System.EventHandler(menuAlert_Click);
            // 
            // toolStripSeparator14
            // 
            toolStripSeparator14.Name = "toolStripSeparator14";
            toolStripSeparator14.Size = new System.Drawing.Size(229, 6);
            // 
            // MenuMsgWindow
            // 
            MenuMsgWindow.Checked = true;
            MenuMsgWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            MenuMsgWindow.Name = "MenuMsgWindow";
            MenuMsgWindow.Size = new System.Drawing.Size(232, 26);
            MenuMsgWindow.Text = "Message Window";
            MenuMsgWindow.Click += new System.EventHandler(MenuMsgWindow_Click);
            // 
            // MenuMessageTab
            // 
            MenuMessageTab.Name = "MenuMessageTab";
            MenuMessageTab.ShortcutKeys = Keys.M | Keys.Control;
            MenuMessageTab.Size = new System.Drawing.Size(232, 26);
            MenuMessageTab.Text = "Message Tab";
            MenuMessageTab.Visible = false;
            MenuMessageTab.Click += new System.EventHandler(MenuMessageTab_Click);
            // 
            // MenuTools
            // 
            MenuTools.CheckOnClick = true;
            MenuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuColor, toolStripSeparator3, MenuFont, toolStripSeparator4, MenuProperties, MenuWatchListSetUp });
            MenuTools.ForeColor = System.Drawing.Color.White;
            MenuTools.Name = "MenuTools";
            MenuTools.Size = new System.Drawing.Size(58, 30);
            MenuTools.Text = "&Tools";
            // 
            // MenuColor
            // 
            MenuColor.Name = "MenuColor";
            MenuColor.ShortcutKeys = Keys.I | Keys.Control;
            MenuColor.Size = new System.Drawing.Size(185, 26);
            MenuColor.Text = "Color";
            MenuColor.Click += new System.EventHandler(MenuColor_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(182, 6);
            // 
            // MenuFont
            // 
            MenuFont.Name = "MenuFont";
            MenuFont.Size = new System.Drawing.Size(185, 26);
            MenuFont.Text = "Font";
            MenuFont.Click += new System.EventHandler(MenuFont_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(182, 6);
            // 
            // MenuProperties
            // 
            MenuProperties.Name = "MenuProperties";
            MenuProperties.Size = new System.Drawing.Size(185, 26);
            MenuProperties.Text = "Properties";
            MenuProperties.Click += new System.EventHandler(MenuProperties_Click);
            // 
            // MenuWatchListSetUp
            // 
            MenuWatchListSetUp.Name = "MenuWatchListSetUp";
            MenuWatchListSetUp.ShortcutKeys = Keys.A | Keys.Control;
            MenuWatchListSetUp.ShowShortcutKeys = false;
            MenuWatchListSetUp.Size = new System.Drawing.Size(185, 26);
            MenuWatchListSetUp.Text = "Watchlist Setup";
            MenuWatchListSetUp.Click += new System.EventHandler(MenuWatchListSetUp_Click);
            // 
            // MenuOrder
            // 
            MenuOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuBuyOrder, MenuSellOrder, MenuDirectorder, MenuPendingOrder, MenuProcessedOrder, MenuTodayOrderBook, MenuOrderBook });
            MenuOrder.ForeColor = System.Drawing.Color.White;
            MenuOrder.Name = "MenuOrder";
            MenuOrder.Text = "&Order";
            // 
            // MenuBuyOrder
            // 
            MenuBuyOrder.Name = "MenuBuyOrder";
            MenuBuyOrder.Text = "Buy";
            MenuBuyOrder.Click += new System.EventHandler(MenuBuyOrder_Click);
            // 
            // MenuSellOrder
            // 
            MenuSellOrder.Name = "MenuSellOrder";
            MenuSellOrder.Text = "Sell";
            MenuSellOrder.Click += new System.EventHandler(MenuSellOrder_Click);
            // 
            // MenuDirectorder
            // 
            MenuDirectorder.Name = "MenuDirectorder";
            MenuDirectorder.Text = "Direct Order";
            MenuDirectorder.Click += new System.EventHandler(MenuDirectorder_Click);
            // 
            // MenuPendingOrder
            // 
            MenuPendingOrder.Name = "MenuPendingOrder";
            MenuPendingOrder.Text = "Pending Orders";
            MenuPendingOrder.Click += new System.EventHandler(MenuPendingOrder_Click);
            // 
            // MenuProcessedOrder
            // 
            MenuProcessedOrder.Name = "MenuProcessedOrder";
            MenuProcessedOrder.Text = "Processed Orders";
            MenuProcessedOrder.Click += new System.EventHandler(MenuProcessedOrder_Click);
            // 
            // MenuTodayOrderBook
            // 
            MenuTodayOrderBook.Name = "MenuTodayOrderBook";
            MenuTodayOrderBook.Text = "Today's Orders";
            MenuTodayOrderBook.Click += new System.EventHandler(MenuTodayOrderBook_Click);
            // 
            // MenuOrderBook
            // 
            MenuOrderBook.Name = "MenuOrderBook";
            MenuOrderBook.Text = "Order Book";
            MenuOrderBook.Click += new System.EventHandler(MenuOrderBook_Click);
            // 
            // MenuReports
            // 
            MenuReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuReport });
            MenuReports.ForeColor = System.Drawing.Color.White;
            MenuReports.Name = "MenuReports";
            MenuReports.Size = new System.Drawing.Size(74, 30);
            MenuReports.Text = "&Reports";
            MenuReports.Visible = false;
            // 
            // MenuReport
            // 
            MenuReport.Name = "MenuReport";
            MenuReport.Size = new System.Drawing.Size(143, 26);
            MenuReport.Text = "Reports";
            MenuReport.Click += new System.EventHandler(MenuReport_Click);
            // 
            // MenuWatchList
            // 
            MenuWatchList.ForeColor = System.Drawing.Color.White;
            MenuWatchList.Name = "MenuWatchList";
            MenuWatchList.Size = new System.Drawing.Size(83, 30);
            MenuWatchList.Text = "Watchlist";
            MenuWatchList.Click += new System.EventHandler(MenuWatchList_Click);
            // 
            // menuWindow
            // 
            menuWindow.CheckOnClick = true;
            menuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuCascade, MenuTileVertical, MenuTileHorizontal, MenuNone, toolStripSeparator2, menuMaximiseAll, MenuCloseAll });
            menuWindow.ForeColor = System.Drawing.Color.White;
            menuWindow.Name = "menuWindow";
            menuWindow.Size = new System.Drawing.Size(78, 30);
            menuWindow.Text = "&Window";
            // 
            // MenuCascade
            // 
            MenuCascade.Name = "MenuCascade";
            MenuCascade.Size = new System.Drawing.Size(228, 26);
            MenuCascade.Text = "Casca&de";
            MenuCascade.Click += new System.EventHandler(MenuCascade_Click);
            // 
            // MenuTileVertical
            // 
            MenuTileVertical.Name = "MenuTileVertical";
            MenuTileVertical.Size = new System.Drawing.Size(228, 26);
            MenuTileVertical.Text = "Tile Vertica&l";
            MenuTileVertical.Click += new System.EventHandler(MenuTileVertical_Click);
            // 
            // MenuTileHorizontal
            // 
            MenuTileHorizontal.Name = "MenuTileHorizontal";
            MenuTileHorizontal.Size = new System.Drawing.Size(228, 26);
            MenuTileHorizontal.Text = "Tile Hori&zontal";
            MenuTileHorizontal.Click += new System.EventHandler(MenuTileHorizontal_Click);
            // 
            // MenuNone
            // 
            MenuNone.Name = "MenuNone";
            MenuNone.Size = new System.Drawing.Size(228, 26);
            MenuNone.Text = "NONE";
            MenuNone.Visible = false;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(225, 6);
            // 
            // menuMaximiseAll
            // 
            menuMaximiseAll.Name = "menuMaximiseAll";
            menuMaximiseAll.ShortcutKeys = Keys.X | Keys.Control;
            menuMaximiseAll.Size = new System.Drawing.Size(228, 26);
            menuMaximiseAll.Text = "Maximise All";
            menuMaximiseAll.Click += new System.EventHandler(menuMaximiseAll_Click);
            // 
            // MenuCloseAll
            // 
            MenuCloseAll.Name = "MenuCloseAll";
            MenuCloseAll.Size = new System.Drawing.Size(228, 26);
            MenuCloseAll.Text = "Close &All";
            MenuCloseAll.Click += new System.EventHandler(MenuCloseAll_Click);
            // 
            // MenuMonitor
            // 
            MenuMonitor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuMonitorTA, MenuMonitorNews, MenuMonitorCalender });
            MenuMonitor.ForeColor = System.Drawing.Color.White;
            MenuMonitor.Name = "MenuMonitor";
            MenuMonitor.Size = new System.Drawing.Size(76, 30);
            MenuMonitor.Text = "&Monitor";
            // 
            // MenuMonitorTA
            // 
            MenuMonitorTA.Name = "MenuMonitorTA";
            MenuMonitorTA.ShortcutKeys = Keys.T | Keys.Control;
            MenuMonitorTA.Size = new System.Drawing.Size(200, 26);
            MenuMonitorTA.Text = "T.A.";
            MenuMonitorTA.Click += new System.EventHandler(MenuTradeTab_Click);
            // 
            // MenuMonitorNews
            // 
            MenuMonitorNews.Name = "MenuMonitorNews";
            MenuMonitorNews.ShortcutKeys = Keys.N | Keys.Control;
            MenuMonitorNews.Size = new System.Drawing.Size(200, 26);
            MenuMonitorNews.Text = "News";
            MenuMonitorNews.Click += new System.EventHandler(MenuNewsTab_Click);
            // 
            // MenuMonitorCalender
            // 
            MenuMonitorCalender.Name = "MenuMonitorCalender";
            MenuMonitorCalender.ShortcutKeys = Keys.L | Keys.Control;
            MenuMonitorCalender.Size = new System.Drawing.Size(200, 26);
            MenuMonitorCalender.Text = "Calender";
            MenuMonitorCalender.Click += new System.EventHandler(MenuMonitorCalender_Click);
            // 
            // MenuHelp
            // 
            MenuHelp.CheckOnClick = true;
            MenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MenuAbout });
            MenuHelp.ForeColor = System.Drawing.Color.White;
            MenuHelp.Name = "MenuHelp";
            MenuHelp.Size = new System.Drawing.Size(55, 30);
            MenuHelp.Text = "&Help";
            MenuHelp.Visible = false;
            // 
            // MenuAbout
            // 
            MenuAbout.Name = "MenuAbout";
            MenuAbout.Size = new System.Drawing.Size(204, 26);
            MenuAbout.Text = "About DATAWire";
            MenuAbout.Click += new System.EventHandler(MenuAbout_Click);
            // 
            // CallTime
            // 
            CallTime.AutoSize = true;
            CallTime.BackColor = System.Drawing.Color.DimGray;
            CallTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            CallTime.ForeColor = System.Drawing.Color.White;
            CallTime.Location = new System.Drawing.Point(949, 5);
            CallTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            CallTime.Name = "CallTime";
            CallTime.Size = new System.Drawing.Size(89, 20);
            CallTime.TabIndex = 73;
            CallTime.Text = "Call Time";
            // 
            // btnExportToExcel
            // 
            btnExportToExcel.BackColor = System.Drawing.Color.Transparent;
            btnExportToExcel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnExportToExcel.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            btnExportToExcel.FlatAppearance.BorderSize = 0;
            btnExportToExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnExportToExcel.ForeColor = System.Drawing.Color.Black;
            btnExportToExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportToExcel.Image")));
            btnExportToExcel.Location = new System.Drawing.Point(1131, 34);
            btnExportToExcel.Margin = new System.Windows.Forms.Padding(4);
            btnExportToExcel.Name = "btnExportToExcel";
            btnExportToExcel.Size = new System.Drawing.Size(52, 47);
            btnExportToExcel.TabIndex = 71;
            btnExportToExcel.Text = "Calc";
            btnExportToExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnExportToExcel.UseVisualStyleBackColor = false;
            btnExportToExcel.Visible = false;
            btnExportToExcel.Click += new System.EventHandler(btnExportToExcel_Click);
            // 
            // Clock
            // 
            Clock.BackColor = System.Drawing.Color.White;
            Clock.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Clock.Location = new System.Drawing.Point(926, 37);
            Clock.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Clock.Name = "Clock";
            Clock.Size = new System.Drawing.Size(257, 37);
            Clock.TabIndex = 75;
            Clock.Text = "00:00:00";
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.DataPropertyName = "message";
            dataGridViewCellStyle16.Format = "dd/MM/yyyy HH:mm:ss tt";
            dataGridViewCellStyle16.NullValue = null;
            dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle16;
            dataGridViewTextBoxColumn5.FillWeight = 169.7028F;
            dataGridViewTextBoxColumn5.HeaderText = "Message";
            dataGridViewTextBoxColumn5.MinimumWidth = 6;
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Visible = false;
            dataGridViewTextBoxColumn5.Width = 710;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.DataPropertyName = "dtTime";
            dataGridViewCellStyle17.Format = "dd/MM/yyyy HH:mm:ss tt";
            dataGridViewCellStyle17.NullValue = null;
            dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle17;
            dataGridViewTextBoxColumn6.FillWeight = 43.23638F;
            dataGridViewTextBoxColumn6.HeaderText = "Time";
            dataGridViewTextBoxColumn6.MinimumWidth = 6;
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            dataGridViewTextBoxColumn6.Visible = false;
            dataGridViewTextBoxColumn6.Width = 197;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewTextBoxColumn7.DataPropertyName = "message";
            dataGridViewCellStyle18.Format = "dd/MM/yyyy HH:mm:ss tt";
            dataGridViewCellStyle18.NullValue = null;
            dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle18;
            dataGridViewTextBoxColumn7.FillWeight = 169.7028F;
            dataGridViewTextBoxColumn7.HeaderText = "Message";
            dataGridViewTextBoxColumn7.MinimumWidth = 6;
            dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            dataGridViewTextBoxColumn7.ReadOnly = true;
            dataGridViewTextBoxColumn7.Visible = false;
            dataGridViewTextBoxColumn7.Width = 775;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.ControlDark;
            ClientSize = new System.Drawing.Size(1332, 875);
            Controls.Add(Clock);
            Controls.Add(CallTime);
            Controls.Add(btnExportToExcel);
            Controls.Add(tabForms);
            Controls.Add(pnlMsgWindows);
            Controls.Add(toolBarIcons);
            Controls.Add(statusStrip);
            Controls.Add(MainMenu);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            IsMdiContainer = true;
            MainMenuStrip = MainMenu;
            Margin = new System.Windows.Forms.Padding(4);
            Name = "MainForm";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "DATA WIRE   v1 Build 2.0";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainForm_FormClosing);
            FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
            Load += new System.EventHandler(MainForm_Load);
            MdiChildActivate += new EventHandler(MainForm_MdiChildActivate);
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            toolBarIcons.ResumeLayout(false);
            toolBarIcons.PerformLayout();
            this.tbMsg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMsg)).EndInit();
            this.tbTrade.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTradeMsg)).EndInit();
            this.tbNews.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNews)).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            pnlMsgWindows.ResumeLayout(false);
            pnlMsgWindow.ResumeLayout(false);
            tbMain.ResumeLayout(false);
            panel1.ResumeLayout(false);
            MainMenu.ResumeLayout(false);
            MainMenu.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Owns the timer, tooltip and context menu created with it, so disposing this container
        /// releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblExpireOn;
        private System.Windows.Forms.ToolStripStatusLabel lblConnectedTime;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusImage;
        private System.Windows.Forms.ToolStripStatusLabel lblMsg;
        private System.Windows.Forms.ToolStripStatusLabel lblDisc;
        private System.Windows.Forms.ToolStripStatusLabel lblConnected;
        /// <summary>
        /// Drives the once-per-second tick wired in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Timer TimerDateTime;

        /// <summary>
        /// Its item order in InitializeComponent is the on-screen order. Hidden items such as
        /// btnClientClient and btnMaximise still occupy that order when made visible.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolBarIcons;
        private System.Windows.Forms.ToolStripButton btnClientClient;
        private System.Windows.Forms.ToolStripButton BtnLogin;
        private System.Windows.Forms.ToolStripButton btnLogout;
        private System.Windows.Forms.ToolStripButton btnReconnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton btnNewWatchlist;
        private System.Windows.Forms.ToolStripButton btnSaveWorkspace;
        private System.Windows.Forms.ToolStripButton btnSetDefault;
        private System.Windows.Forms.ToolStripButton btnRename;
        private System.Windows.Forms.ToolStripButton btnDeletewatchlist;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton btnVisualSetting;
        private System.Windows.Forms.ToolStripButton btnWatchlistSetup;
        private System.Windows.Forms.ToolStripButton btnProperties;
        private System.Windows.Forms.ToolStripButton btnRemoteSupport;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        public System.Windows.Forms.ToolStripButton btnRemoveWatchListHeader;
        private System.Windows.Forms.ToolStripButton btnMaximise;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private ToolStripButton btnAlert;
        private ToolStripButton btnAddChart;
        private ToolStripButton btnExcel;
        private ToolStripSeparator toolStripSeparator8;
        private ToolTip toolTip1;
        /// <summary>
        /// Bottom tab strip holding the Journal, Alert and News pages. Their TabIndex values are 1,
        /// 2 and 3.
        /// </summary>
        private Dotnetrix.Controls.TabControlEX tbMain;
        private Dotnetrix.Controls.TabPageEX tbMsg;
        private Dotnetrix.Controls.TabPageEX tbTrade;
        private Dotnetrix.Controls.TabPageEX tbNews;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuClose;
        /// <summary>
        /// Public so code outside this class can reach the close button of the message panel.
        /// </summary>
        public MyButton btnClosemsgWindow;
        private DataGridView dgvMsg;
        private ToolStripButton toolStripButton1;
        private Slusser.Components.MdiClientController mdiClientController1;
        private TabPage page1;
        private DataGridView dgvTradeMsg;
        private DataGridView dgvNews;
        public VerticalLabel verticalLabel1;
        private Panel panel1;
        private Panel pnlMsgWindow;
        public Panel pnlMsgWindows;
        private FlatTabControl.FlatTabControl tabForms;
        private DataGridViewTextBoxColumn dtTime;
        private DataGridViewTextBoxColumn Message;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn Trade_Type;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        /// <summary>
        /// Declared here but not created in InitializeComponent, so it stays null until other code
        /// assigns it.
        /// </summary>
        public ImageList imF1Btn;
        public MyButton btnExportToExcel;
        public Label CallTime;
        public Label Clock;
        /// <summary>
        /// Public and set as MainMenuStrip, so other classes can toggle these menu items directly.
        /// </summary>
        public MenuStrip MainMenu;
        public ToolStripMenuItem MenuFile;
        public ToolStripMenuItem MenuFileWatchList;
        public ToolStripMenuItem MenuNewWatchList;
        public ToolStripMenuItem MenuRename;
        public ToolStripMenuItem Menudelete;
        public ToolStripMenuItem MenuSaveWorkspace;
        public ToolStripMenuItem menuDeleteAll;
        public ToolStripMenuItem MenuStyle;
        public ToolStripMenuItem MenuSystem;
        public ToolStripMenuItem MenuXp;
        public ToolStripMenuItem loginToolStripMenuItem;
        public ToolStripMenuItem reConnectToolStripMenuItem;
        public ToolStripMenuItem logOutToolStripMenuItem;
        public ToolStripMenuItem setAsDefaultToolStripMenuItem;
        public ToolStripMenuItem MenuExit;
        public ToolStripMenuItem MenuView;
        public ToolStripMenuItem menuToolBar;
        public ToolStripMenuItem MenuStatusBar;
        public ToolStripMenuItem MenuMarketToolBar;
        public ToolStripMenuItem MenuTimenSales;
        public ToolStripMenuItem menuQueueTrack;
        public ToolStripMenuItem menuAlert;
        public ToolStripMenuItem MenuMsgWindow;
        public ToolStripMenuItem MenuMessageTab;
        public ToolStripMenuItem MenuTools;
        public ToolStripMenuItem MenuColor;
        public ToolStripMenuItem MenuFont;
        public ToolStripMenuItem MenuProperties;
        public ToolStripMenuItem MenuWatchListSetUp;
        public ToolStripMenuItem MenuReports;
        public ToolStripMenuItem MenuReport;
        private ToolStripMenuItem MenuOrder;
        private ToolStripMenuItem MenuBuyOrder;
        private ToolStripMenuItem MenuSellOrder;
        private ToolStripMenuItem MenuDirectorder;
        private ToolStripMenuItem MenuPendingOrder;
        private ToolStripMenuItem MenuProcessedOrder;
        private ToolStripMenuItem MenuTodayOrderBook;
        private ToolStripMenuItem MenuOrderBook;
        public ToolStripMenuItem MenuWatchList;
        public ToolStripMenuItem menuWindow;
        public ToolStripMenuItem MenuCascade;
        public ToolStripMenuItem MenuTileVertical;
        public ToolStripMenuItem MenuTileHorizontal;
        public ToolStripMenuItem MenuNone;
        public ToolStripMenuItem menuMaximiseAll;
        public ToolStripMenuItem MenuCloseAll;
        public ToolStripMenuItem MenuMonitor;
        public ToolStripMenuItem MenuMonitorTA;
        public ToolStripMenuItem MenuMonitorNews;
        public ToolStripMenuItem MenuMonitorCalender;
        public ToolStripMenuItem MenuHelp;
        public ToolStripMenuItem MenuAbout;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Declared but never created or added to a menu here, so it stays null unless assigned
        /// elsewhere.
        /// </summary>
        public ToolStripSeparator toolStripSeparator5;
    }
}
