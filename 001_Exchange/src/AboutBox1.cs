/*
 * Shows a fixed-size About dialog whose label, centred and filling the form, gives the program
 * name and, on a second line, this assembly's version.
 */
using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// Help › About: the program's name and version.
    /// </summary>
    public class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();
            lblAbout.Text = Program.SoftwareName + "\r\nVersion " + typeof(AboutBox1).Assembly.GetName().Version;
        }

        private void InitializeComponent()
        {
            this.lblAbout = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAbout
            // 
            this.lblAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AboutBox1
            // 
            this.ClientSize = new System.Drawing.Size(300, 120);
            this.Controls.Add(this.lblAbout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.Text = "About";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblAbout;
    }
}
