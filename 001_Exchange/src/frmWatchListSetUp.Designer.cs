namespace Exchange
{
    partial class frmWatchListSetUp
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWatchListSetUp));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstSymbols = new System.Windows.Forms.CheckedListBox();
            this.lstSymbolsAdd = new System.Windows.Forms.ListBox();
            this.lnkAscending = new System.Windows.Forms.LinkLabel();
            this.btnDelete = new MyButton();
            this.lnkRemoveAll = new System.Windows.Forms.LinkLabel();
            this.btnAdd = new MyButton();
            this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
            this.lblSymbolCount = new MyLabel();
            this.lblCurrent = new MyLabel();
            this.myLabel1 = new MyLabel();
            this.trvExchanges = new System.Windows.Forms.TreeView();
            this.btnSave = new MyButton();
            this.btnClose = new MyButton();
            this.btnUp = new MyButton();
            this.chkColumns = new System.Windows.Forms.CheckedListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lnkSelectAllColumns = new System.Windows.Forms.LinkLabel();
            this.lblTotColumns = new MyLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDown = new MyButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstSymbols);
            this.groupBox1.Controls.Add(this.lstSymbolsAdd);
            this.groupBox1.Controls.Add(this.lnkAscending);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.lnkRemoveAll);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.lnkSelectAll);
            this.groupBox1.Controls.Add(this.lblSymbolCount);
            this.groupBox1.Controls.Add(this.lblCurrent);
            this.groupBox1.Controls.Add(this.myLabel1);
            this.groupBox1.Controls.Add(this.trvExchanges);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(5, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(663, 338);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Symbols";
            // 
            // lstSymbols
            // 
            this.lstSymbols.AllowDrop = true;
            this.lstSymbols.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstSymbols.CheckOnClick = true;
            this.lstSymbols.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lstSymbols.FormattingEnabled = true;
            this.lstSymbols.Location = new System.Drawing.Point(153, 39);
            this.lstSymbols.Name = "lstSymbols";
            this.lstSymbols.Size = new System.Drawing.Size(215, 274);
            this.lstSymbols.TabIndex = 13;
            this.toolTip1.SetToolTip(this.lstSymbols, "Columns");
            this.lstSymbols.SelectedIndexChanged += new System.EventHandler(this.lstSymbols_SelectedIndexChanged);
            this.lstSymbols.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstSymbols_KeyUp);
            // 
            // lstSymbolsAdd
            // 
            this.lstSymbolsAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstSymbolsAdd.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lstSymbolsAdd.FormattingEnabled = true;
            this.lstSymbolsAdd.Location = new System.Drawing.Point(423, 40);
            this.lstSymbolsAdd.Name = "lstSymbolsAdd";
            this.lstSymbolsAdd.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstSymbolsAdd.Size = new System.Drawing.Size(234, 275);
            this.lstSymbolsAdd.TabIndex = 10;
            this.toolTip1.SetToolTip(this.lstSymbolsAdd, "Symbols");
            this.lstSymbolsAdd.SelectedIndexChanged += new System.EventHandler(this.lstSymbolsAdd_SelectedIndexChanged);
            // 
            // lnkAscending
            // 
            this.lnkAscending.AutoSize = true;
            this.lnkAscending.Location = new System.Drawing.Point(569, 320);
            this.lnkAscending.Name = "lnkAscending";
            this.lnkAscending.Size = new System.Drawing.Size(56, 13);
            this.lnkAscending.TabIndex = 9;
            this.lnkAscending.TabStop = true;
            this.lnkAscending.Text = "Ascending";
            this.toolTip1.SetToolTip(this.lnkAscending, "Sort Ascending");
            this.lnkAscending.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAscending_LinkClicked);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDelete.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnDelete.Image = global::Exchange.Properties.Resources.arrow_left_green_48;
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(374, 194);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(43, 26);
            this.btnDelete.TabIndex = 9;
            this.btnDelete.Text = "Del";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnDelete, "Delete Symbols");
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lnkRemoveAll
            // 
            this.lnkRemoveAll.AutoSize = true;
            this.lnkRemoveAll.Location = new System.Drawing.Point(423, 320);
            this.lnkRemoveAll.Name = "lnkRemoveAll";
            this.lnkRemoveAll.Size = new System.Drawing.Size(52, 13);
            this.lnkRemoveAll.TabIndex = 8;
            this.lnkRemoveAll.TabStop = true;
            this.lnkRemoveAll.Text = "Delete All";
            this.toolTip1.SetToolTip(this.lnkRemoveAll, "Delete All Symbols");
            this.lnkRemoveAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRemoveAll_LinkClicked);
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnAdd.Image = global::Exchange.Properties.Resources.arrow_right_green_48;
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAdd.Location = new System.Drawing.Point(374, 162);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(43, 26);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = "Add";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.btnAdd, "Add Symbols");
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lnkSelectAll
            // 
            this.lnkSelectAll.AutoSize = true;
            this.lnkSelectAll.Location = new System.Drawing.Point(328, 320);
            this.lnkSelectAll.Name = "lnkSelectAll";
            this.lnkSelectAll.Size = new System.Drawing.Size(40, 13);
            this.lnkSelectAll.TabIndex = 7;
            this.lnkSelectAll.TabStop = true;
            this.lnkSelectAll.Text = "Add All";
            this.toolTip1.SetToolTip(this.lnkSelectAll, "Add All Symbols");
            this.lnkSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectAll_LinkClicked);
            // 
            // lblSymbolCount
            // 
            this.lblSymbolCount.AutoSize = true;
            this.lblSymbolCount.DbFieldName = null;
            this.lblSymbolCount.DbFieldType = null;
            this.lblSymbolCount.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymbolCount.ForeColor = System.Drawing.Color.Black;
            this.lblSymbolCount.Location = new System.Drawing.Point(475, 21);
            this.lblSymbolCount.Name = "lblSymbolCount";
            this.lblSymbolCount.Size = new System.Drawing.Size(111, 13);
            this.lblSymbolCount.TabIndex = 6;
            this.lblSymbolCount.Text = "                          ";
            // 
            // lblCurrent
            // 
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.DbFieldName = null;
            this.lblCurrent.DbFieldType = null;
            this.lblCurrent.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCurrent.ForeColor = System.Drawing.Color.Black;
            this.lblCurrent.Location = new System.Drawing.Point(422, 24);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(53, 13);
            this.lblCurrent.TabIndex = 5;
            this.lblCurrent.Text = "Symbols :";
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.DbFieldName = null;
            this.myLabel1.DbFieldType = null;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Location = new System.Drawing.Point(7, 20);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(66, 13);
            this.myLabel1.TabIndex = 4;
            this.myLabel1.Text = "Exchanges :";
            // 
            // trvExchanges
            // 
            this.trvExchanges.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.trvExchanges.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.trvExchanges.Location = new System.Drawing.Point(7, 39);
            this.trvExchanges.Name = "trvExchanges";
            this.trvExchanges.Size = new System.Drawing.Size(140, 276);
            this.trvExchanges.TabIndex = 1;
            this.trvExchanges.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvExchanges_NodeMouseClick);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.ImageIndex = 2;
            this.btnSave.Location = new System.Drawing.Point(457, 379);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(88, 24);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&OK";
            this.toolTip1.SetToolTip(this.btnSave, "Save & Close");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.ImageIndex = 4;
            this.btnClose.Location = new System.Drawing.Point(548, 379);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 24);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Cancel";
            this.toolTip1.SetToolTip(this.btnClose, "Close");
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnUp
            // 
            this.btnUp.BackgroundImage = global::Exchange.Properties.Resources.arrow_UP;
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUp.Location = new System.Drawing.Point(602, 344);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(31, 25);
            this.btnUp.TabIndex = 11;
            this.btnUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.btnUp, "Move Up");
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Visible = false;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // chkColumns
            // 
            this.chkColumns.AllowDrop = true;
            this.chkColumns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.chkColumns.CheckOnClick = true;
            this.chkColumns.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkColumns.FormattingEnabled = true;
            this.chkColumns.Location = new System.Drawing.Point(4, 42);
            this.chkColumns.Name = "chkColumns";
            this.chkColumns.Size = new System.Drawing.Size(202, 274);
            this.chkColumns.TabIndex = 12;
            this.toolTip1.SetToolTip(this.chkColumns, "Columns");
            this.chkColumns.DragDrop += new System.Windows.Forms.DragEventHandler(this.chkColumns_DragDrop);
            this.chkColumns.DragEnter += new System.Windows.Forms.DragEventHandler(this.chkColumns_DragEnter);
            this.chkColumns.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chkColumns_MouseDown);
            this.chkColumns.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkColumns_MouseUp);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkColumns);
            this.groupBox2.Controls.Add(this.lnkSelectAllColumns);
            this.groupBox2.Controls.Add(this.lblTotColumns);
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(674, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(210, 338);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Columns";
            // 
            // lnkSelectAllColumns
            // 
            this.lnkSelectAllColumns.AutoSize = true;
            this.lnkSelectAllColumns.Location = new System.Drawing.Point(6, 320);
            this.lnkSelectAllColumns.Name = "lnkSelectAllColumns";
            this.lnkSelectAllColumns.Size = new System.Drawing.Size(50, 13);
            this.lnkSelectAllColumns.TabIndex = 10;
            this.lnkSelectAllColumns.TabStop = true;
            this.lnkSelectAllColumns.Text = "Select All";
            this.toolTip1.SetToolTip(this.lnkSelectAllColumns, "Sort Ascending");
            this.lnkSelectAllColumns.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectAllColumns_LinkClicked);
            // 
            // lblTotColumns
            // 
            this.lblTotColumns.AutoSize = true;
            this.lblTotColumns.DbFieldName = null;
            this.lblTotColumns.DbFieldType = null;
            this.lblTotColumns.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblTotColumns.ForeColor = System.Drawing.Color.Black;
            this.lblTotColumns.Location = new System.Drawing.Point(6, 20);
            this.lblTotColumns.Name = "lblTotColumns";
            this.lblTotColumns.Size = new System.Drawing.Size(81, 13);
            this.lblTotColumns.TabIndex = 6;
            this.lblTotColumns.Text = "Total Columns :";
            // 
            // btnDown
            // 
            this.btnDown.BackgroundImage = global::Exchange.Properties.Resources.arrow_1301;
            this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDown.Location = new System.Drawing.Point(570, 344);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(31, 25);
            this.btnDown.TabIndex = 10;
            this.btnDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.btnDown, "Move Down");
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Visible = false;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // frmWatchListSetUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(895, 421);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWatchListSetUp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Watchlist SetUp";
            this.Load += new System.EventHandler(this.frmWatchListSetUp_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
                
        #endregion
        
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView trvExchanges;
        private MyButton btnSave;
        private MyButton btnClose;
        private System.Windows.Forms.LinkLabel lnkSelectAll;
        private MyButton btnAdd;
        private MyButton btnDelete;
        private System.Windows.Forms.LinkLabel lnkRemoveAll;
        private MyButton btnDown;
        private MyButton btnUp;
        private System.Windows.Forms.LinkLabel lnkAscending;
        private System.Windows.Forms.CheckedListBox chkColumns;
        private System.Windows.Forms.GroupBox groupBox2;
        private MyLabel lblCurrent;
        private MyLabel myLabel1;
        private MyLabel lblSymbolCount;
        private System.Windows.Forms.ToolTip toolTip1;
        private MyLabel lblTotColumns;
        private System.Windows.Forms.LinkLabel lnkSelectAllColumns;
        private System.Windows.Forms.CheckedListBox lstSymbols;
        private System.Windows.Forms.ListBox lstSymbolsAdd;
    }
}
