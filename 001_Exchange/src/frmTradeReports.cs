/*
 * Builds trade reports from the trades held in MainForm. On load it fills the exchange and
 * symbol-group combos from MainForm's tables, recreates a FoxPro free table Data\Trade.dbf through
 * ODBC, and copies each row of MainForm.dtTrade into it with group and exchange names looked up
 * from the item, group and exchange tables. The preview click turns the date, exchange, group,
 * symbol, status and buy/sell choices into a WHERE clause over that table, adds an ORDER BY for
 * the chosen layout and passes the SQL text to a viewer form. The preview needs the table that
 * Load builds, and it shows trades as they stood when the form loaded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Linq;


namespace Exchange
{
    public class frmTradeReports : MyForm
    {
        /// <summary>
        /// Reused by both handlers: Load puts the CREATE TABLE text here, and the preview click
        /// puts the report query here.
        /// </summary>
        private String SqlString;
        /// <summary>
        /// WHERE clause for the preview; each click starts it again from " where 1 = 1 ".
        /// </summary>
        private String Condition;
        public MainForm ObjMainForm;
        DataTable dtReports = new DataTable();
        DataTable dtItemDetail = new DataTable();
        DataTable dtItemGroupDetail = new DataTable();
        DataTable dtExchangeDetail = new DataTable();
        /// <summary>
        /// GroupName, ExchangeName, GroupId and ExchangeId hold lookup results for the trade row
        /// being copied, and that row's insert reads them after the three lookups.
        /// </summary>
        String GroupName;
        String ExchangeName;
        int GroupId;
        int ExchangeId;
        /// <summary>
        /// Processed and Cancel hold FoxPro logical literals for the row being inserted; FoxPro
        /// reads .t. and .T. alike, so the mixed case makes no difference.
        /// </summary>
        String Processed;
        String Cancel;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private MyLabel myLabel2;
        private MyLabel myLabel1;
        private MyLabel myLabel3;
        private MyComboBox cmbExchange;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private Exchange.MyControls.MyRadioButton rdbExecuted;
        private Exchange.MyControls.MyRadioButton rdbCancelled;
        private Exchange.MyControls.MyRadioButton rdbPending;
        private Exchange.MyControls.MyRadioButton rdbAllReports;
        private Exchange.MyControls.MyRadioButton rdbSell;
        private Exchange.MyControls.MyRadioButton rdbBuy;
        private Exchange.MyControls.MyRadioButton rdbAllTrade;
        private MyButton btnPrintPrvw;
        private MyButton btnCancel;
        private MyNewDateTimePicker dtpTodate;
        private MyNewDateTimePicker dtpFromDate;
        private MyLabel myLabel4;
        private MyTextBox txtSymbol;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox2;
        private MyLabel myLabel5;
        private MyComboBox cmbSymbolGroups;
        private Exchange.MyControls.MyRadioButton rdbExchangeWise;
        private Exchange.MyControls.MyRadioButton rdbSymbolGroupWise;
        private Exchange.MyControls.MyRadioButton rdbSymbolWise;
        private Exchange.MyControls.MyRadioButton rdbExchangeWiseSummary;
        private Exchange.MyControls.MyRadioButton rdbSymbolgrpwisesummary;
        private Exchange.MyControls.MyRadioButton rdbsymbolwisesummary;
        private Exchange.MyControls.MyRadioButton rdborderNoWise;
        private System.Data.DataSet dataSet1;
        
        public frmTradeReports()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmTradeReports_Load(object sender, EventArgs e)
        {
            // The form must be opened as an MDI child of a MainForm, because every later step
            // reads MainForm's tables through this reference.
            ObjMainForm = (MainForm)this.MdiParent;
         
            // The blank row goes in at index 0 so the first combo entry has empty text. The
            // preview then treats empty Text as "no exchange filter". It goes into this form's
            // copy of MainForm's shared table, so a second load adds no second blank row.
            DataTable dtExchangeCombo = ObjMainForm.dtExchangeMaster.Copy();
            DataRow drBlankExchange = dtExchangeCombo.NewRow();
            drBlankExchange["ExchangeName"] = "";
            drBlankExchange["ExchangeId"] = 0;
            cmbExchange.DataSource = dtExchangeCombo;
            // The blank row is inserted after the table is bound, and the combo shows it because
            // it is bound to this same table.
            dtExchangeCombo.Rows.InsertAt(drBlankExchange, 0);
            cmbExchange.DisplayMember = "ExchangeName";
            cmbExchange.ValueMember = "ExchangeId";
            DataTable dtGroupCombo = ObjMainForm.dtItemGroup.Copy();
            DataRow drBlankGroup = dtGroupCombo.NewRow();
            drBlankGroup["GroupName"] = "";
            drBlankGroup["GroupId"] = 0;
            cmbSymbolGroups.DataSource = dtGroupCombo;
            dtGroupCombo.Rows.InsertAt(drBlankGroup, 0);
            cmbSymbolGroups.DisplayMember = "GroupName";
            cmbSymbolGroups.ValueMember = "GroupId";
            // Selecting index 0 picks the blank rows, so a preview with no combo change applies no
            // exchange or group filter.
            cmbExchange.SelectedIndex = 0;
            cmbSymbolGroups.SelectedIndex = 0;
            // The Visual FoxPro ODBC driver with SourceType=DBF treats the Data folder under the
            // current working directory as a folder of free tables, so Data\Trade names Trade.dbf
            // there.
            OdbcConnection objConnection = new OdbcConnection(); 
            objConnection.ConnectionString = "Driver={Microsoft Visual FoxPro Driver};SourceType=DBF;SourceDB=" + System.IO.Directory.GetCurrentDirectory() + "\\Data;Exclusive=No; Collate=Machine;NULL=NO;DELETED=YES;BACKGROUNDFETCH=NO;";
            OdbcCommand oCommand = objConnection.CreateCommand();

            // Trade.dbf is removed first so that CREATE TABLE can run on every load; the table is
            // rebuilt from the current dtTrade each time.
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + "\\Data\\trade.dbf"))
            {
                System.IO.File.Delete(System.IO.Directory.GetCurrentDirectory() + "\\Data\\trade.dbf");
            }

            // In this schema C(n) is text of width n, N(10,2) is numeric with two decimals, T is
            // date-time and L is logical; the insert below names the same columns in the same
            // order.
            SqlString = "Create Table Data\\Trade (GroupName C(30),GroupId N(10),  Ex_Name C(30), Ex_Id N(10),  Order_No N(10), Order_dt T , ex_dt T , Item_Id N(10) , Item_Name C(30) , Rate N(10,2),P_Rate N(10,2),  Qty N(10),P_qty N(10) ,Bal_Qty N(10),Amount N(10,2),P_Amt N(10,2),  Trade_Type C(1),  processed L ,Cancel L ,Remarks C(25))";

            objConnection.Open();
            try
            {
                // Any failure from CREATE TABLE goes to the caller, and the finally block still
                // closes the connection.
                oCommand.CommandText = SqlString;
                oCommand.ExecuteNonQuery();
            }
            finally
            {
                oCommand.Dispose();
                objConnection.Close();
            }
                   
            // Each trade row is enriched in three steps: the item gives GroupId and ExchangeId,
            // and those ids give the group and exchange names.
            for (int i = 0; i < ObjMainForm.dtTrade.Rows.Count; i++)
            {
                dtItemDetail = objDataClass.ReturnSelectedDataTable(ObjMainForm.dtItem, " ItemId = " + ObjMainForm.dtTrade.Rows[i]["ItemId"].ToString());
                if (dtItemDetail.Rows.Count > 0)
                {
                    GroupId = Convert.ToInt32(dtItemDetail.Rows[0]["GroupId"].ToString());
                    ExchangeId = Convert.ToInt32(dtItemDetail.Rows[0]["ExchangeId"].ToString());
                }
                dtItemGroupDetail = objDataClass.ReturnSelectedDataTable(ObjMainForm.dtItemGroup, "GroupId = " + GroupId.ToString());
                if (dtItemGroupDetail.Rows.Count > 0)
                {
                    GroupName = dtItemGroupDetail.Rows[0]["GroupName"].ToString();
                }
                dtExchangeDetail = objDataClass.ReturnSelectedDataTable(ObjMainForm.dtExchangeMaster, "ExchangeId =" + ExchangeId.ToString());
                if (dtExchangeDetail.Rows.Count > 0)
                {
                    ExchangeName = dtExchangeDetail.Rows[0]["ExchangeName"].ToString();
                }

                // Only the exact text "Yes" counts as true; any other value, including an empty
                // one, is written as false.
                if (ObjMainForm.dtTrade.Rows[i]["Processed"].ToString() == "Yes")
                {
                    Processed = ".t.";
                }
                else
                {
                    Processed = ".F.";
                }
                if (ObjMainForm.dtTrade.Rows[i]["Cancel"].ToString() == "Yes")
                {
                    Cancel = ".T.";
                }
                else
                {
                    Cancel = ".f.";
                }
                // Numbers are written into the SQL as text, and the dates go between braces as
                // FoxPro date-time literals. The five text columns become ? placeholders instead.
                String ins = "Insert into Trade (GroupName,GroupId,Ex_Name,Ex_Id, Order_No, Order_dt,ex_dt,Item_Id,  Item_Name, Rate, P_Rate, Qty , P_Qty ,Bal_Qty, Amount, P_Amt, Trade_Type, Processed,Cancel,Remarks)  Values(?," + GroupId.ToString() + ",?," + ExchangeId.ToString() + "," + ObjMainForm.dtTrade.Rows[i]["Order_No"].ToString() + " ,  {" + ObjMainForm.dtTrade.Rows[i]["Order_dt"].ToString() + "} , {"+ ObjMainForm.dtTrade.Rows[i]["Order_ex_dt"].ToString() + "} , " + ObjMainForm.dtTrade.Rows[i]["ItemId"].ToString() + " , ? ,  " + ObjMainForm.dtTrade.Rows[i]["Rate"].ToString() + " , " + ObjMainForm.dtTrade.Rows[i]["Process_Rate"].ToString() + " , " + ObjMainForm.dtTrade.Rows[i]["Qty"].ToString() + " , " + ObjMainForm.dtTrade.Rows[i]["Process_qty"].ToString() + " , " + ObjMainForm.dtTrade.Rows[i]["Balance_Qty"].ToString() + " , " + ObjMainForm.dtTrade.Rows[i]["Amount"].ToString() + " , " + ObjMainForm.dtTrade.Rows[i]["Processed_Amt"].ToString() + " , ? , " + Processed + " , " + Cancel + " , ?)";
                OdbcCommand ocommand = new OdbcCommand(ins, objConnection);
                // ODBC placeholders are positional, so these values bind in call order: GroupName,
                // Ex_Name, Item_Name, Trade_Type, Remarks. The names given here are not used for
                // matching, so reordering these calls would put values in the wrong columns.
                ocommand.Parameters.AddWithValue("GroupName", GroupName ?? "");
                ocommand.Parameters.AddWithValue("Ex_Name", ExchangeName ?? "");
                ocommand.Parameters.AddWithValue("Item_Name", ObjMainForm.dtTrade.Rows[i]["ItemName"].ToString().Trim());
                ocommand.Parameters.AddWithValue("Trade_Type", ObjMainForm.dtTrade.Rows[i]["Trade_type"].ToString());
                ocommand.Parameters.AddWithValue("Remarks", ObjMainForm.dtTrade.Rows[i]["Remarks"].ToString());
                // The connection is opened and closed once per trade row, so a failed insert stops
                // the loop with the earlier rows already written.
                objConnection.Open();
                try
                {
                    ocommand.ExecuteNonQuery();
                }
                finally
                {
                    ocommand.Dispose();
                    objConnection.Close();
                }
            }
        }
     
        private void btnPrintPrvw_Click(object sender, EventArgs e)
        {                  
            // Each row carries its quantity, processed quantity, rate and amount in either the b_
            // columns or the s_ columns, with zeros on the other side. For example, a row with
            // Trade_Type 'S' and qty 5 gives s_qty 5 and b_qty 0.
            SqlString = "select *  ,IIF(Trade_Type='B',qty,0000000000) as b_qty   ,IIF(Trade_Type='B',p_qty,0000000000) as b_p_qty  ,IIF(Trade_Type='B',rate,00000000.00) as b_rate  ,IIF(Trade_Type='B',amount,00000000.00) as b_amount  ,IIF(Trade_Type='S',qty,0000000000) as s_qty   ,IIF(Trade_Type='S',p_qty,0000000000) as s_p_qty  ,IIF(Trade_Type='S',rate,00000000.00) as s_rate  ,IIF(Trade_Type='S',amount,00000000.00) as s_amount  from Trade ";
            // "1 = 1" lets every filter below append " and ..." without checking whether it is the
            // first one.
            Condition = " where 1 = 1 ";

            if (dtpFromDate.Value != "")
            {
                // The picker text is converted by DateToMDY and placed inside braces as a FoxPro
                // date literal; an empty picker adds no bound.
                Condition = Condition + " and Order_dt >= {" + objDataClass.DateToMDY(dtpFromDate.Value) + "}";
            }

            if (dtpTodate.Value != "")
            {
                Condition = Condition + " and Order_dt <= {" + objDataClass.DateToMDY(dtpTodate.Value) + "}";
            }
          
            if (cmbExchange.Text != "")
            {
                // SelectedValue is the ExchangeId of the chosen row, compared with the Ex_Id
                // column written during Load.
                Condition = Condition + " and Ex_Id = " + cmbExchange.SelectedValue.ToString();
            }
            if (cmbSymbolGroups.Text != "")
            {
                Condition = Condition + " and GroupId = " + cmbSymbolGroups.SelectedValue.ToString();
            }
            if (txtSymbol.Text.Trim() != "")
            {
                // No wildcards are added, so without a % in the typed text this matches the exact
                // trimmed Item_Name. Single quotes are removed so the text stays inside the quoted
                // literal.
                Condition = Condition + " and Item_Name  like '" + txtSymbol.Text.Trim().Replace("'", "") + "'";
            }

            // The status group and the order-type group each add at most one clause. Their "All"
            // buttons add none. Pending means neither processed nor cancelled.
            if (rdbPending.Checked == true)
            {
                Condition = Condition + " and Processed = .f. and Cancel = .f.";
            }
            if (rdbExecuted.Checked == true)
            {
                Condition = Condition + " and Processed = .t.";
            }
            if (rdbCancelled.Checked == true)
            {
                Condition = Condition + " and Cancel = .t.";
            }
            if (rdbBuy.Checked == true)
            {
                Condition = Condition + " and Trade_Type = 'B'";
            }
            if (rdbSell.Checked == true)
            {
                Condition = Condition + " and Trade_Type = 'S'";
            }
            // For example, From Date set and Buy checked gives "... from Trade  where 1 = 1  and
            // Order_dt >= {...} and Trade_Type = 'B'", and the layout branch below then appends
            // its ORDER BY.
            SqlString = SqlString + Condition;
            // Every layout sorts by Order_dt first. Order-number and exchange layouts open in
            // frmTradeReportView; the others open in frmReports, each with a layout key string
            // passed alongside the query.
            if (rdborderNoWise.Checked == true)
            {                
                SqlString = SqlString + " Order by Order_dt,Order_No";
                frmTradeReportView objfrm = new frmTradeReportView(SqlString, "OrderNoWise");
                objfrm.Show();
            }
            else if (rdbExchangeWise.Checked == true)
            {
                SqlString = SqlString + " Order by Order_dt,Ex_Name";
                frmTradeReportView objfrm = new frmTradeReportView(SqlString, "ExchangeWise");
                objfrm.Show();
            }
            else if (rdbExchangeWiseSummary.Checked == true)
            {
                SqlString = SqlString + " Order by Order_dt"; 
                frmReports objfrm = new frmReports(SqlString, "ExchangeWiseSummary");
                objfrm.Show();
            }
            else if (rdbSymbolGroupWise.Checked == true)
            {
                SqlString = SqlString + " Order by Order_dt,GroupName";
                frmReports objfrm = new frmReports(SqlString, "SymbolGroupWise");
                objfrm.Show();
            }
            else if (rdbSymbolgrpwisesummary.Checked == true)
            {
                SqlString = SqlString + " Order by Order_dt"; 
                frmReports objfrm = new frmReports(SqlString, "SymbolGroupWiseSummary");
                objfrm.Show();
            }
            else if (rdbSymbolWise.Checked == true)
            {
                SqlString = SqlString + " Order by Order_dt,Item_Name";
                frmReports objfrm = new frmReports(SqlString, "SymbolWise");
                objfrm.Show();
            }
            else if (rdbsymbolwisesummary.Checked == true)
            {
                // No layout button checked leaves the query unused and opens no window.
                SqlString = SqlString + " Order by Order_dt"; 
                frmReports objfrm = new frmReports(SqlString, "SymbolWiseSummary");
                objfrm.Show();
            }      
        }

        /// <summary>
        /// Disposes the designer's component container, which holds toolTip1, and then disposes the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout starts with rdborderNoWise, rdbAllReports and rdbAllTrade checked,
        /// so the default preview is the order-number layout with no status or buy/sell filter. It
        /// also connects the two button Click handlers and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbSymbolGroups = new MyComboBox();
            this.myLabel5 = new MyLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdbExchangeWise = new Exchange.MyControls.MyRadioButton();
            this.rdbSymbolGroupWise = new Exchange.MyControls.MyRadioButton();
            this.rdbSymbolWise = new Exchange.MyControls.MyRadioButton();
            this.rdbExchangeWiseSummary = new Exchange.MyControls.MyRadioButton();
            this.rdbSymbolgrpwisesummary = new Exchange.MyControls.MyRadioButton();
            this.rdbsymbolwisesummary = new Exchange.MyControls.MyRadioButton();
            this.rdborderNoWise = new Exchange.MyControls.MyRadioButton();
            this.txtSymbol = new MyTextBox();
            this.myLabel4 = new MyLabel();
            this.dtpTodate = new MyNewDateTimePicker();
            this.dtpFromDate = new MyNewDateTimePicker();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rdbSell = new Exchange.MyControls.MyRadioButton();
            this.rdbBuy = new Exchange.MyControls.MyRadioButton();
            this.rdbAllTrade = new Exchange.MyControls.MyRadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdbExecuted = new Exchange.MyControls.MyRadioButton();
            this.rdbAllReports = new Exchange.MyControls.MyRadioButton();
            this.rdbCancelled = new Exchange.MyControls.MyRadioButton();
            this.rdbPending = new Exchange.MyControls.MyRadioButton();
            this.cmbExchange = new MyComboBox();
            this.myLabel3 = new MyLabel();
            this.myLabel2 = new MyLabel();
            this.myLabel1 = new MyLabel();
            this.btnPrintPrvw = new MyButton();
            this.btnCancel = new MyButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dataSet1 = new System.Data.DataSet();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbSymbolGroups);
            this.groupBox1.Controls.Add(this.myLabel5);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.txtSymbol);
            this.groupBox1.Controls.Add(this.myLabel4);
            this.groupBox1.Controls.Add(this.dtpTodate);
            this.groupBox1.Controls.Add(this.dtpFromDate);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.cmbExchange);
            this.groupBox1.Controls.Add(this.myLabel3);
            this.groupBox1.Controls.Add(this.myLabel2);
            this.groupBox1.Controls.Add(this.myLabel1);
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(7, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 292);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report";
            // 
            // cmbSymbolGroups
            // 
            this.cmbSymbolGroups.dbFieldName = null;
            this.cmbSymbolGroups.dbFieldType = null;
            this.cmbSymbolGroups.DispMem = null;
            this.cmbSymbolGroups.FormattingEnabled = true;
            this.cmbSymbolGroups.Location = new System.Drawing.Point(110, 75);
            this.cmbSymbolGroups.Name = "cmbSymbolGroups";
            this.cmbSymbolGroups.Size = new System.Drawing.Size(121, 21);
            this.cmbSymbolGroups.TabIndex = 4;
            this.cmbSymbolGroups.TableName = null;
            this.toolTip1.SetToolTip(this.cmbSymbolGroups, "Exchange");
            this.cmbSymbolGroups.ValMem = null;
            // 
            // myLabel5
            // 
            this.myLabel5.AutoSize = true;
            this.myLabel5.DbFieldName = null;
            this.myLabel5.DbFieldType = null;
            this.myLabel5.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel5.ForeColor = System.Drawing.Color.Black;
            this.myLabel5.Location = new System.Drawing.Point(12, 79);
            this.myLabel5.Name = "myLabel5";
            this.myLabel5.Size = new System.Drawing.Size(95, 13);
            this.myLabel5.TabIndex = 8;
            this.myLabel5.Text = "Symbol Groups";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdbExchangeWise);
            this.groupBox2.Controls.Add(this.rdbSymbolGroupWise);
            this.groupBox2.Controls.Add(this.rdbSymbolWise);
            this.groupBox2.Controls.Add(this.rdbExchangeWiseSummary);
            this.groupBox2.Controls.Add(this.rdbSymbolgrpwisesummary);
            this.groupBox2.Controls.Add(this.rdbsymbolwisesummary);
            this.groupBox2.Controls.Add(this.rdborderNoWise);
            this.groupBox2.Location = new System.Drawing.Point(9, 102);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(216, 181);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Report Option";
            // 
            // rdbExchangeWise
            // 
            this.rdbExchangeWise.AutoSize = true;
            this.rdbExchangeWise.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbExchangeWise.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbExchangeWise.ForeColor = System.Drawing.Color.Black;
            this.rdbExchangeWise.Location = new System.Drawing.Point(6, 42);
            this.rdbExchangeWise.Name = "rdbExchangeWise";
            this.rdbExchangeWise.Size = new System.Drawing.Size(110, 17);
            this.rdbExchangeWise.TabIndex = 1;
            this.rdbExchangeWise.Text = "Exchange Wise";
            this.toolTip1.SetToolTip(this.rdbExchangeWise, "Exchange Wise");
            this.rdbExchangeWise.UseVisualStyleBackColor = true;
            // 
            // rdbSymbolGroupWise
            // 
            this.rdbSymbolGroupWise.AutoSize = true;
            this.rdbSymbolGroupWise.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbSymbolGroupWise.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbSymbolGroupWise.ForeColor = System.Drawing.Color.Black;
            this.rdbSymbolGroupWise.Location = new System.Drawing.Point(6, 65);
            this.rdbSymbolGroupWise.Name = "rdbSymbolGroupWise";
            this.rdbSymbolGroupWise.Size = new System.Drawing.Size(137, 17);
            this.rdbSymbolGroupWise.TabIndex = 2;
            this.rdbSymbolGroupWise.Text = "Symbol Group Wise";
            this.toolTip1.SetToolTip(this.rdbSymbolGroupWise, "Symbol Group Wise");
            this.rdbSymbolGroupWise.UseVisualStyleBackColor = true;
            // 
            // rdbSymbolWise
            // 
            this.rdbSymbolWise.AutoSize = true;
            this.rdbSymbolWise.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbSymbolWise.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbSymbolWise.ForeColor = System.Drawing.Color.Black;
            this.rdbSymbolWise.Location = new System.Drawing.Point(6, 88);
            this.rdbSymbolWise.Name = "rdbSymbolWise";
            this.rdbSymbolWise.Size = new System.Drawing.Size(98, 17);
            this.rdbSymbolWise.TabIndex = 3;
            this.rdbSymbolWise.Text = "Symbol Wise";
            this.toolTip1.SetToolTip(this.rdbSymbolWise, "Symbol Wise");
            this.rdbSymbolWise.UseVisualStyleBackColor = true;
            // 
            // rdbExchangeWiseSummary
            // 
            this.rdbExchangeWiseSummary.AutoSize = true;
            this.rdbExchangeWiseSummary.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbExchangeWiseSummary.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbExchangeWiseSummary.ForeColor = System.Drawing.Color.Black;
            this.rdbExchangeWiseSummary.Location = new System.Drawing.Point(6, 110);
            this.rdbExchangeWiseSummary.Name = "rdbExchangeWiseSummary";
            this.rdbExchangeWiseSummary.Size = new System.Drawing.Size(170, 17);
            this.rdbExchangeWiseSummary.TabIndex = 4;
            this.rdbExchangeWiseSummary.Text = "Exchange Wise Summary";
            this.toolTip1.SetToolTip(this.rdbExchangeWiseSummary, "Exchange Wise Summary");
            this.rdbExchangeWiseSummary.UseVisualStyleBackColor = true;
            // 
            // rdbSymbolgrpwisesummary
            // 
            this.rdbSymbolgrpwisesummary.AutoSize = true;
            this.rdbSymbolgrpwisesummary.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbSymbolgrpwisesummary.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbSymbolgrpwisesummary.ForeColor = System.Drawing.Color.Black;
            this.rdbSymbolgrpwisesummary.Location = new System.Drawing.Point(6, 133);
            this.rdbSymbolgrpwisesummary.Name = "rdbSymbolgrpwisesummary";
            this.rdbSymbolgrpwisesummary.Size = new System.Drawing.Size(197, 17);
            this.rdbSymbolgrpwisesummary.TabIndex = 5;
            this.rdbSymbolgrpwisesummary.Text = "Symbol Group Wise Summary";
            this.toolTip1.SetToolTip(this.rdbSymbolgrpwisesummary, "Symbol Group Wise Summary");
            this.rdbSymbolgrpwisesummary.UseVisualStyleBackColor = true;
            // 
            // rdbsymbolwisesummary
            // 
            this.rdbsymbolwisesummary.AutoSize = true;
            this.rdbsymbolwisesummary.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbsymbolwisesummary.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbsymbolwisesummary.ForeColor = System.Drawing.Color.Black;
            this.rdbsymbolwisesummary.Location = new System.Drawing.Point(6, 156);
            this.rdbsymbolwisesummary.Name = "rdbsymbolwisesummary";
            this.rdbsymbolwisesummary.Size = new System.Drawing.Size(158, 17);
            this.rdbsymbolwisesummary.TabIndex = 6;
            this.rdbsymbolwisesummary.Text = "Symbol Wise Summary";
            this.toolTip1.SetToolTip(this.rdbsymbolwisesummary, "Symbol Wise Summary");
            this.rdbsymbolwisesummary.UseVisualStyleBackColor = true;
            // 
            // rdborderNoWise
            // 
            this.rdborderNoWise.AutoSize = true;
            this.rdborderNoWise.Checked = true;
            this.rdborderNoWise.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdborderNoWise.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdborderNoWise.ForeColor = System.Drawing.Color.Black;
            this.rdborderNoWise.Location = new System.Drawing.Point(6, 19);
            this.rdborderNoWise.Name = "rdborderNoWise";
            this.rdborderNoWise.Size = new System.Drawing.Size(111, 17);
            this.rdborderNoWise.TabIndex = 0;
            this.rdborderNoWise.TabStop = true;
            this.rdborderNoWise.Text = "Order No. Wise";
            this.toolTip1.SetToolTip(this.rdborderNoWise, "Order No. Wise");
            this.rdborderNoWise.UseVisualStyleBackColor = true;
            // 
            // txtSymbol
            // 
            this.txtSymbol.allowDecimal = false;
            this.txtSymbol.allowNegitive = false;
            this.txtSymbol.allowSpace = false;
            this.txtSymbol.allupper = false;
            this.txtSymbol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSymbol.dbFieldName = null;
            this.txtSymbol.dbFieldType = null;
            this.txtSymbol.decimalLength = 2;
            this.txtSymbol.isnumeric = false;
            this.txtSymbol.Location = new System.Drawing.Point(306, 46);
            this.txtSymbol.MaxLength = 30;
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(93, 20);
            this.txtSymbol.TabIndex = 3;
            this.toolTip1.SetToolTip(this.txtSymbol, "Symbol");
            // 
            // myLabel4
            // 
            this.myLabel4.AutoSize = true;
            this.myLabel4.DbFieldName = null;
            this.myLabel4.DbFieldType = null;
            this.myLabel4.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel4.ForeColor = System.Drawing.Color.Black;
            this.myLabel4.Location = new System.Drawing.Point(12, 50);
            this.myLabel4.Name = "myLabel4";
            this.myLabel4.Size = new System.Drawing.Size(62, 13);
            this.myLabel4.TabIndex = 6;
            this.myLabel4.Text = "Exhchane";
            // 
            // dtpTodate
            // 
            this.dtpTodate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dtpTodate.dbFieldName = null;
            this.dtpTodate.dbFieldType = null;
            this.dtpTodate.Location = new System.Drawing.Point(306, 15);
            this.dtpTodate.Name = "dtpTodate";
            this.dtpTodate.Size = new System.Drawing.Size(93, 21);
            this.dtpTodate.TabIndex = 1;
            this.toolTip1.SetToolTip(this.dtpTodate, "To Date");
            this.dtpTodate.Value = "";
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dtpFromDate.dbFieldName = null;
            this.dtpFromDate.dbFieldType = null;
            this.dtpFromDate.Location = new System.Drawing.Point(110, 16);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(94, 21);
            this.dtpFromDate.TabIndex = 0;
            this.toolTip1.SetToolTip(this.dtpFromDate, "From Date");
            this.dtpFromDate.Value = "";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rdbSell);
            this.groupBox4.Controls.Add(this.rdbBuy);
            this.groupBox4.Controls.Add(this.rdbAllTrade);
            this.groupBox4.Location = new System.Drawing.Point(330, 101);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(78, 90);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Order Type";
            // 
            // rdbSell
            // 
            this.rdbSell.AutoSize = true;
            this.rdbSell.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbSell.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbSell.ForeColor = System.Drawing.Color.Black;
            this.rdbSell.Location = new System.Drawing.Point(6, 65);
            this.rdbSell.Name = "rdbSell";
            this.rdbSell.Size = new System.Drawing.Size(45, 17);
            this.rdbSell.TabIndex = 2;
            this.rdbSell.Text = "Sell";
            this.toolTip1.SetToolTip(this.rdbSell, "Sell");
            this.rdbSell.UseVisualStyleBackColor = true;
            // 
            // rdbBuy
            // 
            this.rdbBuy.AutoSize = true;
            this.rdbBuy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbBuy.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbBuy.ForeColor = System.Drawing.Color.Black;
            this.rdbBuy.Location = new System.Drawing.Point(6, 42);
            this.rdbBuy.Name = "rdbBuy";
            this.rdbBuy.Size = new System.Drawing.Size(46, 17);
            this.rdbBuy.TabIndex = 1;
            this.rdbBuy.Text = "Buy";
            this.toolTip1.SetToolTip(this.rdbBuy, "Buy");
            this.rdbBuy.UseVisualStyleBackColor = true;
            // 
            // rdbAllTrade
            // 
            this.rdbAllTrade.AutoSize = true;
            this.rdbAllTrade.Checked = true;
            this.rdbAllTrade.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbAllTrade.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbAllTrade.ForeColor = System.Drawing.Color.Black;
            this.rdbAllTrade.Location = new System.Drawing.Point(6, 19);
            this.rdbAllTrade.Name = "rdbAllTrade";
            this.rdbAllTrade.Size = new System.Drawing.Size(38, 17);
            this.rdbAllTrade.TabIndex = 0;
            this.rdbAllTrade.TabStop = true;
            this.rdbAllTrade.Text = "All";
            this.toolTip1.SetToolTip(this.rdbAllTrade, "All Order");
            this.rdbAllTrade.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdbExecuted);
            this.groupBox3.Controls.Add(this.rdbAllReports);
            this.groupBox3.Controls.Add(this.rdbCancelled);
            this.groupBox3.Controls.Add(this.rdbPending);
            this.groupBox3.Location = new System.Drawing.Point(231, 101);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(93, 115);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Status Option";
            // 
            // rdbExecuted
            // 
            this.rdbExecuted.AutoSize = true;
            this.rdbExecuted.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbExecuted.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbExecuted.ForeColor = System.Drawing.Color.Black;
            this.rdbExecuted.Location = new System.Drawing.Point(6, 88);
            this.rdbExecuted.Name = "rdbExecuted";
            this.rdbExecuted.Size = new System.Drawing.Size(76, 17);
            this.rdbExecuted.TabIndex = 3;
            this.rdbExecuted.Text = "Executed";
            this.toolTip1.SetToolTip(this.rdbExecuted, "Executed Orders");
            this.rdbExecuted.UseVisualStyleBackColor = true;
            // 
            // rdbAllReports
            // 
            this.rdbAllReports.AutoSize = true;
            this.rdbAllReports.Checked = true;
            this.rdbAllReports.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbAllReports.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbAllReports.ForeColor = System.Drawing.Color.Black;
            this.rdbAllReports.Location = new System.Drawing.Point(6, 19);
            this.rdbAllReports.Name = "rdbAllReports";
            this.rdbAllReports.Size = new System.Drawing.Size(38, 17);
            this.rdbAllReports.TabIndex = 0;
            this.rdbAllReports.TabStop = true;
            this.rdbAllReports.Text = "All";
            this.toolTip1.SetToolTip(this.rdbAllReports, "All Orders");
            this.rdbAllReports.UseVisualStyleBackColor = true;
            // 
            // rdbCancelled
            // 
            this.rdbCancelled.AutoSize = true;
            this.rdbCancelled.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbCancelled.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbCancelled.ForeColor = System.Drawing.Color.Black;
            this.rdbCancelled.Location = new System.Drawing.Point(6, 65);
            this.rdbCancelled.Name = "rdbCancelled";
            this.rdbCancelled.Size = new System.Drawing.Size(80, 17);
            this.rdbCancelled.TabIndex = 2;
            this.rdbCancelled.Text = "Cancelled";
            this.toolTip1.SetToolTip(this.rdbCancelled, "Cancelled Orders");
            this.rdbCancelled.UseVisualStyleBackColor = true;
            // 
            // rdbPending
            // 
            this.rdbPending.AutoSize = true;
            this.rdbPending.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbPending.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbPending.ForeColor = System.Drawing.Color.Black;
            this.rdbPending.Location = new System.Drawing.Point(5, 42);
            this.rdbPending.Name = "rdbPending";
            this.rdbPending.Size = new System.Drawing.Size(69, 17);
            this.rdbPending.TabIndex = 1;
            this.rdbPending.Text = "Pending";
            this.toolTip1.SetToolTip(this.rdbPending, "Pending Orders");
            this.rdbPending.UseVisualStyleBackColor = true;
            // 
            // cmbExchange
            // 
            this.cmbExchange.dbFieldName = null;
            this.cmbExchange.dbFieldType = null;
            this.cmbExchange.DispMem = null;
            this.cmbExchange.FormattingEnabled = true;
            this.cmbExchange.Location = new System.Drawing.Point(110, 46);
            this.cmbExchange.Name = "cmbExchange";
            this.cmbExchange.Size = new System.Drawing.Size(121, 21);
            this.cmbExchange.TabIndex = 2;
            this.cmbExchange.TableName = null;
            this.toolTip1.SetToolTip(this.cmbExchange, "Exchange");
            this.cmbExchange.ValMem = null;
            // 
            // myLabel3
            // 
            this.myLabel3.AutoSize = true;
            this.myLabel3.DbFieldName = null;
            this.myLabel3.DbFieldType = null;
            this.myLabel3.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel3.ForeColor = System.Drawing.Color.Black;
            this.myLabel3.Location = new System.Drawing.Point(241, 50);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(50, 13);
            this.myLabel3.TabIndex = 2;
            this.myLabel3.Text = "Symbol";
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.DbFieldName = null;
            this.myLabel2.DbFieldType = null;
            this.myLabel2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(241, 21);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(52, 13);
            this.myLabel2.TabIndex = 1;
            this.myLabel2.Text = "To Date";
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.DbFieldName = null;
            this.myLabel1.DbFieldType = null;
            this.myLabel1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Location = new System.Drawing.Point(12, 21);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(67, 13);
            this.myLabel1.TabIndex = 0;
            this.myLabel1.Text = "From Date";
            // 
            // btnPrintPrvw
            // 
            this.btnPrintPrvw.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPrintPrvw.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnPrintPrvw.ForeColor = System.Drawing.Color.Black;
            this.btnPrintPrvw.Location = new System.Drawing.Point(272, 301);
            this.btnPrintPrvw.Name = "btnPrintPrvw";
            this.btnPrintPrvw.Size = new System.Drawing.Size(89, 29);
            this.btnPrintPrvw.TabIndex = 1;
            this.btnPrintPrvw.Text = "&Print Preview";
            this.toolTip1.SetToolTip(this.btnPrintPrvw, "Print Preview");
            this.btnPrintPrvw.UseVisualStyleBackColor = true;
            this.btnPrintPrvw.Click += new System.EventHandler(this.btnPrintPrvw_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(367, 301);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.toolTip1.SetToolTip(this.btnCancel, "Close");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            // 
            // frmTradeReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(452, 340);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnPrintPrvw);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmTradeReports";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Trade Report";
            this.Load += new System.EventHandler(this.frmTradeReports_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
