/*
 * Computes the classic floor pivot levels from HighVal, LowVal and CloseVal, which the caller must
 * set before the form loads, and shows them in seven labels from R3 down to S3.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// Pivot levels of one symbol (F5 in the watch list), from the close, high and low that the
    /// watch list passes in: classic floor pivots.
    /// </summary>
    public class frmPivotPoint : Form
    {
        public MainForm objMainForm;
        public frmWatchList objWatchList;
        public int ItemId;
        public decimal CloseVal, LowVal, HighVal;

        public frmPivotPoint()
        {
            InitializeComponent();
        }

        private void frmPivotPoint_Load(object sender, EventArgs e)
        {
            // Worked example: with high 110, low 90 and close 100, p = 100, so R1 = 110, R2 = 120,
            // R3 = 130, S1 = 90, S2 = 80 and S3 = 70.
            decimal p = (HighVal + LowVal + CloseVal) / 3;
            // The order must match the captions in InitializeComponent, because label i shows
            // level i.
            decimal[] levels =
            {
                HighVal + 2 * (p - LowVal),
                p + (HighVal - LowVal),
                2 * p - LowVal,
                p,
                2 * p - HighVal,
                p - (HighVal - LowVal),
                LowVal - 2 * (HighVal - p)
            };
            for (int i = 0; i < levels.Length; i++)
            {
                // Rounds to four places and shows at least two decimals, so 101.5 shows as 101.50
                // and 1.23456 as 1.2346.
                lblValues[i].Text = Math.Round(levels[i], 4).ToString("0.00##");
            }
        }

        private void InitializeComponent()
        {
            string[] captions = { "R3", "R2", "R1", "Pivot", "S1", "S2", "S3" };
            this.lblValues = new Label[captions.Length];
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            for (int i = 0; i < captions.Length; i++)
            {
                this.Controls.Add(new Label { Text = captions[i], Location = new Point(12, 12 + i * 24), Size = new Size(60, 20) });
                this.lblValues[i] = new Label { Name = "lbl" + captions[i], Location = new Point(80, 12 + i * 24), Size = new Size(168, 20), TextAlign = ContentAlignment.TopRight };
                this.Controls.Add(this.lblValues[i]);
            }
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(173, 184);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            // 
            // frmPivotPoint
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(260, 216);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPivotPoint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pivot Point";
            this.Load += new System.EventHandler(this.frmPivotPoint_Load);
            this.ResumeLayout(false);
        }

        private Label[] lblValues;
        private System.Windows.Forms.Button btnClose;
    }
}
