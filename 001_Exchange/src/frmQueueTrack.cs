using System;
using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// The queue-track window of one symbol (watch list menu and MainForm). A shell: it shows the
    /// symbol in its title.
    /// </summary>
    public class frmQueueTrack : Form
    {
        public string ItemName;
        public int ItemId;
        public MainForm objMainForm;

        public frmQueueTrack()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when the window is reused for another symbol.
        /// </summary>
        public void ChangeItemValuesInQueueTrack()
        {
            Text = "Queue Track " + ItemName;
        }

        /// <summary>
        /// Called by frmTimeAndSalesVisualSettings after it saves; the shell has nothing to colour.
        /// </summary>
        public void ApplyColorAndFont()
        {
        }

        private void frmQueueTrack_Load(object sender, EventArgs e)
        {
            ChangeItemValuesInQueueTrack();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmQueueTrack
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "frmQueueTrack";
            this.Text = "Queue Track";
            this.Load += new System.EventHandler(this.frmQueueTrack_Load);
            this.ResumeLayout(false);
        }
    }
}
