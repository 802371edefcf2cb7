using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// The calendar window (Monitor menu; MainForm gives it the "Calender" tab). A shell with a
    /// title.
    /// </summary>
    public class frmCalender : Form
    {
        public MainForm objMainForm;

        public frmCalender()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmCalender
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "frmCalender";
            this.Text = "Calender";
            this.ResumeLayout(false);
        }
    }
}
