using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// The Properties window (status bar image, toolbar, menu). A shell with a title.
    /// </summary>
    public class frmProperties : Form
    {
        public frmProperties()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmProperties
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "frmProperties";
            this.Text = "Properties";
            this.ResumeLayout(false);
        }
    }
}
