/*
 * Collects a user name, password, server IP and port, saves them under a machine-wide registry
 * key, and checks the credentials against USER_MASTER through objDataClass. An active, unexpired,
 * desktop-enabled user is tied to Program.device_id. That user's details are then copied into
 * Program statics and a new MainForm, and this form hides itself while the main form opens. On
 * load, the same registry values are read back to prefill the fields, so the value names written
 * and read must stay identical. Escape closes the form, and Exit ends the process.
 */
namespace Exchange
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Data;
    using System.Data.SqlClient;
    using Microsoft.Win32;

    public class frmServerLogin : MyForm
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        internal ImageList ImageList1;
        internal ImageList imageList2;
        private CheckBox chkRemember;
        private MyLabel myLabel1;
        private MyLabel myLabel2;
        private MyTextBox txtUserName;
        private MyTextBox txtPasswd;
        public System.Windows.Forms.Button buttonExit;
        public System.Windows.Forms.Button buttonLogin;
        private ToolTip toolTip1;
        public ErrorProvider errorProvider1;
        private GroupBox groupBox2;
        private MyLabel myLabel12;
        private MyTextBox txtPortNo;
        private MyLabel myLabel11;
        private MyTextBox txtIpAdd;
        private DataTable dtTemp = new DataTable();
        public frmServerLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The registry key is opened writable, or created when missing, before any validation
        /// takes place. Each empty field stops the method with an ErrorProvider message and focus
        /// on that field.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
           
            Microsoft.Win32.RegistryKey MachineKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\settings",
                true);
            if (MachineKey == null)
            {
                MachineKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("software\\MelsaTix\\settings");
            }
            {
                if (txtUserName.Text.Trim() == "")
                {
                    errorProvider1.SetError(txtUserName, "Enter User Id");
                    txtUserName.Focus();
                    return;
                }
                if (txtPasswd.Text.Trim() == "")
                {
                    errorProvider1.SetError(txtPasswd, "Enter Password");
                    txtPasswd.Focus();
                    return;
                }
                if (txtIpAdd.Text.Trim() == "")
                {
                    errorProvider1.SetError(txtIpAdd, "Enter Ip Address");
                    txtIpAdd.Focus();
                    return;
                }
                if (txtPortNo.Text.Trim() == "")
                {
                    errorProvider1.SetError(txtPortNo, "Enter Port Number ");
                    txtPortNo.Focus();
                    return;
                }

                // Credentials are stored through EncryptString with false, and Load reverses this
                // with true. Both userId and UserName hold the typed user name. Unchecking the box
                // overwrites any stored values with empty strings.
                if (chkRemember.Checked)
                {
                    MachineKey.SetValue("rememberMe", "Yes");
                    MachineKey.SetValue("userId", objDataClass.EncryptString(txtUserName.Text.Trim(), false));
                    MachineKey.SetValue("UserName", objDataClass.EncryptString(txtUserName.Text.Trim(), false));
                    MachineKey.SetValue("password", objDataClass.EncryptString(txtPasswd.Text.Trim(), false));
                    MachineKey.SetValue("AutoLogin", "Yes");
                }
                else
                {
                    MachineKey.SetValue("rememberMe", "No");
                    MachineKey.SetValue("userId", "");
                    MachineKey.SetValue("UserName", "");
                    MachineKey.SetValue("password", "");
                    MachineKey.SetValue("AutoLogin", "No");
                }
                // The IP address and port are saved before the database check, so they persist
                // even when the login later fails.
                MachineKey.SetValue("ipAddress", txtIpAdd.Text.Trim());
                MachineKey.SetValue("portNumber", txtPortNo.Text.Trim());

                FileInfo fInfo = new System.IO.FileInfo(Directory.GetCurrentDirectory() + "\\DataWire.exe");
				
                // EXEDate is written only once, on the first save. It records the creation time of
                // an executable in the current working directory.
                if (MachineKey.GetValue("EXEDate") == null)
                {
                    MachineKey.SetValue("EXEDate", fInfo.CreationTime.ToString());
                }

                // Program.UserId holds the typed name only for the query below. After a successful
                // login it is replaced with the database USER_ID.
                Program.UserId = txtUserName.Text.Trim();
                Program.password = txtPasswd.Text.Trim();
                string userId = "";

                DataTable dtUserMaster = new DataTable();
                // At most one row is fetched, matching the name and the case-sensitively compared
                // decrypted password. Single quotes are doubled so that apostrophes stay inside
                // the literals. SubsExpire is the number of days from today to validityEndDate,
                // style 103 formats the date as dd/mm/yyyy, and a null Is_Desktop reads as 0.
                objDataClass.ExecuteSelectQueryWithDataTable("", null, "SELECT TOP 1 device_id,USER_ID,ISNULL(Is_Desktop,0)Is_Desktop,convert(varchar,validityEndDate,103)validityEndDate,ACTIVE,DATEDIFF(DD,GETDATE(),validityEndDate)[SubsExpire] FROM USER_MASTER WHERE User_Name='" + Program.UserId.Replace("'", "''") + "' AND CONVERT(varchar(100),DECRYPTBYPASSPHRASE('PASSPHRASE_PLACEHOLDER',password)) COLLATE SQL_Latin1_General_CP1_CS_AS='" + Program.password.Replace("'", "''") + "' ", out dtUserMaster);
                if (dtUserMaster.Rows.Count > 0)
                {
                    if (Convert.ToBoolean(dtUserMaster.Rows[0]["Active"].ToString()) == false)
                    {
                        objDataClass.DisplayMessage("Suspended User");
                        return;
                    }
                    // An end date of yesterday gives -1 and is rejected. An end date of today
                    // gives 0 and still passes.
                    if (Convert.ToInt32(dtUserMaster.Rows[0]["SubsExpire"]) < 0)
                    {
                        objDataClass.DisplayMessage("Validity Expired");
                        return;
                    }
                    if (Convert.ToBoolean(dtUserMaster.Rows[0]["Is_Desktop"].ToString()) == true)
                    {
                        // The main form is built before the device check. If that check rejects
                        // the user, the form is dropped without ever being shown.
                        MainForm MainFrm = new MainForm();
                       
                        // A stored device_id must equal Program.device_id, and a matching device
                        // passes with no update. An empty device_id is claimed by writing this
                        // machine's id into the row.
                        if (!string.IsNullOrEmpty(dtUserMaster.Rows[0]["device_id"].ToString()))
                        {
                            if (dtUserMaster.Rows[0]["device_id"].ToString() != Program.device_id)
                            {
                                objDataClass.DisplayMessage("User Already Login");
                                return;
                            }
                        }
                        else
                        {
                            string sqlUpdate = " update user_master set device_id='" + SqlText(Program.device_id) + "' WHERE user_id='" + SqlText(dtUserMaster.Rows[0]["USER_ID"]) + "';";
                            objDataClass.ExecuteScalarQuery("", null, sqlUpdate);
                        }
						
                        userId = dtUserMaster.Rows[0]["USER_ID"].ToString();
                        Program.UserId = userId;
                        Program.password = txtPasswd.Text.Trim();
                        Program.UserName = txtUserName.Text.Trim();
                        MainFrm.userId = userId;
                        MainFrm.LicenseExpireOn = dtUserMaster.Rows[0]["validityEndDate"].ToString();
                        MainFrm.UserName=txtUserName.Text.Trim();
                        MainFrm.passwd = txtPasswd.Text.Trim();
                        MainFrm.ClientServerIpAddress = txtIpAdd.Text.Trim();
                        MainFrm.ClientServerPort = txtPortNo.Text.Trim();
                        // The main form receives a reference to this form, which is hidden rather
                        // than closed so that the instance stays alive.
                        MainFrm.objServerLogin = this;
                        this.Hide();
                        MainFrm.Show();
                    }
                    else
                    {
                        objDataClass.DisplayMessage("User Activate only for Mobile Please contact Administrator ");
                    }
                }
                else
                {
                    objDataClass.DisplayMessage("Invalid User");
                    return;
                }                
                
            }
        }

        /// <summary>
        /// Convert.ToString turns null and DBNull into "". Doubling each single quote keeps the
        /// value inside a SQL string literal.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
            // Environment.Exit ends the whole process with code 0, whatever other forms are open.
            Environment.Exit(0);
        }

        /// <summary>
        /// The key is opened read-only here and created when absent, in which case there is nothing
        /// to prefill. The port is read whenever ipAddress exists, because btnSave_Click always
        /// writes both values together.
        /// </summary>
        private void frmServerLogin_Load(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtUserName, "");
            errorProvider1.SetError(txtPasswd, "");
            errorProvider1.SetError(txtIpAdd, "");
            errorProvider1.SetError(txtPortNo, "");
            Microsoft.Win32.RegistryKey MachineKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software\\MelsaTix\\settings");
            if (MachineKey == null)
            {
                MachineKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("software\\MelsaTix\\settings");
            }
            else
            {
                if (MachineKey.GetValue("rememberMe") != null)
                {
                    if (MachineKey.GetValue("rememberMe").ToString() != "")
                    {
                        if (MachineKey.GetValue("rememberMe").ToString() == "Yes")
                        {
                            txtUserName.Text = objDataClass.EncryptString(MachineKey.GetValue("userId").ToString(), true);
                            txtPasswd.Text = objDataClass.EncryptString(MachineKey.GetValue("password").ToString(), true);
                            chkRemember.Checked = true;
                        }
                    }
                }
                if (MachineKey.GetValue("ipAddress") != null)
                {
                    txtIpAdd.Text = MachineKey.GetValue("ipAddress").ToString();
                    txtPortNo.Text = MachineKey.GetValue("portNumber").ToString();
                }
            }

        }

        private void frmServerLogin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is the Escape key.
            if (e.KeyChar == (char)27)
            {
                Close();
            }
        }

        public bool IsValidIP(string addr)
        {
            //create our match pattern
            string pattern = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
            //create our Regular Expression object
            System.Text.RegularExpressions.Regex check = new System.Text.RegularExpressions.Regex(pattern);
            //boolean variable to hold the status
            bool valid = false;
            //check to make sure an ip address was provided
            if (addr == "")
            {
                //no address provided so return false
                valid = false;
            }
            else
            {
                //address provided so use the IsMatch Method
                //of the Regular Expression object
                valid = check.IsMatch(addr, 0);
            }
            //return the results
            return valid;
        }

        private void txtIpAdd_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling the event keeps focus in the IP box until the trimmed text is a valid
            // address.
            if (IsValidIP(txtIpAdd.Text.Trim()) == false)
            {
                objDataClass.DisplayMessage("Enter a valid IP Address");
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the image lists, the tooltip and the error provider,
            // so disposing it releases all of them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer code wires buttonLogin to btnSave_Click, buttonExit to btnClose_Click, and the
        /// Validating, Load and KeyPress handlers. AcceptButton makes Enter trigger the login.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmServerLogin));
            this.groupBox1 = new GroupBox();
            this.chkRemember = new CheckBox();
            this.buttonExit = new System.Windows.Forms.Button();
            this.ImageList1 = new ImageList(this.components);
            this.buttonLogin = new System.Windows.Forms.Button();
            this.imageList2 = new ImageList(this.components);
            this.toolTip1 = new ToolTip(this.components);
            this.txtUserName = new global::Exchange.MyTextBox();
            this.txtPasswd = new global::Exchange.MyTextBox();
            this.txtPortNo = new global::Exchange.MyTextBox();
            this.txtIpAdd = new global::Exchange.MyTextBox();
            this.groupBox2 = new GroupBox();
            this.myLabel12 = new global::Exchange.MyLabel();
            this.myLabel11 = new global::Exchange.MyLabel();
            this.myLabel1 = new global::Exchange.MyLabel();
            this.myLabel2 = new global::Exchange.MyLabel();
            this.errorProvider1 = new ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkRemember
            // 
            resources.ApplyResources(this.chkRemember, "chkRemember");
            this.chkRemember.Name = "chkRemember";
            this.toolTip1.SetToolTip(this.chkRemember, resources.GetString("chkRemember.ToolTip"));
            // 
            // buttonExit
            // 
            this.buttonExit.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.buttonExit, "buttonExit");
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ImageList1
            // 
            this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
            this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList1.Images.SetKeyName(0, "");
            this.ImageList1.Images.SetKeyName(1, "");
            this.ImageList1.Images.SetKeyName(2, "");
            this.ImageList1.Images.SetKeyName(3, "");
            this.ImageList1.Images.SetKeyName(4, "");
            this.ImageList1.Images.SetKeyName(5, "");
            this.ImageList1.Images.SetKeyName(6, "");
            this.ImageList1.Images.SetKeyName(7, "");
            // 
            // buttonLogin
            // 
            this.buttonLogin.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.buttonLogin, "buttonLogin");
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.UseVisualStyleBackColor = false;
            this.buttonLogin.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "arrow_left.ico");
            this.imageList2.Images.SetKeyName(1, "arrow_right.ico");
            this.imageList2.Images.SetKeyName(2, "MoveFirst.ico");
            this.imageList2.Images.SetKeyName(3, "MoveLast.ico");
            this.imageList2.Images.SetKeyName(4, "Back 2.ico");
            // 
            // txtUserName
            // 
            this.txtUserName.allowDecimal = false;
            this.txtUserName.allowNegitive = false;
            this.txtUserName.allowSpace = false;
            this.txtUserName.allupper = false;
            this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUserName.dbFieldName = null;
            this.txtUserName.dbFieldType = null;
            this.txtUserName.decimalLength = 2;
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.isnumeric = false;
            this.txtUserName.Name = "txtUserName";
            this.toolTip1.SetToolTip(this.txtUserName, resources.GetString("txtUserName.ToolTip"));
            // 
            // txtPasswd
            // 
            this.txtPasswd.allowDecimal = false;
            this.txtPasswd.allowNegitive = false;
            this.txtPasswd.allowSpace = false;
            this.txtPasswd.allupper = false;
            this.txtPasswd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPasswd.dbFieldName = null;
            this.txtPasswd.dbFieldType = null;
            this.txtPasswd.decimalLength = 2;
            resources.ApplyResources(this.txtPasswd, "txtPasswd");
            this.txtPasswd.isnumeric = false;
            this.txtPasswd.Name = "txtPasswd";
            this.toolTip1.SetToolTip(this.txtPasswd, resources.GetString("txtPasswd.ToolTip"));
            // 
            // txtPortNo
            // 
            this.txtPortNo.allowDecimal = false;
            this.txtPortNo.allowNegitive = false;
            this.txtPortNo.allowSpace = false;
            this.txtPortNo.allupper = false;
            this.txtPortNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPortNo.dbFieldName = null;
            this.txtPortNo.dbFieldType = null;
            this.txtPortNo.decimalLength = 2;
            resources.ApplyResources(this.txtPortNo, "txtPortNo");
            this.txtPortNo.isnumeric = false;
            this.txtPortNo.Name = "txtPortNo";
            this.toolTip1.SetToolTip(this.txtPortNo, resources.GetString("txtPortNo.ToolTip"));
            // 
            // txtIpAdd
            // 
            this.txtIpAdd.allowDecimal = false;
            this.txtIpAdd.allowNegitive = false;
            this.txtIpAdd.allowSpace = false;
            this.txtIpAdd.allupper = false;
            this.txtIpAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIpAdd.dbFieldName = null;
            this.txtIpAdd.dbFieldType = null;
            this.txtIpAdd.decimalLength = 2;
            resources.ApplyResources(this.txtIpAdd, "txtIpAdd");
            this.txtIpAdd.isnumeric = false;
            this.txtIpAdd.Name = "txtIpAdd";
            this.toolTip1.SetToolTip(this.txtIpAdd, resources.GetString("txtIpAdd.ToolTip"));
            this.txtIpAdd.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAdd_Validating);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // myLabel12
            // 
            resources.ApplyResources(this.myLabel12, "myLabel12");
            this.myLabel12.DbFieldName = null;
            this.myLabel12.DbFieldType = null;
            this.myLabel12.ForeColor = System.Drawing.Color.Black;
            this.myLabel12.Name = "myLabel12";
            // 
            // myLabel11
            // 
            resources.ApplyResources(this.myLabel11, "myLabel11");
            this.myLabel11.DbFieldName = null;
            this.myLabel11.DbFieldType = null;
            this.myLabel11.ForeColor = System.Drawing.Color.Black;
            this.myLabel11.Name = "myLabel11";
            // 
            // myLabel1
            // 
            resources.ApplyResources(this.myLabel1, "myLabel1");
            this.myLabel1.DbFieldName = null;
            this.myLabel1.DbFieldType = null;
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Name = "myLabel1";
            // 
            // myLabel2
            // 
            resources.ApplyResources(this.myLabel2, "myLabel2");
            this.myLabel2.DbFieldName = null;
            this.myLabel2.DbFieldType = null;
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Name = "myLabel2";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // frmServerLogin
            // 
            this.AcceptButton = this.buttonLogin;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.myLabel12);
            this.Controls.Add(this.txtPortNo);
            this.Controls.Add(this.chkRemember);
            this.Controls.Add(this.myLabel11);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.txtIpAdd);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.myLabel1);
            this.Controls.Add(this.myLabel2);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.txtPasswd);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "frmServerLogin";
            this.Load += new System.EventHandler(this.frmServerLogin_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmServerLogin_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
