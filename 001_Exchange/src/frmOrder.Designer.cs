namespace Exchange
{
    partial class frmOrder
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOrder));
            this.myLabel1 = new MyLabel();
            this.myLabel3 = new MyLabel();
            this.myLabel4 = new MyLabel();
            this.myLabel7 = new MyLabel();
            this.txtRemarks = new MyTextBox();
            this.btnSubmit = new MyButton();
            this.btnClear = new MyButton();
            this.GrpMain = new System.Windows.Forms.GroupBox();
            this.ItemDescription = new MyLabel();
            this.CurrentValue = new MyLabel();
            this.myLabel2 = new MyLabel();
            this.nuRate = new MySpinner();
            this.nuQty = new MySpinner();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.MyContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuColor = new System.Windows.Forms.ToolStripMenuItem();
            this.GrpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuQty)).BeginInit();
            this.MyContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.DbFieldName = null;
            this.myLabel1.DbFieldType = null;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Location = new System.Drawing.Point(45, 25);
            this.myLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(72, 17);
            this.myLabel1.TabIndex = 10;
            this.myLabel1.Text = "Item Code";
            // 
            // myLabel3
            // 
            this.myLabel3.AutoSize = true;
            this.myLabel3.DbFieldName = null;
            this.myLabel3.DbFieldType = null;
            this.myLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel3.ForeColor = System.Drawing.Color.Black;
            this.myLabel3.Location = new System.Drawing.Point(395, 23);
            this.myLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(35, 17);
            this.myLabel3.TabIndex = 12;
            this.myLabel3.Text = "Qty.";
            // 
            // myLabel4
            // 
            this.myLabel4.AutoSize = true;
            this.myLabel4.DbFieldName = null;
            this.myLabel4.DbFieldType = null;
            this.myLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel4.ForeColor = System.Drawing.Color.Black;
            this.myLabel4.Location = new System.Drawing.Point(513, 23);
            this.myLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel4.Name = "myLabel4";
            this.myLabel4.Size = new System.Drawing.Size(36, 17);
            this.myLabel4.TabIndex = 13;
            this.myLabel4.Text = "Rate";
            // 
            // myLabel7
            // 
            this.myLabel7.AutoSize = true;
            this.myLabel7.DbFieldName = null;
            this.myLabel7.DbFieldType = null;
            this.myLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel7.ForeColor = System.Drawing.Color.Black;
            this.myLabel7.Location = new System.Drawing.Point(763, 23);
            this.myLabel7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel7.Name = "myLabel7";
            this.myLabel7.Size = new System.Drawing.Size(61, 17);
            this.myLabel7.TabIndex = 16;
            this.myLabel7.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.allowDecimal = false;
            this.txtRemarks.allowNegitive = false;
            this.txtRemarks.allowSpace = false;
            this.txtRemarks.allupper = false;
            this.txtRemarks.BackColor = System.Drawing.Color.White;
            this.txtRemarks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRemarks.dbFieldName = null;
            this.txtRemarks.dbFieldType = null;
            this.txtRemarks.decimalLength = 2;
            this.txtRemarks.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRemarks.isnumeric = false;
            this.txtRemarks.Location = new System.Drawing.Point(616, 46);
            this.txtRemarks.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtRemarks.MaxLength = 25;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(354, 24);
            this.txtRemarks.TabIndex = 9;
            this.toolTip1.SetToolTip(this.txtRemarks, "Remarks");
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(709, 90);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(117, 30);
            this.btnSubmit.TabIndex = 10;
            this.btnSubmit.Text = "Submit";
            this.toolTip1.SetToolTip(this.btnSubmit, "Submit");
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(835, 90);
            this.btnClear.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(117, 30);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "Clear";
            this.toolTip1.SetToolTip(this.btnClear, "Clear");
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // GrpMain
            // 
            this.GrpMain.Controls.Add(this.ItemDescription);
            this.GrpMain.Controls.Add(this.CurrentValue);
            this.GrpMain.Controls.Add(this.myLabel2);
            this.GrpMain.Controls.Add(this.nuRate);
            this.GrpMain.Controls.Add(this.btnSubmit);
            this.GrpMain.Controls.Add(this.myLabel1);
            this.GrpMain.Controls.Add(this.nuQty);
            this.GrpMain.Controls.Add(this.btnClear);
            this.GrpMain.Controls.Add(this.myLabel4);
            this.GrpMain.Controls.Add(this.txtRemarks);
            this.GrpMain.Controls.Add(this.myLabel7);
            this.GrpMain.Controls.Add(this.myLabel3);
            this.GrpMain.Location = new System.Drawing.Point(3, 6);
            this.GrpMain.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.GrpMain.Name = "GrpMain";
            this.GrpMain.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.GrpMain.Size = new System.Drawing.Size(977, 132);
            this.GrpMain.TabIndex = 0;
            this.GrpMain.TabStop = false;
            // 
            // ItemDescription
            // 
            this.ItemDescription.AutoSize = true;
            this.ItemDescription.DbFieldName = null;
            this.ItemDescription.DbFieldType = null;
            this.ItemDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ItemDescription.ForeColor = System.Drawing.Color.Black;
            this.ItemDescription.Location = new System.Drawing.Point(32, 47);
            this.ItemDescription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ItemDescription.Name = "ItemDescription";
            this.ItemDescription.Size = new System.Drawing.Size(0, 17);
            this.ItemDescription.TabIndex = 19;
            // 
            // CurrentValue
            // 
            this.CurrentValue.AutoSize = true;
            this.CurrentValue.DbFieldName = null;
            this.CurrentValue.DbFieldType = null;
            this.CurrentValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentValue.ForeColor = System.Drawing.Color.Black;
            this.CurrentValue.Location = new System.Drawing.Point(227, 48);
            this.CurrentValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.CurrentValue.Name = "CurrentValue";
            this.CurrentValue.Size = new System.Drawing.Size(0, 17);
            this.CurrentValue.TabIndex = 18;
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.DbFieldName = null;
            this.myLabel2.DbFieldType = null;
            this.myLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(227, 25);
            this.myLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(87, 17);
            this.myLabel2.TabIndex = 17;
            this.myLabel2.Text = "Current Rate";
            // 
            // nuRate
            // 
            this.nuRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nuRate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nuRate.Location = new System.Drawing.Point(475, 44);
            this.nuRate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.nuRate.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.nuRate.Name = "nuRate";
            this.nuRate.Size = new System.Drawing.Size(133, 24);
            this.nuRate.TabIndex = 7;
            this.nuRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nuRate.Scroll += new System.Windows.Forms.ScrollEventHandler(this.nuRate_Scroll);
            this.nuRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nuRate_KeyDown);
            this.nuRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nuRate_KeyPress);
            // 
            // nuQty
            // 
            this.nuQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nuQty.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nuQty.Location = new System.Drawing.Point(372, 44);
            this.nuQty.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.nuQty.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nuQty.Name = "nuQty";
            this.nuQty.Size = new System.Drawing.Size(95, 24);
            this.nuQty.TabIndex = 6;
            this.nuQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nuQty.ThousandsSeparator = true;
            this.nuQty.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // MyContextMenu
            // 
            this.MyContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MyContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuColor});
            this.MyContextMenu.Name = "MyContextMenu";
            this.MyContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.MyContextMenu.Size = new System.Drawing.Size(115, 28);
            this.MyContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MyContextMenu_ItemClicked);
            // 
            // MenuColor
            // 
            this.MenuColor.Name = "MenuColor";
            this.MenuColor.Size = new System.Drawing.Size(114, 24);
            this.MenuColor.Text = "Color";
            // 
            // frmOrder
            // 
            this.AcceptButton = this.btnSubmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.ClientSize = new System.Drawing.Size(983, 156);
            this.ContextMenuStrip = this.MyContextMenu;
            this.Controls.Add(this.GrpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.MaximizeBox = false;
            this.Name = "frmOrder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOrder_FormClosing);
            this.Load += new System.EventHandler(this.frmOrder_Load);
            this.Enter += new System.EventHandler(this.frmOrder_Enter);
            this.GrpMain.ResumeLayout(false);
            this.GrpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuQty)).EndInit();
            this.MyContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public MyLabel myLabel1;
        public MyLabel myLabel3;
        public MyLabel myLabel4;
        public MyLabel myLabel7;
        public MyTextBox txtRemarks;
        public MyButton btnSubmit;
        public MyButton btnClear;
        public System.Windows.Forms.GroupBox GrpMain;
        private System.Windows.Forms.ToolTip toolTip1;
        public MySpinner nuQty;
        public MySpinner nuRate;
        private System.Windows.Forms.ContextMenuStrip MyContextMenu;
        private System.Windows.Forms.ToolStripMenuItem MenuColor;
        public MyLabel CurrentValue;
        public MyLabel myLabel2;
        public MyLabel ItemDescription;
    }
}
