/*
 * Shows orders from the main form's tables in a read-only grid, as an MDI child window. The grid
 * is filtered by OrderType and, optionally, by one item id. From the grid the user can reopen an
 * open order in an edit window or send a cancel request. Load creates a default settings row in
 * the main form's shared dtOrdersSetting when none exists, then PopulateDatagrid binds the data
 * and calls LayoutSettings, which applies fonts, colors, row tints and each column's width and
 * position from row 0 of that table. SaveGridLayout writes widths and positions back into that row
 * when the form closes. The binding and edit paths reach the main form through MdiParent, but
 * settings go through objMainForm, so it must be set before the form loads.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;

namespace Exchange
{
    public class frmOrders : MyForm
    {
        /// <summary>
        /// Source of the shared settings table. Load reads objMainForm.dtOrdersSetting at once, and
        /// nothing in this class sets the field before Load, so the opener must assign it. The two
        /// edit handlers later overwrite it with MdiParent.
        /// </summary>
        public MainForm objMainForm;
        /// <summary>
        /// A value of 0 means no item filter. Any other value adds an ItemId clause to every view
        /// in PopulateDatagrid; for example 42 gives ' ItemId = 42' for the pending view.
        /// </summary>
        public int _ItemId = 0;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox GrpTradeDetails;
        public System.Windows.Forms.DataGridView DgvOrder;
        private System.Windows.Forms.ContextMenuStrip menuDgvColumns;
        private System.Windows.Forms.ContextMenuStrip MenuRight;
        private System.Windows.Forms.ToolStripMenuItem MenuColor;
        private System.Windows.Forms.ToolStripMenuItem MenuFont;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuResetColumns;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MenuShowAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem MenuAutoSizeColumns;
        private System.Windows.Forms.DataGridViewTextBoxColumn Order_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn Order_dt;
        private System.Windows.Forms.DataGridViewTextBoxColumn Order_Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn Order_ex_dt;
        private System.Windows.Forms.DataGridViewTextBoxColumn Order_Ex_Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClientClientId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClientClientName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn P_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn B_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Processed_Amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn Trade_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Processed;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Validity;
        private System.Windows.Forms.DataGridViewTextBoxColumn Lot_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Curr;
        private System.Windows.Forms.DataGridViewTextBoxColumn Remarks;
        private MyLabel lblTotal;
        /// <summary>
        /// Scratch results of the item and group lookups in the edit handlers, replaced on each
        /// lookup. RateIncrementValue is refreshed only when the item row was found, so both row
        /// counts are tested before its first row is read.
        /// </summary>
        DataTable ItemValue = new DataTable();
        DataTable RateIncrementValue = new DataTable();
        DataTable dtRecord = new DataTable();

        /// <summary>
        /// Chooses the view by exact string match: 'Processed Order', 'Pending Order', 'All Current
        /// Order' or 'All Order'. Any other value, including this empty default, leaves DataSource
        /// and the caption as they are, though the count and layout are still refreshed.
        /// </summary>
        public string OrderType = "";
        
        /// <summary>
        /// With AutoGenerateColumns off, binding a table shows only the designer columns, each
        /// matched to a table column through its DataPropertyName; table columns without a matching
        /// grid column are not displayed.
        /// </summary>
        public frmOrders()
        {
            InitializeComponent();
            DgvOrder.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Seeds the shared settings table only when it has no rows. The first orders window
        /// therefore sets the defaults, and later windows reuse whatever earlier ones saved into
        /// row 0.
        /// </summary>
        private void frmOrders_Load(object sender, System.EventArgs e)
        {
            lblTotal.Text = "Total Order :- 0";
            
            // Header clicks cannot re-sort the grid, for every column.
            for (int i = 0; i < DgvOrder.Columns.Count; i++)
            {
                DgvOrder.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            if (objMainForm.dtOrdersSetting.Rows.Count == 0)
            {
                DataRow dr;
                dr = objMainForm.dtOrdersSetting.NewRow();

                // The current designer size becomes the saved size, so LayoutSettings restores the
                // same size on this first pass.
                dr["Form_Width"] = this.Width;
                dr["Form_Height"] = this.Height;

                // Colors are stored as integers from ColorTranslator.ToWin32, and LayoutSettings
                // turns them back with FromWin32. Buy rows default to light sky blue, sell rows to
                // light pink and cancelled rows to orange.
                dr["BuyColor"] = ColorTranslator.ToWin32(Color.LightSkyBlue);
                dr["SellColor"] = ColorTranslator.ToWin32(Color.LightPink);
                dr["CancelColor"] = ColorTranslator.ToWin32(Color.Orange);
                dr["HighlightColor"] = ColorTranslator.ToWin32(Color.Blue);

                dr["GridColor"] = ColorTranslator.ToWin32(System.Drawing.SystemColors.Control);
                dr["BackColor"] = ColorTranslator.ToWin32(Color.White);
                dr["ForeColor"] = ColorTranslator.ToWin32(Color.Black);
                dr["ShowGrid"] = "No";

                dr["FontName"] = "Arial";
                dr["FontSize"] = 8;
                dr["FontBold"] = false;

                // Every column starts at width 80. LayoutSettings reads a width of 0 as hidden, so
                // with these nonzero defaults every column is shown on the first layout.
                dr["ColOrderNo_Width"] = 80;
                dr["ColOrder_dt_Width"] = 80;
                dr["ColOrder_Time_Width"] = 80;
                dr["ColOrder_ex_dt_Width"] = 80;
                dr["ColOrder_ex_Time_Width"] = 80;
                dr["ColClientClientId_Width"] = 80;
                dr["ColClientClientName_Width"] = 80;
                dr["ColItemId_Width"] = 80;
                dr["ColItemName_Width"] = 80;
                dr["ColRate_Width"] = 80;
                dr["ColQty_Width"] = 80;
                dr["ColProcess_qty_Width"] = 80;
                dr["ColBalqty_Width"] = 80;
                dr["ColAmount_Width"] = 80;
                dr["ColProcessAmt_Width"] = 80;
                dr["ColTrade_type_Width"] = 80;
                dr["ColProcessed_Width"] = 80;
                dr["ColCancel_Width"] = 80;
                dr["ColValidity_Width"] = 80;
                dr["ColLot_type_Width"] = 80;
                dr["ColCurr_Width"] = 80;
                dr["ColCancel_Width"] = 80;
                dr["ColCurr_Width"] = 80;
                dr["ColRemarks_Width"] = 80;

                // Positions 0 to 21 follow the order of the grid's column collection, so a first
                // layout shows columns in designer order.
                dr["ColOrderNo_Position"] = 0;
                dr["ColOrder_dt_Position"] = 1;
                dr["ColOrder_Time_Position"] = 2;
                dr["ColOrder_ex_dt_Position"] = 3;
                dr["ColOrder_ex_Time_Position"] = 4;
                dr["ColClientClientId_Position"] = 5;
                dr["ColClientClientName_Position"] = 6;
                dr["ColItemId_Position"] = 7;
                dr["ColItemName_Position"] = 8;
                dr["ColRate_Position"] = 9;
                dr["ColQty_Position"] = 10;
                dr["ColProcess_qty_Position"] = 11;
                dr["ColBalqty_Position"] = 12;
                dr["ColAmount_Position"] = 13;
                dr["ColProcessAmt_Position"] = 14;
                dr["ColTrade_type_Position"] = 15;
                dr["ColProcessed_Position"] = 16;
                dr["ColCancel_Position"] = 17;
                dr["ColValidity_Position"] = 18;
                dr["ColLot_type_Position"] = 19;
                dr["ColCurr_Position"] = 20;
                dr["ColRemarks_Position"] = 21;
                // This later assignment replaces the earlier 'No', so a fresh settings row starts
                // with cell borders shown.
                dr["ShowGrid"] = "Yes";

                // The row must exist before PopulateDatagrid runs. SaveGridLayout reads Rows[0]
                // with no count check, and LayoutSettings applies nothing without it.
                objMainForm.dtOrdersSetting.Rows.Add(dr);
            }
            PopulateDatagrid();
        }

        /// <summary>
        /// Rebinds the grid from the main form's tables for the current OrderType and _ItemId, sets
        /// the caption, recounts rows and reapplies the layout. It runs on Load and again on every
        /// Enter, so each visit rebinds from the tables' current contents. The unfiltered 'Pending
        /// Order' and 'All Order' views bind the main form's table itself. Every other case binds
        /// the table that objDataClass.ReturnSelectedDataTable returns for a filter expression.
        /// </summary>
        public void PopulateDatagrid()
        {
            if (OrderType == "Processed Order")
            {
                if (_ItemId == 0)
                {
                    // The day range comes from the local clock. The lower bound is today's date
                    // alone in MM/dd/yyyy form, with no time, and the upper bound is the same date
                    // with 23:59:59 added. Only rows with Order_dt in that span and Processed
                    // equal to 'Yes' pass.
                    DgvOrder.DataSource = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtTrade, "  Processed = 'Yes' and Order_dt >='" + DateTime.Now.ToString("MM/dd/yyyy") + "' and Order_dt <='" + DateTime.Now.ToString("MM/dd/yyyy") + " 23:59:59'");
                }
                else
                {
                    // Same day filter with an ItemId clause in front; with _ItemId 7 the
                    // expression begins ' ItemId = 7 and  Processed = 'Yes''.
                    DgvOrder.DataSource = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtTrade, " ItemId = " + _ItemId.ToString() + " and  Processed = 'Yes' and Order_dt >='" + DateTime.Now.ToString("MM/dd/yyyy") + "' and Order_dt <='" + DateTime.Now.ToString("MM/dd/yyyy") + " 23:59:59'");
                }
                ((MainForm)MdiParent).dtTrade.DefaultView.Sort = " Order_No desc";
                // The caption names the active view, since the same form class serves all four.
                this.Text = "Processed Order";
            }
            else if (OrderType == "Pending Order")
            {
                if (_ItemId == 0)
                {
                    // Binding dtPendingTrade directly means rows added to or removed from that
                    // table show in the grid without a rebind. No date limit applies to pending
                    // orders.
                    DgvOrder.DataSource = ((MainForm)MdiParent).dtPendingTrade;
                    ((MainForm)MdiParent).dtPendingTrade.DefaultView.Sort = " Order_No desc";
                }
                else
                {
                    // With an item filter only ItemId is tested, so pending rows of any date are
                    // kept.
                    DgvOrder.DataSource = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtPendingTrade, " ItemId = " + _ItemId.ToString());
                    ((MainForm)MdiParent).dtPendingTrade.DefaultView.Sort = " Order_No desc";
                }
                this.Text = "Pending Order";
            }
            else if (OrderType == "All Current Order")
            {
                if (_ItemId == 0)
                {
                    // Same day range as the processed view but without the Processed test, so
                    // every order dated today passes whatever its state.
                    DgvOrder.DataSource = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtTrade, " Order_dt >='" + DateTime.Now.ToString("MM/dd/yyyy") + "' and Order_dt <='" + DateTime.Now.ToString("MM/dd/yyyy") + " 23:59:59'");
                    ((MainForm)MdiParent).dtTrade.DefaultView.Sort = " Order_No desc";
                }
                else
                {
                    // Item and day filters combined. An order for another item, or one from an
                    // earlier day, is left out.
                    DgvOrder.DataSource = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtTrade, " ItemId = " + _ItemId.ToString() + " and Order_dt >='" + DateTime.Now.ToString("MM/dd/yyyy") + "' and Order_dt <='" + DateTime.Now.ToString("MM/dd/yyyy") + " 23:59:59'");
                    ((MainForm)MdiParent).dtTrade.DefaultView.Sort = " Order_No desc";
                }
                this.Text = "All Current Order";
            }
            else if (OrderType == "All Order")
            {
                if (_ItemId == 0)
                {
                    // The whole dtTrade is bound, covering every date and every state.
                    DgvOrder.DataSource = ((MainForm)MdiParent).dtTrade;
                    ((MainForm)MdiParent).dtTrade.DefaultView.Sort = " Order_No desc";
                }
                else
                {
                    // Item filter only, across all dates; this expression has no leading space,
                    // unlike the others, which makes no difference to the match.
                    DgvOrder.DataSource = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtTrade, "ItemId = " + _ItemId.ToString());
                    ((MainForm)MdiParent).dtTrade.DefaultView.Sort = " Order_No desc";
                }
                this.Text = "All Order";
            }
            // The count is taken after binding. AllowUserToAddRows is false, so there is no
            // new-row placeholder and the count equals the bound rows.
            lblTotal.Text = "Total Orders :- " + DgvOrder.Rows.Count.ToString();
            // Layout runs after binding because it tints rows by their Trade_type and Cancel
            // cells, which exist only once data is bound.
            LayoutSettings();

        }

        /// <summary>
        /// Keeps the group box, and the grid docked inside it, 13 px narrower and 40 px shorter
        /// than the form, leaving the strip below for lblTotal. A form 1059 by 430 gives a box 1046
        /// by 390.
        /// </summary>
        private void frmOrders_SizeChanged(object sender, System.EventArgs e)
        {
            GrpTradeDetails.Width = this.Width - 13;

            GrpTradeDetails.Height = this.Height - 40;
        }

        /// <summary>
        /// Turns a delete into a cancel request rather than a local removal. Rows with any
        /// processed quantity, or already marked cancelled, are refused with no message. In every
        /// branch e.Cancel is set, so the grid never removes the row itself.
        /// </summary>
        private void DgvOrder_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            // P_qty is bound to Process_qty. A value such as 2.5 passes the test and blocks the
            // cancel, while 0 with Cancel 'No' goes on to the prompt. A DBNull cell prints as an
            // empty string, which Convert.ToDecimal rejects with a FormatException.
            if (Convert.ToDecimal(e.Row.Cells["P_qty"].Value.ToString()) > 0 || e.Row.Cells["Cancel"].Value.ToString() == "Yes")
            {
                e.Cancel = true;
                return;
            }

            // The new TopMost owner form keeps the prompt above other windows, and Yes is the
            // default button. On Yes the main form is sent 'CANCEL TRADE' followed by the order
            // number padded with spaces to 10 characters. Order 123 becomes 'CANCEL TRADE123' plus
            // seven spaces, 22 characters in all.
            if (MessageBox.Show(new Form { TopMost = true }, "Are you sure want to cancel this order", Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                ((MainForm)MdiParent).Send_Data("CANCEL TRADE" + e.Row.Cells["Order_no"].Value.ToString().PadRight(10));

                // The row stays in the grid after the request is sent; Cancel is set in this
                // branch too.
                e.Cancel = true;
            }
            else
            {
                // Answering No also cancels, leaving the row untouched.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Enter on an open order opens it for editing. Cancelled or processed rows are ignored,
        /// but the keystroke is still consumed. Delete on the current row goes to the cancel
        /// handler, as the grid itself deletes no rows.
        /// </summary>
        private void DgvOrder_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The args object only carries the current row into the handler. Its Cancel value is
            // never read afterwards, and the Delete key is not marked handled.
            if (e.KeyCode == System.Windows.Forms.Keys.Delete && DgvOrder.CurrentRow != null)
            {
                DgvOrder_UserDeletingRow(DgvOrder, new DataGridViewRowCancelEventArgs(DgvOrder.CurrentRow));
                return;
            }

            // Keys other than Delete and Enter keep the grid's own handling.
            if (e.KeyCode != System.Windows.Forms.Keys.Return)
            {
                return;
            }

            // An empty grid has no current row to open.
            if (DgvOrder.CurrentRow == null)
            {
                return;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                DgvOrder.CurrentRow.Selected = true;
                e.Handled = true;
            }


            // Both flags are compared with the exact text 'Yes', so any other text, including
            // 'yes', counts as open.
            if (DgvOrder.CurrentRow.Cells["Cancel"].Value.ToString() == "Yes")
            {
                return;
            }

            if (DgvOrder.CurrentRow.Cells["Processed"].Value.ToString() == "Yes")
            {
                return;
            }

            // An open edit window is reused rather than stacking a second one. It is found by the
            // Name 'frmOrder' among the main form's MDI children, and only the first match is
            // filled in.
            objMainForm = (MainForm)MdiParent;
            foreach (Form f in objMainForm.MdiChildren)
            {
                if (f.Name == "frmOrder")
                {
                    // The item's group supplies the rate step for the rate spinner. An item or group
                    // that is not found leaves the spinner's step as it is.
                    ItemValue = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtItem, " ItemId = " + DgvOrder.CurrentRow.Cells["ItemId"].Value.ToString());
                    if (ItemValue.Rows.Count > 0)
                    {
                        RateIncrementValue = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtItemGroup, " GroupId = " + ItemValue.Rows[0]["GroupId"].ToString());
                    }

                    if (ItemValue.Rows.Count > 0 && RateIncrementValue.Rows.Count > 0)
                    {
                        ((frmOrder)f).nuRate.Increment = Convert.ToDecimal(RateIncrementValue.Rows[0]["RateIncrementBy"].ToString());
                    }
                    ((frmOrder)f).ItemId = Convert.ToInt32(DgvOrder.CurrentRow.Cells["ItemId"].Value.ToString());
                    ((frmOrder)f).ItemQty = Convert.ToInt32(DgvOrder.CurrentRow.Cells["Qty"].Value.ToString());
                    ((frmOrder)f).ItemRate = Convert.ToDecimal(DgvOrder.CurrentRow.Cells["Rate"].Value.ToString());
                    ((frmOrder)f).Validity = DgvOrder.CurrentRow.Cells["Validity"].Value.ToString();
                    ((frmOrder)f).LotType = DgvOrder.CurrentRow.Cells["Lot_type"].Value.ToString();
                    ((frmOrder)f).Remarks = DgvOrder.CurrentRow.Cells["Remarks"].Value.ToString();
                    ((frmOrder)f).ClientId = Convert.ToInt32(DgvOrder.CurrentRow.Cells["ClientClientId"].Value.ToString());
                    ((frmOrder)f).Text = "Edit Order";
                    ((frmOrder)f).orderRateEdited = true;

                    ((frmOrder)f).IsEditing = true;
                    // Focus brings the reused window forward, and the return ends the scan before
                    // the create path below.
                    f.Focus();
                    return;
                }
            }

            // No edit window was found, so a new one is made as an MDI child of the same parent.
            // It is filled from the current row in the same way as the reused one.
            frmOrder objOrder = new frmOrder();
            objOrder.MdiParent = MdiParent;
            // Same lookup chain as above: the item row first, then its group's RateIncrementBy,
            // applied only when both are found. A RateIncrementBy of 0.05 makes each spinner step
            // move the rate by 0.05.
            ItemValue = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtItem, " ItemId = " + DgvOrder.CurrentRow.Cells["ItemId"].Value.ToString());
            if (ItemValue.Rows.Count > 0)
            {
                RateIncrementValue = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtItemGroup, " GroupId = " + ItemValue.Rows[0]["GroupId"].ToString());
            }

            if (ItemValue.Rows.Count > 0 && RateIncrementValue.Rows.Count > 0)
            {
                objOrder.nuRate.Increment = Convert.ToDecimal(RateIncrementValue.Rows[0]["RateIncrementBy"].ToString());
            }
            // ItemId, Qty and ClientClientId go through Convert.ToInt32, so a Qty text such as
            // '10.5' raises a FormatException. Rate keeps its fraction through Convert.ToDecimal.
            objOrder.ItemId = Convert.ToInt32(DgvOrder.CurrentRow.Cells["ItemId"].Value.ToString());
            objOrder.ItemQty = Convert.ToInt32(DgvOrder.CurrentRow.Cells["Qty"].Value.ToString());
            objOrder.ItemRate = Convert.ToDecimal(DgvOrder.CurrentRow.Cells["Rate"].Value.ToString());
            objOrder.Validity = DgvOrder.CurrentRow.Cells["Validity"].Value.ToString();
            objOrder.LotType = DgvOrder.CurrentRow.Cells["Lot_type"].Value.ToString();
            objOrder.Remarks = DgvOrder.CurrentRow.Cells["Remarks"].Value.ToString();
            objOrder.ClientId = Convert.ToInt32(DgvOrder.CurrentRow.Cells["ClientClientId"].Value.ToString());
            objOrder.Text = "Edit Order";
            objOrder.WindowState = FormWindowState.Normal;
            objOrder.IsEditing = true;
            objOrder.orderRateEdited = true;
            objOrder.Show();
        }

        /// <summary>
        /// Rebinding on every Enter rebuilds the date filters from the clock and reapplies row
        /// tints whenever the user returns to this window.
        /// </summary>
        private void frmOrders_Enter(object sender, System.EventArgs e)
        {
            PopulateDatagrid();
        }

        private void DgvOrder_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // The handler acts on CurrentRow rather than on e.RowIndex, so a double-click on a
            // column header, whose row index is -1, opens whichever row is current.
            if (DgvOrder.CurrentRow == null)
            {
                return;
            }

            if (DgvOrder.CurrentRow.Cells["Cancel"].Value.ToString() == "Yes")
            {
                return;
            }

            if (DgvOrder.CurrentRow.Cells["Processed"].Value.ToString() == "Yes")
            {
                return;
            }
            // Same reuse-or-create logic as the Enter path in DgvOrder_KeyDown, except that
            // neither branch here sets orderRateEdited on the edit window.
            objMainForm = (MainForm)MdiParent;
            foreach (Form f in objMainForm.MdiChildren)
            {
                if (f.Name == "frmOrder")
                {
                    ItemValue = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtItem, " ItemId = " + DgvOrder.CurrentRow.Cells["ItemId"].Value.ToString());
                    if (ItemValue.Rows.Count > 0)
                    {
                        RateIncrementValue = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtItemGroup, " GroupId = " + ItemValue.Rows[0]["GroupId"].ToString());
                    }

                    if (ItemValue.Rows.Count > 0 && RateIncrementValue.Rows.Count > 0)
                    {
                        ((frmOrder)f).nuRate.Increment = Convert.ToDecimal(RateIncrementValue.Rows[0]["RateIncrementBy"].ToString());
                    }
                    ((frmOrder)f).ItemId = Convert.ToInt32(DgvOrder.CurrentRow.Cells["ItemId"].Value.ToString());
                    ((frmOrder)f).ItemQty = Convert.ToInt32(DgvOrder.CurrentRow.Cells["Qty"].Value.ToString());
                    ((frmOrder)f).ItemRate = Convert.ToDecimal(DgvOrder.CurrentRow.Cells["Rate"].Value.ToString());
                    ((frmOrder)f).Validity = DgvOrder.CurrentRow.Cells["Validity"].Value.ToString();
                    ((frmOrder)f).LotType = DgvOrder.CurrentRow.Cells["Lot_type"].Value.ToString();
                    ((frmOrder)f).Remarks = DgvOrder.CurrentRow.Cells["Remarks"].Value.ToString();
                    ((frmOrder)f).ClientId = Convert.ToInt32(DgvOrder.CurrentRow.Cells["ClientClientId"].Value.ToString());
                    ((frmOrder)f).Text = "Edit Order";
                    ((frmOrder)f).IsEditing = true;
                    // Focus brings the reused window forward, and the return skips creating a new
                    // one.
                    f.Focus();
                    return;
                }
            }

            // Create path for double-click. Unlike the keyboard path, it sets Text before ClientId
            // and leaves orderRateEdited unset.
            frmOrder objOrder = new frmOrder();
            objOrder.MdiParent = MdiParent;
            ItemValue = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtItem, " ItemId = " + DgvOrder.CurrentRow.Cells["ItemId"].Value.ToString());

            if (ItemValue.Rows.Count > 0)
            {
                RateIncrementValue = objDataClass.ReturnSelectedDataTable(((MainForm)MdiParent).dtItemGroup, " GroupId = " + ItemValue.Rows[0]["GroupId"].ToString());
            }

            if (ItemValue.Rows.Count > 0 && RateIncrementValue.Rows.Count > 0)
            {
                objOrder.nuRate.Increment = Convert.ToDecimal(RateIncrementValue.Rows[0]["RateIncrementBy"].ToString());
            }

            objOrder.ItemId = Convert.ToInt32(DgvOrder.CurrentRow.Cells["ItemId"].Value.ToString());
            objOrder.ItemQty = Convert.ToInt32(DgvOrder.CurrentRow.Cells["Qty"].Value.ToString());
            objOrder.ItemRate = Convert.ToDecimal(DgvOrder.CurrentRow.Cells["Rate"].Value.ToString());
            objOrder.Validity = DgvOrder.CurrentRow.Cells["Validity"].Value.ToString();
            objOrder.LotType = DgvOrder.CurrentRow.Cells["Lot_type"].Value.ToString();
            objOrder.Remarks = DgvOrder.CurrentRow.Cells["Remarks"].Value.ToString();
            objOrder.Text = "Edit Order";
            objOrder.ClientId = Convert.ToInt32(DgvOrder.CurrentRow.Cells["ClientClientId"].Value.ToString());
            objOrder.WindowState = FormWindowState.Normal;
            objOrder.IsEditing = true;
            objOrder.Show();
        }

        /// <summary>
        /// A maximize request becomes a Normal window docked to fill the MDI client area. The form
        /// fills the space while keeping Normal state, and ResizeBegin releases the Dock once the
        /// user drags a border.
        /// </summary>
        private void frmOrders_Resize(object sender, System.EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Toggles the column whose header text matches the clicked item. It relies on
        /// DgvOrder_MouseDown building menuDgvColumns with one item per column in collection order,
        /// so item index i is column index i. sender.ToString() yields the item's Text. If two
        /// headers share a text, only the first is toggled.
        /// </summary>
        public void mnuDgvColumn_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < menuDgvColumns.Items.Count; i++)
            {
                if (sender.ToString() == menuDgvColumns.Items[i].Text)
                {
                    if (((ToolStripMenuItem)menuDgvColumns.Items[i]).Checked == false)
                    {
                        DgvOrder.Columns[i].Visible = true;
                        ((ToolStripMenuItem)menuDgvColumns.Items[i]).Checked = true;
                    }
                    else
                    {
                        // A hidden column reaches the settings row only when SaveGridLayout
                        // records its width as 0 on closing.
                        DgvOrder.Columns[i].Visible = false;
                        ((ToolStripMenuItem)menuDgvColumns.Items[i]).Checked = false;
                    }
                    break;
                }
            }
            return;
        }

        /// <summary>
        /// Layout is written back on every close into the table held by the main form, so the next
        /// orders window reads it in LayoutSettings.
        /// </summary>
        private void frmOrders_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            SaveGridLayout();
        }

        /// <summary>
        /// Copies the form size, and each of the 22 columns' width and display index, into row 0 of
        /// dtOrdersSetting. A hidden column stores width 0 and keeps its earlier position, since
        /// LayoutSettings treats 0 as hidden and skips the position. With Rate visible at width 54
        /// and display index 9, ColRate_Width becomes 54 and ColRate_Position 9. After Rate is
        /// hidden, only ColRate_Width changes, to 0.
        /// </summary>
        public void SaveGridLayout()
        {
            objMainForm.dtOrdersSetting.Rows[0]["Form_Width"] = this.Width;
            objMainForm.dtOrdersSetting.Rows[0]["Form_Height"] = this.Height;

            // Lookups use the grid column Name, which differs from some settings keys. P_qty saves
            // under ColProcess_qty, B_qty under ColBalqty and Processed_Amt under ColProcessAmt.
            if (DgvOrder.Columns["Order_no"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColOrderNo_Width"] = DgvOrder.Columns["Order_no"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColOrderNo_Position"] = DgvOrder.Columns["Order_no"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColOrderNo_Width"] = 0;
            }
            if (DgvOrder.Columns["Order_dt"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColOrder_dt_Width"] = DgvOrder.Columns["Order_dt"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColOrder_dt_Position"] = DgvOrder.Columns["Order_dt"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColOrder_dt_Width"] = 0;
            }
            if (DgvOrder.Columns["Order_Time"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColOrder_Time_Width"] = DgvOrder.Columns["Order_Time"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColOrder_Time_Position"] = DgvOrder.Columns["Order_Time"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColOrder_Time_Width"] = 0;
            }
            if (DgvOrder.Columns["Order_ex_dt"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColOrder_ex_dt_Width"] = DgvOrder.Columns["Order_ex_dt"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColOrder_ex_dt_Position"] = DgvOrder.Columns["Order_ex_dt"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColOrder_ex_dt_Width"] = 0;
            }
            // 'Order_ex_Time' is the Name the designer gives the column held in the Order_Ex_Time
            // field; it is bound to Order_ex_dt and shows its time part.
            if (DgvOrder.Columns["Order_ex_Time"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColOrder_ex_Time_Width"] = DgvOrder.Columns["Order_ex_Time"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColOrder_ex_Time_Position"] = DgvOrder.Columns["Order_ex_Time"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColOrder_ex_Time_Width"] = 0;
            }
            if (DgvOrder.Columns["ClientClientId"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColClientClientId_Width"] = DgvOrder.Columns["ClientClientId"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColClientClientId_Position"] = DgvOrder.Columns["ClientClientId"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColClientClientId_Width"] = 0;
            }
            if (DgvOrder.Columns["ClientClientName"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColClientClientName_Width"] = DgvOrder.Columns["ClientClientName"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColClientClientName_Position"] = DgvOrder.Columns["ClientClientName"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColClientClientName_Width"] = 0;
            }
            if (DgvOrder.Columns["ItemId"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColItemId_Width"] = DgvOrder.Columns["ItemId"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColItemId_Position"] = DgvOrder.Columns["ItemId"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColItemId_Width"] = 0;

            }
            if (DgvOrder.Columns["ItemName"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColItemName_Width"] = DgvOrder.Columns["ItemName"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColItemName_Position"] = DgvOrder.Columns["ItemName"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColItemName_Width"] = 0;
            }
            if (DgvOrder.Columns["Rate"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColRate_Width"] = DgvOrder.Columns["Rate"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColRate_Position"] = DgvOrder.Columns["Rate"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColRate_Width"] = 0;
            }
            if (DgvOrder.Columns["Qty"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColQty_Width"] = DgvOrder.Columns["Qty"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColQty_Position"] = DgvOrder.Columns["Qty"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColQty_Width"] = 0;
            }

            if (DgvOrder.Columns["P_qty"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColProcess_qty_Width"] = DgvOrder.Columns["P_qty"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColProcess_qty_Position"] = DgvOrder.Columns["P_qty"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColProcess_qty_Width"] = 0;
            }
            if (DgvOrder.Columns["B_qty"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColBalqty_Width"] = DgvOrder.Columns["B_qty"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColBalqty_Position"] = DgvOrder.Columns["B_qty"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColBalqty_Width"] = 0;
            }
            if (DgvOrder.Columns["Amount"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColAmount_Width"] = DgvOrder.Columns["Amount"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColAmount_Position"] = DgvOrder.Columns["Amount"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColAmount_Width"] = 0;
            }

            if (DgvOrder.Columns["Processed_Amt"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColProcessAmt_Width"] = DgvOrder.Columns["Processed_Amt"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColProcessAmt_Position"] = DgvOrder.Columns["Processed_Amt"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColProcessAmt_Width"] = 0;
            }
            if (DgvOrder.Columns["Trade_type"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColTrade_type_Width"] = DgvOrder.Columns["Trade_type"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColTrade_type_Position"] = DgvOrder.Columns["Trade_type"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColTrade_type_Width"] = 0;
            }

            if (DgvOrder.Columns["Processed"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColProcessed_Width"] = DgvOrder.Columns["Processed"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColProcessed_Position"] = DgvOrder.Columns["Processed"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColProcessed_Width"] = 0;
            }
            if (DgvOrder.Columns["Cancel"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColCancel_Width"] = DgvOrder.Columns["Cancel"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColCancel_Position"] = DgvOrder.Columns["Cancel"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColCancel_Width"] = 0;
            }
            if (DgvOrder.Columns["Validity"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColValidity_Width"] = DgvOrder.Columns["Validity"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColValidity_Position"] = DgvOrder.Columns["Validity"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColValidity_Width"] = 0;
            }

            if (DgvOrder.Columns["Lot_type"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColLot_type_Width"] = DgvOrder.Columns["Lot_type"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColLot_type_Position"] = DgvOrder.Columns["Lot_type"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColLot_type_Width"] = 0;
            }
            if (DgvOrder.Columns["Curr"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColCurr_Width"] = DgvOrder.Columns["Curr"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColCurr_Position"] = DgvOrder.Columns["Curr"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColCurr_Width"] = 0;

            }

            if (DgvOrder.Columns["Remarks"].Visible == true)
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColRemarks_Width"] = DgvOrder.Columns["Remarks"].Width;
                objMainForm.dtOrdersSetting.Rows[0]["ColRemarks_Position"] = DgvOrder.Columns["Remarks"].DisplayIndex;
            }
            else
            {
                objMainForm.dtOrdersSetting.Rows[0]["ColRemarks_Width"] = 0;
            }

        }

        /// <summary>
        /// Applies row 0 of dtOrdersSetting to the form and grid: position, size, font, colors, row
        /// tints, cell borders and each column's visibility, width and order. It is the read side
        /// of SaveGridLayout and runs after every rebind and after a font change. With no settings
        /// row it only moves the form to the top-left.
        /// </summary>
        public void LayoutSettings()
        {
            // The form is pinned to the top-left of the MDI client on every call, so each rebind
            // on Enter also moves it back there.
            this.Location = new Point(0, 0);
            this.Top = 0;
            this.Left = 0;
            if (objMainForm.dtOrdersSetting.Rows.Count > 0)
            {
                // An empty Form_Width skips the size restore, and Form_Height is read only when
                // the width is present. A DBNull value prints as empty text, so it is caught by
                // this test.
                if (objMainForm.dtOrdersSetting.Rows[0]["Form_Width"].ToString() != "")
                {
                    this.Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["Form_Width"]);
                    this.Height = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["Form_Height"]);
                }

                Font objFont;
                // FontBold must hold text that Convert.ToBoolean accepts, such as 'True' or
                // 'False'. FontSize is truncated to a whole number, so 8.25 becomes 8 and 9.75
                // becomes 9.
                if (Convert.ToBoolean(objMainForm.dtOrdersSetting.Rows[0]["FontBold"].ToString()))
                {
                    objFont = new Font(objMainForm.dtOrdersSetting.Rows[0]["FontName"].ToString(), (Int32)Convert.ToDecimal(objMainForm.dtOrdersSetting.Rows[0]["FontSize"].ToString()), FontStyle.Bold);
                }
                else
                {
                    objFont = new Font(objMainForm.dtOrdersSetting.Rows[0]["FontName"].ToString(), (Int32)Convert.ToDecimal(objMainForm.dtOrdersSetting.Rows[0]["FontSize"].ToString()));

                }
                // The font is set on both the grid and its default cell style. The designer gave
                // DefaultCellStyle its own Tahoma font, which would otherwise win for cells.
                DgvOrder.Font = objFont;
                DgvOrder.DefaultCellStyle.Font = objFont;
                DgvOrder.BackgroundColor = ColorTranslator.FromWin32(Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["BackColor"]));
                DgvOrder.ForeColor = ColorTranslator.FromWin32(Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ForeColor"]));
                DgvOrder.GridColor = ColorTranslator.FromWin32(Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["GridColor"]));
                DgvOrder.DefaultCellStyle.SelectionBackColor = ColorTranslator.FromWin32(Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["HighlightColor"]));
                // Selected rows use HighlightColor behind the normal ForeColor; the defaults are
                // blue on black.
                DgvOrder.DefaultCellStyle.SelectionForeColor = ColorTranslator.FromWin32(Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ForeColor"]));

                // Tints are checked in order, and the Cancel test comes last, so a cancelled row
                // gets CancelColor whatever its type. Trade_type 'S' with Cancel 'No' gives
                // SellColor, and 'B' with 'No' gives BuyColor. Any other type keeps the default
                // and alternating styles. Rows that appear later through the bound table are
                // tinted only on the next call.
                for (int i = 0; i < DgvOrder.Rows.Count; i++)
                {
                    if (DgvOrder.Rows[i].Cells["Trade_type"].Value.ToString() == "S" && DgvOrder.Rows[i].Cells["Cancel"].Value.ToString() == "No")
                    {
                        DgvOrder.Rows[i].DefaultCellStyle.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["SellColor"]));
                    }
                    if (DgvOrder.Rows[i].Cells["Trade_type"].Value.ToString() == "B" && DgvOrder.Rows[i].Cells["Cancel"].Value.ToString() == "No")
                    {
                        DgvOrder.Rows[i].DefaultCellStyle.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["BuyColor"]));
                    }
                    if (DgvOrder.Rows[i].Cells["Cancel"].Value.ToString() == "Yes")
                    {
                        DgvOrder.Rows[i].DefaultCellStyle.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["CancelColor"]));
                    }
                }


                // Only the exact text 'Yes' turns on single cell borders; any other value removes
                // them.
                if (objMainForm.dtOrdersSetting.Rows[0]["ShowGrid"].ToString() == "Yes")
                {
                    DgvOrder.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                }
                else
                {
                    DgvOrder.CellBorderStyle = DataGridViewCellBorderStyle.None;
                }

                // Each column follows one rule: a stored width of 0 hides it, and any other width
                // shows it and restores its width and display index. A hidden column keeps
                // whatever display index it already has, since its stored position is not read.
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrderNo_Width"].ToString()) == 0)
                {
                    DgvOrder.Columns["Order_no"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Order_no"].Visible = true;
                    DgvOrder.Columns["Order_no"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrderNo_Width"].ToString());
                    DgvOrder.Columns["Order_no"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrderNo_Position"].ToString());
                }
                // From here the width cell is converted directly with Convert.ToInt32, which also
                // accepts the integer values written by Load and SaveGridLayout.
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrder_dt_Width"]) == 0)
                {
                    DgvOrder.Columns["Order_dt"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Order_dt"].Visible = true;
                    DgvOrder.Columns["Order_dt"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrder_dt_Width"].ToString());
                    DgvOrder.Columns["Order_dt"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrder_dt_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrder_Time_Width"]) == 0)
                {
                    DgvOrder.Columns["Order_Time"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Order_Time"].Visible = true;
                    DgvOrder.Columns["Order_Time"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrder_Time_Width"].ToString());
                    DgvOrder.Columns["Order_Time"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrder_Time_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrder_ex_dt_Width"]) == 0)
                {
                    DgvOrder.Columns["Order_ex_dt"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Order_ex_dt"].Visible = true;
                    DgvOrder.Columns["Order_ex_dt"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrder_ex_dt_Width"].ToString());
                    DgvOrder.Columns["Order_ex_dt"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrder_ex_dt_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrder_ex_Time_Width"]) == 0)
                {
                    DgvOrder.Columns["Order_ex_Time"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Order_ex_Time"].Visible = true;
                    DgvOrder.Columns["Order_ex_Time"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrder_ex_Time_Width"].ToString());
                    DgvOrder.Columns["Order_ex_Time"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColOrder_ex_Time_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColClientClientId_Width"]) == 0)
                {
                    DgvOrder.Columns["ClientClientId"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["ClientClientId"].Visible = true;
                    DgvOrder.Columns["ClientClientId"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColClientClientId_Width"].ToString());
                    DgvOrder.Columns["ClientClientId"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColClientClientId_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColClientClientName_Width"]) == 0)
                {
                    DgvOrder.Columns["ClientClientName"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["ClientClientName"].Visible = true;
                    DgvOrder.Columns["ClientClientName"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColClientClientName_Width"].ToString());
                    DgvOrder.Columns["ClientClientName"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColClientClientName_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColItemId_Width"]) == 0)
                {
                    DgvOrder.Columns["ItemId"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["ItemId"].Visible = true;
                    DgvOrder.Columns["ItemId"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColItemId_Width"].ToString());
                    DgvOrder.Columns["ItemId"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColItemId_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColItemName_Width"]) == 0)
                {
                    DgvOrder.Columns["ItemName"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["ItemName"].Visible = true;
                    DgvOrder.Columns["ItemName"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColItemName_Width"].ToString());
                    DgvOrder.Columns["ItemName"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColItemName_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColRate_Width"]) == 0)
                {
                    DgvOrder.Columns["Rate"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Rate"].Visible = true;
                    DgvOrder.Columns["Rate"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColRate_Width"].ToString());
                    DgvOrder.Columns["Rate"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColRate_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColQty_Width"]) == 0)
                {
                    DgvOrder.Columns["Qty"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Qty"].Visible = true;
                    DgvOrder.Columns["Qty"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColQty_Width"].ToString());
                    DgvOrder.Columns["Qty"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColQty_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColProcess_qty_Width"]) == 0)
                {
                    DgvOrder.Columns["P_qty"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["P_qty"].Visible = true;
                    DgvOrder.Columns["P_qty"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColProcess_qty_Width"].ToString());
                    DgvOrder.Columns["P_qty"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColProcess_qty_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColBalqty_Width"]) == 0)
                {
                    DgvOrder.Columns["B_qty"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["B_qty"].Visible = true;
                    DgvOrder.Columns["B_qty"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColBalqty_Width"].ToString());
                    DgvOrder.Columns["B_qty"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColBalqty_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColAmount_Width"]) == 0)
                {
                    DgvOrder.Columns["Amount"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Amount"].Visible = true;
                    DgvOrder.Columns["Amount"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColAmount_Width"].ToString());
                    DgvOrder.Columns["Amount"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColAmount_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColProcessAmt_Width"]) == 0)
                {
                    DgvOrder.Columns["Processed_Amt"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Processed_Amt"].Visible = true;
                    DgvOrder.Columns["Processed_Amt"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColProcessAmt_Width"].ToString());
                    DgvOrder.Columns["Processed_Amt"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColProcessAmt_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColTrade_type_Width"]) == 0)
                {
                    DgvOrder.Columns["Trade_type"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Trade_type"].Visible = true;
                    DgvOrder.Columns["Trade_type"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColTrade_type_Width"].ToString());
                    DgvOrder.Columns["Trade_type"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColTrade_type_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColProcessed_Width"]) == 0)
                {
                    DgvOrder.Columns["Processed"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Processed"].Visible = true;
                    DgvOrder.Columns["Processed"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColProcessed_Width"].ToString());
                    DgvOrder.Columns["Processed"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColProcessed_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColCancel_Width"]) == 0)
                {
                    DgvOrder.Columns["Cancel"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Cancel"].Visible = true;
                    DgvOrder.Columns["Cancel"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColCancel_Width"].ToString());
                    DgvOrder.Columns["Cancel"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColCancel_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColValidity_Width"]) == 0)
                {
                    DgvOrder.Columns["Validity"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Validity"].Visible = true;
                    DgvOrder.Columns["Validity"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColValidity_Width"].ToString());
                    DgvOrder.Columns["Validity"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColValidity_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColLot_type_Width"]) == 0)
                {
                    DgvOrder.Columns["Lot_type"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Lot_type"].Visible = true;
                    DgvOrder.Columns["Lot_type"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColLot_type_Width"].ToString());
                    DgvOrder.Columns["Lot_type"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColLot_type_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColCurr_Width"].ToString()) == 0)
                {
                    DgvOrder.Columns["Curr"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Curr"].Visible = true;
                    DgvOrder.Columns["Curr"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColCurr_Width"].ToString());
                    DgvOrder.Columns["Curr"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColCurr_Position"].ToString());
                }
                if (Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColRemarks_Width"].ToString()) == 0)
                {
                    DgvOrder.Columns["Remarks"].Visible = false;
                }
                else
                {
                    DgvOrder.Columns["Remarks"].Visible = true;
                    DgvOrder.Columns["Remarks"].Width = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColRemarks_Width"].ToString());
                    DgvOrder.Columns["Remarks"].DisplayIndex = Convert.ToInt32(objMainForm.dtOrdersSetting.Rows[0]["ColRemarks_Position"].ToString());
                }
            }
        }

        /// <summary>
        /// Dispatches on the clicked item's Name. The tests are separate if statements, but each
        /// click carries one item, so one branch runs.
        /// </summary>
        private void MenuRight_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Name == MenuColor.Name)
            {
                // ShowDialog blocks until the color window closes; it is handed this form and the
                // main form.
                frmOrdersColor frm = new frmOrdersColor();
                frm.objOrders = this;
                frm.objMainForm = (MainForm)MdiParent;
                frm.ShowDialog();
            }
            if (e.ClickedItem.Name == MenuFont.Name)
            {
                // The menu is hidden first so it does not stay open behind the modal font dialog.
                // Only name, whole-number size and bold are stored, so italic or underline chosen
                // in the dialog is not kept, and 10.5 pt is saved as 10.
                MenuRight.Hide();
                FontDialog fd = new FontDialog();
                fd.Font = DgvOrder.Font;
                if (fd.ShowDialog() == DialogResult.OK)
                {

                    objMainForm.dtOrdersSetting.Rows[0]["FontName"] = fd.Font.Name;
                    objMainForm.dtOrdersSetting.Rows[0]["FontSize"] = (Int32)Convert.ToDecimal(fd.Font.Size);
                    objMainForm.dtOrdersSetting.Rows[0]["FontBold"] = fd.Font.Bold;
                    // LayoutSettings applies the new font at once. The choice lives in the shared
                    // row, which SaveGridLayout does not touch for font fields.
                    LayoutSettings();
                }
            }

            if (e.ClickedItem.Name == MenuResetColumns.Name)
            {
                // Reset gives column i display index i, restoring collection order. Widths and
                // visibility stay as they are, and the stored positions change only when
                // SaveGridLayout next runs.
                for (int i = 0; i < DgvOrder.Columns.Count; i++)
                {
                    DgvOrder.Columns[i].DisplayIndex = i;
                }
            }

            if (e.ClickedItem.Name == MenuShowAll.Name)
            {
                // Every column becomes visible in the grid. The settings row records this only
                // when SaveGridLayout runs.
                for (int i = 0; i < DgvOrder.Columns.Count; i++)
                {
                    DgvOrder.Columns[i].Visible = true;
                }
            }
            if (e.ClickedItem.Name == MenuAutoSizeColumns.Name)
            {
                // Rows and columns size to the content of all cells, and the modes stay set for
                // rows bound later.
                DgvOrder.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                DgvOrder.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }
        }

        /// <summary>
        /// Picks the context menu the grid will show for a right-click by hit-testing the press
        /// point. A header gets a freshly built column list, and any other spot gets MenuRight. The
        /// assignment is made on the press, before the menu opens.
        /// </summary>
        private void DgvOrder_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DataGridView.HitTestInfo hitTest = DgvOrder.HitTest(e.X, e.Y);

            if (e.Button == MouseButtons.Right)
            {
                if (hitTest.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    DgvOrder.ContextMenuStrip = menuDgvColumns;

                    // The menu is rebuilt on every header right-click so its items match the
                    // current columns one for one and in collection order, which
                    // mnuDgvColumn_Click relies on. Each check mark mirrors the column's
                    // visibility at that moment.
                    menuDgvColumns.Items.Clear();
                    for (int i = 0; i < DgvOrder.Columns.Count; i++)
                    {
                        menuDgvColumns.Items.Add(DgvOrder.Columns[i].HeaderText, null, mnuDgvColumn_Click);

                        // After the Clear, the item just added sits at index i, so the cast reads
                        // the matching item.
                        if (DgvOrder.Columns[i].Visible == true)
                        {
                            ((ToolStripMenuItem)menuDgvColumns.Items[i]).Checked = true;
                        }
                    }
                }
                else
                {
                    DgvOrder.ContextMenuStrip = MenuRight;
                }
            }
        }

        /// <summary>
        /// Dragging a border first releases Dock, so the form takes the size being dragged rather
        /// than staying stretched to fill.
        /// </summary>
        private void frmOrders_ResizeBegin(object sender, System.EventArgs e)
        {
            Dock = DockStyle.None;
        }

        /// <summary>
        /// Focusing the grid on activation lets Enter and Delete reach DgvOrder_KeyDown without a
        /// click first.
        /// </summary>
        private void frmOrders_Activated(object sender, System.EventArgs e)
        {
            DgvOrder.Focus();
        }

        /// <summary>
        /// Keeps the count current when the bound table gains rows.
        /// </summary>
        private void DgvOrder_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            lblTotal.Text = "Total Orders :- " + DgvOrder.Rows.Count.ToString();
        }

        /// <summary>
        /// Same count refresh when rows leave, as when a row drops out of the bound table.
        /// </summary>
        private void DgvOrder_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
        {
            lblTotal.Text = "Total Orders :- " + DgvOrder.Rows.Count.ToString();
        }

        /// <summary>
        /// components owns both context menus, which were created with it, so disposing it releases
        /// them. The controls on the form are released by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with 22 read-only text columns in a fixed order, each bound by
        /// DataPropertyName. Order_Time and the ex-time column bind the same date fields as the
        /// date columns but format them as times. P_qty binds Process_qty, and B_qty binds
        /// Balance_Qty. The grid allows single full-row selection and column drag-reordering, but
        /// no user add, delete or row resize. Only MenuRight is filled here; menuDgvColumns starts
        /// empty and is built in DgvOrder_MouseDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOrders));
            this.DgvOrder = new DataGridView();
            this.Order_no = new DataGridViewTextBoxColumn();
            this.Order_dt = new DataGridViewTextBoxColumn();
            this.Order_Time = new DataGridViewTextBoxColumn();
            this.Order_ex_dt = new DataGridViewTextBoxColumn();
            this.Order_Ex_Time = new DataGridViewTextBoxColumn();
            this.ClientClientId = new DataGridViewTextBoxColumn();
            this.ClientClientName = new DataGridViewTextBoxColumn();
            this.ItemId = new DataGridViewTextBoxColumn();
            this.ItemName = new DataGridViewTextBoxColumn();
            this.Rate = new DataGridViewTextBoxColumn();
            this.Qty = new DataGridViewTextBoxColumn();
            this.P_qty = new DataGridViewTextBoxColumn();
            this.B_qty = new DataGridViewTextBoxColumn();
            this.Amount = new DataGridViewTextBoxColumn();
            this.Processed_Amt = new DataGridViewTextBoxColumn();
            this.Trade_type = new DataGridViewTextBoxColumn();
            this.Processed = new DataGridViewTextBoxColumn();
            this.Cancel = new DataGridViewTextBoxColumn();
            this.Validity = new DataGridViewTextBoxColumn();
            this.Lot_type = new DataGridViewTextBoxColumn();
            this.Curr = new DataGridViewTextBoxColumn();
            this.Remarks = new DataGridViewTextBoxColumn();
            this.MenuRight = new ContextMenuStrip(this.components);
            this.MenuColor = new ToolStripMenuItem();
            this.MenuFont = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.MenuResetColumns = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.MenuShowAll = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.MenuAutoSizeColumns = new ToolStripMenuItem();
            this.menuDgvColumns = new ContextMenuStrip(this.components);
            this.GrpTradeDetails = new GroupBox();
            this.lblTotal = new MyLabel();
            ((System.ComponentModel.ISupportInitialize)(this.DgvOrder)).BeginInit();
            this.MenuRight.SuspendLayout();
            this.GrpTradeDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // DgvOrder
            // 
            this.DgvOrder.AllowUserToAddRows = false;
            this.DgvOrder.AllowUserToDeleteRows = false;
            this.DgvOrder.AllowUserToOrderColumns = true;
            this.DgvOrder.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientActiveCaption;
            this.DgvOrder.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DgvOrder.BackgroundColor = Color.White;
            this.DgvOrder.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.DgvOrder.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DgvOrder.Columns.AddRange(new DataGridViewColumn[] {
            this.Order_no,
            this.Order_dt,
            this.Order_Time,
            this.Order_ex_dt,
            this.Order_Ex_Time,
            this.ClientClientId,
            this.ClientClientName,
            this.ItemId,
            this.ItemName,
            this.Rate,
            this.Qty,
            this.P_qty,
            this.B_qty,
            this.Amount,
            this.Processed_Amt,
            this.Trade_type,
            this.Processed,
            this.Cancel,
            this.Validity,
            this.Lot_type,
            this.Curr,
            this.Remarks});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.DgvOrder.DefaultCellStyle = dataGridViewCellStyle3;
            this.DgvOrder.Dock = DockStyle.Fill;
            this.DgvOrder.GridColor = Color.Black;
            this.DgvOrder.Location = new Point(4, 21);
            this.DgvOrder.Margin = new Padding(4, 4, 4, 4);
            this.DgvOrder.MultiSelect = false;
            this.DgvOrder.Name = "DgvOrder";
            this.DgvOrder.ReadOnly = true;
            this.DgvOrder.RowHeadersVisible = false;
            dataGridViewCellStyle4.Padding = new Padding(1);
            this.DgvOrder.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.DgvOrder.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DgvOrder.Size = new Size(1029, 342);
            this.DgvOrder.TabIndex = 0;
            this.DgvOrder.TabStop = false;
            this.DgvOrder.CellDoubleClick += new DataGridViewCellEventHandler(this.DgvOrder_CellDoubleClick);
            this.DgvOrder.RowsAdded += new DataGridViewRowsAddedEventHandler(this.DgvOrder_RowsAdded);
            this.DgvOrder.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.DgvOrder_RowsRemoved);
            this.DgvOrder.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.DgvOrder_UserDeletingRow);
            this.DgvOrder.KeyDown += new KeyEventHandler(this.DgvOrder_KeyDown);
            this.DgvOrder.MouseDown += new MouseEventHandler(this.DgvOrder_MouseDown);
            // 
            // Order_no
            // 
            this.Order_no.DataPropertyName = "Order_no";
            this.Order_no.HeaderText = "Order.No.";
            this.Order_no.Name = "Order_no";
            this.Order_no.ReadOnly = true;
            this.Order_no.Width = 80;
            // 
            // Order_dt
            // 
            this.Order_dt.DataPropertyName = "Order_dt";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.Format = "dd/MM/yyyy";
            dataGridViewCellStyle5.NullValue = null;
            this.Order_dt.DefaultCellStyle = dataGridViewCellStyle5;
            this.Order_dt.HeaderText = "Order date";
            this.Order_dt.Name = "Order_dt";
            this.Order_dt.ReadOnly = true;
            this.Order_dt.Width = 84;
            // 
            // Order_Time
            // 
            this.Order_Time.DataPropertyName = "Order_dt";
            dataGridViewCellStyle6.Format = "HH:mm:ss tt";
            dataGridViewCellStyle6.NullValue = null;
            this.Order_Time.DefaultCellStyle = dataGridViewCellStyle6;
            this.Order_Time.HeaderText = "Order Time";
            this.Order_Time.Name = "Order_Time";
            this.Order_Time.ReadOnly = true;
            // 
            // Order_ex_dt
            // 
            this.Order_ex_dt.DataPropertyName = "Order_ex_dt";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.Format = "dd/MM/yyyy";
            dataGridViewCellStyle7.NullValue = null;
            this.Order_ex_dt.DefaultCellStyle = dataGridViewCellStyle7;
            this.Order_ex_dt.HeaderText = "Order Ex. date";
            this.Order_ex_dt.Name = "Order_ex_dt";
            this.Order_ex_dt.ReadOnly = true;
            this.Order_ex_dt.Width = 103;
            // 
            // Order_Ex_Time
            // 
            this.Order_Ex_Time.DataPropertyName = "Order_ex_dt";
            dataGridViewCellStyle8.Format = "HH:mm:ss tt";
            this.Order_Ex_Time.DefaultCellStyle = dataGridViewCellStyle8;
            this.Order_Ex_Time.HeaderText = "Order Ex. Time";
            this.Order_Ex_Time.Name = "Order_ex_Time";
            this.Order_Ex_Time.ReadOnly = true;
            // 
            // ClientClientId
            // 
            this.ClientClientId.DataPropertyName = "ClientClientId";
            this.ClientClientId.HeaderText = "Client Id";
            this.ClientClientId.Name = "ClientClientId";
            this.ClientClientId.ReadOnly = true;
            this.ClientClientId.Width = 71;
            // 
            // ClientClientName
            // 
            this.ClientClientName.DataPropertyName = "ClientClientName";
            this.ClientClientName.HeaderText = "Client Name";
            this.ClientClientName.Name = "ClientClientName";
            this.ClientClientName.ReadOnly = true;
            // 
            // ItemId
            // 
            this.ItemId.DataPropertyName = "ItemId";
            this.ItemId.HeaderText = "ItemId";
            this.ItemId.Name = "ItemId";
            this.ItemId.ReadOnly = true;
            this.ItemId.Width = 63;
            // 
            // ItemName
            // 
            this.ItemName.DataPropertyName = "ItemName";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.ItemName.DefaultCellStyle = dataGridViewCellStyle9;
            this.ItemName.HeaderText = "Item Name";
            this.ItemName.Name = "ItemName";
            this.ItemName.ReadOnly = true;
            this.ItemName.Width = 83;
            // 
            // Rate
            // 
            this.Rate.DataPropertyName = "Rate";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Rate.DefaultCellStyle = dataGridViewCellStyle10;
            this.Rate.HeaderText = "Rate";
            this.Rate.Name = "Rate";
            this.Rate.ReadOnly = true;
            this.Rate.Width = 54;
            // 
            // Qty
            // 
            this.Qty.DataPropertyName = "Qty";
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Qty.DefaultCellStyle = dataGridViewCellStyle11;
            this.Qty.HeaderText = "Qty";
            this.Qty.Name = "Qty";
            this.Qty.ReadOnly = true;
            this.Qty.Width = 49;
            // 
            // P_qty
            // 
            this.P_qty.DataPropertyName = "Process_qty";
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.P_qty.DefaultCellStyle = dataGridViewCellStyle12;
            this.P_qty.HeaderText = "Process. Qty";
            this.P_qty.Name = "P_qty";
            this.P_qty.ReadOnly = true;
            this.P_qty.Width = 93;
            // 
            // B_qty
            // 
            this.B_qty.DataPropertyName = "Balance_Qty";
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.B_qty.DefaultCellStyle = dataGridViewCellStyle13;
            this.B_qty.HeaderText = "Bal. Qty.";
            this.B_qty.Name = "B_qty";
            this.B_qty.ReadOnly = true;
            this.B_qty.Width = 74;
            // 
            // Amount
            // 
            this.Amount.DataPropertyName = "Amount";
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Amount.DefaultCellStyle = dataGridViewCellStyle14;
            this.Amount.HeaderText = "Amount";
            this.Amount.Name = "Amount";
            this.Amount.ReadOnly = true;
            this.Amount.Width = 68;
            // 
            // Processed_Amt
            // 
            this.Processed_Amt.DataPropertyName = "Processed_Amt";
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Processed_Amt.DefaultCellStyle = dataGridViewCellStyle15;
            this.Processed_Amt.HeaderText = "Proc. Amt.";
            this.Processed_Amt.Name = "Processed_Amt";
            this.Processed_Amt.ReadOnly = true;
            this.Processed_Amt.Width = 82;
            // 
            // Trade_type
            // 
            this.Trade_type.DataPropertyName = "Trade_type";
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Trade_type.DefaultCellStyle = dataGridViewCellStyle16;
            this.Trade_type.HeaderText = "Trade Type";
            this.Trade_type.Name = "Trade_type";
            this.Trade_type.ReadOnly = true;
            this.Trade_type.Width = 86;
            // 
            // Processed
            // 
            this.Processed.DataPropertyName = "Processed";
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Processed.DefaultCellStyle = dataGridViewCellStyle17;
            this.Processed.HeaderText = "Processed";
            this.Processed.Name = "Processed";
            this.Processed.ReadOnly = true;
            this.Processed.Width = 80;
            // 
            // Cancel
            // 
            this.Cancel.DataPropertyName = "Cancel";
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Cancel.DefaultCellStyle = dataGridViewCellStyle18;
            this.Cancel.HeaderText = "Cancel";
            this.Cancel.Name = "Cancel";
            this.Cancel.ReadOnly = true;
            this.Cancel.Width = 63;
            // 
            // Validity
            // 
            this.Validity.DataPropertyName = "Validity";
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Validity.DefaultCellStyle = dataGridViewCellStyle19;
            this.Validity.HeaderText = "Validity";
            this.Validity.Name = "Validity";
            this.Validity.ReadOnly = true;
            this.Validity.Width = 65;
            // 
            // Lot_type
            // 
            this.Lot_type.DataPropertyName = "Lot_type";
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Lot_type.DefaultCellStyle = dataGridViewCellStyle20;
            this.Lot_type.HeaderText = "Lot Type";
            this.Lot_type.Name = "Lot_type";
            this.Lot_type.ReadOnly = true;
            this.Lot_type.Width = 73;
            // 
            // Curr
            // 
            this.Curr.DataPropertyName = "Curr";
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Curr.DefaultCellStyle = dataGridViewCellStyle21;
            this.Curr.HeaderText = "Currency";
            this.Curr.Name = "Curr";
            this.Curr.ReadOnly = true;
            this.Curr.Width = 75;
            // 
            // Remarks
            // 
            this.Remarks.DataPropertyName = "Remarks";
            dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Remarks.DefaultCellStyle = dataGridViewCellStyle22;
            this.Remarks.HeaderText = "Remarks";
            this.Remarks.Name = "Remarks";
            this.Remarks.ReadOnly = true;
            this.Remarks.Width = 72;
            // 
            // MenuRight
            // 
            this.MenuRight.ImageScalingSize = new Size(20, 20);
            this.MenuRight.Items.AddRange(new ToolStripItem[] {
            this.MenuColor,
            this.MenuFont,
            this.toolStripSeparator2,
            this.MenuResetColumns,
            this.toolStripSeparator1,
            this.MenuShowAll,
            this.toolStripSeparator3,
            this.MenuAutoSizeColumns});
            this.MenuRight.Name = "MenuRight";
            this.MenuRight.Size = new Size(199, 142);
            this.MenuRight.ItemClicked += new ToolStripItemClickedEventHandler(this.MenuRight_ItemClicked);
            // 
            // MenuColor
            // 
            this.MenuColor.Name = "MenuColor";
            this.MenuColor.Size = new Size(198, 24);
            this.MenuColor.Text = "&Color";
            // 
            // MenuFont
            // 
            this.MenuFont.Name = "MenuFont";
            this.MenuFont.Size = new Size(198, 24);
            this.MenuFont.Text = "&Font";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(195, 6);
            // 
            // MenuResetColumns
            // 
            this.MenuResetColumns.Name = "MenuResetColumns";
            this.MenuResetColumns.Size = new Size(198, 24);
            this.MenuResetColumns.Text = "Reset Columns";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(195, 6);
            // 
            // MenuShowAll
            // 
            this.MenuShowAll.Name = "MenuShowAll";
            this.MenuShowAll.Size = new Size(198, 24);
            this.MenuShowAll.Text = "Show All Columns";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(195, 6);
            // 
            // MenuAutoSizeColumns
            // 
            this.MenuAutoSizeColumns.Name = "MenuAutoSizeColumns";
            this.MenuAutoSizeColumns.Size = new Size(198, 24);
            this.MenuAutoSizeColumns.Text = "AutoSize Columns";
            // 
            // menuDgvColumns
            // 
            this.menuDgvColumns.ImageScalingSize = new Size(20, 20);
            this.menuDgvColumns.Name = "menuDgvColumns";
            this.menuDgvColumns.Size = new Size(61, 4);
            // 
            // GrpTradeDetails
            // 
            this.GrpTradeDetails.Controls.Add(this.DgvOrder);
            this.GrpTradeDetails.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.GrpTradeDetails.ForeColor = Color.Black;
            this.GrpTradeDetails.Location = new Point(4, 1);
            this.GrpTradeDetails.Margin = new Padding(4, 4, 4, 4);
            this.GrpTradeDetails.Name = "GrpTradeDetails";
            this.GrpTradeDetails.Padding = new Padding(4, 4, 4, 4);
            this.GrpTradeDetails.Size = new Size(1037, 367);
            this.GrpTradeDetails.TabIndex = 0;
            this.GrpTradeDetails.TabStop = false;
            this.GrpTradeDetails.Text = "Order Details";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.DbFieldName = null;
            this.lblTotal.DbFieldType = null;
            this.lblTotal.Font = new Font("Verdana", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.ForeColor = Color.Black;
            this.lblTotal.Location = new Point(7, 373);
            this.lblTotal.Margin = new Padding(4, 0, 4, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new Size(56, 17);
            this.lblTotal.TabIndex = 2;
            this.lblTotal.Text = "lblTotal";
            // 
            // frmOrders
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.ClientSize = new Size(1043, 391);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.GrpTradeDetails);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(5, 5, 5, 5);
            this.Name = "frmOrders";
            this.Text = "Order Book";
            this.Activated += new EventHandler(this.frmOrders_Activated);
            this.FormClosing += new FormClosingEventHandler(this.frmOrders_FormClosing);
            this.Load += new EventHandler(this.frmOrders_Load);
            this.ResizeBegin += new EventHandler(this.frmOrders_ResizeBegin);
            this.SizeChanged += new EventHandler(this.frmOrders_SizeChanged);
            this.Enter += new EventHandler(this.frmOrders_Enter);
            this.Resize += new EventHandler(this.frmOrders_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.DgvOrder)).EndInit();
            this.MenuRight.ResumeLayout(false);
            this.GrpTradeDetails.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
