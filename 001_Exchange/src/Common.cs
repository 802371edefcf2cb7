/*
 * Supplies Windows Forms control subclasses for the program's forms. Pressing Enter on a button,
 * or on a single-line text box, moves focus to the next control by sending a Tab keystroke. The
 * text box filters typed characters according to its flags, and the date box returns its text only
 * once the mask is full. Several controls carry a database field name and type as plain strings
 * that nothing here reads. The classes share no state, and each one acts only on its own instance.
 */
namespace Exchange
{
    using System;
    using System.Windows.Forms;
    #region MyButton
    public class MyButton : System.Windows.Forms.Button
    {

        /// <summary>
        /// The base handler runs first, so KeyUp subscribers still see the key. Return is then
        /// turned into a Tab keystroke, which moves focus along the tab order.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            base.OnKeyUp(kevent);
            if (kevent.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }
    }
    #endregion

    #region MycheckBox
    /// <summary>
    /// Represents a Windows check box.
    /// </summary>
    public class MycheckBox : System.Windows.Forms.CheckBox
    {
        /// <summary>
        /// These are public fields and also back the properties below, so callers may read or write
        /// them either way.
        /// </summary>
        public string _dbFieldName = null;
        public string _dbFieldType = null;

        public string DbFieldType
        {
            get { return _dbFieldType; }
            set { _dbFieldType = value; }
        }
        public string DbFieldName
        {
            get { return _dbFieldName; }
            set { _dbFieldName = value; }
        }
        public MycheckBox()
            : base()
        {

            // The constructor fixes black 8-point Verdana text for every instance. Settings made
            // later by a designer or caller override it.
            this.ForeColor = System.Drawing.Color.Black;
            this.Font = new System.Drawing.Font("Verdana", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ResumeLayout(false);
        }
    }
    #endregion

    #region MyLabel
    public class MyLabel : System.Windows.Forms.Label
    {
        public string _dbFieldName = null;
        public string _dbFieldType = null;

        public string DbFieldType
        {
            get { return _dbFieldType; }
            set { _dbFieldType = value; }
        }
        public string DbFieldName
        {
            get { return _dbFieldName; }
            set { _dbFieldName = value; }
        }
    }
    #endregion

    #region MyTextBox
    /// <summary>
    /// A text box that takes only what its flags allow: digits when isnumeric (with one
    /// decimal point and decimalLength places when allowDecimal, a leading minus when
    /// allowNegitive), no spaces unless allowSpace, upper case when allupper.
    /// </summary>
    public class MyTextBox : System.Windows.Forms.TextBox
    {
        public bool allowDecimal { get; set; }
        public bool allowNegitive { get; set; }
        public bool allowSpace { get; set; }
        /// <summary>
        /// This maps directly onto CharacterCasing, so reading it reflects any casing set
        /// elsewhere. Setting it to false restores Normal casing rather than Lower.
        /// </summary>
        public bool allupper
        {
            get { return CharacterCasing == CharacterCasing.Upper; }
            set { CharacterCasing = value ? CharacterCasing.Upper : CharacterCasing.Normal; }
        }
        public bool isnumeric { get; set; }
        public int decimalLength { get; set; }
        public string dbFieldName { get; set; }
        public string dbFieldType { get; set; }

        /// <summary>
        /// Control characters such as Backspace always pass through; any other rejected character
        /// is dropped by setting Handled. With isnumeric, allowDecimal and decimalLength 2, the
        /// text "12.3" gives length 4 minus dot index 1, which is 3 and not more than 2, so a
        /// fourth digit after the dot is allowed. For "12.34" the result is 3, which is more than
        /// 2, so a further digit is blocked unless some text is selected to overwrite. Digits typed
        /// before the dot are never limited.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            char c = e.KeyChar;
            if (char.IsControl(c))
            {
                return;
            }
            if (c == ' ' && !allowSpace)
            {
                e.Handled = true;
            }
            else if (isnumeric && !char.IsDigit(c))
            {
                bool point = c == '.' && allowDecimal && !Text.Contains(".");
                // A minus is accepted only at caret position 0 and only while the text holds no
                // minus yet.
                bool minus = c == '-' && allowNegitive && SelectionStart == 0 && !Text.Contains("-");
                e.Handled = !(point || minus);
            }
            else if (isnumeric && allowDecimal && Text.Contains(".") && SelectionStart > Text.IndexOf('.')
                && Text.Length - Text.IndexOf('.') > decimalLength && SelectionLength == 0)
            {
                e.Handled = true;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Multiline boxes are skipped so that Enter still inserts a new line.
            if (e.KeyCode == Keys.Return && !Multiline)
            {
                SendKeys.Send("{TAB}");
            }
        }
    }
    #endregion

    #region MyComboBox
    public class MyComboBox : System.Windows.Forms.ComboBox
    {
        public string DispMem { get; set; }
        public string ValMem { get; set; }
        public string TableName { get; set; }
        public string dbFieldName { get; set; }
        public string dbFieldType { get; set; }
    }
    #endregion

    #region MyNewDateTimePicker
    /// <summary>
    /// A date typed as dd/MM/yyyy; Value is the date text, or "" while the date is incomplete.
    /// </summary>
    public class MyNewDateTimePicker : System.Windows.Forms.MaskedTextBox
    {
        public string dbFieldName { get; set; }
        public string dbFieldType { get; set; }

        public MyNewDateTimePicker()
        {
            // Each 0 in the mask demands a digit, so the box holds exactly eight digits with fixed
            // slashes.
            this.Mask = "00/00/0000";
        }

        public string Value
        {
            // This returns "" until all eight digits are typed. The setter writes Text directly,
            // and the mask then shapes the value.
            get { return MaskCompleted ? Text : ""; }
            set { Text = value; }
        }
    }
    #endregion
}

namespace Exchange.MyControls
{
    public class MyRadioButton : System.Windows.Forms.RadioButton
    {
    }
}
