using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace Exchange
{
    partial class frmVisualSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVisualSettings));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnGridColor = new Exchange.MyButton();
            this.myLabel11 = new Exchange.MyLabel();
            this.btnBackground = new Exchange.MyButton();
            this.myLabel1 = new Exchange.MyLabel();
            this.btnForeColor = new Exchange.MyButton();
            this.lblForeColor = new Exchange.MyLabel();
            this.btnUnchanged = new Exchange.MyButton();
            this.myLabel8 = new Exchange.MyLabel();
            this.btnNormalDownTick = new Exchange.MyButton();
            this.btnNormalUpTick = new Exchange.MyButton();
            this.myLabel6 = new Exchange.MyLabel();
            this.myLabel7 = new Exchange.MyLabel();
            this.btnAlternateRowColor = new Exchange.MyButton();
            this.btnDownForeColor = new Exchange.MyButton();
            this.btnDownBackColor = new Exchange.MyButton();
            this.btnRowColor = new Exchange.MyButton();
            this.btnUpForeColor = new Exchange.MyButton();
            this.btnUpBackColor = new Exchange.MyButton();
            this.myLabel4 = new Exchange.MyLabel();
            this.myLabel5 = new Exchange.MyLabel();
            this.myLabel2 = new Exchange.MyLabel();
            this.myLabel3 = new Exchange.MyLabel();
            this.myLabel9 = new Exchange.MyLabel();
            this.myLabel10 = new Exchange.MyLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkSetAsdflt = new Exchange.MycheckBox();
            this.chkAutoSizeColumn = new Exchange.MycheckBox();
            this.chkAllowSort = new Exchange.MycheckBox();
            this.chkShowGrid = new Exchange.MycheckBox();
            this.btnReset = new Exchange.MyButton();
            this.btnSave = new Exchange.MyButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCancel = new Exchange.MyButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnGridColor);
            this.groupBox3.Controls.Add(this.myLabel11);
            this.groupBox3.Controls.Add(this.btnBackground);
            this.groupBox3.Controls.Add(this.myLabel1);
            this.groupBox3.Controls.Add(this.btnForeColor);
            this.groupBox3.Controls.Add(this.lblForeColor);
            this.groupBox3.Controls.Add(this.btnUnchanged);
            this.groupBox3.Controls.Add(this.myLabel8);
            this.groupBox3.Controls.Add(this.btnNormalDownTick);
            this.groupBox3.Controls.Add(this.btnNormalUpTick);
            this.groupBox3.Controls.Add(this.myLabel6);
            this.groupBox3.Controls.Add(this.myLabel7);
            this.groupBox3.Controls.Add(this.btnAlternateRowColor);
            this.groupBox3.Controls.Add(this.btnDownForeColor);
            this.groupBox3.Controls.Add(this.btnDownBackColor);
            this.groupBox3.Controls.Add(this.btnRowColor);
            this.groupBox3.Controls.Add(this.btnUpForeColor);
            this.groupBox3.Controls.Add(this.btnUpBackColor);
            this.groupBox3.Controls.Add(this.myLabel4);
            this.groupBox3.Controls.Add(this.myLabel5);
            this.groupBox3.Controls.Add(this.myLabel2);
            this.groupBox3.Controls.Add(this.myLabel3);
            this.groupBox3.Controls.Add(this.myLabel9);
            this.groupBox3.Controls.Add(this.myLabel10);
            this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupBox3.ForeColor = System.Drawing.Color.Blue;
            this.groupBox3.Location = new System.Drawing.Point(7, 75);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(304, 195);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Color Settings";
            // 
            // btnGridColor
            // 
            this.btnGridColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnGridColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGridColor.Location = new System.Drawing.Point(105, 124);
            this.btnGridColor.Name = "btnGridColor";
            this.btnGridColor.Size = new System.Drawing.Size(40, 18);
            this.btnGridColor.TabIndex = 25;
            this.toolTip1.SetToolTip(this.btnGridColor, "Click to change");
            this.btnGridColor.UseVisualStyleBackColor = true;
            this.btnGridColor.Click += new System.EventHandler(this.btnGridColor_Click);
            // 
            // myLabel11
            // 
            this.myLabel11.AutoSize = true;
            this.myLabel11.DbFieldName = null;
            this.myLabel11.DbFieldType = null;
            this.myLabel11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel11.ForeColor = System.Drawing.Color.Black;
            this.myLabel11.Location = new System.Drawing.Point(13, 127);
            this.myLabel11.Name = "myLabel11";
            this.myLabel11.Size = new System.Drawing.Size(54, 13);
            this.myLabel11.TabIndex = 26;
            this.myLabel11.Text = "Grid Color";
            // 
            // btnBackground
            // 
            this.btnBackground.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBackground.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackground.Location = new System.Drawing.Point(252, 127);
            this.btnBackground.Name = "btnBackground";
            this.btnBackground.Size = new System.Drawing.Size(40, 18);
            this.btnBackground.TabIndex = 23;
            this.toolTip1.SetToolTip(this.btnBackground, "Click to change");
            this.btnBackground.UseVisualStyleBackColor = true;
            this.btnBackground.Visible = false;
            this.btnBackground.Click += new System.EventHandler(this.btnBackground_Click);
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.DbFieldName = null;
            this.myLabel1.DbFieldType = null;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Location = new System.Drawing.Point(160, 130);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(63, 13);
            this.myLabel1.TabIndex = 24;
            this.myLabel1.Text = "Background";
            this.myLabel1.Visible = false;
            // 
            // btnForeColor
            // 
            this.btnForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnForeColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnForeColor.Location = new System.Drawing.Point(253, 102);
            this.btnForeColor.Name = "btnForeColor";
            this.btnForeColor.Size = new System.Drawing.Size(40, 18);
            this.btnForeColor.TabIndex = 21;
            this.toolTip1.SetToolTip(this.btnForeColor, "Click to change");
            this.btnForeColor.UseVisualStyleBackColor = true;
            this.btnForeColor.Click += new System.EventHandler(this.btnForeColor_Click);
            // 
            // lblForeColor
            // 
            this.lblForeColor.AutoSize = true;
            this.lblForeColor.DbFieldName = null;
            this.lblForeColor.DbFieldType = null;
            this.lblForeColor.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblForeColor.ForeColor = System.Drawing.Color.Black;
            this.lblForeColor.Location = new System.Drawing.Point(149, 105);
            this.lblForeColor.Name = "lblForeColor";
            this.lblForeColor.Size = new System.Drawing.Size(54, 13);
            this.lblForeColor.TabIndex = 22;
            this.lblForeColor.Text = "Exchange";
            // 
            // btnUnchanged
            // 
            this.btnUnchanged.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUnchanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUnchanged.Location = new System.Drawing.Point(105, 102);
            this.btnUnchanged.Name = "btnUnchanged";
            this.btnUnchanged.Size = new System.Drawing.Size(40, 18);
            this.btnUnchanged.TabIndex = 8;
            this.toolTip1.SetToolTip(this.btnUnchanged, "Click to change");
            this.btnUnchanged.UseVisualStyleBackColor = true;
            this.btnUnchanged.Click += new System.EventHandler(this.btnUnchanged_Click);
            // 
            // myLabel8
            // 
            this.myLabel8.AutoSize = true;
            this.myLabel8.DbFieldName = null;
            this.myLabel8.DbFieldType = null;
            this.myLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel8.ForeColor = System.Drawing.Color.Black;
            this.myLabel8.Location = new System.Drawing.Point(13, 105);
            this.myLabel8.Name = "myLabel8";
            this.myLabel8.Size = new System.Drawing.Size(29, 13);
            this.myLabel8.TabIndex = 20;
            this.myLabel8.Text = "Font";
            // 
            // btnNormalDownTick
            // 
            this.btnNormalDownTick.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNormalDownTick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNormalDownTick.Location = new System.Drawing.Point(253, 75);
            this.btnNormalDownTick.Name = "btnNormalDownTick";
            this.btnNormalDownTick.Size = new System.Drawing.Size(40, 18);
            this.btnNormalDownTick.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btnNormalDownTick, "Click to change");
            this.btnNormalDownTick.UseVisualStyleBackColor = true;
            this.btnNormalDownTick.Click += new System.EventHandler(this.btnNormalDownTick_Click);
            // 
            // btnNormalUpTick
            // 
            this.btnNormalUpTick.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNormalUpTick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNormalUpTick.Location = new System.Drawing.Point(105, 75);
            this.btnNormalUpTick.Name = "btnNormalUpTick";
            this.btnNormalUpTick.Size = new System.Drawing.Size(40, 18);
            this.btnNormalUpTick.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnNormalUpTick, "Click to change");
            this.btnNormalUpTick.UseVisualStyleBackColor = true;
            this.btnNormalUpTick.Click += new System.EventHandler(this.btnNormalUpTick_Click);
            // 
            // myLabel6
            // 
            this.myLabel6.AutoSize = true;
            this.myLabel6.DbFieldName = null;
            this.myLabel6.DbFieldType = null;
            this.myLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel6.ForeColor = System.Drawing.Color.Black;
            this.myLabel6.Location = new System.Drawing.Point(149, 78);
            this.myLabel6.Name = "myLabel6";
            this.myLabel6.Size = new System.Drawing.Size(73, 13);
            this.myLabel6.TabIndex = 18;
            this.myLabel6.Text = "Down Interior";
            // 
            // myLabel7
            // 
            this.myLabel7.AutoSize = true;
            this.myLabel7.DbFieldName = null;
            this.myLabel7.DbFieldType = null;
            this.myLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel7.ForeColor = System.Drawing.Color.Black;
            this.myLabel7.Location = new System.Drawing.Point(13, 78);
            this.myLabel7.Name = "myLabel7";
            this.myLabel7.Size = new System.Drawing.Size(59, 13);
            this.myLabel7.TabIndex = 17;
            this.myLabel7.Text = "Up Interior";
            // 
            // btnAlternateRowColor
            // 
            this.btnAlternateRowColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAlternateRowColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlternateRowColor.Location = new System.Drawing.Point(253, 48);
            this.btnAlternateRowColor.Name = "btnAlternateRowColor";
            this.btnAlternateRowColor.Size = new System.Drawing.Size(40, 18);
            this.btnAlternateRowColor.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnAlternateRowColor, "Click to change");
            this.btnAlternateRowColor.UseVisualStyleBackColor = true;
            this.btnAlternateRowColor.Click += new System.EventHandler(this.btnAlternateRowColor_Click);
            // 
            // btnDownForeColor
            // 
            this.btnDownForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDownForeColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDownForeColor.Location = new System.Drawing.Point(253, 21);
            this.btnDownForeColor.Name = "btnDownForeColor";
            this.btnDownForeColor.Size = new System.Drawing.Size(40, 18);
            this.btnDownForeColor.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnDownForeColor, "Click to change");
            this.btnDownForeColor.UseVisualStyleBackColor = true;
            this.btnDownForeColor.Click += new System.EventHandler(this.btnDownForeColor_Click);
            // 
            // btnDownBackColor
            // 
            this.btnDownBackColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDownBackColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDownBackColor.Location = new System.Drawing.Point(253, 154);
            this.btnDownBackColor.Name = "btnDownBackColor";
            this.btnDownBackColor.Size = new System.Drawing.Size(40, 18);
            this.btnDownBackColor.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnDownBackColor, "Click to change");
            this.btnDownBackColor.UseVisualStyleBackColor = true;
            this.btnDownBackColor.Visible = false;
            this.btnDownBackColor.Click += new System.EventHandler(this.btnDownBackColor_Click);
            // 
            // btnRowColor
            // 
            this.btnRowColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRowColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRowColor.Location = new System.Drawing.Point(105, 48);
            this.btnRowColor.Name = "btnRowColor";
            this.btnRowColor.Size = new System.Drawing.Size(40, 18);
            this.btnRowColor.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnRowColor, "Click to change");
            this.btnRowColor.UseVisualStyleBackColor = true;
            this.btnRowColor.Click += new System.EventHandler(this.btnRowColor_Click);
            // 
            // btnUpForeColor
            // 
            this.btnUpForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUpForeColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpForeColor.Location = new System.Drawing.Point(105, 21);
            this.btnUpForeColor.Name = "btnUpForeColor";
            this.btnUpForeColor.Size = new System.Drawing.Size(40, 18);
            this.btnUpForeColor.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnUpForeColor, "Click to change");
            this.btnUpForeColor.UseVisualStyleBackColor = true;
            this.btnUpForeColor.Click += new System.EventHandler(this.btnUpForeColor_Click);
            // 
            // btnUpBackColor
            // 
            this.btnUpBackColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUpBackColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpBackColor.Location = new System.Drawing.Point(105, 154);
            this.btnUpBackColor.Name = "btnUpBackColor";
            this.btnUpBackColor.Size = new System.Drawing.Size(40, 18);
            this.btnUpBackColor.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnUpBackColor, "Click to change");
            this.btnUpBackColor.UseVisualStyleBackColor = true;
            this.btnUpBackColor.Visible = false;
            this.btnUpBackColor.Click += new System.EventHandler(this.btnUpBackColor_Click);
            // 
            // myLabel4
            // 
            this.myLabel4.AutoSize = true;
            this.myLabel4.DbFieldName = null;
            this.myLabel4.DbFieldType = null;
            this.myLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel4.ForeColor = System.Drawing.Color.Black;
            this.myLabel4.Location = new System.Drawing.Point(149, 51);
            this.myLabel4.Name = "myLabel4";
            this.myLabel4.Size = new System.Drawing.Size(51, 13);
            this.myLabel4.TabIndex = 14;
            this.myLabel4.Text = "Odd Row";
            // 
            // myLabel5
            // 
            this.myLabel5.AutoSize = true;
            this.myLabel5.DbFieldName = null;
            this.myLabel5.DbFieldType = null;
            this.myLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel5.ForeColor = System.Drawing.Color.Black;
            this.myLabel5.Location = new System.Drawing.Point(13, 51);
            this.myLabel5.Name = "myLabel5";
            this.myLabel5.Size = new System.Drawing.Size(55, 13);
            this.myLabel5.TabIndex = 13;
            this.myLabel5.Text = "Even Row";
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.DbFieldName = null;
            this.myLabel2.DbFieldType = null;
            this.myLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(149, 24);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(55, 13);
            this.myLabel2.TabIndex = 10;
            this.myLabel2.Text = "Down Tick";
            // 
            // myLabel3
            // 
            this.myLabel3.AutoSize = true;
            this.myLabel3.DbFieldName = null;
            this.myLabel3.DbFieldType = null;
            this.myLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel3.ForeColor = System.Drawing.Color.Black;
            this.myLabel3.Location = new System.Drawing.Point(13, 24);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(41, 13);
            this.myLabel3.TabIndex = 9;
            this.myLabel3.Text = "Up Tick";
            // 
            // myLabel9
            // 
            this.myLabel9.AutoSize = true;
            this.myLabel9.DbFieldName = null;
            this.myLabel9.DbFieldType = null;
            this.myLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel9.ForeColor = System.Drawing.Color.Black;
            this.myLabel9.Location = new System.Drawing.Point(149, 157);
            this.myLabel9.Name = "myLabel9";
            this.myLabel9.Size = new System.Drawing.Size(72, 13);
            this.myLabel9.TabIndex = 6;
            this.myLabel9.Text = "Bounce Down";
            this.myLabel9.Visible = false;
            // 
            // myLabel10
            // 
            this.myLabel10.AutoSize = true;
            this.myLabel10.DbFieldName = null;
            this.myLabel10.DbFieldType = null;
            this.myLabel10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel10.ForeColor = System.Drawing.Color.Black;
            this.myLabel10.Location = new System.Drawing.Point(13, 157);
            this.myLabel10.Name = "myLabel10";
            this.myLabel10.Size = new System.Drawing.Size(58, 13);
            this.myLabel10.TabIndex = 4;
            this.myLabel10.Text = "Bounce Up";
            this.myLabel10.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkSetAsdflt);
            this.groupBox2.Controls.Add(this.chkAutoSizeColumn);
            this.groupBox2.Controls.Add(this.chkAllowSort);
            this.groupBox2.Controls.Add(this.chkShowGrid);
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(7, 275);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(304, 51);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Misc.";
            // 
            // chkSetAsdflt
            // 
            this.chkSetAsdflt.AutoSize = true;
            this.chkSetAsdflt.DbFieldName = null;
            this.chkSetAsdflt.DbFieldType = null;
            this.chkSetAsdflt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkSetAsdflt.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkSetAsdflt.ForeColor = System.Drawing.Color.Black;
            this.chkSetAsdflt.Location = new System.Drawing.Point(149, 19);
            this.chkSetAsdflt.Name = "chkSetAsdflt";
            this.chkSetAsdflt.Size = new System.Drawing.Size(93, 17);
            this.chkSetAsdflt.TabIndex = 3;
            this.chkSetAsdflt.Text = "Set As Default";
            this.toolTip1.SetToolTip(this.chkSetAsdflt, "Set As Default");
            this.chkSetAsdflt.UseVisualStyleBackColor = true;
            // 
            // chkAutoSizeColumn
            // 
            this.chkAutoSizeColumn.AutoSize = true;
            this.chkAutoSizeColumn.DbFieldName = null;
            this.chkAutoSizeColumn.DbFieldType = null;
            this.chkAutoSizeColumn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkAutoSizeColumn.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkAutoSizeColumn.ForeColor = System.Drawing.Color.Black;
            this.chkAutoSizeColumn.Location = new System.Drawing.Point(12, 42);
            this.chkAutoSizeColumn.Name = "chkAutoSizeColumn";
            this.chkAutoSizeColumn.Size = new System.Drawing.Size(109, 17);
            this.chkAutoSizeColumn.TabIndex = 2;
            this.chkAutoSizeColumn.Text = "AutoSize Columns";
            this.toolTip1.SetToolTip(this.chkAutoSizeColumn, "Auto Size Column");
            this.chkAutoSizeColumn.UseVisualStyleBackColor = true;
            this.chkAutoSizeColumn.Visible = false;
            // 
            // chkAllowSort
            // 
            this.chkAllowSort.AutoSize = true;
            this.chkAllowSort.DbFieldName = null;
            this.chkAllowSort.DbFieldType = null;
            this.chkAllowSort.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkAllowSort.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkAllowSort.ForeColor = System.Drawing.Color.Black;
            this.chkAllowSort.Location = new System.Drawing.Point(149, 42);
            this.chkAllowSort.Name = "chkAllowSort";
            this.chkAllowSort.Size = new System.Drawing.Size(72, 17);
            this.chkAllowSort.TabIndex = 1;
            this.chkAllowSort.Text = "Allow Sort";
            this.toolTip1.SetToolTip(this.chkAllowSort, "Allow sorting");
            this.chkAllowSort.UseVisualStyleBackColor = true;
            this.chkAllowSort.Visible = false;
            // 
            // chkShowGrid
            // 
            this.chkShowGrid.AutoSize = true;
            this.chkShowGrid.DbFieldName = null;
            this.chkShowGrid.DbFieldType = null;
            this.chkShowGrid.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkShowGrid.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkShowGrid.ForeColor = System.Drawing.Color.Black;
            this.chkShowGrid.Location = new System.Drawing.Point(13, 19);
            this.chkShowGrid.Name = "chkShowGrid";
            this.chkShowGrid.Size = new System.Drawing.Size(77, 17);
            this.chkShowGrid.TabIndex = 0;
            this.chkShowGrid.Text = "Show Grids";
            this.toolTip1.SetToolTip(this.chkShowGrid, "Allow Gridlines");
            this.chkShowGrid.UseVisualStyleBackColor = true;
            // 
            // btnReset
            // 
            this.btnReset.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReset.ImageIndex = 4;
            this.btnReset.Location = new System.Drawing.Point(19, 342);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 24);
            this.btnReset.TabIndex = 0;
            this.btnReset.Text = "&Reset";
            this.toolTip1.SetToolTip(this.btnReset, "Reset to default");
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.ImageIndex = 2;
            this.btnSave.Location = new System.Drawing.Point(115, 342);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(88, 24);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Apply";
            this.toolTip1.SetToolTip(this.btnSave, "Save & Close");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.ImageIndex = 2;
            this.btnCancel.Location = new System.Drawing.Point(211, 342);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Close";
            this.toolTip1.SetToolTip(this.btnCancel, "Close");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnFont);
            this.groupBox1.Location = new System.Drawing.Point(7, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(304, 61);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Font";
            // 
            // btnFont
            // 
            this.btnFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFont.Location = new System.Drawing.Point(49, 16);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(202, 36);
            this.btnFont.TabIndex = 0;
            this.btnFont.Text = "Set Font";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // frmVisualSettings
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 385);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmVisualSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Color";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVisualSettings_FormClosing);
            this.Load += new System.EventHandler(this.frmVisualSettings_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmVisualSettings_KeyPress);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public MainForm objMainForm;
        public frmWatchList objWatchList;
        private System.Windows.Forms.GroupBox groupBox3;
        private MyButton btnUpBackColor;
        private MyLabel myLabel4;
        private MyLabel myLabel5;
        private MyLabel myLabel2;
        private MyLabel myLabel3;
        private MyLabel myLabel9;
        private MyLabel myLabel10;
        private MyButton btnNormalDownTick;
        private MyButton btnNormalUpTick;
        private MyLabel myLabel6;
        private MyLabel myLabel7;
        private MyButton btnAlternateRowColor;
        private MyButton btnDownForeColor;
        private MyButton btnDownBackColor;
        private MyButton btnRowColor;
        private MyButton btnUpForeColor;
        private System.Windows.Forms.GroupBox groupBox2;
        private MycheckBox chkAllowSort;
        private MycheckBox chkShowGrid;
        private MyButton btnSave;
        private MyButton btnReset;
        private System.Windows.Forms.ColorDialog objColorDialog = new ColorDialog();
        public DataRow dRowVisualSettings;
        public DataTable dtVisualSettings = new DataTable();
        private System.Windows.Forms.ToolTip toolTip1;
        private MyButton btnUnchanged;
        private MyLabel myLabel8;
        private MycheckBox chkAutoSizeColumn;
        private MycheckBox chkSetAsdflt;
        private MyButton btnForeColor;
        private MyLabel lblForeColor;
        private MyButton btnCancel;
        private MyButton btnBackground;
        private MyLabel myLabel1;
        private MyButton btnGridColor;
        private MyLabel myLabel11;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnFont;

    }
}
