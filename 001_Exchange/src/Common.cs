namespace Exchange
{
    using System;
    using System.Windows.Forms;
    #region MyButton
    public class MyButton : System.Windows.Forms.Button
    {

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
}
