/*
 * Lets the user choose the time-and-sales row, grid, buy and sell colors and a show-grid flag,
 * stored per user under a HKEY_LOCAL_MACHINE registry key built from Program.UserId. Load copies
 * the stored values into the five color buttons, or uses ResetColor's defaults when the key does
 * not exist. Each button keeps its color as a Win32 color integer in its Text and paints itself
 * with that color. The color handlers share one ColorDialog and change only their button. OK
 * writes every button's Text and the flag to the registry, then asks the forms held in
 * objTimeSales and objQueueTrack to reapply their colors.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace Exchange
{
    public partial class frmTimeAndSalesVisualSettings : MyForm
    {       
        #region CLASS-LEVEL-DECLARATIONS
        /// <summary>
        /// The caller sets these before showing the form. When one is non-null, OK calls its
        /// ApplyColorAndFont after saving. A null field is skipped.
        /// </summary>
        public frmTimeSales objTimeSales;
        public frmQueueTrack objQueueTrack;
        /// <summary>
        /// Registry handle shared by Load, OK and Cancel. It is null after Load when no stored
        /// colors exist, and OK then creates the key.
        /// </summary>
        private RegistryKey KeyColor;
        /// <summary>
        /// All five color buttons reuse this one dialog, so its Color still holds the last pick
        /// when the next button opens it.
        /// </summary>
        private ColorDialog objColorDialog = new ColorDialog();
        #endregion

        #region NEW METHOD
        public frmTimeAndSalesVisualSettings()
        {
            InitializeComponent();
        }
        #endregion

        #region FORM-EVENTS
        private void frmTimeAndSalesVisualSettings_Load(object sender, EventArgs e)
        {
            // Opening the key here only tests whether it exists. A missing key means nothing has
            // been saved yet, so the defaults are shown instead.
            KeyColor = Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\TimeandSales\\Users\\" + Program.UserId + "\\Color", true);

            if (KeyColor == null)
            {
                ResetColor();
                return;
            }
            else
            {
                // The test handle is closed and replaced by the one CreateSubKey returns for the
                // existing key. That handle stays open until OK or Cancel closes it.
                KeyColor.Close();
                KeyColor = Registry.LocalMachine.CreateSubKey("software\\MelsaTix\\TimeandSales\\Users\\" + Program.UserId + "\\Color");
            }

            // Values are strings of Win32 color integers, such as "255" for red. The text is kept
            // on the button so OK can write it back unchanged.
            btnEvenRow.Text = KeyColor.GetValue("EvenRowColor").ToString();
            btnOddRow.Text = KeyColor.GetValue("OddRowColor").ToString();
            btnGridColor.Text = KeyColor.GetValue("GridColor").ToString();
            btnBuyColor.Text = KeyColor.GetValue("BuyColor").ToString();
            btnSellColor.Text = KeyColor.GetValue("SellColor").ToString();

            // Any stored value other than exactly "Yes" leaves the grid unchecked.
            if (KeyColor.GetValue("ShowGrid").ToString() =="Yes")
            {
                chkShowGrid.Checked = true;
            }
            else
            {
                chkShowGrid.Checked = false;
            }

            // Setting ForeColor equal to BackColor hides the numeric text, so each button shows
            // only a color swatch.
            btnEvenRow.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnEvenRow.Text));
            btnEvenRow.ForeColor = btnEvenRow.BackColor;

            btnOddRow.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnOddRow.Text));
            btnOddRow.ForeColor = btnOddRow.BackColor;

            btnGridColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnGridColor.Text));
            btnGridColor.ForeColor = btnGridColor.BackColor;

            btnBuyColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnBuyColor.Text));
            btnBuyColor.ForeColor = btnBuyColor.BackColor;

            btnSellColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnSellColor.Text));
            btnSellColor.ForeColor = btnSellColor.BackColor;
        }

        #endregion

        #region BUTTON CLICK EVENTS

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // KeyColor is null here when Load took the default path, which is why the close is
            // null-conditional. Nothing is written on cancel.
            KeyColor?.Close();
            Close();
        }

        /// <summary>
        /// Fills the buttons with built-in defaults without touching the registry; they are saved
        /// only if the user presses OK. ToWin32 puts red in the low byte, green in the next and
        /// blue above it, so Red gives 255 and Blue gives 16711680.
        /// </summary>
        private void ResetColor()
        {
            btnEvenRow.Text = System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.White).ToString();
            btnOddRow.Text = System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.WhiteSmoke).ToString();
            btnGridColor.Text = System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Black).ToString();
            btnBuyColor.Text = System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Blue).ToString();
            btnSellColor.Text = System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Red).ToString();

            // The color is read back from the text so default and loaded values paint the button
            // the same way.
            btnEvenRow.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnEvenRow.Text));
            btnEvenRow.ForeColor = btnEvenRow.BackColor;

            btnOddRow.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnOddRow.Text));
            btnOddRow.ForeColor = btnOddRow.BackColor;

            btnGridColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnGridColor.Text));
            btnGridColor.ForeColor = btnGridColor.BackColor;

            btnBuyColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnBuyColor.Text));
            btnBuyColor.ForeColor = btnBuyColor.BackColor;

            btnSellColor.BackColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(btnSellColor.Text));
            btnSellColor.ForeColor = btnSellColor.BackColor;

            chkShowGrid.Checked = false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Null means Load found no key, so the key is created now, on the first save.
            if (KeyColor == null)
            {
                KeyColor = Registry.LocalMachine.CreateSubKey("software\\MelsaTix\\TimeandSales\\Users\\" + Program.UserId + "\\Color");
            }

            // Text, not BackColor, is what gets saved, so any code that changes a color must also
            // update the button's Text, as the click handlers do.
            KeyColor.SetValue("EvenRowColor", btnEvenRow.Text.Trim());
            KeyColor.SetValue("OddRowColor", btnOddRow.Text.Trim());
            KeyColor.SetValue("GridColor", btnGridColor.Text.Trim());
            KeyColor.SetValue("BuyColor", btnBuyColor.Text.Trim());
            KeyColor.SetValue("SellColor", btnSellColor.Text.Trim());

            if (chkShowGrid.Checked)
            {
                KeyColor.SetValue("ShowGrid", "Yes");
            }
            else
            {
                KeyColor.SetValue("ShowGrid", "No");
            }
            // The key is closed before the other forms are told to reapply their colors.
            KeyColor.Close();

            if (objTimeSales != null)
            {
                objTimeSales.ApplyColorAndFont();
            }

            if (objQueueTrack != null)
            {
                objQueueTrack.ApplyColorAndFont();
            }
                
            Close();
        }

        private void btnEvenRow_Click(object sender, EventArgs e)
        {
            // If the dialog is cancelled, the button keeps its previous color and text.
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnEvenRow.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(objColorDialog.Color));
                btnEvenRow.BackColor = objColorDialog.Color;
                btnEvenRow.ForeColor = objColorDialog.Color;
            }
        }

        private void btnOddRow_Click(object sender, EventArgs e)
        {
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnOddRow.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(objColorDialog.Color));
                btnOddRow.BackColor = objColorDialog.Color;
                btnOddRow.ForeColor = objColorDialog.Color;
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

        private void btnBuyColor_Click(object sender, EventArgs e)
        {
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnBuyColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(objColorDialog.Color));
                btnBuyColor.BackColor = objColorDialog.Color;
                btnBuyColor.ForeColor = objColorDialog.Color;
            }
        }

        /// <summary>
        /// Same pattern as the other color buttons. Only the Text reaches the registry, and only
        /// when OK is pressed.
        /// </summary>
        private void btnSellColor_Click(object sender, EventArgs e)
        {
            if (objColorDialog.ShowDialog() == DialogResult.OK)
            {
                btnSellColor.Text = Convert.ToString(System.Drawing.ColorTranslator.ToWin32(objColorDialog.Color));
                btnSellColor.BackColor = objColorDialog.Color;
                btnSellColor.ForeColor = objColorDialog.Color;
            }
        }
        #endregion
    }
}
