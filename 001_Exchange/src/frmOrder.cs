/*
 * An order entry window that runs as an MDI child of a MainForm and adds one pending trade per
 * submit. Load builds an item table from the watch list, docks the window near the bottom of the
 * parent and calls clear, which loads the prefilled item fields and applies colours. Enter calls
 * clear again only when those prefilled values changed. Submit checks the connection and quantity,
 * then either closes an edit or adds a row to the main form's pending-trade table and sends a
 * fixed-width ADD TRADE message. Rate input events raise orderRateEdited, and the context menu
 * opens a colour dialog for this form.
 */
using ActiveGrid;
using System;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Exchange
{
    public partial class frmOrder : MyForm
    { 
        /// <summary>
        /// Set in Load by casting MdiParent, so the form must be shown as an MDI child of a
        /// MainForm; every catch block logs through it.
        /// </summary>
        public MainForm objMainForm;
        /// <summary>
        /// Optional source of items; when null, ItemData leaves dtItem_Order with its two columns
        /// and no rows.
        /// </summary>
        public frmWatchList objWatchList;
        private DataRow drow;
        public int ItemId;
        public int ClientId;
        public decimal ItemRate;
        public decimal BuyPrice;
        public decimal SellPrice;
        public decimal Rate;
        public bool IsEditing;
        /// <summary>
        /// This class only ever sets it to true: in submit and in the rate key and scroll handlers.
        /// </summary>
        public bool orderRateEdited;
        public string Validity;
        public string LotType;
        public string Remarks;
        private DataTable dtClientDetail;
        private DataTable dtItemValue;
        private DataTable dtRateIncrementValue;
        private DataTable dtRate;
        public DataTable dtItem_Order;
        /// <summary>
        /// Shown in nuQty by clear; with the default of 1 a new window starts at quantity 1.
        /// </summary>
        public int ItemQty = 1;
        /// <summary>
        /// The prefilled item, quantity, rate, remarks and side that clear last applied.
        /// </summary>
        private string clearedFor;
        private decimal _srate;
        private decimal _brate;
        private decimal _lrate;
        /// <summary>
        /// The defaults keep clear working before a caller prefills anything; Remarks must not be
        /// null because clear trims it.
        /// </summary>
        public frmOrder()
        {
            
            InitializeComponent();
            Remarks = "";
            ItemRate = 0;
            BuyPrice = 0;
            SellPrice = 0;
            Rate = 0;
            ClientId = 0;
        }

        private void frmOrder_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                objMainForm = (MainForm)MdiParent;
                Location = new System.Drawing.Point(0, 0);
                ItemData() ;
                if (objMainForm.pnlMsgWindows.Visible)
                {
                    // Docks the window above the message panel. With a parent height of 900, a
                    // form height of 200 and a panel height of 150: 900 - (200 + 170 + 150) = 380.
                    // With no panel it is 900 - 370 = 530.
                    Top = MdiParent.Height - (Height + 170 + objMainForm.pnlMsgWindows.Height);
                }
                else
                {
                    Top = MdiParent.Height - (Height + 170);
                }
                // Loads the prefilled values and records clearedFor, so the first Enter after Load
                // does not clear again.
                clear();
            }
            catch(Exception Ex)
            {
                objMainForm.GenerateLog(Ex.ToString(), "Order");
            }
        }

        public void ItemData()
        {
            try
            {
                dtItem_Order = new DataTable();
                dtItem_Order.Columns.Add(new DataColumn("ItemId", typeof(int)));
                dtItem_Order.Columns.Add(new DataColumn("ItemName", typeof(string)));

                if (objWatchList != null)
                {
                    foreach (ActiveRow ar in objWatchList.gridWatchList.Items)
                    {
                        // Rows whose Name starts with "New" are skipped; any other Name must be a
                        // three-character prefix followed by the numeric id.
                        if (!ar.Name.StartsWith("New"))
                        {
                            DataRow drItem = dtItem_Order.NewRow();
                            // For a Name of "Sym17", Substring(3) gives "17" and the id is 17; a
                            // non-numeric tail throws and the catch logs it, leaving the rows
                            // added so far.
                            drItem["ItemId"] = Convert.ToInt32(ar.Name.Substring(3).Trim());
                            drItem["ItemName"] = ar.Text.Trim();
                            dtItem_Order.Rows.Add(drItem);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                objMainForm.GenerateLog(Ex.ToString(), "Order");
            }
        }

        private void btnClear_Click(System.Object sender, System.EventArgs e)
        {
            clear() ;
        }

        private void clear()
        {
            try
            {
                // The item table is rebuilt on every clear.
                ItemData();
                txtRemarks.Text = Remarks.Trim();
                nuQty.Value = ItemQty;
                nuRate.Value = ItemRate;
                // A key of the prefilled values and the window caption, e.g. ItemId 42, ItemQty 1,
                // ItemRate 105.5, empty Remarks and Text "Buy" give "42|1|105.5||Buy". If an
                // earlier step throws, the key keeps its old value, so the next Enter tries again.
                clearedFor = ItemId + "|" + ItemQty + "|" + ItemRate + "|" + Remarks + "|" + Text;

                nuQty.Focus();
                ApplyColorAndFont();
            }
            catch (Exception Ex)
            {
                objMainForm.GenerateLog(Ex.ToString(), "Order");
            }
        }

        /// <summary>
        /// Re-entering the form keeps the user's edits; values that a caller prefilled anew since
        /// the last clear are applied.
        /// </summary>
        private void frmOrder_Enter(System.Object sender, System.EventArgs e)
        {
            // The caption is part of the key, so changing the window between Buy and Sell also
            // reloads the fields and recolours it.
            if (clearedFor != ItemId + "|" + ItemQty + "|" + ItemRate + "|" + Remarks + "|" + Text)
            {
                clear();
            }
        }

        private void btnSubmit_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                orderRateEdited=true;

                // When disconnected the click does nothing and the window stays open.
                if (!objMainForm.IsConnected)
                {
                    return ;
                }
                
                if (nuQty.Value==0)
                {
                    objDataClass.DisplayMessage("Quantity can't be 0");
                    nuQty.Focus();
                    return;
                }
                // An edit closes the window without adding a row or sending anything.
                if (IsEditing==true)
                {
                    Close();
                }
                else
                {
                    bool alreadyPresent = objMainForm.dtOnlineData.Select("SymbolId=" + ItemId.ToString()).Length > 0;
                    Program.IsClient = true;
                    // The row gets order number 0 and amounts of 0 and is marked not processed and
                    // not cancelled.
                    drow = objMainForm.dtPendingTrade.NewRow();
                    drow["Order_no"] = 0;
                    drow["Order_dt"] = System.DateTime.Now.ToString();
                    drow["ItemId"] = ItemId;
                    drow["Rate"] = nuRate.Value;
                    drow["Qty"] = nuQty.Value;
                    drow["Amount"] = 0;
                    drow["Processed_Amt"] = 0;
                    drow["Processed"] = "No";
                    drow["Cancel"] = "No";
                    drow["Remarks"] = txtRemarks.Text.Trim();
                    drow["Order_Type"] = "NO";

                    // The row is added to the pending table before the server is told; Send_Data
                    // logs a failure itself.
                    objMainForm.dtPendingTrade.Rows.Add(drow);
                    // Item id, quantity and rate are each padded to 10 characters and the remarks
                    // to 25, followed by "NO". For example ItemId 42, quantity 5 and rate 100 give
                    // "ADD TRADE42" plus 8 spaces, "5" plus 9 spaces, "100" plus 7 spaces, then
                    // the remarks field. The row stores the trimmed remarks, but the message pads
                    // the untrimmed text.
                    objMainForm.Send_Data("ADD TRADE" + ItemId.ToString().PadRight(10) + nuQty.Value.ToString().PadRight(10) + nuRate.Value.ToString().PadRight(10) + txtRemarks.Text.PadRight(25) + "NO");

                    Close();
                }
                
            }
            catch (Exception Ex)
            {
                objMainForm.GenerateLog(Ex.ToString(), "Order");
            }
        }

        public void ApplyColorAndFont()
        {
            try
            {
                // Colours are stored per user under HKLM and the key is opened for reading. If the
                // key is missing, the fixed red and white scheme below is used instead.
                Microsoft.Win32.RegistryKey rgt = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\MelsaTix\Order\Users\" + Program.UserId);
                // With no key, labels turn white on a red form and both buttons show red text on
                // white.
                if (rgt == null)
                {
                    this.BackColor = Color.Red;

                    btnSubmit.BackColor = Color.White;
                    btnSubmit.ForeColor = Color.Red;

                    btnClear.BackColor = Color.White;
                    btnClear.ForeColor = Color.Red;


                    foreach (Control c in GrpMain.Controls)
                    {
                        if (c is MyLabel)
                        {
                            c.ForeColor = Color.White;
                        }
                    }
                }
                else
                {
                    // Values are Win32 COLORREF integers. A missing value converts to 0, which is
                    // black. A Buy window takes the buy colours, any other the sell colours.
                    string side = Text == "Buy" ? "Buy" : "Sell";
                    // The side's Color fills the form and the button text; its ForeColor fills the
                    // button backgrounds and the label text, matching the pattern of the red and
                    // white scheme.
                    this.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(rgt.GetValue(side + "Color")));

                    btnSubmit.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(rgt.GetValue(side + "ForeColor")));
                    btnSubmit.ForeColor = ColorTranslator.FromWin32(Convert.ToInt32(rgt.GetValue(side + "Color")));

                    btnClear.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(rgt.GetValue(side + "ForeColor")));
                    btnClear.ForeColor = ColorTranslator.FromWin32(Convert.ToInt32(rgt.GetValue(side + "Color")));
                    foreach (Control c in GrpMain.Controls)
                    {
                        if (c is MyLabel)
                        {
                            c.ForeColor = ColorTranslator.FromWin32(Convert.ToInt32(rgt.GetValue(side + "ForeColor")));
                        }
                    }
                    // Only this branch has an open key to close.
                    rgt.Close();
                }
            }
            catch (Exception Ex)
            {
                objMainForm.GenerateLog(Ex.ToString(), "Order");
            }
        }

        private void MyContextMenu_ItemClicked(System.Object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            try
            {
                // The menu is hidden and focus returned to the form before the modal dialog opens.
                MyContextMenu.Visible = false;
                this.Focus();

                if (e.ClickedItem.Name == "MenuColor")
                {
                    var frmOrderColor = new frmOrderColor
                    {
                        objOrder = this
                    };
                    // Blocks until the colour dialog closes; it receives this form through
                    // objOrder.
                    frmOrderColor.ShowDialog();
                }
            }
            catch (Exception Ex)
            {
                objMainForm.GenerateLog(Ex.ToString(), "Order");
            }
        }


        private void frmOrder_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }




        #region Functions
        private void order_cmbClientCode_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// KeyPress, KeyDown and Scroll all mark the rate as edited, whether or not the value
        /// changes.
        /// </summary>
        private void nuRate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            orderRateEdited = true;
        }

        private void nuRate_Scroll(object sender, ScrollEventArgs e)
        {
            orderRateEdited = true;
        }

        private void nuRate_KeyDown(object sender, KeyEventArgs e)
        {
            orderRateEdited = true;
        }
        #endregion


    }
}
