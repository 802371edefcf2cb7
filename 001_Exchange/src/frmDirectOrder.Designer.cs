#nullable disable

namespace Exchange
{
    partial class frmDirectOrder
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDirectOrder));
            this.order_cmbClientCode = new MyComboBox();
            this.myLabel8 = new MyLabel();
            this.cmbOrderType = new MyComboBox();
            this.GrpMain = new System.Windows.Forms.GroupBox();
            this.cmbType = new MyComboBox();
            this.cmbItemCode = new MyComboBox();
            this.txtOrderNo = new MyTextBox();
            this.lblClientCode = new MyLabel();
            this.lblOrderNo = new MyLabel();
            this.nuRate = new MySpinner();
            this.btnSubmit = new MyButton();
            this.myLabel1 = new MyLabel();
            this.nuQty = new MySpinner();
            this.btnClear = new MyButton();
            this.myLabel4 = new MyLabel();
            this.myLabel6 = new MyLabel();
            this.myLabel2 = new MyLabel();
            this.txtRemarks = new MyTextBox();
            this.myLabel7 = new MyLabel();
            this.myLabel3 = new MyLabel();
            this.cmbLotType = new MyComboBox();
            this.myLabel5 = new MyLabel();
            this.cmbValidity = new MyComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.GrpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuQty)).BeginInit();
            this.SuspendLayout();
            // 
            // order_cmbClientCode
            // 
            this.order_cmbClientCode.BackColor = System.Drawing.Color.White;
            this.order_cmbClientCode.dbFieldName = null;
            this.order_cmbClientCode.dbFieldType = null;
            this.order_cmbClientCode.DispMem = null;
            this.order_cmbClientCode.FormattingEnabled = true;
            this.order_cmbClientCode.Items.AddRange(new object[] {
            "Direct",
            "Client Code"});
            this.order_cmbClientCode.Location = new System.Drawing.Point(225, 38);
            this.order_cmbClientCode.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.order_cmbClientCode.Name = "order_cmbClientCode";
            this.order_cmbClientCode.Size = new System.Drawing.Size(117, 24);
            this.order_cmbClientCode.TabIndex = 2;
            this.order_cmbClientCode.TableName = null;
            this.toolTip1.SetToolTip(this.order_cmbClientCode, "Client");
            this.order_cmbClientCode.ValMem = null;
            this.order_cmbClientCode.Leave += new System.EventHandler(this.order_cmbClientCode_Leave);
            this.order_cmbClientCode.Validating += new System.ComponentModel.CancelEventHandler(this.order_cmbClientCode_Validating);
            // 
            // myLabel8
            // 
            this.myLabel8.AutoSize = true;
            this.myLabel8.DbFieldName = null;
            this.myLabel8.DbFieldType = null;
            this.myLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel8.ForeColor = System.Drawing.Color.Black;
            this.myLabel8.Location = new System.Drawing.Point(112, 20);
            this.myLabel8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel8.Name = "myLabel8";
            this.myLabel8.Size = new System.Drawing.Size(78, 17);
            this.myLabel8.TabIndex = 19;
            this.myLabel8.Text = "Order Type";
            // 
            // cmbOrderType
            // 
            this.cmbOrderType.BackColor = System.Drawing.Color.White;
            this.cmbOrderType.dbFieldName = null;
            this.cmbOrderType.dbFieldType = null;
            this.cmbOrderType.DispMem = null;
            this.cmbOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderType.FormattingEnabled = true;
            this.cmbOrderType.Items.AddRange(new object[] {
            "PRO",
            "CLIENT"});
            this.cmbOrderType.Location = new System.Drawing.Point(100, 39);
            this.cmbOrderType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbOrderType.Name = "cmbOrderType";
            this.cmbOrderType.Size = new System.Drawing.Size(117, 24);
            this.cmbOrderType.TabIndex = 1;
            this.cmbOrderType.TableName = null;
            this.toolTip1.SetToolTip(this.cmbOrderType, "Order Type");
            this.cmbOrderType.ValMem = null;
            this.cmbOrderType.SelectedIndexChanged += new System.EventHandler(this.cmbOrderType_SelectedIndexChanged);
            // 
            // GrpMain
            // 
            this.GrpMain.Controls.Add(this.cmbType);
            this.GrpMain.Controls.Add(this.cmbItemCode);
            this.GrpMain.Controls.Add(this.order_cmbClientCode);
            this.GrpMain.Controls.Add(this.myLabel8);
            this.GrpMain.Controls.Add(this.cmbOrderType);
            this.GrpMain.Controls.Add(this.txtOrderNo);
            this.GrpMain.Controls.Add(this.lblClientCode);
            this.GrpMain.Controls.Add(this.lblOrderNo);
            this.GrpMain.Controls.Add(this.nuRate);
            this.GrpMain.Controls.Add(this.btnSubmit);
            this.GrpMain.Controls.Add(this.myLabel1);
            this.GrpMain.Controls.Add(this.nuQty);
            this.GrpMain.Controls.Add(this.btnClear);
            this.GrpMain.Controls.Add(this.myLabel4);
            this.GrpMain.Controls.Add(this.myLabel6);
            this.GrpMain.Controls.Add(this.myLabel2);
            this.GrpMain.Controls.Add(this.txtRemarks);
            this.GrpMain.Controls.Add(this.myLabel7);
            this.GrpMain.Controls.Add(this.myLabel3);
            this.GrpMain.Controls.Add(this.cmbLotType);
            this.GrpMain.Controls.Add(this.myLabel5);
            this.GrpMain.Controls.Add(this.cmbValidity);
            this.GrpMain.Location = new System.Drawing.Point(1, 6);
            this.GrpMain.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.GrpMain.Name = "GrpMain";
            this.GrpMain.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.GrpMain.Size = new System.Drawing.Size(977, 132);
            this.GrpMain.TabIndex = 0;
            this.GrpMain.TabStop = false;
            // 
            // cmbType
            // 
            this.cmbType.BackColor = System.Drawing.Color.White;
            this.cmbType.dbFieldName = null;
            this.cmbType.dbFieldType = null;
            this.cmbType.DispMem = null;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
            "BUY",
            "SELL"});
            this.cmbType.Location = new System.Drawing.Point(8, 39);
            this.cmbType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(84, 24);
            this.cmbType.TabIndex = 0;
            this.cmbType.TableName = null;
            this.toolTip1.SetToolTip(this.cmbType, "Client");
            this.cmbType.ValMem = null;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // cmbItemCode
            // 
            this.cmbItemCode.BackColor = System.Drawing.Color.White;
            this.cmbItemCode.dbFieldName = null;
            this.cmbItemCode.dbFieldType = null;
            this.cmbItemCode.DispMem = null;
            this.cmbItemCode.FormattingEnabled = true;
            this.cmbItemCode.Items.AddRange(new object[] {
            "Direct",
            "Client Code"});
            this.cmbItemCode.Location = new System.Drawing.Point(351, 39);
            this.cmbItemCode.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbItemCode.Name = "cmbItemCode";
            this.cmbItemCode.Size = new System.Drawing.Size(149, 24);
            this.cmbItemCode.TabIndex = 3;
            this.cmbItemCode.TableName = null;
            this.toolTip1.SetToolTip(this.cmbItemCode, "Item Code");
            this.cmbItemCode.ValMem = null;
            this.cmbItemCode.SelectedIndexChanged += new System.EventHandler(this.cmbItemCode_SelectedIndexChanged);
            this.cmbItemCode.Leave += new System.EventHandler(this.cmbItemCode_Leave);
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.allowDecimal = false;
            this.txtOrderNo.allowNegitive = false;
            this.txtOrderNo.allowSpace = false;
            this.txtOrderNo.allupper = false;
            this.txtOrderNo.BackColor = System.Drawing.Color.White;
            this.txtOrderNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOrderNo.dbFieldName = null;
            this.txtOrderNo.dbFieldType = null;
            this.txtOrderNo.decimalLength = 2;
            this.txtOrderNo.Enabled = false;
            this.txtOrderNo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOrderNo.isnumeric = false;
            this.txtOrderNo.Location = new System.Drawing.Point(293, 87);
            this.txtOrderNo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(49, 24);
            this.txtOrderNo.TabIndex = 9;
            this.txtOrderNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtOrderNo, "Trade Type");
            this.txtOrderNo.Visible = false;
            // 
            // lblClientCode
            // 
            this.lblClientCode.AutoSize = true;
            this.lblClientCode.DbFieldName = null;
            this.lblClientCode.DbFieldType = null;
            this.lblClientCode.Enabled = false;
            this.lblClientCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientCode.ForeColor = System.Drawing.Color.Black;
            this.lblClientCode.Location = new System.Drawing.Point(253, 20);
            this.lblClientCode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblClientCode.Name = "lblClientCode";
            this.lblClientCode.Size = new System.Drawing.Size(41, 17);
            this.lblClientCode.TabIndex = 22;
            this.lblClientCode.Text = "Client";
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.AutoSize = true;
            this.lblOrderNo.DbFieldName = null;
            this.lblOrderNo.DbFieldType = null;
            this.lblOrderNo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrderNo.ForeColor = System.Drawing.Color.Black;
            this.lblOrderNo.Location = new System.Drawing.Point(292, 68);
            this.lblOrderNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new System.Drawing.Size(60, 17);
            this.lblOrderNo.TabIndex = 17;
            this.lblOrderNo.Text = "Ord. No.";
            this.lblOrderNo.Visible = false;
            // 
            // nuRate
            // 
            this.nuRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nuRate.DecimalPlaces = 4;
            this.nuRate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nuRate.Location = new System.Drawing.Point(697, 41);
            this.nuRate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.nuRate.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.nuRate.Name = "nuRate";
            this.nuRate.Size = new System.Drawing.Size(133, 24);
            this.nuRate.TabIndex = 6;
            this.nuRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nuRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nuRate_KeyDown);
            this.nuRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nuRate_KeyPress);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(725, 85);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(117, 30);
            this.btnSubmit.TabIndex = 10;
            this.btnSubmit.Text = "Submit";
            this.toolTip1.SetToolTip(this.btnSubmit, "Submit");
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.DbFieldName = null;
            this.myLabel1.DbFieldType = null;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Location = new System.Drawing.Point(381, 20);
            this.myLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(72, 17);
            this.myLabel1.TabIndex = 10;
            this.myLabel1.Text = "Item Code";
            // 
            // nuQty
            // 
            this.nuQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nuQty.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nuQty.Location = new System.Drawing.Point(596, 41);
            this.nuQty.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.nuQty.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nuQty.Name = "nuQty";
            this.nuQty.Size = new System.Drawing.Size(95, 24);
            this.nuQty.TabIndex = 5;
            this.nuQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nuQty.ThousandsSeparator = true;
            this.nuQty.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(851, 85);
            this.btnClear.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(117, 30);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "Clear";
            this.toolTip1.SetToolTip(this.btnClear, "Clear");
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // myLabel4
            // 
            this.myLabel4.AutoSize = true;
            this.myLabel4.DbFieldName = null;
            this.myLabel4.DbFieldType = null;
            this.myLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel4.ForeColor = System.Drawing.Color.Black;
            this.myLabel4.Location = new System.Drawing.Point(739, 20);
            this.myLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel4.Name = "myLabel4";
            this.myLabel4.Size = new System.Drawing.Size(36, 17);
            this.myLabel4.TabIndex = 13;
            this.myLabel4.Text = "Rate";
            // 
            // myLabel6
            // 
            this.myLabel6.AutoSize = true;
            this.myLabel6.DbFieldName = null;
            this.myLabel6.DbFieldType = null;
            this.myLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel6.ForeColor = System.Drawing.Color.Black;
            this.myLabel6.Location = new System.Drawing.Point(515, 20);
            this.myLabel6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel6.Name = "myLabel6";
            this.myLabel6.Size = new System.Drawing.Size(63, 17);
            this.myLabel6.TabIndex = 15;
            this.myLabel6.Text = "Lot Type";
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.DbFieldName = null;
            this.myLabel2.DbFieldType = null;
            this.myLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(25, 20);
            this.myLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(39, 17);
            this.myLabel2.TabIndex = 11;
            this.myLabel2.Text = "Type";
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
            this.txtRemarks.Location = new System.Drawing.Point(8, 91);
            this.txtRemarks.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtRemarks.MaxLength = 25;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(206, 24);
            this.txtRemarks.TabIndex = 8;
            this.toolTip1.SetToolTip(this.txtRemarks, "Remarks");
            // 
            // myLabel7
            // 
            this.myLabel7.AutoSize = true;
            this.myLabel7.DbFieldName = null;
            this.myLabel7.DbFieldType = null;
            this.myLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel7.ForeColor = System.Drawing.Color.Black;
            this.myLabel7.Location = new System.Drawing.Point(75, 71);
            this.myLabel7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel7.Name = "myLabel7";
            this.myLabel7.Size = new System.Drawing.Size(61, 17);
            this.myLabel7.TabIndex = 16;
            this.myLabel7.Text = "Remarks";
            // 
            // myLabel3
            // 
            this.myLabel3.AutoSize = true;
            this.myLabel3.DbFieldName = null;
            this.myLabel3.DbFieldType = null;
            this.myLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel3.ForeColor = System.Drawing.Color.Black;
            this.myLabel3.Location = new System.Drawing.Point(620, 20);
            this.myLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(35, 17);
            this.myLabel3.TabIndex = 12;
            this.myLabel3.Text = "Qty.";
            // 
            // cmbLotType
            // 
            this.cmbLotType.BackColor = System.Drawing.Color.White;
            this.cmbLotType.dbFieldName = null;
            this.cmbLotType.dbFieldType = null;
            this.cmbLotType.DispMem = null;
            this.cmbLotType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLotType.FormattingEnabled = true;
            this.cmbLotType.Items.AddRange(new object[] {
            "RL",
            "SL"});
            this.cmbLotType.Location = new System.Drawing.Point(508, 39);
            this.cmbLotType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbLotType.Name = "cmbLotType";
            this.cmbLotType.Size = new System.Drawing.Size(80, 24);
            this.cmbLotType.TabIndex = 4;
            this.cmbLotType.TableName = null;
            this.toolTip1.SetToolTip(this.cmbLotType, "Lot Type");
            this.cmbLotType.ValMem = null;
            // 
            // myLabel5
            // 
            this.myLabel5.AutoSize = true;
            this.myLabel5.DbFieldName = null;
            this.myLabel5.DbFieldType = null;
            this.myLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel5.ForeColor = System.Drawing.Color.Black;
            this.myLabel5.Location = new System.Drawing.Point(847, 20);
            this.myLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel5.Name = "myLabel5";
            this.myLabel5.Size = new System.Drawing.Size(50, 17);
            this.myLabel5.TabIndex = 14;
            this.myLabel5.Text = "Validity";
            // 
            // cmbValidity
            // 
            this.cmbValidity.BackColor = System.Drawing.Color.White;
            this.cmbValidity.dbFieldName = null;
            this.cmbValidity.dbFieldType = null;
            this.cmbValidity.DispMem = null;
            this.cmbValidity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValidity.FormattingEnabled = true;
            this.cmbValidity.Items.AddRange(new object[] {
            "Day"});
            this.cmbValidity.Location = new System.Drawing.Point(837, 41);
            this.cmbValidity.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbValidity.Name = "cmbValidity";
            this.cmbValidity.Size = new System.Drawing.Size(68, 24);
            this.cmbValidity.TabIndex = 7;
            this.cmbValidity.TableName = null;
            this.toolTip1.SetToolTip(this.cmbValidity, "Validity");
            this.cmbValidity.ValMem = null;
            // 
            // frmDirectOrder
            // 
            this.AcceptButton = this.btnSubmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.ClientSize = new System.Drawing.Size(980, 154);
            this.Controls.Add(this.GrpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.MaximizeBox = false;
            this.Name = "frmDirectOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Direct Order";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDirectOrder_FormClosing);
            this.Load += new System.EventHandler(this.frmDirectOrder_Load);
            this.Enter += new System.EventHandler(this.frmDirectOrder_Enter);
            this.GrpMain.ResumeLayout(false);
            this.GrpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuQty)).EndInit();
            this.ResumeLayout(false);
        }

        public MyComboBox order_cmbClientCode;
        private System.Windows.Forms.ToolTip toolTip1;
        public MyLabel myLabel8;
        public MyComboBox cmbOrderType;
        public System.Windows.Forms.GroupBox GrpMain;
        public MyComboBox cmbItemCode;
        public MyTextBox txtOrderNo;
        public MyLabel lblClientCode;
        public MyLabel lblOrderNo;
        public MySpinner nuRate;
        public MyButton btnSubmit;
        public MyLabel myLabel1;
        public MySpinner nuQty;
        public MyButton btnClear;
        public MyLabel myLabel4;
        public MyLabel myLabel6;
        public MyLabel myLabel2;
        public MyTextBox txtRemarks;
        public MyLabel myLabel7;
        public MyLabel myLabel3;
        public MyComboBox cmbLotType;
        public MyLabel myLabel5;
        public MyComboBox cmbValidity;
        public MyComboBox cmbType;
    }
}
