namespace TimeSell
{
    partial class frmTimeSales
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTimeSales));
            this.MyContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuVisualSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFont = new System.Windows.Forms.ToolStripMenuItem();
            this.grpTimeSales = new System.Windows.Forms.GroupBox();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnExcel = new System.Windows.Forms.Button();
            this.CBLive = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.toValueRange = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.totime = new System.Windows.Forms.MaskedTextBox();
            this.fromValueRange = new System.Windows.Forms.TextBox();
            this.fromtime = new System.Windows.Forms.MaskedTextBox();
            this.RBCLose = new System.Windows.Forms.RadioButton();
            this.RBLow = new System.Windows.Forms.RadioButton();
            this.RBHigh = new System.Windows.Forms.RadioButton();
            this.RBOpen = new System.Windows.Forms.RadioButton();
            this.RBAsk = new System.Windows.Forms.RadioButton();
            this.RBAll = new System.Windows.Forms.RadioButton();
            this.RBBid = new System.Windows.Forms.RadioButton();
            this.RBLTP = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.To = new System.Windows.Forms.TextBox();
            this.SaveFile = new System.Windows.Forms.SaveFileDialog();
            this.timer_Con = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.picLoading = new System.Windows.Forms.PictureBox();
            this.dgvTimenSales = new System.Windows.Forms.DataGridView();
            this.myLabel4 = new Exchange.MyLabel();
            this.myLabel5 = new Exchange.MyLabel();
            this.myLabel2 = new Exchange.MyLabel();
            this.myLabel3 = new Exchange.MyLabel();
            this.btnIncrease = new Exchange.MyButton();
            this.btnDecrease = new Exchange.MyButton();
            this.myLabel1 = new Exchange.MyLabel();
            this.MyContextMenu.SuspendLayout();
            this.grpTimeSales.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTimenSales)).BeginInit();
            this.SuspendLayout();
            // 
            // MyContextMenu
            // 
            this.MyContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MyContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuVisualSetting,
            this.MenuFont});
            this.MyContextMenu.Name = "MyContextMenu";
            this.MyContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.MyContextMenu.Size = new System.Drawing.Size(115, 52);
            this.MyContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MyContextMenu_ItemClicked);
            // 
            // MenuVisualSetting
            // 
            this.MenuVisualSetting.Name = "MenuVisualSetting";
            this.MenuVisualSetting.Size = new System.Drawing.Size(114, 24);
            this.MenuVisualSetting.Text = "Color";
            // 
            // MenuFont
            // 
            this.MenuFont.Name = "MenuFont";
            this.MenuFont.Size = new System.Drawing.Size(114, 24);
            this.MenuFont.Text = "Font";
            // 
            // grpTimeSales
            // 
            this.grpTimeSales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpTimeSales.Controls.Add(this.dtpToDate);
            this.grpTimeSales.Controls.Add(this.dtpFromDate);
            this.grpTimeSales.Controls.Add(this.progressBar1);
            this.grpTimeSales.Controls.Add(this.btnExcel);
            this.grpTimeSales.Controls.Add(this.CBLive);
            this.grpTimeSales.Controls.Add(this.myLabel5);
            this.grpTimeSales.Controls.Add(this.btnClose);
            this.grpTimeSales.Controls.Add(this.toValueRange);
            this.grpTimeSales.Controls.Add(this.btnSearch);
            this.grpTimeSales.Controls.Add(this.myLabel2);
            this.grpTimeSales.Controls.Add(this.totime);
            this.grpTimeSales.Controls.Add(this.fromValueRange);
            this.grpTimeSales.Controls.Add(this.fromtime);
            this.grpTimeSales.Controls.Add(this.RBCLose);
            this.grpTimeSales.Controls.Add(this.myLabel3);
            this.grpTimeSales.Controls.Add(this.RBLow);
            this.grpTimeSales.Controls.Add(this.btnIncrease);
            this.grpTimeSales.Controls.Add(this.RBHigh);
            this.grpTimeSales.Controls.Add(this.btnDecrease);
            this.grpTimeSales.Controls.Add(this.RBOpen);
            this.grpTimeSales.Controls.Add(this.myLabel1);
            this.grpTimeSales.Controls.Add(this.RBAsk);
            this.grpTimeSales.Controls.Add(this.RBAll);
            this.grpTimeSales.Controls.Add(this.RBBid);
            this.grpTimeSales.Controls.Add(this.RBLTP);
            this.grpTimeSales.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpTimeSales.Location = new System.Drawing.Point(0, 0);
            this.grpTimeSales.Name = "grpTimeSales";
            this.grpTimeSales.Size = new System.Drawing.Size(482, 136);
            this.grpTimeSales.TabIndex = 0;
            this.grpTimeSales.TabStop = false;
            this.grpTimeSales.Enter += new System.EventHandler(this.grpTimeSales_Enter);
            // 
            // dtpToDate
            // 
            this.dtpToDate.CustomFormat = "dd/MM/yyyy";
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToDate.Location = new System.Drawing.Point(62, 38);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(105, 20);
            this.dtpToDate.TabIndex = 5;
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.CustomFormat = "dd/MM/yyyy";
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromDate.Location = new System.Drawing.Point(62, 12);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(105, 20);
            this.dtpFromDate.TabIndex = 3;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(6, 111);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(633, 15);
            this.progressBar1.TabIndex = 40;
            this.progressBar1.Value = 5;
            this.progressBar1.Visible = false;
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(351, 85);
            this.btnExcel.Margin = new System.Windows.Forms.Padding(2);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(97, 20);
            this.btnExcel.TabIndex = 33;
            this.btnExcel.Text = "Export To Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // CBLive
            // 
            this.CBLive.AutoSize = true;
            this.CBLive.Location = new System.Drawing.Point(365, 63);
            this.CBLive.Margin = new System.Windows.Forms.Padding(2);
            this.CBLive.Name = "CBLive";
            this.CBLive.Size = new System.Drawing.Size(51, 19);
            this.CBLive.TabIndex = 32;
            this.CBLive.Text = "Live";
            this.CBLive.UseVisualStyleBackColor = true;
            this.CBLive.CheckedChanged += new System.EventHandler(this.CBLive_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(279, 37);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(56, 20);
            this.btnClose.TabIndex = 31;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // toValueRange
            // 
            this.toValueRange.Location = new System.Drawing.Point(251, 86);
            this.toValueRange.Margin = new System.Windows.Forms.Padding(2);
            this.toValueRange.Name = "toValueRange";
            this.toValueRange.Size = new System.Drawing.Size(66, 20);
            this.toValueRange.TabIndex = 2;
            this.toValueRange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.To_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(279, 12);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(2);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(56, 20);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // totime
            // 
            this.totime.Location = new System.Drawing.Point(172, 37);
            this.totime.Margin = new System.Windows.Forms.Padding(2);
            this.totime.Mask = "00:00:00";
            this.totime.Name = "totime";
            this.totime.Size = new System.Drawing.Size(94, 20);
            this.totime.TabIndex = 6;
            this.totime.Text = "235959";
            this.totime.ValidatingType = typeof(System.DateTime);
            // 
            // fromValueRange
            // 
            this.fromValueRange.Location = new System.Drawing.Point(251, 64);
            this.fromValueRange.Margin = new System.Windows.Forms.Padding(2);
            this.fromValueRange.Name = "fromValueRange";
            this.fromValueRange.Size = new System.Drawing.Size(66, 20);
            this.fromValueRange.TabIndex = 1;
            this.fromValueRange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.from_KeyPress);
            // 
            // fromtime
            // 
            this.fromtime.Location = new System.Drawing.Point(172, 13);
            this.fromtime.Margin = new System.Windows.Forms.Padding(2);
            this.fromtime.Mask = "00:00:00";
            this.fromtime.Name = "fromtime";
            this.fromtime.Size = new System.Drawing.Size(94, 20);
            this.fromtime.TabIndex = 4;
            this.fromtime.Text = "000000";
            this.fromtime.ValidatingType = typeof(System.DateTime);
            // 
            // RBCLose
            // 
            this.RBCLose.AutoSize = true;
            this.RBCLose.Location = new System.Drawing.Point(154, 86);
            this.RBCLose.Margin = new System.Windows.Forms.Padding(2);
            this.RBCLose.Name = "RBCLose";
            this.RBCLose.Size = new System.Drawing.Size(59, 19);
            this.RBCLose.TabIndex = 15;
            this.RBCLose.TabStop = true;
            this.RBCLose.Text = "Close";
            this.RBCLose.UseVisualStyleBackColor = true;
            // 
            // RBLow
            // 
            this.RBLow.AutoSize = true;
            this.RBLow.Location = new System.Drawing.Point(110, 86);
            this.RBLow.Margin = new System.Windows.Forms.Padding(2);
            this.RBLow.Name = "RBLow";
            this.RBLow.Size = new System.Drawing.Size(51, 19);
            this.RBLow.TabIndex = 14;
            this.RBLow.TabStop = true;
            this.RBLow.Text = "Low";
            this.RBLow.UseVisualStyleBackColor = true;
            // 
            // RBHigh
            // 
            this.RBHigh.AutoSize = true;
            this.RBHigh.Location = new System.Drawing.Point(62, 86);
            this.RBHigh.Margin = new System.Windows.Forms.Padding(2);
            this.RBHigh.Name = "RBHigh";
            this.RBHigh.Size = new System.Drawing.Size(54, 19);
            this.RBHigh.TabIndex = 13;
            this.RBHigh.TabStop = true;
            this.RBHigh.Text = "High";
            this.RBHigh.UseVisualStyleBackColor = true;
            // 
            // RBOpen
            // 
            this.RBOpen.AutoSize = true;
            this.RBOpen.Location = new System.Drawing.Point(9, 86);
            this.RBOpen.Margin = new System.Windows.Forms.Padding(2);
            this.RBOpen.Name = "RBOpen";
            this.RBOpen.Size = new System.Drawing.Size(58, 19);
            this.RBOpen.TabIndex = 12;
            this.RBOpen.TabStop = true;
            this.RBOpen.Text = "Open";
            this.RBOpen.UseVisualStyleBackColor = true;
            // 
            // RBAsk
            // 
            this.RBAsk.AutoSize = true;
            this.RBAsk.Location = new System.Drawing.Point(154, 63);
            this.RBAsk.Margin = new System.Windows.Forms.Padding(2);
            this.RBAsk.Name = "RBAsk";
            this.RBAsk.Size = new System.Drawing.Size(47, 19);
            this.RBAsk.TabIndex = 11;
            this.RBAsk.TabStop = true;
            this.RBAsk.Text = "Ask";
            this.RBAsk.UseVisualStyleBackColor = true;
            // 
            // RBAll
            // 
            this.RBAll.AutoSize = true;
            this.RBAll.Location = new System.Drawing.Point(10, 64);
            this.RBAll.Margin = new System.Windows.Forms.Padding(2);
            this.RBAll.Name = "RBAll";
            this.RBAll.Size = new System.Drawing.Size(41, 19);
            this.RBAll.TabIndex = 8;
            this.RBAll.TabStop = true;
            this.RBAll.Text = "All";
            this.RBAll.UseVisualStyleBackColor = true;
            // 
            // RBBid
            // 
            this.RBBid.AutoSize = true;
            this.RBBid.Location = new System.Drawing.Point(110, 64);
            this.RBBid.Margin = new System.Windows.Forms.Padding(2);
            this.RBBid.Name = "RBBid";
            this.RBBid.Size = new System.Drawing.Size(46, 19);
            this.RBBid.TabIndex = 10;
            this.RBBid.TabStop = true;
            this.RBBid.Text = "Bid";
            this.RBBid.UseVisualStyleBackColor = true;
            // 
            // RBLTP
            // 
            this.RBLTP.AutoSize = true;
            this.RBLTP.Checked = true;
            this.RBLTP.Location = new System.Drawing.Point(62, 65);
            this.RBLTP.Margin = new System.Windows.Forms.Padding(2);
            this.RBLTP.Name = "RBLTP";
            this.RBLTP.Size = new System.Drawing.Size(50, 19);
            this.RBLTP.TabIndex = 9;
            this.RBLTP.TabStop = true;
            this.RBLTP.Text = "LTP";
            this.RBLTP.UseVisualStyleBackColor = true;
            // 
            // To
            // 
            this.To.Location = new System.Drawing.Point(-82, -163);
            this.To.Margin = new System.Windows.Forms.Padding(2);
            this.To.Name = "To";
            this.To.Size = new System.Drawing.Size(66, 20);
            this.To.TabIndex = 34;
            this.To.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.To_KeyPress);
            // 
            // SaveFile
            // 
            this.SaveFile.FileOk += new System.ComponentModel.CancelEventHandler(this.SaveFile_FileOk);
            // 
            // timer_Con
            // 
            this.timer_Con.Interval = 5000;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.picLoading);
            this.groupBox1.Controls.Add(this.dgvTimenSales);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(482, 417);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            // 
            // picLoading
            // 
            this.picLoading.Image = global::TimeSell.Properties.Resources.giphy;
            this.picLoading.Location = new System.Drawing.Point(424, 77);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(290, 282);
            this.picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLoading.TabIndex = 45;
            this.picLoading.TabStop = false;
            this.picLoading.Visible = false;
            // 
            // dgvTimenSales
            // 
            this.dgvTimenSales.AllowUserToAddRows = false;
            this.dgvTimenSales.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvTimenSales.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTimenSales.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTimenSales.BackgroundColor = System.Drawing.Color.White;
            this.dgvTimenSales.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTimenSales.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTimenSales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTimenSales.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTimenSales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTimenSales.Location = new System.Drawing.Point(3, 16);
            this.dgvTimenSales.MultiSelect = false;
            this.dgvTimenSales.Name = "dgvTimenSales";
            this.dgvTimenSales.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTimenSales.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTimenSales.RowHeadersVisible = false;
            this.dgvTimenSales.RowHeadersWidth = 51;
            this.dgvTimenSales.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTimenSales.Size = new System.Drawing.Size(476, 398);
            this.dgvTimenSales.TabIndex = 39;
            // 
            // myLabel4
            // 
            this.myLabel4.AutoSize = true;
            this.myLabel4.DbFieldName = null;
            this.myLabel4.DbFieldType = null;
            this.myLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel4.ForeColor = System.Drawing.Color.Black;
            this.myLabel4.Location = new System.Drawing.Point(-115, -162);
            this.myLabel4.Name = "myLabel4";
            this.myLabel4.Size = new System.Drawing.Size(24, 17);
            this.myLabel4.TabIndex = 35;
            this.myLabel4.Text = "To";
            // 
            // myLabel5
            // 
            this.myLabel5.AutoSize = true;
            this.myLabel5.DbFieldName = null;
            this.myLabel5.DbFieldType = null;
            this.myLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel5.ForeColor = System.Drawing.Color.Black;
            this.myLabel5.Location = new System.Drawing.Point(218, 88);
            this.myLabel5.Name = "myLabel5";
            this.myLabel5.Size = new System.Drawing.Size(24, 17);
            this.myLabel5.TabIndex = 35;
            this.myLabel5.Text = "To";
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.DbFieldName = null;
            this.myLabel2.DbFieldType = null;
            this.myLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(218, 66);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(40, 17);
            this.myLabel2.TabIndex = 33;
            this.myLabel2.Text = "From";
            // 
            // myLabel3
            // 
            this.myLabel3.AutoSize = true;
            this.myLabel3.DbFieldName = null;
            this.myLabel3.DbFieldType = null;
            this.myLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel3.ForeColor = System.Drawing.Color.Black;
            this.myLabel3.Location = new System.Drawing.Point(10, 39);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(65, 17);
            this.myLabel3.TabIndex = 3;
            this.myLabel3.Text = "End Time";
            // 
            // btnIncrease
            // 
            this.btnIncrease.BackColor = System.Drawing.Color.White;
            this.btnIncrease.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnIncrease.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnIncrease.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnIncrease.Image = global::TimeSell.Properties.Resources._241;
            this.btnIncrease.Location = new System.Drawing.Point(434, 8);
            this.btnIncrease.Name = "btnIncrease";
            this.btnIncrease.Size = new System.Drawing.Size(28, 24);
            this.btnIncrease.TabIndex = 17;
            this.toolTip1.SetToolTip(this.btnIncrease, "Increase Font Size");
            this.btnIncrease.UseVisualStyleBackColor = false;
            this.btnIncrease.Click += new System.EventHandler(this.btnIncrease_Click);
            // 
            // btnDecrease
            // 
            this.btnDecrease.BackColor = System.Drawing.Color.White;
            this.btnDecrease.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDecrease.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDecrease.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnDecrease.Image = global::TimeSell.Properties.Resources._161;
            this.btnDecrease.Location = new System.Drawing.Point(404, 8);
            this.btnDecrease.Name = "btnDecrease";
            this.btnDecrease.Size = new System.Drawing.Size(28, 24);
            this.btnDecrease.TabIndex = 16;
            this.toolTip1.SetToolTip(this.btnDecrease, "Decrease Font Size");
            this.btnDecrease.UseVisualStyleBackColor = false;
            this.btnDecrease.Click += new System.EventHandler(this.btnDecrease_Click);
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.DbFieldName = null;
            this.myLabel1.DbFieldType = null;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Location = new System.Drawing.Point(8, 13);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(71, 17);
            this.myLabel1.TabIndex = 0;
            this.myLabel1.Text = "Start Time";
            // 
            // frmTimeSales
            // 
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(482, 553);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.myLabel4);
            this.Controls.Add(this.To);
            this.Controls.Add(this.grpTimeSales);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MinimumSize = new System.Drawing.Size(500, 600);
            this.Name = "frmTimeSales";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TAS_";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTimeSales_FormClosing);
            this.Load += new System.EventHandler(this.frmTimeSales_Load);
            this.SizeChanged += new System.EventHandler(this.frmTimeSales_SizeChanged);
            this.Enter += new System.EventHandler(this.frmTimeSales_Enter);
            this.MyContextMenu.ResumeLayout(false);
            this.grpTimeSales.ResumeLayout(false);
            this.grpTimeSales.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTimenSales)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ContextMenuStrip MyContextMenu;
        private System.Windows.Forms.ToolStripMenuItem MenuVisualSetting;
        private System.Windows.Forms.ToolStripMenuItem MenuFont;
        private System.Windows.Forms.GroupBox grpTimeSales;
        private Exchange.MyLabel myLabel1;
        public System.Windows.Forms.DataGridView dgvTimenSales;
        private Exchange.MyLabel myLabel3;
        private System.Windows.Forms.MaskedTextBox totime;
        private System.Windows.Forms.MaskedTextBox fromtime;
        private System.Windows.Forms.ToolTip toolTip1;
        private Exchange.MyButton btnDecrease;
        private Exchange.MyButton btnIncrease;

        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox CBLive;
        private System.Windows.Forms.RadioButton RBAll;
        private System.Windows.Forms.RadioButton RBCLose;
        private System.Windows.Forms.RadioButton RBLow;
        private System.Windows.Forms.RadioButton RBHigh;
        private System.Windows.Forms.RadioButton RBOpen;
        private System.Windows.Forms.RadioButton RBAsk;
        private System.Windows.Forms.RadioButton RBBid;
        private System.Windows.Forms.RadioButton RBLTP;
        private Exchange.MyLabel myLabel2;
        private System.Windows.Forms.TextBox fromValueRange;
        private Exchange.MyLabel myLabel4;
        private System.Windows.Forms.TextBox To;
        private System.Windows.Forms.Button btnExcel;
        private Exchange.MyLabel myLabel5;
        private System.Windows.Forms.TextBox toValueRange;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.SaveFileDialog SaveFile;
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.Timer timer_Con;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox picLoading;
    }
}
