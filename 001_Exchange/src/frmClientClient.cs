using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// The client window (toolbar, and frmDirectOrder when a client code is not valid). A shell
    /// with a title.
    /// </summary>
    public class frmClientClient : Form
    {
        public frmClientClient()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmClientClient
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "frmClientClient";
            this.Text = "Clients";
            this.ResumeLayout(false);
        }
    }
}
