using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// Symbol choice for technical analysis (Monitor menu). A shell with a title.
    /// </summary>
    public class frmSlectTASymbols : Form
    {
        public MainForm objMainForm;

        public frmSlectTASymbols()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmSlectTASymbols
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "frmSlectTASymbols";
            this.Text = "T.A. Symbols";
            this.ResumeLayout(false);
        }
    }
}
