namespace Exchange
{
    partial class frmTimeAndSalesVisualSettings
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTimeAndSalesVisualSettings));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSellColor = new MyButton();
            this.btnBuyColor = new MyButton();
            this.myLabel3 = new MyLabel();
            this.myLabel1 = new MyLabel();
            this.chkShowGrid = new MycheckBox();
            this.btnGridColor = new MyButton();
            this.myLabel2 = new MyLabel();
            this.btnOddRow = new MyButton();
            this.myLabel4 = new MyLabel();
            this.myLabel5 = new MyLabel();
            this.btnEvenRow = new MyButton();
            this.btnCancel = new MyButton();
            this.btnOk = new MyButton();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnSellColor);
            this.groupBox2.Controls.Add(this.btnBuyColor);
            this.groupBox2.Controls.Add(this.myLabel3);
            this.groupBox2.Controls.Add(this.myLabel1);
            this.groupBox2.Controls.Add(this.chkShowGrid);
            this.groupBox2.Controls.Add(this.btnGridColor);
            this.groupBox2.Controls.Add(this.myLabel2);
            this.groupBox2.Controls.Add(this.btnOddRow);
            this.groupBox2.Controls.Add(this.myLabel4);
            this.groupBox2.Controls.Add(this.myLabel5);
            this.groupBox2.Controls.Add(this.btnEvenRow);
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(1, -2);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(384, 164);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Row Color";
            // 
            // btnSellColor
            // 
            this.btnSellColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSellColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSellColor.Location = new System.Drawing.Point(100, 59);
            this.btnSellColor.Margin = new System.Windows.Forms.Padding(4);
            this.btnSellColor.Name = "btnSellColor";
            this.btnSellColor.Size = new System.Drawing.Size(53, 22);
            this.btnSellColor.TabIndex = 2;
            this.btnSellColor.UseVisualStyleBackColor = true;
            this.btnSellColor.Click += new System.EventHandler(this.btnSellColor_Click);
            // 
            // btnBuyColor
            // 
            this.btnBuyColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBuyColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuyColor.Location = new System.Drawing.Point(279, 59);
            this.btnBuyColor.Margin = new System.Windows.Forms.Padding(4);
            this.btnBuyColor.Name = "btnBuyColor";
            this.btnBuyColor.Size = new System.Drawing.Size(53, 22);
            this.btnBuyColor.TabIndex = 3;
            this.btnBuyColor.UseVisualStyleBackColor = true;
            this.btnBuyColor.Click += new System.EventHandler(this.btnBuyColor_Click);
            // 
            // myLabel3
            // 
            this.myLabel3.AutoSize = true;
            this.myLabel3.DbFieldName = null;
            this.myLabel3.DbFieldType = null;
            this.myLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel3.ForeColor = System.Drawing.Color.Black;
            this.myLabel3.Location = new System.Drawing.Point(15, 63);
            this.myLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(63, 17);
            this.myLabel3.TabIndex = 25;
            this.myLabel3.Text = "Sell Color";
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.DbFieldName = null;
            this.myLabel1.DbFieldType = null;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Location = new System.Drawing.Point(189, 63);
            this.myLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(68, 17);
            this.myLabel1.TabIndex = 24;
            this.myLabel1.Text = "Buy Color";
            // 
            // chkShowGrid
            // 
            this.chkShowGrid.AutoSize = true;
            this.chkShowGrid.DbFieldName = null;
            this.chkShowGrid.DbFieldType = null;
            this.chkShowGrid.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkShowGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowGrid.ForeColor = System.Drawing.Color.Black;
            this.chkShowGrid.Location = new System.Drawing.Point(19, 135);
            this.chkShowGrid.Margin = new System.Windows.Forms.Padding(4);
            this.chkShowGrid.Name = "chkShowGrid";
            this.chkShowGrid.Size = new System.Drawing.Size(89, 21);
            this.chkShowGrid.TabIndex = 5;
            this.chkShowGrid.Text = "Show Grid";
            this.chkShowGrid.UseVisualStyleBackColor = true;
            // 
            // btnGridColor
            // 
            this.btnGridColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnGridColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGridColor.Location = new System.Drawing.Point(100, 97);
            this.btnGridColor.Margin = new System.Windows.Forms.Padding(4);
            this.btnGridColor.Name = "btnGridColor";
            this.btnGridColor.Size = new System.Drawing.Size(53, 22);
            this.btnGridColor.TabIndex = 4;
            this.btnGridColor.UseVisualStyleBackColor = true;
            this.btnGridColor.Click += new System.EventHandler(this.btnGridColor_Click);
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.DbFieldName = null;
            this.myLabel2.DbFieldType = null;
            this.myLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(16, 101);
            this.myLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(68, 17);
            this.myLabel2.TabIndex = 22;
            this.myLabel2.Text = "Grid Color";
            // 
            // btnOddRow
            // 
            this.btnOddRow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOddRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOddRow.Location = new System.Drawing.Point(279, 21);
            this.btnOddRow.Margin = new System.Windows.Forms.Padding(4);
            this.btnOddRow.Name = "btnOddRow";
            this.btnOddRow.Size = new System.Drawing.Size(53, 22);
            this.btnOddRow.TabIndex = 1;
            this.btnOddRow.UseVisualStyleBackColor = true;
            this.btnOddRow.Click += new System.EventHandler(this.btnOddRow_Click);
            // 
            // myLabel4
            // 
            this.myLabel4.AutoSize = true;
            this.myLabel4.DbFieldName = null;
            this.myLabel4.DbFieldType = null;
            this.myLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel4.ForeColor = System.Drawing.Color.Black;
            this.myLabel4.Location = new System.Drawing.Point(189, 25);
            this.myLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel4.Name = "myLabel4";
            this.myLabel4.Size = new System.Drawing.Size(65, 17);
            this.myLabel4.TabIndex = 16;
            this.myLabel4.Text = "Odd Row";
            // 
            // myLabel5
            // 
            this.myLabel5.AutoSize = true;
            this.myLabel5.DbFieldName = null;
            this.myLabel5.DbFieldType = null;
            this.myLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel5.ForeColor = System.Drawing.Color.Black;
            this.myLabel5.Location = new System.Drawing.Point(15, 25);
            this.myLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel5.Name = "myLabel5";
            this.myLabel5.Size = new System.Drawing.Size(70, 17);
            this.myLabel5.TabIndex = 15;
            this.myLabel5.Text = "Even Row";
            // 
            // btnEvenRow
            // 
            this.btnEvenRow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEvenRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEvenRow.Location = new System.Drawing.Point(100, 21);
            this.btnEvenRow.Margin = new System.Windows.Forms.Padding(4);
            this.btnEvenRow.Name = "btnEvenRow";
            this.btnEvenRow.Size = new System.Drawing.Size(53, 22);
            this.btnEvenRow.TabIndex = 0;
            this.btnEvenRow.UseVisualStyleBackColor = true;
            this.btnEvenRow.Click += new System.EventHandler(this.btnEvenRow_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.ImageIndex = 2;
            this.btnCancel.Location = new System.Drawing.Point(267, 185);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.ImageIndex = 2;
            this.btnOk.Location = new System.Drawing.Point(145, 185);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(117, 30);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmTimeAndSalesVisualSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.ClientSize = new System.Drawing.Size(387, 225);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.Name = "frmTimeAndSalesVisualSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Color";
            this.Load += new System.EventHandler(this.frmTimeAndSalesVisualSettings_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private MyButton btnEvenRow;
        private MyLabel myLabel4;
        private MyLabel myLabel5;
        private MyButton btnOddRow;
        private MyButton btnCancel;
        private MyButton btnOk;
        private MyLabel myLabel2;
        private MyButton btnGridColor;
        private MycheckBox chkShowGrid;
        private MyLabel myLabel3;
        private MyLabel myLabel1;
        private MyButton btnSellColor;
        private MyButton btnBuyColor;
    }
}
