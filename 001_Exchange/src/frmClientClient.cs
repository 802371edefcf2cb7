/*
 * Shows MainForm's dtClientClient table in a read-only grid that fills the window. The table is
 * taken only on Load, so the form must be shown as an MDI child of a MainForm, or the cast and
 * read there throw.
 */
using System;
using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// The client window (toolbar, and frmDirectOrder when a client code is not valid): lists the
    /// user's clients of MainForm.dtClientClient.
    /// </summary>
    public class frmClientClient : Form
    {
        public frmClientClient()
        {
            InitializeComponent();
        }

        private void frmClientClient_Load(object sender, EventArgs e)
        {
            dgvClients.DataSource = ((MainForm)MdiParent).dtClientClient;
        }

        private void InitializeComponent()
        {
            this.dgvClients = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // dgvClients
            // 
            this.dgvClients.AllowUserToAddRows = false;
            this.dgvClients.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvClients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvClients.Name = "dgvClients";
            this.dgvClients.ReadOnly = true;
            this.dgvClients.RowHeadersVisible = false;
            // 
            // frmClientClient
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.dgvClients);
            this.Name = "frmClientClient";
            this.Text = "Clients";
            this.Load += new System.EventHandler(this.frmClientClient_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvClients;
    }
}
