/*
 * A Windows Forms dialog for entering a direct buy or sell order and sending it to the host form.
 * Load binds the item list, places the form near the bottom of the MDI parent and calls clear,
 * which applies the caller's defaults (item, rate, quantity, lot type, validity, remarks, client)
 * and rebinds the item and client lists. Picking an item sets the rate step and prefills the rate
 * from online bid/ask data. Submit validates the quantity and client, adds a pending row to the
 * main form's table, sends an "ADD TRADE" message and closes. Public fields let a caller set
 * defaults before showing or re-entering the form.
 */
#nullable disable
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Exchange
{
    public partial class frmDirectOrder : MyForm
    {
        /// <summary>
        /// Set in Load from MdiParent; every handler that reads the main form's tables or sends
        /// data needs Load to have run first.
        /// </summary>
        public MainForm objMainForm;
        /// <summary>
        /// When set, the item list is limited to the rows of this watch list; when null, the main
        /// form's full item table is used.
        /// </summary>
        public frmWatchList objWatchList;
        /// <summary>
        /// The selected item's id; it goes into the pending row and the message. FormClosing and
        /// ItemData select it again in the combo.
        /// </summary>
        public int ItemId;
        /// <summary>
        /// Client preselected by clear; 0 selects no client.
        /// </summary>
        public int ClientId;
        /// <summary>
        /// Rate that clear puts into the spinner. It must lie within nuRate's 0 to 10,000,000
        /// range, because a NumericUpDown rejects values outside Minimum and Maximum.
        /// </summary>
        public decimal ItemRate;
        public decimal BuyPrice;
        public decimal SellPrice;
        public decimal Rate;
        /// <summary>
        /// Set by any key press in the rate box and reset to false whenever a new item is selected.
        /// </summary>
        public bool orderRateEdited;
        DataRow drow;
        /// <summary>
        /// Quantity that clear restores; the designer starts the spinner at 1 as well.
        /// </summary>
        public int ItemQty = 1;
        /// <summary>
        /// Defaults that clear writes back into the validity, lot type and remarks controls,
        /// trimmed.
        /// </summary>
        public string Validity;
        public string LotType;
        public string Remarks;
        /// <summary>
        /// "B" or "S", set by LayoutSetting from the Buy/Sell combo and sent as the one-character
        /// side.
        /// </summary>
        public string TradeType;
        DataTable dtClientDetail;
        DataTable dtItemValue;
        DataTable dtRateIncrementValue;
        DataTable dtRate;
        /// <summary>
        /// Item list built from the watch list by ItemData; it is replaced with a new table on each
        /// call.
        /// </summary>
        public DataTable dtItem_Order;
        /// <summary>
        /// The prefilled rate that clear last applied.
        /// </summary>
        decimal? clearedRate;
        public frmDirectOrder()
        {
            InitializeComponent();
            Validity = "Day";
            LotType = "RL";
            Remarks = "";
            ItemRate = 0;
            BuyPrice = 0;
            SellPrice = 0;
            Rate = 0;
            ClientId = 0;
            TradeType = "";
        }
        private void frmDirectOrder_Load(object sender, EventArgs e)
        {
            cmbType.Text = "BUY";
            TradeType = "B";
            objMainForm = (MainForm)this.MdiParent;
            this.Location = new Point(0, 0);

            cmbItemCode.DataSource = objMainForm.dtItem;
            cmbItemCode.DisplayMember = "ItemName";
            cmbItemCode.ValueMember = "ItemId";
            cmbItemCode.AutoCompleteSource = AutoCompleteSource.CustomSource;
            cmbItemCode.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteStringCollection MyCollection = new AutoCompleteStringCollection();
            for (int i = 0; i < objMainForm.dtItem.Rows.Count; i++)
            {
                MyCollection.Add(objMainForm.dtItem.Rows[i]["ItemName"].ToString());
            }
            cmbItemCode.AutoCompleteCustomSource = MyCollection;

            if (objMainForm.pnlMsgWindows.Visible)
            {
                // Places the form 170 pixels plus its own height above the parent's bottom edge,
                // and higher again by the message panel's height when that panel is shown. For
                // example, with a parent 900 high and a form 190 high and no panel: 900 - (190 +
                // 170) = 540.
                this.Top = this.MdiParent.Height - (this.Height + 170 + objMainForm.pnlMsgWindows.Height);
            }
            else
            {
                this.Top = this.MdiParent.Height - (this.Height + 170);
            }
            // clear runs twice. The first run binds the lists; then the current combo value is
            // captured into ItemId and selected again, so the second run rebinds around that same
            // item.
            cmbOrderType.SelectedIndex = 0;
            order_cmbClientCode.Enabled = false;
            clear();

            if (cmbItemCode.SelectedValue != null)
            {
                ItemId = Convert.ToInt32(cmbItemCode.SelectedValue.ToString());
            }
            else
            {
                ItemId = 0;
            }
            cmbItemCode.SelectedValue = ItemId;
            clear();
        }
        /// <summary>
        /// Rebinds the item combo either to the watch list's symbols or to the main form's item
        /// table, and rebuilds the autocomplete list to match, because AutoCompleteSource is
        /// CustomSource.
        /// </summary>
        public void ItemData()
        {
            // Rebinding selects the first item, whose SelectedIndexChanged takes its id.
            int id = ItemId;
            dtItem_Order = new DataTable();
            dtItem_Order.Columns.Add(new DataColumn("ItemId", typeof(int)));
            dtItem_Order.Columns.Add(new DataColumn("ItemName", typeof(string)));
            if (objWatchList != null)
            {
                foreach (ActiveGrid.ActiveRow item in objWatchList.gridWatchList.Items)
                {
                    // Watch-list rows whose name starts with "New" are skipped. For the rest, the
                    // id is the row name after its first three characters, so a three-character
                    // prefix followed by 42 gives item id 42.
                    if (!item.Name.StartsWith("New"))
                    {
                        DataRow dr = dtItem_Order.NewRow();
                        dr["ItemId"] = Convert.ToInt32(item.Name.Substring(3).Trim());
                        // The symbol text is read from the sub-item keyed by the row name plus
                        // "_Symbol".
                        dr["ItemName"] = item.SubItems[item.Name + "_Symbol"].Text.Trim();
                        dtItem_Order.Rows.Add(dr);
                    }
                }
                cmbItemCode.DataSource = dtItem_Order;
                cmbItemCode.DisplayMember = "ItemName";
                cmbItemCode.ValueMember = "ItemId";
                cmbItemCode.AutoCompleteSource = AutoCompleteSource.CustomSource;
                cmbItemCode.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                AutoCompleteStringCollection MyCollection = new AutoCompleteStringCollection();
                for (int i = 0; i < dtItem_Order.Rows.Count; i++)
                {
                    MyCollection.Add(dtItem_Order.Rows[i]["ItemName"].ToString());
                }
                cmbItemCode.AutoCompleteCustomSource = MyCollection;
            }
            else
            {
                cmbItemCode.DataSource = objMainForm.dtItem;
                cmbItemCode.DisplayMember = "ItemName";
                cmbItemCode.ValueMember = "ItemId";
                cmbItemCode.AutoCompleteSource = AutoCompleteSource.CustomSource;
                cmbItemCode.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                AutoCompleteStringCollection MyCollection = new AutoCompleteStringCollection();
                for (int i = 0; i < objMainForm.dtItem.Rows.Count; i++)
                {
                    MyCollection.Add(objMainForm.dtItem.Rows[i]["ItemName"].ToString());
                }
                cmbItemCode.AutoCompleteCustomSource = MyCollection;
            }
            // Restoring the saved id fires SelectedIndexChanged, which resets the quantity to 1
            // and can replace the rate with the online ask or bid.
            cmbItemCode.SelectedValue = id;
        }
        /// <summary>
        /// Colours the form and sets the title and TradeType from the Buy/Sell combo. Any text
        /// other than "BUY" is treated as a sell.
        /// </summary>
        private void LayoutSetting()
        {
            if (cmbType.Text == "BUY")
            {
                BackColor = Color.GreenYellow;
                TradeType = "B";
                Text = "Direct Buy";
            }
            else
            {
                BackColor = Color.Orange;
                TradeType = "S";
                Text = "Direct Sell";
            }
        }
        /// <summary>
        /// Clearing the form does not reset the item. It reapplies the public defaults, refreshes
        /// the layout and both lists, and sets the order type.
        /// </summary>
        void clear()
        {
            cmbLotType.Text = LotType.Trim();
            cmbValidity.Text = Validity.Trim();
            txtRemarks.Text = Remarks.Trim();
            nuQty.Value  = ItemQty;
            // Because ItemData runs after this line, reselecting the item can overwrite this rate
            // with the online price and the quantity with 1.
            nuRate.Value = ItemRate;
            clearedRate = ItemRate;
            // It runs on Load, on Clear and on an Enter after a caller prefilled a new rate.
            nuQty.Focus();
            LayoutSetting();
            ItemData();
            order_cmbClientCode.DataSource = objMainForm.dtClientClient;
            order_cmbClientCode.DisplayMember = "ClientClientName";
            order_cmbClientCode.ValueMember = "ClientClientId";
            order_cmbClientCode.AutoCompleteSource = AutoCompleteSource.CustomSource;
            order_cmbClientCode.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteStringCollection MyCollection = new AutoCompleteStringCollection();
            for (int i = 0; i < objMainForm.dtClientClient.Rows.Count; i++)
            {
                MyCollection.Add(objMainForm.dtClientClient.Rows[i]["ClientClientName"].ToString());
            }
            order_cmbClientCode.AutoCompleteCustomSource = MyCollection;
            // Setting the order type text raises cmbOrderType_SelectedIndexChanged, which enables
            // or disables the client combo.
            order_cmbClientCode.SelectedValue = ClientId;
            if (ClientId == 0)
            {
                cmbOrderType.Text = "PRO";
            }
            else
            {
                cmbOrderType.Text = "CLIENT";
            }
            // The final order type follows Program.IsClient, which btnSubmit sets, so the type of
            // the last submitted order is reused.
            if (Program.IsClient)
            {
                cmbOrderType.Text = "CLIENT";
            }
            else { cmbOrderType.Text = "PRO"; }
        }
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            LayoutSetting();
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            clear();
        }
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // With no connection the click does nothing and shows no message; the form stays open.
            if (objMainForm.IsConnected == false)
            {
                return;
            }
            if (nuQty.Value == 0)
            {
                objDataClass.DisplayMessage("Quantity can't be 0");
                nuQty.Focus();
                return;
            }
            // Both branches add a row with Order_Type "DO", zero processed quantity and amount,
            // and a balance equal to the quantity. They differ only in the client id, the client
            // name and the client suffix on the message.
            if (cmbOrderType.Text.Trim() == "PRO")
            {
                Program.IsClient = false;
                drow = objMainForm.dtPendingTrade.NewRow();
                drow["Order_no"] = 0;
                drow["Order_dt"] = DateTime.Now.ToString();
                drow["ClientClientId"] = 0;
                drow["ItemId"] = ItemId;
                drow["ItemName"] = cmbItemCode.Text.Trim();
                drow["ClientClientName"] = "";
                drow["Rate"] = nuRate.Value;
                drow["Qty"] = nuQty.Value;
                drow["Process_Qty"] = 0;
                drow["Balance_Qty"] = nuQty.Value;
                drow["Amount"] = 0;
                drow["Processed_Amt"] = 0;
                drow["Trade_type"] = TradeType.Trim();
                drow["Processed"] = "No";
                drow["Cancel"] = "No";
                drow["Order_Type"] = "DO";
                drow["Validity"] = cmbValidity.Text.Trim();
                drow["Lot_type"] = cmbLotType.Text.Trim();
                drow["Remarks"] = txtRemarks.Text.Trim();

                // The row is added to the local pending table before the message is sent, so it
                // appears even if sending fails.
                objMainForm.dtPendingTrade.Rows.Add(drow);
                // Fields are padded to fixed minimum widths but not cut, so longer values shift
                // the rest. For example, item 42 with quantity 5 starts "ADD TRADE42" followed by
                // 8 spaces, then "5" followed by 9 spaces. Remarks fit their 25-character pad
                // because the text box has a MaxLength of 25.
                objMainForm.Send_Data("ADD TRADE" + ItemId.ToString().PadRight(10) + nuQty.Value.ToString().PadRight(10) + TradeType.Trim().PadRight(1) + nuRate.Value.ToString().PadRight(10) + cmbValidity.Text.PadRight(20) + cmbLotType.Text.PadRight(2) + txtRemarks.Text.PadRight(25) + ("DO"));
                Close();
            }
            else
            {
                // An empty client text and a client with no matched list entry both get the same
                // message and keep focus on the client combo.
                if (order_cmbClientCode.Text.Trim() == "")
                {
                    objDataClass.DisplayMessage("Select Client");
                    order_cmbClientCode.Focus();
                    return;
                }
                if (order_cmbClientCode.SelectedValue == null)
                {
                    objDataClass.DisplayMessage("Select Client");
                    order_cmbClientCode.Focus();
                    return;
                }
                Program.IsClient = true;
                drow = objMainForm.dtPendingTrade.NewRow();
                drow["Order_no"] = 0;
                drow["Order_dt"] = DateTime.Now.ToString();
                drow["ClientClientId"] = order_cmbClientCode.SelectedValue.ToString();
                drow["ItemId"] = ItemId;
                drow["ItemName"] = cmbItemCode.Text.Trim();
                drow["ClientClientName"] = order_cmbClientCode.Text.Trim();
                drow["Rate"] = nuRate.Value;
                drow["Qty"] = nuQty.Value;
                drow["Process_Qty"] = 0;
                drow["Balance_Qty"] = nuQty.Value;
                drow["Amount"] = 0;
                drow["Processed_Amt"] = 0;
                drow["Trade_type"] = TradeType.Trim();
                drow["Processed"] = "No";
                drow["Cancel"] = "No";
                drow["Order_Type"] = "DO";
                drow["Validity"] = cmbValidity.Text.Trim();
                drow["Lot_type"] = cmbLotType.Text.Trim();
                drow["Remarks"] = txtRemarks.Text.Trim();
                objMainForm.dtPendingTrade.Rows.Add(drow);
                // The client id is appended after "DO", padded to 10 characters.
                objMainForm.Send_Data("ADD TRADE" + ItemId.ToString().PadRight(10) + nuQty.Value.ToString().PadRight(10) + TradeType.Trim().PadRight(1) + nuRate.Value.ToString().PadRight(10) + cmbValidity.Text.PadRight(20) + cmbLotType.Text.PadRight(2) + txtRemarks.Text.PadRight(25) + ("DO") + order_cmbClientCode.SelectedValue.ToString().PadRight(10));
                Close();
            }
        }
        /// <summary>
        /// Runs only when typed text matches no list entry. Numeric text is looked up as a client
        /// id and, if found, replaced with that client's name. Otherwise the existing
        /// frmClientClient child is focused, or a new one is opened. e.Cancel is never set, so
        /// focus still moves on.
        /// </summary>
        private void order_cmbClientCode_Validating(object sender, CancelEventArgs e)
        {
            if (order_cmbClientCode.Text != "")
            {
                if (order_cmbClientCode.SelectedIndex == -1)
                {
                    int id;
                    if (int.TryParse(order_cmbClientCode.Text.Trim(), out id) == true)
                    {
                        dtClientDetail = objDataClass.ReturnSelectedDataTable(objMainForm.dtClientClient, " ClientClientId = " + order_cmbClientCode.Text.Trim());
                        if (dtClientDetail.Rows.Count > 0)
                        {
                            order_cmbClientCode.Text = dtClientDetail.Rows[0]["ClientClientName"].ToString();
                        }
                        else
                        {
                            foreach (Form f in MdiParent.MdiChildren)
                            {
                                if (f.Name == "frmClientClient")
                                {
                                    f.Focus();
                                    return;
                                }
                            }
                            new frmClientClient { MdiParent = MdiParent }.Show();
                        }
                    }
                    else
                    {
                        foreach (Form f in MdiParent.MdiChildren)
                        {
                            if (f.Name == "frmClientClient")
                            {
                                f.Focus();
                                return;
                            }
                        }
                        new frmClientClient { MdiParent = MdiParent }.Show();
                    }
                }
            }
        }
        private void cmbItemCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Comparing with the DataRowView type name filters the transient values a combo
            // reports while DataSource and ValueMember are being rebound.
            if (cmbItemCode.SelectedValue != null && cmbItemCode.SelectedIndex >= 0)
            {
                if (cmbItemCode.SelectedValue.ToString() != typeof(DataRowView).ToString() && cmbItemCode.Text.Trim() != typeof(DataRowView).ToString())
                {
                    ItemId = Convert.ToInt32(cmbItemCode.SelectedValue.ToString());
                    // Assumes the item and its group exist; Rows[0] throws on an empty lookup.
                    dtItemValue = objDataClass.ReturnSelectedDataTable(objMainForm.dtItem, " ItemId = " + ItemId.ToString());
                    // The rate spinner's arrow step comes from the item group's RateIncrementBy.
                    dtRateIncrementValue = objDataClass.ReturnSelectedDataTable(objMainForm.dtItemGroup, " GroupId = " + dtItemValue.Rows[0]["GroupId"].ToString());
                    nuRate.Increment = Convert.ToDecimal(dtRateIncrementValue.Rows[0]["RateIncrementBy"].ToString());
                    nuQty.Value = 1;
                    dtRate = objDataClass.ReturnSelectedDataTable(objMainForm.dtOnlineData, " SymbolId = " + ItemId.ToString());
                    // A buy is prefilled with the ask and a sell with the bid; a symbol with no online
                    // data yet keeps the rate shown. Changing BUY/SELL later does not refresh the
                    // rate, because LayoutSetting only sets colour, title and TradeType.
                    if (dtRate.Rows.Count > 0 && TradeType.Trim() == "B")
                    {
                        nuRate.Value = Convert.ToDecimal(dtRate.Rows[0]["Ask"].ToString());
                    }
                    else if (dtRate.Rows.Count > 0)
                    {
                        nuRate.Value = Convert.ToDecimal(dtRate.Rows[0]["Bid"].ToString());
                    }
                    orderRateEdited = false;
                }
            }
        }
        /// <summary>
        /// An empty item shows a message and takes focus back, so the user cannot tab away without
        /// choosing an item.
        /// </summary>
        private void cmbItemCode_Leave(object sender, EventArgs e)
        {
            if (cmbItemCode.Text.Trim() == "")
            {
                objDataClass.DisplayMessage("Select Item");
                cmbItemCode.Focus();
                return;
            }
        }
        /// <summary>
        /// Selects the last confirmed ItemId in the combo again as the form closes.
        /// </summary>
        private void frmDirectOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            cmbItemCode.SelectedValue = ItemId;
        }
        private void order_cmbClientCode_Leave(object sender, EventArgs e)
        {

        }
        private void nuRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            orderRateEdited = true;
        }
        /// <summary>
        /// Choosing CLIENT rebinds and focuses the client combo. Any other type clears it and
        /// disables it, so a PRO order is sent without a client.
        /// </summary>
        private void cmbOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbOrderType.Text.Trim() == "CLIENT")
            {
                order_cmbClientCode.DataSource = objMainForm.dtClientClient;
                order_cmbClientCode.ValueMember = "ClientClientId";
                order_cmbClientCode.DisplayMember = "ClientClientName";
                lblClientCode.Enabled = true;
                order_cmbClientCode.Enabled = true;
                order_cmbClientCode.Focus();
            }
            else
            {
                order_cmbClientCode.Text = "";
                lblClientCode.Enabled = false;
                order_cmbClientCode.Enabled = false;
            }
        }
        /// <summary>
        /// Re-entering the form keeps the user's item, rate and other inputs; a rate that a caller
        /// prefilled anew since the last clear is applied with the defaults.
        /// </summary>
        private void frmDirectOrder_Enter(object sender, EventArgs e)
        {
            // clear sets clearedRate on Load, so this compares actual values. For example, if the
            // last clear applied 240 and a caller then sets ItemRate to 250, Enter runs clear; if
            // ItemRate is still 240, the inputs are kept.
            if (clearedRate != ItemRate)
            {
                clear();
            }
        }
        private void nuRate_KeyDown(object sender, KeyEventArgs e)
        {
            orderRateEdited = true;
        }
    }
}
