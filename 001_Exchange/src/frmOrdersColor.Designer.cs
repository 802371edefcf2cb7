namespace Exchange
{
    partial class frmOrdersColor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOrdersColor));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnForeColor = new Exchange.MyButton();
            this.myLabel1 = new Exchange.MyLabel();
            this.btnBackColor = new Exchange.MyButton();
            this.btnHighlightColor = new Exchange.MyButton();
            this.btnSellColor = new Exchange.MyButton();
            this.btnGridColor = new Exchange.MyButton();
            this.btnCancelColor = new Exchange.MyButton();
            this.btnBuyColor = new Exchange.MyButton();
            this.myLabel4 = new Exchange.MyLabel();
            this.myLabel5 = new Exchange.MyLabel();
            this.myLabel2 = new Exchange.MyLabel();
            this.myLabel3 = new Exchange.MyLabel();
            this.myLabel9 = new Exchange.MyLabel();
            this.myLabel10 = new Exchange.MyLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ChkShowGrid = new Exchange.MycheckBox();
            this.btnCancel = new Exchange.MyButton();
            this.btnReset = new Exchange.MyButton();
            this.btnSave = new Exchange.MyButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnForeColor);
            this.groupBox3.Controls.Add(this.myLabel1);
            this.groupBox3.Controls.Add(this.btnBackColor);
            this.groupBox3.Controls.Add(this.btnHighlightColor);
            this.groupBox3.Controls.Add(this.btnSellColor);
            this.groupBox3.Controls.Add(this.btnGridColor);
            this.groupBox3.Controls.Add(this.btnCancelColor);
            this.groupBox3.Controls.Add(this.btnBuyColor);
            this.groupBox3.Controls.Add(this.myLabel4);
            this.groupBox3.Controls.Add(this.myLabel5);
            this.groupBox3.Controls.Add(this.myLabel2);
            this.groupBox3.Controls.Add(this.myLabel3);
            this.groupBox3.Controls.Add(this.myLabel9);
            this.groupBox3.Controls.Add(this.myLabel10);
            this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupBox3.ForeColor = System.Drawing.Color.Blue;
            this.groupBox3.Location = new System.Drawing.Point(7, 2);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox3.Size = new System.Drawing.Size(405, 240);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Color Settings";
            // 
            // btnForeColor
            // 
            this.btnForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnForeColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnForeColor.Location = new System.Drawing.Point(140, 126);
            this.btnForeColor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnForeColor.Name = "btnForeColor";
            this.btnForeColor.Size = new System.Drawing.Size(53, 22);
            this.btnForeColor.TabIndex = 16;
            this.toolTip1.SetToolTip(this.btnForeColor, "Grid Color");
            this.btnForeColor.UseVisualStyleBackColor = true;
            this.btnForeColor.Click += new System.EventHandler(this.btnForeColor_Click);
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.DbFieldName = null;
            this.myLabel1.DbFieldType = null;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Location = new System.Drawing.Point(17, 126);
            this.myLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(71, 17);
            this.myLabel1.TabIndex = 15;
            this.myLabel1.Text = "Fore Color";
            this.toolTip1.SetToolTip(this.myLabel1, "Fore Color");
            // 
            // btnBackColor
            // 
            this.btnBackColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBackColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackColor.Location = new System.Drawing.Point(337, 59);
            this.btnBackColor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(53, 22);
            this.btnBackColor.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnBackColor, "Back Color");
            this.btnBackColor.UseVisualStyleBackColor = true;
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // btnHighlightColor
            // 
            this.btnHighlightColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnHighlightColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHighlightColor.Location = new System.Drawing.Point(337, 92);
            this.btnHighlightColor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnHighlightColor.Name = "btnHighlightColor";
            this.btnHighlightColor.Size = new System.Drawing.Size(53, 22);
            this.btnHighlightColor.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnHighlightColor, "Highlight Color");
            this.btnHighlightColor.UseVisualStyleBackColor = true;
            this.btnHighlightColor.Click += new System.EventHandler(this.btnHighlighColor_Click);
            // 
            // btnSellColor
            // 
            this.btnSellColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSellColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSellColor.Location = new System.Drawing.Point(337, 26);
            this.btnSellColor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnSellColor.Name = "btnSellColor";
            this.btnSellColor.Size = new System.Drawing.Size(53, 22);
            this.btnSellColor.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnSellColor, "Sell Color");
            this.btnSellColor.UseVisualStyleBackColor = true;
            this.btnSellColor.Click += new System.EventHandler(this.btnSellColor_Click);
            // 
            // btnGridColor
            // 
            this.btnGridColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnGridColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGridColor.Location = new System.Drawing.Point(140, 92);
            this.btnGridColor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnGridColor.Name = "btnGridColor";
            this.btnGridColor.Size = new System.Drawing.Size(53, 22);
            this.btnGridColor.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnGridColor, "Grid Color");
            this.btnGridColor.UseVisualStyleBackColor = true;
            this.btnGridColor.Click += new System.EventHandler(this.btnGridColor_Click);
            // 
            // btnCancelColor
            // 
            this.btnCancelColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancelColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelColor.Location = new System.Drawing.Point(140, 59);
            this.btnCancelColor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancelColor.Name = "btnCancelColor";
            this.btnCancelColor.Size = new System.Drawing.Size(53, 22);
            this.btnCancelColor.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnCancelColor, "Cancel Color");
            this.btnCancelColor.UseVisualStyleBackColor = true;
            this.btnCancelColor.Click += new System.EventHandler(this.btnCancelColor_Click);
            // 
            // btnBuyColor
            // 
            this.btnBuyColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBuyColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuyColor.Location = new System.Drawing.Point(140, 26);
            this.btnBuyColor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnBuyColor.Name = "btnBuyColor";
            this.btnBuyColor.Size = new System.Drawing.Size(53, 22);
            this.btnBuyColor.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnBuyColor, "Buy Color");
            this.btnBuyColor.UseVisualStyleBackColor = true;
            this.btnBuyColor.Click += new System.EventHandler(this.btnBuyColor_Click);
            // 
            // myLabel4
            // 
            this.myLabel4.AutoSize = true;
            this.myLabel4.DbFieldName = null;
            this.myLabel4.DbFieldType = null;
            this.myLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel4.ForeColor = System.Drawing.Color.Black;
            this.myLabel4.Location = new System.Drawing.Point(199, 63);
            this.myLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel4.Name = "myLabel4";
            this.myLabel4.Size = new System.Drawing.Size(73, 17);
            this.myLabel4.TabIndex = 14;
            this.myLabel4.Text = "Back Color";
            // 
            // myLabel5
            // 
            this.myLabel5.AutoSize = true;
            this.myLabel5.DbFieldName = null;
            this.myLabel5.DbFieldType = null;
            this.myLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel5.ForeColor = System.Drawing.Color.Black;
            this.myLabel5.Location = new System.Drawing.Point(17, 96);
            this.myLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel5.Name = "myLabel5";
            this.myLabel5.Size = new System.Drawing.Size(68, 17);
            this.myLabel5.TabIndex = 13;
            this.myLabel5.Text = "Grid Color";
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.DbFieldName = null;
            this.myLabel2.DbFieldType = null;
            this.myLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(199, 96);
            this.myLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(96, 17);
            this.myLabel2.TabIndex = 10;
            this.myLabel2.Text = "Highlight Color";
            // 
            // myLabel3
            // 
            this.myLabel3.AutoSize = true;
            this.myLabel3.DbFieldName = null;
            this.myLabel3.DbFieldType = null;
            this.myLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel3.ForeColor = System.Drawing.Color.Black;
            this.myLabel3.Location = new System.Drawing.Point(17, 63);
            this.myLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(84, 17);
            this.myLabel3.TabIndex = 9;
            this.myLabel3.Text = "Cancel Color";
            // 
            // myLabel9
            // 
            this.myLabel9.AutoSize = true;
            this.myLabel9.DbFieldName = null;
            this.myLabel9.DbFieldType = null;
            this.myLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel9.ForeColor = System.Drawing.Color.Black;
            this.myLabel9.Location = new System.Drawing.Point(199, 30);
            this.myLabel9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel9.Name = "myLabel9";
            this.myLabel9.Size = new System.Drawing.Size(63, 17);
            this.myLabel9.TabIndex = 6;
            this.myLabel9.Text = "Sell Color";
            // 
            // myLabel10
            // 
            this.myLabel10.AutoSize = true;
            this.myLabel10.DbFieldName = null;
            this.myLabel10.DbFieldType = null;
            this.myLabel10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel10.ForeColor = System.Drawing.Color.Black;
            this.myLabel10.Location = new System.Drawing.Point(17, 30);
            this.myLabel10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel10.Name = "myLabel10";
            this.myLabel10.Size = new System.Drawing.Size(68, 17);
            this.myLabel10.TabIndex = 4;
            this.myLabel10.Text = "Buy Color";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ChkShowGrid);
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(7, 250);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox2.Size = new System.Drawing.Size(405, 91);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Misc.";
            // 
            // ChkShowGrid
            // 
            this.ChkShowGrid.AutoSize = true;
            this.ChkShowGrid.DbFieldName = null;
            this.ChkShowGrid.DbFieldType = null;
            this.ChkShowGrid.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ChkShowGrid.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ChkShowGrid.ForeColor = System.Drawing.Color.Black;
            this.ChkShowGrid.Location = new System.Drawing.Point(17, 23);
            this.ChkShowGrid.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ChkShowGrid.Name = "ChkShowGrid";
            this.ChkShowGrid.Size = new System.Drawing.Size(95, 21);
            this.ChkShowGrid.TabIndex = 0;
            this.ChkShowGrid.Text = "Show Grids";
            this.toolTip1.SetToolTip(this.ChkShowGrid, "Show Gridlines");
            this.ChkShowGrid.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.ImageIndex = 2;
            this.btnCancel.Location = new System.Drawing.Point(280, 361);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.toolTip1.SetToolTip(this.btnCancel, "Close");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnReset
            // 
            this.btnReset.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReset.ImageIndex = 4;
            this.btnReset.Location = new System.Drawing.Point(24, 361);
            this.btnReset.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(117, 30);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "&Reset";
            this.toolTip1.SetToolTip(this.btnReset, "Reset");
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.ImageIndex = 2;
            this.btnSave.Location = new System.Drawing.Point(152, 361);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(117, 30);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&OK";
            this.toolTip1.SetToolTip(this.btnSave, "Save");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmOrdersColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.ClientSize = new System.Drawing.Size(428, 420);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.MaximizeBox = false;
            this.Name = "frmOrdersColor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Color";
            this.Load += new System.EventHandler(this.frmOrdersColor_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private MyButton btnBackColor;
        private MyButton btnHighlightColor;
        private MyButton btnSellColor;
        private MyButton btnGridColor;
        private MyButton btnCancelColor;
        private MyButton btnBuyColor;
        private MyLabel myLabel4;
        private MyLabel myLabel5;
        private MyLabel myLabel2;
        private MyLabel myLabel3;
        private MyLabel myLabel9;
        private MyLabel myLabel10;
        private System.Windows.Forms.GroupBox groupBox2;
        private MycheckBox ChkShowGrid;
        private MyButton btnCancel;
        private MyButton btnReset;
        private MyButton btnSave;
        private System.Windows.Forms.ToolTip toolTip1;
        private MyButton btnForeColor;
        private MyLabel myLabel1;
    }
}
