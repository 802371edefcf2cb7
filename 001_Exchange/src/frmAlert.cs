using System;
using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// The alert list: MainForm's dtAlert (the alerts loaded from the registry and added since)
    /// in a read-only grid.
    /// </summary>
    public class frmAlert : Form
    {
        public MainForm objMainform;
        public string _ItemName;
        public int _ItemId;

        public frmAlert()
        {
            InitializeComponent();
        }

        private void frmAlert_Load(object sender, EventArgs e)
        {
            // MainForm_Load shows this window before it gives dtAlert its columns, and a grid bound
            // to a table without columns does not pick them up later under Mono: bind once the
            // caller has returned.
            BeginInvoke(new Action(() => dgvAlert.DataSource = objMainform.dtAlert));
        }

        private void InitializeComponent()
        {
            this.dgvAlert = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlert)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvAlert
            // 
            this.dgvAlert.AllowUserToAddRows = false;
            this.dgvAlert.AllowUserToDeleteRows = false;
            this.dgvAlert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAlert.Name = "dgvAlert";
            this.dgvAlert.ReadOnly = true;
            this.dgvAlert.RowHeadersVisible = false;
            this.dgvAlert.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // frmAlert
            // 
            this.ClientSize = new System.Drawing.Size(800, 250);
            this.Controls.Add(this.dgvAlert);
            this.Name = "frmAlert";
            this.Text = "Alert";
            this.Load += new System.EventHandler(this.frmAlert_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlert)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvAlert;
    }
}
