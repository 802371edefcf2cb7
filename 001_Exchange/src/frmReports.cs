using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// A trade report window of frmTradeReports (summary, group and symbol layouts). A shell: its
    /// title is the layout key.
    /// </summary>
    public class frmReports : Form
    {
        public frmReports(string selectSql, string reportName)
        {
            InitializeComponent();
            Text = reportName;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmReports
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "frmReports";
            this.Text = "Report";
            this.ResumeLayout(false);
        }
    }
}
