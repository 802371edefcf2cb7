/*
 * Lets the user choose four order colors (buy and sell backgrounds and foregrounds) and keeps them
 * per user in the local-machine registry, under a key ending in Program.UserId. Each choice is
 * held as a Win32 color integer in the Text of a swatch button, and that button's back and fore
 * colors are both set to the color, which hides the text. Load fills the swatches from the
 * registry or from defaults, the four click handlers change them through one shared ColorDialog,
 * and OK writes all four back before asking objOrder to reapply its colors. objOrder must be
 * assigned before OK is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Exchange
{
	public class frmOrderColor : System.Windows.Forms.Form
	{
		/// <summary>
		/// One dialog serves all four swatches, so it opens on whichever color was last picked in
		/// any of them.
		/// </summary>
		private ColorDialog objColorDialog = new ColorDialog();
		private MenuSkinner.MenuSkin objColor = new MenuSkinner.MenuSkin();
        /// <summary>
        /// Set by the caller. btnOk_Click calls ApplyColorAndFont on it only after the registry has
        /// been written, so a null here fails after saving.
        /// </summary>
        public frmOrder objOrder;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox2;
        private MyButton btnBuyForeColor;
        private MyLabel myLabel2;
        private MyButton btnSellColor;
        private MyLabel myLabel4;
        private MyLabel myLabel5;
        private MyButton btnBuyColor;
        private MyButton btnCancel;
        private MyButton btnOk;
        private MyButton btnSellForeColor;
        private MyLabel myLabel1;

        public frmOrderColor()
		{
            InitializeComponent();
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
            // Opened writable because SetValue follows. If the key is absent it is created, so OK
            // also works when Load fell back to defaults.
            RegistryKey ObjRegistryKey = Registry.LocalMachine.OpenSubKey(@"software\MelsaTix\Order\Users\" + Program.UserId, true);
            if(ObjRegistryKey==null)
                ObjRegistryKey = Registry.LocalMachine.CreateSubKey(@"software\MelsaTix\Order\Users\" + Program.UserId);

            // Stored as the button text, a decimal string, not as a registry integer. Load parses
            // it back with Convert.ToInt32.
            ObjRegistryKey.SetValue("BuyColor",btnBuyColor.Text.Trim());
            ObjRegistryKey.SetValue("SellColor", btnSellColor.Text.Trim());
            ObjRegistryKey.SetValue("BuyForeColor", btnBuyForeColor.Text.Trim());
            ObjRegistryKey.SetValue("SellForeColor", btnSellForeColor.Text.Trim());
            ObjRegistryKey.Close();

            // Called only after all four values are written and the key is closed.
            objOrder.ApplyColorAndFont();
            
            this.Close();
		}

		/// <summary>
		/// Cancelling the dialog leaves the swatch unchanged. ToWin32 packs red + green×256 +
		/// blue×65536, so pure red becomes "255".
		/// </summary>
		private void btnBuyColor_Click(object sender, System.EventArgs e)
		{
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnBuyColor.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                btnBuyColor.BackColor = objColorDialog.Color;
                btnBuyColor.ForeColor = objColorDialog.Color;                
            }
		}

		private void btnSellColor_Click(object sender, System.EventArgs e)
		{
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnSellColor.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                btnSellColor.BackColor = objColorDialog.Color;
                btnSellColor.ForeColor = objColorDialog.Color;                
            }
		}

		private void btnBuyForeColor_Click(object sender, System.EventArgs e)
		{
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnBuyForeColor.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                btnBuyForeColor.BackColor = objColorDialog.Color;
                btnBuyForeColor.ForeColor = objColorDialog.Color;               
            }
		}

        /// <summary>
        /// Same pattern as the other swatch handlers. ToWin32 drops alpha, so only the RGB part
        /// survives the round trip through the registry.
        /// </summary>
        private void btnSellForeColor_Click(object sender, System.EventArgs e)
        {
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnSellForeColor.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                btnSellForeColor.BackColor = objColorDialog.Color;
                btnSellForeColor.ForeColor = objColorDialog.Color;                
            }
        }

		/// <summary>
		/// There are three cases. With no user key, or a key without BuyColor, the defaults Blue,
		/// Red, White, White are used. Otherwise the four stored strings are used.
		/// </summary>
		private void frmOrderColor_Load(object sender, System.EventArgs e)
		{
            this.Top = 500;
            // Opened read-only, because Load never writes.
            RegistryKey ObjRegistryKey = Registry.LocalMachine.OpenSubKey(@"software\MelsaTix\Order\Users\" + Program.UserId);
            if (ObjRegistryKey == null)
            {
                // The defaults as Win32 integers are Blue 16711680, Red 255 and White 16777215.
                btnBuyColor.Text = ColorTranslator.ToWin32(Color.Blue).ToString();
                btnSellColor.Text=ColorTranslator.ToWin32(Color.Red).ToString();
                btnBuyForeColor.Text=ColorTranslator.ToWin32(Color.White).ToString();
                btnSellForeColor.Text=ColorTranslator.ToWin32(Color.White).ToString();

                // The color is set from the text, not from the Color value, so every branch ends
                // in the same text-to-color step that stored values take.
                btnBuyColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnBuyColor.Text));
                btnBuyColor.ForeColor = btnBuyColor.BackColor;

                btnSellColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnSellColor.Text));
                btnSellColor.ForeColor = btnSellColor.BackColor;

                btnBuyForeColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnBuyForeColor.Text));
                btnBuyForeColor.ForeColor = btnBuyForeColor.BackColor;
                
                btnSellForeColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnSellForeColor.Text));
                btnSellForeColor.ForeColor = btnSellForeColor.BackColor;
            }
            else
            {
                // Only BuyColor is tested. When it exists, the other three are read with
                // GetValue(...).ToString() and must also be present.
                if (ObjRegistryKey.GetValue("BuyColor") == null)
                {
                    btnBuyColor.Text = ColorTranslator.ToWin32(Color.Blue).ToString();
                    btnSellColor.Text = ColorTranslator.ToWin32(Color.Red).ToString();
                    btnBuyForeColor.Text = ColorTranslator.ToWin32(Color.White).ToString();
                    btnSellForeColor.Text = ColorTranslator.ToWin32(Color.White).ToString();

                    btnBuyColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnBuyColor.Text));
                    btnBuyColor.ForeColor = btnBuyColor.BackColor;

                    btnSellColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnSellColor.Text));
                    btnSellColor.ForeColor = btnSellColor.BackColor;

                    btnBuyForeColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnBuyForeColor.Text));
                    btnBuyForeColor.ForeColor = btnBuyForeColor.BackColor;

                    btnSellForeColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnSellForeColor.Text));
                    btnSellForeColor.ForeColor = btnSellForeColor.BackColor;
                }
                else
                {
                    btnBuyColor.Text = ObjRegistryKey.GetValue("BuyColor").ToString();
                    btnSellColor.Text = ObjRegistryKey.GetValue("SellColor").ToString();
                    btnBuyForeColor.Text = ObjRegistryKey.GetValue("BuyForeColor").ToString();
                    btnSellForeColor.Text = ObjRegistryKey.GetValue("SellForeColor").ToString();

                    // Each stored string must be a decimal integer, as btnOk_Click writes it. For
                    // example, FromWin32(255) gives back red.
                    btnBuyColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnBuyColor.Text));
                    btnBuyColor.ForeColor = btnBuyColor.BackColor;

                    btnSellColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnSellColor.Text));
                    btnSellColor.ForeColor = btnSellColor.BackColor;

                    btnBuyForeColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnBuyForeColor.Text));
                    btnBuyForeColor.ForeColor = btnBuyForeColor.BackColor;

                    btnSellForeColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnSellForeColor.Text));
                    btnSellForeColor.ForeColor = btnSellForeColor.BackColor;
                }
                // Closed only in this branch, since the null branch had no key to close.
                ObjRegistryKey.Close();
            }
		}

        /// <summary>
        /// Disposes the designer components only when disposing is true, then defers to the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the swatch buttons with empty text and wires each Click and the form's Load. The
        /// swatches show no color until frmOrderColor_Load runs.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOrderColor));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSellForeColor = new Exchange.MyButton();
            this.myLabel1 = new Exchange.MyLabel();
            this.btnBuyForeColor = new Exchange.MyButton();
            this.myLabel2 = new Exchange.MyLabel();
            this.btnSellColor = new Exchange.MyButton();
            this.myLabel4 = new Exchange.MyLabel();
            this.myLabel5 = new Exchange.MyLabel();
            this.btnBuyColor = new Exchange.MyButton();
            this.btnCancel = new Exchange.MyButton();
            this.btnOk = new Exchange.MyButton();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnSellForeColor);
            this.groupBox2.Controls.Add(this.myLabel1);
            this.groupBox2.Controls.Add(this.btnBuyForeColor);
            this.groupBox2.Controls.Add(this.myLabel2);
            this.groupBox2.Controls.Add(this.btnSellColor);
            this.groupBox2.Controls.Add(this.myLabel4);
            this.groupBox2.Controls.Add(this.myLabel5);
            this.groupBox2.Controls.Add(this.btnBuyColor);
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(3, 2);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(384, 107);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Color";
            // 
            // btnSellForeColor
            // 
            this.btnSellForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSellForeColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSellForeColor.Location = new System.Drawing.Point(303, 62);
            this.btnSellForeColor.Margin = new System.Windows.Forms.Padding(4);
            this.btnSellForeColor.Name = "btnSellForeColor";
            this.btnSellForeColor.Size = new System.Drawing.Size(53, 22);
            this.btnSellForeColor.TabIndex = 25;
            this.btnSellForeColor.UseVisualStyleBackColor = true;
            this.btnSellForeColor.Click += new System.EventHandler(this.btnSellForeColor_Click);
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.DbFieldName = null;
            this.myLabel1.DbFieldType = null;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Location = new System.Drawing.Point(193, 65);
            this.myLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(94, 17);
            this.myLabel1.TabIndex = 24;
            this.myLabel1.Text = "Sell Fore Color";
            // 
            // btnBuyForeColor
            // 
            this.btnBuyForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBuyForeColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuyForeColor.Location = new System.Drawing.Point(132, 62);
            this.btnBuyForeColor.Margin = new System.Windows.Forms.Padding(4);
            this.btnBuyForeColor.Name = "btnBuyForeColor";
            this.btnBuyForeColor.Size = new System.Drawing.Size(53, 22);
            this.btnBuyForeColor.TabIndex = 23;
            this.btnBuyForeColor.UseVisualStyleBackColor = true;
            this.btnBuyForeColor.Click += new System.EventHandler(this.btnBuyForeColor_Click);
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.DbFieldName = null;
            this.myLabel2.DbFieldType = null;
            this.myLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(15, 65);
            this.myLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(99, 17);
            this.myLabel2.TabIndex = 22;
            this.myLabel2.Text = "Buy Fore Color";
            // 
            // btnSellColor
            // 
            this.btnSellColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSellColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSellColor.Location = new System.Drawing.Point(303, 21);
            this.btnSellColor.Margin = new System.Windows.Forms.Padding(4);
            this.btnSellColor.Name = "btnSellColor";
            this.btnSellColor.Size = new System.Drawing.Size(53, 22);
            this.btnSellColor.TabIndex = 17;
            this.btnSellColor.UseVisualStyleBackColor = true;
            this.btnSellColor.Click += new System.EventHandler(this.btnSellColor_Click);
            // 
            // myLabel4
            // 
            this.myLabel4.AutoSize = true;
            this.myLabel4.DbFieldName = null;
            this.myLabel4.DbFieldType = null;
            this.myLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myLabel4.ForeColor = System.Drawing.Color.Black;
            this.myLabel4.Location = new System.Drawing.Point(193, 25);
            this.myLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel4.Name = "myLabel4";
            this.myLabel4.Size = new System.Drawing.Size(27, 17);
            this.myLabel4.TabIndex = 16;
            this.myLabel4.Text = "Sell";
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
            this.myLabel5.Size = new System.Drawing.Size(32, 17);
            this.myLabel5.TabIndex = 15;
            this.myLabel5.Text = "Buy";
            // 
            // btnBuyColor
            // 
            this.btnBuyColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBuyColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuyColor.Location = new System.Drawing.Point(132, 21);
            this.btnBuyColor.Margin = new System.Windows.Forms.Padding(4);
            this.btnBuyColor.Name = "btnBuyColor";
            this.btnBuyColor.Size = new System.Drawing.Size(53, 22);
            this.btnBuyColor.TabIndex = 3;
            this.btnBuyColor.UseVisualStyleBackColor = true;
            this.btnBuyColor.Click += new System.EventHandler(this.btnBuyColor_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.ImageIndex = 2;
            this.btnCancel.Location = new System.Drawing.Point(268, 117);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 30);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.ImageIndex = 2;
            this.btnOk.Location = new System.Drawing.Point(147, 117);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(117, 30);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmOrderColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 166);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmOrderColor";
            this.Text = "Color";
            this.Load += new System.EventHandler(this.frmOrderColor_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
