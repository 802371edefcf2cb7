using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// Named only as the type of frmExcel.objSelectExcel. A shell with a title.
    /// </summary>
    public class frmSelectExcel : Form
    {
        public frmSelectExcel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmSelectExcel
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "frmSelectExcel";
            this.Text = "Select Excel";
            this.ResumeLayout(false);
        }
    }
}
