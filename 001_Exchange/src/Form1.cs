using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// A trade report window of frmTradeReports (order-number and exchange layouts). A shell: its
    /// title is the layout key.
    /// </summary>
    public class Form1 : Form
    {
        public Form1(string selectSql, string reportName)
        {
            InitializeComponent();
            Text = reportName;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "Form1";
            this.Text = "Report";
            this.ResumeLayout(false);
        }
    }
}
