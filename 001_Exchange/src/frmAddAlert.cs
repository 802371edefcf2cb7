/*
 * Creates or edits a price alert for one symbol in a Windows Forms dialog. On load it reads the
 * symbol's name and expiry by ItemId, and when AlertId is set it fills the controls from the
 * matching alert_history row. OK checks the input and works out an expiry date. It then runs
 * Insert_AddAlert and refreshes any open frmAlert MDI children. If the hub connection is
 * connected, it also reads the current field value from open watch lists and sends an AddAlert
 * message. Callers set ItemId, objMainForm and, for an edit, AlertId and Exchange before the form
 * loads.
 */
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Exchange
{
    public class frmAddAlert : MyForm
    {
        private delegate void livedata(int RowIndex, string ColumnName, string Value, string Symbolid);
        DataSet dataTable = new DataSet();
        public MainForm objMainForm;
        public frmWatchList objWatchList;
        private object syncRoot = new object();
        public string AudioFilePath;
        public string ItemName;
        public string Exchange;
        public int ItemId;
        /// <summary>
        /// Null or empty means a new alert; any other value selects edit mode in both the load and
        /// OK handlers.
        /// </summary>
        public string AlertId = null;
        /// <summary>
        /// Stays at its previous value, initially 0, when no watch-list cell is found.
        /// </summary>
        decimal CurrentValueOfItem;
        string CurrentItem;

        private System.ComponentModel.IContainer components = null;
        private MycheckBox chkAudioAlert;
        private MyLabel myLabel5;
        private MyTextBox txtComments;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private MyButton btnOK;
        private MyButton btnCancel;
        private MycheckBox chkEnable;
        private MyLabel myLabel2;
        private System.Windows.Forms.ComboBox cbCondition;
        private MyLabel myLabel3;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.RadioButton CurrentDay;
        private System.Windows.Forms.RadioButton CurrentWeek;
        private System.Windows.Forms.TextBox txtLot;
        private MyLabel myLabel4;

        public frmAddAlert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        private void frmAddAlert_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable itemdetails = new DataTable();
                // Rows[0] throws when the symbol is not found; the catch below logs it, and the
                // title and alert fields are then left unset.
                objDataClass.ExecuteSelectQueryWithDataTable("", null, "select Symbol_name,Expire from symbol_master where symbol_id='" + ItemId.ToString() + "'", out itemdetails);
                // The result is Symbol_Name alone when Expire is empty, otherwise the two joined
                // by " - ".
                ItemName = itemdetails.Rows[0]["Symbol_Name"].ToString() + (string.IsNullOrEmpty(itemdetails.Rows[0]["Expire"].ToString()) ? "" : " - " + itemdetails.Rows[0]["Expire"].ToString());
                if (ItemName != null)
                {
                    this.Text = "Add Alert -" + ItemName.ToUpper();
                }
                // Built from the process's current working directory, not the executable's folder.
                AudioFilePath = Directory.GetCurrentDirectory() + "\\Sounds\\Ding.wav";

                DataTable dtAlert = new DataTable();
                if (!string.IsNullOrEmpty(AlertId))
                {
                    // Joining field and condition with a space reproduces combo item text such as
                    // "LTP >=", so the stored condition can be selected directly.
                    objDataClass.ExecuteSelectQueryWithDataTable("", null, "select field +' '+condition [field], * from alert_history where alert_no='" + SqlText(AlertId) + "'", out dtAlert);
                    if (dtAlert.Rows.Count > 0)
                    {
                        cbCondition.SelectedItem = dtAlert.Rows[0]["field"];
                        txtComments.Text = dtAlert.Rows[0]["remarks"].ToString();
                        txtLot.Text = dtAlert.Rows[0]["Lot"].ToString();
                        txtValue.Text = dtAlert.Rows[0]["Price"].ToString();
                        // Any CloserType other than "Today" is shown as current week.
                        if (dtAlert.Rows[0]["CloserType"].ToString() == "Today")
                        {
                            CurrentDay.Checked = true;
                            CurrentWeek.Checked = false;
                        }
                        else {
                            CurrentDay.Checked = false;
                            CurrentWeek.Checked = true;
                        }
                    }
                    else {
                        objDataClass.DisplayMessage("Something went wrong! Try again later!!");
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "AddAlert");
            }
        }

        private void LoadDataForEdit()
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "AddAlert");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbCondition.SelectedIndex < 0)
                {
                    objDataClass.DisplayMessage("Please Select Condition!!");
                    cbCondition.Focus();
                    return;
                }
                if (txtValue.Text.Trim() == "")
                {
                    objDataClass.DisplayMessage("Please Enter value!!");
                    txtValue.Focus();
                    return;
                }

                // Current-day alerts keep today's date.
                string AlertDate = DateTime.Now.ToString("yyyy-MM-dd");
                string Closer = "Today";
                if (CurrentWeek.Checked)
                {
                    Closer = "Week";
                    int days = 7;
                    // DayOfWeek runs from Sunday 0 to Saturday 6, with Friday 5. On Wednesday (3):
                    // (7+5-3)%7 = 2, so the date moves to Friday. On Saturday (6): (7+5-6)%7 = 6,
                    // so it moves to the next Friday. On Friday the result is 0 and today is kept.
                    int daysUntilFriday = (days + (int)DayOfWeek.Friday - (int)DateTime.Now.DayOfWeek) % days;
                    if (daysUntilFriday != 0)
                    {
                        DateTime nextWeek = DateTime.Now.AddDays(daysUntilFriday);
                        AlertDate = nextWeek.ToString("yyyy-MM-dd");
                    }
                }

                // Relies on the "FIELD OP" item format: "LTP >=" gives item[0] "LTP" and item[1]
                // ">=".
                string[] item = cbCondition.SelectedItem.ToString().Split(' ');
                int _ActionBit;
                // Passed as the procedure's last argument: 2 for editing an existing alert, 1 for
                // a new one.
                if (!string.IsNullOrEmpty(AlertId))
                {
                    _ActionBit = 2;
                }
                else {
                    _ActionBit = 1;
                    
                }
                // Arguments are positional and must follow the procedure's order. Value and
                // comments have quotes removed, other text goes through SqlText, and status and
                // alert type are fixed as Pending and Sound.
                string Query = "Exec Insert_AddAlert '" + AlertDate + "','" + SqlText(ItemName) + "','" + ItemId.ToString() + "','" + txtValue.Text.Trim().Replace("'", "") + "','Pending','"
                    + Program.UserId + "','Sound','" + txtComments.Text.Trim().Replace("'", "") + "','" + SqlText(txtLot.Text.Trim()) + "','" + item[0] + "','" + Closer + "','" + item[1] + "','" + SqlText(this.Exchange) + "','" + SqlText(AlertId) + "','" + _ActionBit.ToString() + "'";
                objDataClass.ExecuteInsertQuery("", null, Query);
                // Open alert lists show the stored alert.
                foreach (Form frm in objMainForm.MdiChildren)
                    if (frm.Name == "frmAlert")
                        ((frmAlert)frm).FillAlertList();

                DataTable dtData = new DataTable();
                objDataClass.ExecuteSelectQueryWithDataTable("", null, "Exec USP_SEL_Header", out dtData);

                // Finds the header row whose Header equals the field name. Its RowNo becomes the
                // definition sent to the hub, or an empty string when there is no match.
                DataRow[] header = dtData.Select(" Header='" + SqlText(item[0]) + "' ");
                string defination = header.Length > 0 ? header[0]["RowNo"].ToString() : "";
                // Sending to the hub is skipped entirely when the connection is missing or not
                // connected.
                if (objMainForm.connection != null && objMainForm.connection.State == Microsoft.AspNet.SignalR.Client.ConnectionState.Connected)
                {
                    // Forms are matched by Name. If several watch lists are open, the last one
                    // with a matching cell sets the value.
                    foreach (Form frm in Application.OpenForms)
                    {
                        if (frm.Name == "frmWatchList")
                        {
                            // Both branches run the same lookup; Invoke only moves it to the
                            // form's UI thread when called from another thread.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new Action(() =>
                                {
                                    // Cells are keyed as "Row" + ItemId + "_" + field, e.g. ItemId
                                    // 15 with LTP gives "Row15_LTP".
                                    using (ActiveGrid.ActiveRow.ActiveCell cell = ((frmWatchList)frm).gridWatchList.FindCell("Row" + ItemId.ToString() + "_" + item[0]))
                                    {
                                        if (cell != null)
                                        {
                                            // TryParse sets the value to 0 when the cell text is
                                            // not a number.
                                            decimal.TryParse(cell.Text.Trim(), out CurrentValueOfItem);
                                        }
                                    }
                                }));
                            }
                            else
                            {
                                using (ActiveGrid.ActiveRow.ActiveCell cell = ((frmWatchList)frm).gridWatchList.FindCell("Row" + ItemId.ToString() + "_" + item[0]))
                                {
                                    if (cell != null)
                                    {
                                        decimal.TryParse(cell.Text.Trim(), out CurrentValueOfItem);
                                    }
                                }
                            }
                        }
                    }
                    // alert_key joins ItemId, the header RowNo and the current value with
                    // objMainForm.Delimeter, e.g. 15, 3 and 101.5 give "15" + d + "3" + d +
                    // "101.5".
                    objMainForm._hub.Invoke("AddAlert", new object[] { JsonConvert.SerializeObject(new { symbol_id = ItemId, alert_key = ItemId.ToString() + objMainForm.Delimeter + defination + objMainForm.Delimeter + CurrentValueOfItem.ToString() }) });
                }
                // The alert is stored above whether or not the hub is told.
                objDataClass.DisplayMessage("Alert has been saved..");
                // Reached only when every step above succeeded.
                this.Close();
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and the dialog stays open.
                objMainForm.GenerateLog(ex.ToString(), "AddAlert");
            }
        }

        private void chkAudioAlert_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only typed characters are filtered: digits, '.' and control keys such as Backspace pass.
        /// The count of dots is not limited.
        /// </summary>
        private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
              (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same typed-character rule as the value box.
        /// </summary>
        private void txtLot_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
              (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip, so disposing it releases that component with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Condition items must stay in "FIELD OP" form, which the OK handler
        /// splits and the load query rebuilds. The sound and enable checkboxes are hidden, Current
        /// Day starts checked, and the Load handler is attached last.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddAlert));
            this.chkAudioAlert = new MycheckBox();
            this.myLabel5 = new MyLabel();
            this.txtComments = new MyTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnOK = new MyButton();
            this.btnCancel = new MyButton();
            this.chkEnable = new MycheckBox();
            this.CurrentDay = new System.Windows.Forms.RadioButton();
            this.CurrentWeek = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtLot = new System.Windows.Forms.TextBox();
            this.myLabel4 = new MyLabel();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.myLabel3 = new MyLabel();
            this.cbCondition = new System.Windows.Forms.ComboBox();
            this.myLabel2 = new MyLabel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkAudioAlert
            // 
            this.chkAudioAlert.AutoSize = true;
            this.chkAudioAlert.Checked = true;
            this.chkAudioAlert.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAudioAlert.DbFieldName = null;
            this.chkAudioAlert.DbFieldType = null;
            this.chkAudioAlert.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAudioAlert.ForeColor = System.Drawing.Color.Black;
            this.chkAudioAlert.Location = new System.Drawing.Point(112, 26);
            this.chkAudioAlert.Margin = new System.Windows.Forms.Padding(4);
            this.chkAudioAlert.Name = "chkAudioAlert";
            this.chkAudioAlert.Size = new System.Drawing.Size(76, 21);
            this.chkAudioAlert.TabIndex = 3;
            this.chkAudioAlert.Text = "Sound";
            this.toolTip1.SetToolTip(this.chkAudioAlert, "Audio Alert");
            this.chkAudioAlert.UseVisualStyleBackColor = true;
            this.chkAudioAlert.Visible = false;
            this.chkAudioAlert.CheckedChanged += new System.EventHandler(this.chkAudioAlert_CheckedChanged);
            // 
            // myLabel5
            // 
            this.myLabel5.AutoSize = true;
            this.myLabel5.DbFieldName = null;
            this.myLabel5.DbFieldType = null;
            this.myLabel5.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel5.ForeColor = System.Drawing.Color.Black;
            this.myLabel5.Location = new System.Drawing.Point(7, 113);
            this.myLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel5.Name = "myLabel5";
            this.myLabel5.Size = new System.Drawing.Size(84, 17);
            this.myLabel5.TabIndex = 0;
            this.myLabel5.Text = "Comments";
            // 
            // txtComments
            // 
            this.txtComments.allowDecimal = false;
            this.txtComments.allowNegitive = false;
            this.txtComments.allowSpace = false;
            this.txtComments.allupper = false;
            this.txtComments.dbFieldName = null;
            this.txtComments.dbFieldType = null;
            this.txtComments.decimalLength = 2;
            this.txtComments.isnumeric = false;
            this.txtComments.Location = new System.Drawing.Point(8, 135);
            this.txtComments.Margin = new System.Windows.Forms.Padding(4);
            this.txtComments.MaxLength = 100;
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(872, 117);
            this.txtComments.TabIndex = 1;
            this.toolTip1.SetToolTip(this.txtComments, "Comments");
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(914, 153);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(117, 30);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.toolTip1.SetToolTip(this.btnOK, "OK");
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(914, 191);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Close";
            this.toolTip1.SetToolTip(this.btnCancel, "Cancel");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkEnable
            // 
            this.chkEnable.AutoSize = true;
            this.chkEnable.Checked = true;
            this.chkEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnable.DbFieldName = null;
            this.chkEnable.DbFieldType = null;
            this.chkEnable.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnable.ForeColor = System.Drawing.Color.Black;
            this.chkEnable.Location = new System.Drawing.Point(11, 26);
            this.chkEnable.Margin = new System.Windows.Forms.Padding(4);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(76, 21);
            this.chkEnable.TabIndex = 28;
            this.chkEnable.Text = "Enable";
            this.toolTip1.SetToolTip(this.chkEnable, "Audio Alert");
            this.chkEnable.UseVisualStyleBackColor = true;
            this.chkEnable.Visible = false;
            // 
            // CurrentDay
            // 
            this.CurrentDay.AutoSize = true;
            this.CurrentDay.Checked = true;
            this.CurrentDay.Location = new System.Drawing.Point(583, 61);
            this.CurrentDay.Name = "CurrentDay";
            this.CurrentDay.Size = new System.Drawing.Size(45, 19);
            this.CurrentDay.TabIndex = 35;
            this.CurrentDay.TabStop = true;
            this.CurrentDay.Text = "CD";
            this.toolTip1.SetToolTip(this.CurrentDay, "Current Day");
            this.CurrentDay.UseVisualStyleBackColor = true;
            // 
            // CurrentWeek
            // 
            this.CurrentWeek.AutoSize = true;
            this.CurrentWeek.Location = new System.Drawing.Point(647, 61);
            this.CurrentWeek.Name = "CurrentWeek";
            this.CurrentWeek.Size = new System.Drawing.Size(47, 19);
            this.CurrentWeek.TabIndex = 36;
            this.CurrentWeek.Text = "CW";
            this.toolTip1.SetToolTip(this.CurrentWeek, "Current Week");
            this.CurrentWeek.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtLot);
            this.groupBox1.Controls.Add(this.myLabel4);
            this.groupBox1.Controls.Add(this.CurrentWeek);
            this.groupBox1.Controls.Add(this.CurrentDay);
            this.groupBox1.Controls.Add(this.txtValue);
            this.groupBox1.Controls.Add(this.myLabel3);
            this.groupBox1.Controls.Add(this.cbCondition);
            this.groupBox1.Controls.Add(this.myLabel2);
            this.groupBox1.Controls.Add(this.chkEnable);
            this.groupBox1.Controls.Add(this.chkAudioAlert);
            this.groupBox1.Location = new System.Drawing.Point(8, 1);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(1027, 105);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // txtLot
            // 
            this.txtLot.Location = new System.Drawing.Point(407, 63);
            this.txtLot.Name = "txtLot";
            this.txtLot.Size = new System.Drawing.Size(139, 20);
            this.txtLot.TabIndex = 38;
            this.txtLot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLot_KeyPress);
            // 
            // myLabel4
            // 
            this.myLabel4.AutoSize = true;
            this.myLabel4.DbFieldName = null;
            this.myLabel4.DbFieldType = null;
            this.myLabel4.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel4.ForeColor = System.Drawing.Color.Black;
            this.myLabel4.Location = new System.Drawing.Point(404, 41);
            this.myLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel4.Name = "myLabel4";
            this.myLabel4.Size = new System.Drawing.Size(31, 17);
            this.myLabel4.TabIndex = 37;
            this.myLabel4.Text = "Lot";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(216, 63);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(139, 20);
            this.txtValue.TabIndex = 32;
            this.txtValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // myLabel3
            // 
            this.myLabel3.AutoSize = true;
            this.myLabel3.DbFieldName = null;
            this.myLabel3.DbFieldType = null;
            this.myLabel3.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel3.ForeColor = System.Drawing.Color.Black;
            this.myLabel3.Location = new System.Drawing.Point(213, 41);
            this.myLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(45, 17);
            this.myLabel3.TabIndex = 31;
            this.myLabel3.Text = "Value";
            // 
            // cbCondition
            // 
            this.cbCondition.FormattingEnabled = true;
            this.cbCondition.Items.AddRange(new object[] {
            "LTP >=",
            "LTP <=",
            "BID >=",
            "BID <=",
            "ASK >=",
            "ASK <="});
            this.cbCondition.Location = new System.Drawing.Point(11, 61);
            this.cbCondition.Name = "cbCondition";
            this.cbCondition.Size = new System.Drawing.Size(149, 24);
            this.cbCondition.TabIndex = 30;
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.DbFieldName = null;
            this.myLabel2.DbFieldType = null;
            this.myLabel2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(8, 41);
            this.myLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(75, 17);
            this.myLabel2.TabIndex = 29;
            this.myLabel2.Text = "Condition";
            // 
            // frmAddAlert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.ClientSize = new System.Drawing.Size(1047, 265);
            this.Controls.Add(this.txtComments);
            this.Controls.Add(this.myLabel5);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddAlert";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Alert";
            this.Load += new System.EventHandler(this.frmAddAlert_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
