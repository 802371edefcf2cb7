using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// The news window (Monitor menu; MainForm gives it the "News" tab). A shell with a title.
    /// </summary>
    public class frmNews : Form
    {
        public MainForm objMainForm;

        public frmNews()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmNews
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "frmNews";
            this.Text = "News";
            this.ResumeLayout(false);
        }
    }
}
