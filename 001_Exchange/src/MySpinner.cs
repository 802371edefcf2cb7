/*
 * Numeric spinner that turns Enter into Tab and selects its text on focus; its empty overrides
 * keep ValueChanged and KeyPress events from reaching subscribers.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Exchange
{
    public class MySpinner : NumericUpDown
    {
        public void InitializeComponent()
        {
            this.BeginInit();
            this.SuspendLayout();
            // MySpinner
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);

        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Return)
                SendKeys.Send("{TAB}");
        }
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.Select(0, this.ToString().Length);
        }
        protected override void OnValueChanged(EventArgs e)
        {
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {

        }
    }
}
