/*
 * Lets the user edit seven order-grid colors and a show-grid flag. Each color lives as a decimal
 * Win32 color integer in the Text of its swatch button, and the button is painted in that color.
 * On Load the swatches come from row 0 of objMainForm.dtOrdersSetting, or from built-in defaults
 * when that table has no rows. OK writes every value back to row 0 and asks objOrders to reapply
 * its layout. Both objMainForm and objOrders must be assigned before the form is shown, because
 * Load and OK dereference them.
 */
using System;
using System.Windows.Forms;

namespace Exchange
{
    public partial class frmOrdersColor : MyForm
    {
        /// <summary>
        /// Its dtOrdersSetting table is both where saved colors are read from and where they are
        /// written to; only row 0 is used.
        /// </summary>
        public MainForm objMainForm;

        public System.Data.DataRow dRowVisualSettings;

        /// <summary>
        /// OK calls LayoutSettings on this form so the saved colors take effect right away.
        /// </summary>
        public frmOrders objOrders;

        /// <summary>
        /// One dialog is shared by all seven swatches, so it opens with whatever color was picked
        /// last rather than the clicked swatch's current color.
        /// </summary>
        ColorDialog objColorDialog = new ColorDialog();

        public frmOrdersColor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes without writing, so any picks or a Reset made since Load are discarded.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each swatch handler works the same way: on OK the picked color becomes its Win32 value
        /// as decimal text, and both back and fore colors are set to it so the number stays
        /// invisible. For example, Color.Red gives 255 and Color.Blue gives 16711680, since red
        /// sits in the low byte and alpha is dropped. On Cancel the swatch keeps its previous
        /// value.
        /// </summary>
        private void btnBuyColor_Click(object sender, EventArgs e)
        {
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnBuyColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(objColorDialog.Color));
                btnBuyColor.BackColor = objColorDialog.Color;
                btnBuyColor.ForeColor = objColorDialog.Color;
            }
        }

        private void btnForeColor_Click(object sender, EventArgs e)
        {
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnForeColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(objColorDialog.Color));
                btnForeColor.BackColor = objColorDialog.Color;
                btnForeColor.ForeColor = objColorDialog.Color;
            }
        }

        private void btnSellColor_Click(object sender, EventArgs e)
        {
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnSellColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(objColorDialog.Color));
                btnSellColor.BackColor = objColorDialog.Color;
                btnSellColor.ForeColor = objColorDialog.Color;
            }
        }

        private void btnCancelColor_Click(object sender, EventArgs e)
        {
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnCancelColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(objColorDialog.Color));
                btnCancelColor.BackColor = objColorDialog.Color;
                btnCancelColor.ForeColor = objColorDialog.Color;
            }
        }

        private void btnHighlighColor_Click(object sender, EventArgs e)
        {
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnHighlightColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(objColorDialog.Color));
                btnHighlightColor.BackColor = objColorDialog.Color;
                btnHighlightColor.ForeColor = objColorDialog.Color;
            }
        }

        private void btnGridColor_Click(object sender, EventArgs e)
        {
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnGridColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(objColorDialog.Color));
                btnGridColor.BackColor = objColorDialog.Color;
                btnGridColor.ForeColor = objColorDialog.Color;
            }
        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnBackColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(objColorDialog.Color));
                btnBackColor.BackColor = objColorDialog.Color;
                btnBackColor.ForeColor = objColorDialog.Color;
            }
        }

        /// <summary>
        /// Parses each swatch's text back to an integer and stores it in row 0. This needs the
        /// table to hold at least one row, and every swatch text must be numeric, which Load, Reset
        /// and the pickers all ensure.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            objMainForm.dtOrdersSetting.Rows[0]["BuyColor"] = Convert.ToInt32(btnBuyColor.Text);
            objMainForm.dtOrdersSetting.Rows[0]["SellColor"] = Convert.ToInt32(btnSellColor.Text);
            objMainForm.dtOrdersSetting.Rows[0]["CancelColor"] = Convert.ToInt32(btnCancelColor.Text);
            objMainForm.dtOrdersSetting.Rows[0]["HighlightColor"] = Convert.ToInt32(btnHighlightColor.Text);
            objMainForm.dtOrdersSetting.Rows[0]["GridColor"] = Convert.ToInt32(btnGridColor.Text);
            objMainForm.dtOrdersSetting.Rows[0]["BackColor"] = Convert.ToInt32(btnBackColor.Text);
            objMainForm.dtOrdersSetting.Rows[0]["ForeColor"] = Convert.ToInt32(btnForeColor.Text);

            // Stored as the exact strings "Yes" or "No"; LayoutSetting checks only for "Yes".
            if (ChkShowGrid.Checked)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ShowGrid"] = "Yes";
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ShowGrid"] = "No";
            }

            // Applies the settings to the orders form before this dialog closes.
            objOrders.LayoutSettings();
            Close();
        }

        /// <summary>
        /// Each color goes through ToWin32 and back through FromWin32, so the swatch shows exactly
        /// the opaque RGB value that OK will save. The check box is left unchanged.
        /// </summary>
        public void DefaultColor()
        {
            btnBuyColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Blue));
            btnBuyColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnBuyColor.Text));
            btnBuyColor.ForeColor = btnBuyColor.BackColor;

            btnSellColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Red));
            btnSellColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnSellColor.Text));
            btnSellColor.ForeColor = btnSellColor.BackColor;

            btnBackColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.White));
            btnBackColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnBackColor.Text));
            btnBackColor.ForeColor = btnBackColor.BackColor;

            btnCancelColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Orange));
            btnCancelColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnCancelColor.Text));
            btnCancelColor.ForeColor = btnCancelColor.BackColor;

            btnHighlightColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Gray));
            btnHighlightColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnHighlightColor.Text));
            btnHighlightColor.ForeColor = btnHighlightColor.BackColor;

            // SystemColors.Control is resolved to its current RGB value here, so the saved value
            // does not follow later theme changes.
            btnGridColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(System.Drawing.SystemColors.Control));
            btnGridColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnGridColor.Text));
            btnGridColor.ForeColor = btnGridColor.BackColor;

            btnForeColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.White));
            btnForeColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnForeColor.Text));
            btnForeColor.ForeColor = btnForeColor.BackColor;
        }

        /// <summary>
        /// With an empty settings table this falls back to the defaults and leaves the check box
        /// unchanged. Otherwise it reads row 0 field by field. Each stored integer becomes the
        /// swatch text and is converted back with FromWin32 to paint it.
        /// </summary>
        public void LayoutSetting()
        {
            if (objMainForm.dtOrdersSetting.Rows.Count == 0)
            {
                DefaultColor();
                return;
            }

            // Any value other than exactly "Yes", including "yes" or a null field whose text is
            // empty, unchecks the box.
            if (objMainForm.dtOrdersSetting.Rows[0]["ShowGrid"].ToString() == "Yes")
            {
                ChkShowGrid.Checked = true;
            }
            else
            {
                ChkShowGrid.Checked = false;
            }

            // If a color field is null, its text is empty and Convert.ToInt32 on the next line
            // throws a FormatException.
            btnBuyColor.Text = objMainForm.dtOrdersSetting.Rows[0]["BuyColor"].ToString();
            btnBuyColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnBuyColor.Text));
            btnBuyColor.ForeColor = btnBuyColor.BackColor;

            btnSellColor.Text = objMainForm.dtOrdersSetting.Rows[0]["SellColor"].ToString();
            btnSellColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnSellColor.Text));
            btnSellColor.ForeColor = btnSellColor.BackColor;

            btnBackColor.Text = objMainForm.dtOrdersSetting.Rows[0]["BackColor"].ToString();
            btnBackColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnBackColor.Text));
            btnBackColor.ForeColor = btnBackColor.BackColor;

            btnCancelColor.Text = objMainForm.dtOrdersSetting.Rows[0]["CancelColor"].ToString();
            btnCancelColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnCancelColor.Text));
            btnCancelColor.ForeColor = btnCancelColor.BackColor;

            btnHighlightColor.Text = objMainForm.dtOrdersSetting.Rows[0]["HighlightColor"].ToString();
            btnHighlightColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnHighlightColor.Text));
            btnHighlightColor.ForeColor = btnHighlightColor.BackColor;

            btnGridColor.Text = objMainForm.dtOrdersSetting.Rows[0]["GridColor"].ToString();
            btnGridColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnGridColor.Text));
            btnGridColor.ForeColor = btnGridColor.BackColor;

            btnForeColor.Text = objMainForm.dtOrdersSetting.Rows[0]["ForeColor"].ToString();
            btnForeColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnForeColor.Text));
            btnForeColor.ForeColor = btnForeColor.BackColor;
        }

        #region "Form Events"

        /// <summary>
        /// Runs when the form first loads, so the swatches reflect the stored settings before the
        /// user sees them.
        /// </summary>
        private void frmOrdersColor_Load(object sender, EventArgs e)
        {
            LayoutSetting();
        }

        /// <summary>
        /// Restores only the default colors in the swatches; nothing is stored until OK is pressed.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            DefaultColor();
        }

        #endregion
    }
}
