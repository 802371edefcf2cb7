/*
 * Lets the user pick which symbols and which grid columns a watch list shows, and holds the
 * changes in memory and in pending SQL text until OK is pressed. On load it reads the column
 * captions and three result sets into dsSymbols: exchanges the user has rights on, subscribed
 * symbols that have online data, and the symbols already saved for this watch list. Add, Add All,
 * Del and Delete All edit Tables[2], which lstSymbolsAdd shows, and append statements to
 * Deletesqlstring and InsertSqlstring. btnSave runs the delete batch, then the insert batch, then
 * writes the symbol and header lists to WorkSpace and brings the parent grid into line with them;
 * Cancel drops both batches. objWatchList has to be set before the form loads, since with it null
 * the load fills nothing.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Exchange
{
    public partial class frmWatchListSetUp : MyForm
    {

        /// <summary>
        /// Parent watch list form; it supplies the grid, the watch list names, the main form with
        /// userId, logging and the refresh calls used after saving.
        /// </summary>
        public frmWatchList objWatchList;

        /// <summary>
        /// After load, Tables[0] holds exchanges, Tables[1] subscribed symbols and Tables[2] this
        /// watch list's symbols; the SELECT INTO #TEMP returns no result set, so it takes no index.
        /// Tables[2] is the working list that every add and delete handler edits.
        /// </summary>
        DataSet dsSymbols = new DataSet();

        DataTable dtChildNode;

        string ClickedItem;

        string Deletesqlstring = "DECLARE @WatchList_ID INT=0;";

        /// <summary>
        /// T-SQL batch that btnSave runs after the delete batch, grown by Add, Add All, Del and
        /// Delete All in click order. Because it starts non-empty, the IsNullOrEmpty check in
        /// btnSave passes on every save.
        /// </summary>
        string InsertSqlstring = "DECLARE @WatchlistADD INT=0;";
        int AddOrderNo = 0;

        /// <summary>
        /// Rows removed by the latest Del click; each click replaces it with a fresh clone of
        /// Tables[2]'s schema.
        /// </summary>
        DataTable dtDeletedRecord = new DataTable();
        /// <summary>
        /// Rows that were listed when Delete All was last clicked with a non-empty list.
        /// </summary>
        DataTable dtDeletedRecordAll= new DataTable();


        public frmWatchListSetUp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL string literal, e.g.
        /// O'Neil becomes O''Neil; null gives an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        private void frmWatchListSetUp_Load(object sender, EventArgs e)
        {
            try
            {
                if (objWatchList != null)
                {
                    // The procedure returns one comma-separated string of captions. A caption
                    // starts checked when the grid has a column keyed by the caption without
                    // spaces, e.g. "Last Price" matches key "LastPrice"; btnSave uses the same key
                    // rule when adding and removing columns.
                    string[] lstColumns = objDataClass.ExecuteScalarQuery("", null, "EXEC USP_SEL_SYMBOL").ToString().Split(',');
                    for (int i = 0; i < lstColumns.Length; i++)
                    {
                        if (objWatchList.gridWatchList.Columns.Count > 0)
                        {
                            if (objWatchList.gridWatchList.Columns[lstColumns[i].Replace(" ", "")] != null)
                                chkColumns.Items.Add(lstColumns[i], true);
                            else
                                chkColumns.Items.Add(lstColumns[i], false);
                        }
                        else
                            chkColumns.Items.Add(lstColumns[i], false);
                    }


                    // Three result sets: exchanges with a Subscribed or Not Subscribed status,
                    // symbols on exchanges with Rights=1 that appear in ONLINEDATA, and the
                    // symbols listed in this watch list's WorkSpace.Symbol_Name, split with
                    // STRING_SPLIT. Symbol_Name is built as (Exchange)Symbol Expire, and the
                    // column order Exchange_id, Symbol_Name, Symbol_id, Exchange_Name is read by
                    // index elsewhere: ItemArray[1] is the name and ItemArray[2] the id.
                    string sqlstring = " SELECT distinct SymbolId INTO #TEMP FROM DBO.ONLINEDATA WITH(NOLOCK) WHERE ISNULL(SymbolId,0)>0 ; SELECT A.Exchange_id,A.Exchange_Name,case when Rights=1 then 'Subscribed' else 'Not Subscribed' end 'ExchangeStatus' from Exchange_Master A JOIN ExchangeRights_Master B ON A.Exchange_Id=B.Exchange_Id WHERE B.user_id='" + EscapeSql(objWatchList.objMainForm.userId) + "' ORDER BY A.Exchange_Name; select A.Exchange_id,'('+ EM.Exchange_Name +')'+ A.Symbol_Name+' '+a.Expire Symbol_Name,A.Symbol_id,EM.Exchange_Name" +
                        " from Symbol_Master A JOIN Exchange_Master EM on A.Exchange_Id = Em.Exchange_Id " +
                        " JOIN ExchangeRights_Master B ON A.Exchange_Id=B.Exchange_Id JOIN #TEMP C ON C.SymbolId=A.Symbol_id" +
                        " WHERE ISNULL(B.user_id,0)='" + EscapeSql(objWatchList.objMainForm.userId) + "' AND " +
                        " Rights=1" +
                        " ORDER BY A.Symbol_Name; " +
                        " select A.Exchange_id,'('+ EM.Exchange_Name +')'+ A.Symbol_Name+' '+a.Expire Symbol_Name,A.Symbol_id,EM.Exchange_Name from Symbol_Master A" +
                        " JOIN Exchange_Master EM on A.Exchange_Id = Em.Exchange_Id " +
                        " JOIN ExchangeRights_Master B ON A.Exchange_Id=B.Exchange_Id JOIN WorkSpace C ON C.CREATED_BY=B.user_id" +
                        " CROSS APPLY STRING_SPLIT(C.Symbol_Name,',') D " +
                        " JOIN WatchList_Master e on e.Watchlist=c.WatchList_ID " +
                        " WHERE e.WatchList_name='" + EscapeSql(objWatchList.MYFormName) + "'" +
                        " AND ISNULL(B.user_id,0)='" + EscapeSql(objWatchList.objMainForm.userId) + "' AND Rights=1 " +
                        " AND D.value=A.Symbol_ID" +
                        " ORDER BY c.Symbol_Position; ";
                    objDataClass.ExecuteSelectQueryWithDataSet("", null, sqlstring, out dsSymbols);

                    if (dsSymbols.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < dsSymbols.Tables[0].Rows.Count; i++)
                        {
                            // Nodes carry only the exchange name; Add and Add All find the
                            // exchange row again by this text.
                            trvExchanges.Nodes.Add(dsSymbols.Tables[0].Rows[i]["Exchange_Name"].ToString());
                        }
                    }

                    // With no saved symbols the list stays unbound until the first Add or Add All
                    // binds Tables[2].
                    if (dsSymbols.Tables[2].Rows.Count > 0)
                    {
                        lstSymbolsAdd.DataSource = dsSymbols.Tables[2];
                        lstSymbolsAdd.DisplayMember = "Symbol_Name";
                        lstSymbolsAdd.ValueMember = "Symbol_id";
                    }

                }
                lblSymbolCount.Text = lstSymbolsAdd.Items.Count.ToString();
                // The designer text already reads "Total Columns :", so the count is appended
                // after it.
                lblTotColumns.Text += "  " + chkColumns.Items.Count.ToString();
            }
            catch (Exception ex)
            {
                objWatchList.objMainForm.GenerateLog(ex.ToString(), "WatchlistSetup");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Clearing both batches means nothing queued in this session reaches the database.
            Close(); Deletesqlstring = string.Empty; InsertSqlstring = string.Empty;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
           
            try
            {
                // Items are read in the order the list shows them, so a sort with Ascending
                // changes the order that gets saved.
                int count = lstSymbolsAdd.Items.Count;
                // An empty list is refused before the delete and insert batches run, so the
                // database and the grid keep the saved list.
                if (count == 0)
                {
                    // A throwaway TopMost owner keeps the message box in front of other windows.
                    Form frm = new Form
                    {
                        TopMost = true,

                    };
                    MessageBox.Show(frm, "Please Select Symbol ");

                    return;
                }
                // Deletesqlstring holds the statements of every Del and Delete All click, so when
                // both tables have rows it runs twice; the second run deletes rows the first
                // already removed.
                if (dtDeletedRecord.Rows.Count > 0)
                {

                    objDataClass.ExecuteUpdateQuery("", null, Deletesqlstring);

                    for (int i = 0; i < dtDeletedRecord.Rows.Count; i++)
                    {
                        // For each removed symbol the main form drops its group and the grid drops
                        // the row named "Row" plus the id, e.g. "Row12"; OpenSaveWorkSpace is
                        // called once per row.
                        objWatchList.objMainForm.RemoveGroup(dtDeletedRecord.Rows[i]["Symbol_id"].ToString());
                        objWatchList.gridWatchList.RemoveRow("Row" + dtDeletedRecord.Rows[i]["Symbol_id"].ToString());
                        objWatchList.OpenSaveWorkSpace();


                    }
                }

                if (dtDeletedRecordAll.Rows.Count > 0)
                {
                    objDataClass.ExecuteUpdateQuery("", null, Deletesqlstring);

                    for (int i = 0; i < dtDeletedRecordAll.Rows.Count; i++)
                    {
                        objWatchList.objMainForm.RemoveGroup(dtDeletedRecordAll.Rows[i]["Symbol_id"].ToString());                        
                    }

                    // Removing inside a forward index loop shifts later rows down, so one pass
                    // leaves some behind and the outer loop repeats until the grid is empty. With
                    // rows A B C D: pass one removes A and C, pass two removes B, pass three
                    // removes D.
                    do
                    {
                        for (int i = 0; i < objWatchList.gridWatchList.Items.Count; i++)
                        {
                            try
                            {
                                objWatchList.gridWatchList.RemoveRow(objWatchList.gridWatchList.Items[i].Name);
                            }
                            catch(Exception)
                            {

                            }
                        }

                        
                        
                    } while(objWatchList.gridWatchList.Items.Count>0);

                  
                }

                // Runs the queued inserts and the deletes Del and Delete All also placed here, in
                // click order.
                if (!string.IsNullOrEmpty(InsertSqlstring))
                {
                    objDataClass.ExecuteUpdateQuery("", null, InsertSqlstring);
                }


                // symbolid becomes the listed Symbol_id values in display order, e.g. "12,7,30",
                // which WorkSpace.Symbol_Name stores and load splits again.
                string symbolid = "", symbolidHeader = "", sqlColumnWidth = "";
                for (int i = 0; i < count; i++)
                {
                    var item = (DataRowView)lstSymbolsAdd.Items[i];
                    if (item != null && item.Row.ItemArray.Length > 0)
                        symbolid = symbolid + item.Row.ItemArray[2] + ",";
                }
                // Drops the trailing comma; the count check above keeps this from running on an
                // empty list.
                symbolid = symbolid.Substring(0, symbolid.Length - 1);

                // Each checked caption adds itself to the header list and "100" to the width list,
                // e.g. two checked give "Last Price,Volume" and "100,100". With none checked,
                // Substring(0, -1) throws and the catch shows its message after both batches have
                // already run.
                for (int i = 0; i < chkColumns.Items.Count; i++)
                {
                    if (chkColumns.GetItemChecked(i))
                    {
                        symbolidHeader = symbolidHeader + chkColumns.Items[i] + ",";
                        sqlColumnWidth = sqlColumnWidth + "100,";
                    }
                }
                symbolidHeader = symbolidHeader.Substring(0, symbolidHeader.Length - 1);
                sqlColumnWidth = sqlColumnWidth.Substring(0, sqlColumnWidth.Length - 1);
                int j = 0;


                // One batch finds the watch list id by name and user, then updates that user's
                // WorkSpace row with the new symbol and header lists or inserts one. Symbol_Width
                // is written only on insert, and Symbol_Position is inserted as an empty string.
                string sqlstring = " SET NOCOUNT ON; " +
                    "DECLARE @Watchlist INT=0; " +
                    "SELECT TOP 1 @Watchlist=Watchlist FROM WatchList_Master WHERE WatchList_name='" + EscapeSql(objWatchList.WatchListName) + "' AND USER_ID='" + EscapeSql(objWatchList.objMainForm.userId) + "' " +
                    " IF EXISTS(SELECT 1 FROM WorkSpace WHERE WatchList_id=@WatchList AND Created_By='" + EscapeSql(objWatchList.objMainForm.userId) + "') BEGIN " +
                     "UPDATE WorkSpace SET Symbol_Name='" + EscapeSql(symbolid) + "',Created_On=getdate(),Header_Name='" + EscapeSql(symbolidHeader) + "' WHERE WatchList_id=@WatchList AND Created_by='" + EscapeSql(objWatchList.objMainForm.userId) + "' END " +
                    " ELSE " +
                     "INSERT INTO WorkSpace (WatchList_id,Symbol_Position,Symbol_Name,Symbol_Width,Created_On,Created_By,Header_Name) " +
                     "VALUES(@Watchlist,'','" + EscapeSql(symbolid) + "','" + sqlColumnWidth + "',GETDATE(),'" + EscapeSql(objWatchList.objMainForm.userId) + "','" + EscapeSql(symbolidHeader) + "');";

                objDataClass.ExecuteUpdateQuery("", null, sqlstring);

                j = 0;
                // Checked captions with no grid column get one keyed without spaces, shown with
                // the caption and width 90; unchecked captions that have a column lose it.
                for (; j < chkColumns.Items.Count; j++)
                {
                    if (chkColumns.GetItemChecked(j))
                    {
                        if (objWatchList.gridWatchList.Columns[chkColumns.Items[j].ToString().Replace(" ", "")] == null)
                        {
                            objWatchList.gridWatchList.AddColumn(chkColumns.Items[j].ToString().Replace(" ", ""), chkColumns.Items[j].ToString(), 90, HorizontalAlignment.Left, -1);
                        }
                    }
                    else if (objWatchList.gridWatchList.Columns[chkColumns.Items[j].ToString().Replace(" ", "")] != null)
                    {
                        objWatchList.gridWatchList.Columns.Remove(objWatchList.gridWatchList.Columns[chkColumns.Items[j].ToString().Replace(" ", "")]);
                    }
                }
                
                // Row names are "Row" plus the symbol id, so Substring(3) recovers the id, e.g.
                // "Row12" gives "12", compared with column 2 of each listed row. Unlisted rows
                // leave the grid, which also covers symbols from earlier Del clicks that
                // dtDeletedRecord no longer holds.
                foreach (ActiveGrid.ActiveRow row in objWatchList.gridWatchList.Items)
                {
                    bool exists = false;
                    
                    string name = row.Name;
                    name = name.Substring(3, name.Length - 3);
                    for (int i = 0; i < lstSymbolsAdd.Items.Count; i++)
                    {
                        var item = (DataRowView)lstSymbolsAdd.Items[i];
                        if (name == item.Row.ItemArray[2].ToString())
                        {
                            exists = true;
                        }
                    }
                    if (exists == false)
                    {
                        row.Remove();
                    }
                }
                // Once the grid matches the list, data is reloaded; a grid left empty gets a blank
                // row.
                objWatchList.objMainForm.FillData();
                objWatchList.FillData_dtOnlineData();
                if (objWatchList.gridWatchList.Items.Count == 0) objWatchList.InsertBlankRow();
                Close();
            }
            catch (Exception ex)
            {
                // On failure the form stays open and both batches keep their text, so pressing OK
                // again runs any statements that already ran a second time.
                Form frm = new Form
                {
                    TopMost = true
                };
                MessageBox.Show(frm, ex.Message);
            }
        }

        /// <summary>
        /// Each checked name is matched to a Tables[1] row by name and by the exchange of the
        /// selected tree node. Only names not yet in Tables[2] are added, with their first three
        /// columns copied, so Exchange_Name stays empty, and only those are queued for insert.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                var lstValue = "";
                if (lstSymbols.CheckedItems.Count > 0)
                {

                    foreach (var checkitem in lstSymbols.CheckedItems)
                    {
                        var selectedText = trvExchanges.SelectedNode.Text;
                        DataRow[] objExchange = dsSymbols.Tables[0].Select("Exchange_name='" + selectedText + "'");
                        DataRow[] objSymbol = dsSymbols.Tables[1].Select("symbol_name='" + lstSymbols.GetItemText(checkitem) + "' and Exchange_id='" + objExchange[0].ItemArray[0] + "'");
                        if (dsSymbols.Tables[2].Select("symbol_name='" + lstSymbols.GetItemText(checkitem) + "' and Exchange_id='" + objExchange[0].ItemArray[0] + "'").Length == 0)
                        {
                            dsSymbols.Tables[2].NewRow();
                            dsSymbols.Tables[2].Rows.Add(objSymbol[0].ItemArray[0], objSymbol[0].ItemArray[1], objSymbol[0].ItemArray[2]);
                            // Rebinding here ensures the list is bound even after Delete All set
                            // DataSource to null or load left it unbound.
                            lstSymbolsAdd.DataSource = dsSymbols.Tables[2];
                            lstSymbolsAdd.DisplayMember = "Symbol_Name";
                            lstSymbolsAdd.ValueMember = "Symbol_id";

                            lstValue = lstValue + objSymbol[0].ItemArray[2].ToString() + ",";

                        }
                    }
                    // When every checked name was already listed, lstValue is empty and Substring
                    // throws; the catch logs it, no SQL is queued, and the label and Add button
                    // keep their state.
                    lstValue = lstValue.Substring(0, lstValue.Length - 1);
                    string[] arrayValues = lstValue.Split(',');
                    if (arrayValues.Length > 0)
                    {
                        // The appended SELECT sets @WatchlistADD again before this click's
                        // inserts.
                        InsertSqlstring = InsertSqlstring + " ;SET NOCOUNT ON; SELECT TOP 1 @WatchlistADD=Watchlist FROM WatchList_Master WHERE WatchList_name='" + EscapeSql(objWatchList.WatchListName) + "' AND USER_ID='" + EscapeSql(objWatchList.objMainForm.userId) + "' ";
                        for (int i = 0; i < arrayValues.Length; i++)
                        {
                            // Each DECLARE in one batch needs its own variable name, so the
                            // suffix is a number that counts up for the whole batch.
                            int AddOrderCount = ++AddOrderNo;
                            // The count of the user's existing rows for the watch list becomes the
                            // new show_order: with 3 rows already saved the first insert gets 3
                            // and the next, counting the new row, gets 4. Two ids queued from
                            // AddOrderNo 0 declare @AddOrderCount1 and @AddOrderCount2.
                            InsertSqlstring = InsertSqlstring + "Declare @AddOrderCount" + AddOrderCount + " int;     " +
                                "select @AddOrderCount" + AddOrderCount + "=count(show_order) from User_Onlinedata where Created_By='" + EscapeSql(objWatchList.objMainForm.userId) + "' and watchlist_id= @WatchlistADD ; " +
                                "                                 Insert into User_Onlinedata values(@WatchlistADD,'" + EscapeSql(objWatchList.objMainForm.userId) + "','" + EscapeSql(arrayValues[i]) + "',@AddOrderCount" + AddOrderCount + ");";
                            
                        }
                    }
                }

                lblSymbolCount.Text = lstSymbolsAdd.Items.Count.ToString();
                ClickedItem = "";
                btnAdd.Enabled = false;
            }
            catch (Exception ex)
            {
                objWatchList.objMainForm.GenerateLog(ex.ToString(), "WatchlistSetup");
            }
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so results run from 1000 to 9998.
        /// </summary>
        private int GenerateRandomNo()
        {
            int _min = 1000;
            int _max = 9999;
            Random _rdm = new Random();
            return _rdm.Next(_min, _max);
        }

        /// <summary>
        /// Builds a DataTable filter from the names of the selected rows; two selected rows give
        /// "symbol_name='A' or symbol_name='B' " once the final "or " is cut off.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                var LstValue = "";

                foreach (var item in lstSymbolsAdd.SelectedItems)
                {
                    var row = (DataRowView)item;
                    LstValue = LstValue + "symbol_name='" + row.Row.ItemArray[1] + "' or ";
                }
                // Del is enabled only while something is selected, so at least one term was
                // appended.
                LstValue = LstValue.Substring(0, LstValue.Length - 3);
                DataRow[] arr = dsSymbols.Tables[2].Select(LstValue);

                dtDeletedRecord = dsSymbols.Tables[2].Clone();
                dtDeletedRecord.TableName = "NewTable";

                // The appended SELECT sets @WatchList_ID again before the deletes this click adds.
                Deletesqlstring = Deletesqlstring + ";SET NOCOUNT ON; " +
                        " SELECT TOP 1 @WatchList_ID=Watchlist FROM WatchList_Master WHERE WatchList_name='" + EscapeSql(objWatchList.WatchListName) + "' AND USER_ID='" + EscapeSql(objWatchList.objMainForm.userId) + "' ";
                foreach (DataRow D in arr)
                {
                    Deletesqlstring = Deletesqlstring + "Delete from User_Onlinedata where WatchList_ID=@WatchList_ID AND Created_By='" + EscapeSql(objWatchList.objMainForm.userId) + "' and SymbolId='" + EscapeSql(D[2]) + "';";
                    // The insert batch runs after the deletes: a symbol added before this click
                    // leaves it again there.
                    InsertSqlstring = InsertSqlstring + "Delete from User_Onlinedata where WatchList_ID=@WatchlistADD AND Created_By='" + EscapeSql(objWatchList.objMainForm.userId) + "' and SymbolId='" + EscapeSql(D[2]) + "';";


                    // All four columns are copied before the row leaves Tables[2], which also
                    // takes it off the bound list; btnSave uses the copy to drop the symbol's
                    // group and grid row.
                    DataRow row = dtDeletedRecord.NewRow();
                    row[0] = D[0];
                    row[1] = D[1];
                    row[2] = D[2];
                    row[3] = D[3];
                    dtDeletedRecord.Rows.Add(row);
                    dsSymbols.Tables[2].Rows.Remove(D);

                }
                lblSymbolCount.Text = lstSymbolsAdd.Items.Count.ToString();
            }
            catch (Exception ex)
            {
                objWatchList.objMainForm.GenerateLog(ex.ToString(), "WatchlistSetup");
            }
        }

        /// <summary>
        /// Fills lstSymbols with plain Symbol_Name strings for the clicked exchange, passing
        /// Tables[1] and a filter on Exchange_Name to ReturnSelectedDataTable; Add and Add All read
        /// these names back with GetItemText.
        /// </summary>
        private void trvExchanges_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                var nodeSelected = e.Node.Text;
                if (nodeSelected != null)
                {
                    lstSymbols.Items.Clear();
                    dtChildNode = objDataClass.ReturnSelectedDataTable(dsSymbols.Tables[1], " Exchange_Name = '" + nodeSelected + "'");
                    for (int i = 0; i < dtChildNode.Rows.Count; i++)
                    {
                        lstSymbols.Items.Add(dtChildNode.Rows[i]["Symbol_Name"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                objWatchList.objMainForm.GenerateLog(ex.ToString(), "WatchlistSetup");
            }
        }

        private void lstSymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Add stays enabled only while at least one symbol is checked.
            if (lstSymbols.CheckedItems.Count > 0)
            {
                btnAdd.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = false;
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveSelectedItemDown(lstSymbolsAdd);
        }

        /// <summary>
        /// Removes the selected item and reinserts it one place higher; index 0 and no selection
        /// (-1) do nothing. btnUp and btnDown are hidden in the designer, and a list with a
        /// DataSource set rejects changes to Items, which the catch logs.
        /// </summary>
        private void MoveSelectedItemUp(ListBox Box)
        {
            try
            {
                int selectedPos = Box.SelectedIndex;
                object selectedValue = Box.SelectedItem;
                if (selectedPos > 0)
                {
                    Box.Items.RemoveAt(selectedPos);
                    Box.Items.Insert(selectedPos - 1, selectedValue);
                    Box.SelectedItem = selectedValue;
                }
            }
            catch (Exception ex)
            {
                objWatchList.objMainForm.GenerateLog(ex.ToString(), "WatchlistSetup");
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveSelectedItemUp(lstSymbolsAdd);
        }

        private void MoveSelectedItemDown(ListBox Box)
        {
            try
            {
                int selectedPos = Box.SelectedIndex;
                object selectedValue = Box.SelectedItem;
                if (selectedPos > -1)
                {
                    // The last item has nowhere to go, so the method returns without changes.
                    if (selectedPos + 1 == Box.Items.Count)
                        return;

                    Box.Items.RemoveAt(selectedPos);
                    Box.Items.Insert(selectedPos + 1, selectedValue);
                    Box.SelectedItem = selectedValue;
                }
            }
            catch (Exception ex)
            {
                objWatchList.objMainForm.GenerateLog(ex.ToString(), "WatchlistSetup");
            }
        }

        /// <summary>
        /// The Delete key removes the checked items' rows from Tables[2] only in memory: no SQL is
        /// queued and no deleted-records row is kept, so the database changes only through the
        /// WorkSpace rewrite at save. The label then shows lstSymbols' count.
        /// </summary>
        private void lstSymbols_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode.ToString() == "Delete")
                {
                    var LstValue = "";
                    foreach (var item in lstSymbols.CheckedItems)
                    {

                        var row = (DataRowView)item;
                        LstValue = LstValue + "symbol_name='" + row.Row.ItemArray[1] + "' or ";

                    }
                    LstValue = LstValue.Substring(0, LstValue.Length - 3);
                    DataRow[] arr = dsSymbols.Tables[2].Select(LstValue);
                    foreach (DataRow D in arr)
                        dsSymbols.Tables[2].Rows.Remove(D);
                    lblSymbolCount.Text = lstSymbols.Items.Count.ToString();
                }
            }
            catch (Exception ex)
            {
                objWatchList.objMainForm.GenerateLog(ex.ToString(), "WatchlistSetup");
            }
        }

        /// <summary>
        /// Queues a delete of all the user's User_Onlinedata rows for this watch list in both
        /// batches. Since the insert batch runs in click order, inserts queued before this click
        /// are undone and those queued after it survive.
        /// </summary>
        private void lnkRemoveAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string LstValue = "";
                Deletesqlstring = Deletesqlstring + ";SET NOCOUNT ON; " +
                        " SELECT TOP 1 @WatchList_ID=Watchlist FROM WatchList_Master WHERE WatchList_name='" + EscapeSql(objWatchList.WatchListName) + "' AND USER_ID='" + EscapeSql(objWatchList.objMainForm.userId) + "' ";

                Deletesqlstring = Deletesqlstring + "Delete from User_Onlinedata where WatchList_ID=@WatchList_ID AND Created_By='" + EscapeSql(objWatchList.objMainForm.userId) + "';";
                InsertSqlstring = InsertSqlstring + "Delete from User_Onlinedata where WatchList_ID=@WatchlistADD AND Created_By='" + EscapeSql(objWatchList.objMainForm.userId) + "';";
                // The listed rows are copied into dtDeletedRecordAll before the table is cleared;
                // with an empty list the copy is skipped and any earlier copy stays.
                foreach (var item in lstSymbolsAdd.Items)
                {
                    var row = (DataRowView)item;
                    LstValue = LstValue + "symbol_name='" + row.Row.ItemArray[1] + "' or ";
                }

                if (!string.IsNullOrEmpty(LstValue))
                {
                    LstValue = LstValue.Substring(0, LstValue.Length - 3);

                    DataRow[] arr = dsSymbols.Tables[2].Select(LstValue);


                    dtDeletedRecordAll = dsSymbols.Tables[2].Clone();
                    dtDeletedRecordAll.TableName = "NewTable";

                    foreach (DataRow D in arr)
                    {
                        DataRow row = dtDeletedRecordAll.NewRow();
                        row[0] = D[0];
                        row[1] = D[1];
                        row[2] = D[2];
                        row[3] = D[3];
                        dtDeletedRecordAll.Rows.Add(row);
                    }

                }

                // The list is cleared and unbound, so its count is 0 and OK refuses to save until
                // symbols are added back.
                dsSymbols.Tables[2].Rows.Clear();
                lstSymbolsAdd.DataSource = null;
                lblSymbolCount.Text = lstSymbolsAdd.Items.Count.ToString();
            }
            catch (Exception ex)
            {
                objWatchList.objMainForm.GenerateLog(ex.ToString(), "WatchlistSetup");
            }
        }

        /// <summary>
        /// Works like btnAdd but takes every name shown in lstSymbols, checked or not.
        /// </summary>
        private void lnkSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string symbolIDtoCSV = "";
                if (lstSymbols.Items.Count > 0)
                {
                    foreach (var item in lstSymbols.Items)
                    {
                        var selectedText = trvExchanges.SelectedNode.Text;
                        DataRow[] objExchange = dsSymbols.Tables[0].Select("Exchange_name='" + selectedText + "'");
                        DataRow[] objSymbol = dsSymbols.Tables[1].Select("symbol_name='" + lstSymbols.GetItemText(item) + "' and Exchange_id='" + objExchange[0].ItemArray[0] + "'");
                        if (dsSymbols.Tables[2].Select("symbol_name='" + lstSymbols.GetItemText(item) + "' and Exchange_id='" + objExchange[0].ItemArray[0] + "'").Length == 0)
                        {
                            dsSymbols.Tables[2].NewRow();
                            dsSymbols.Tables[2].Rows.Add(objSymbol[0].ItemArray[0], objSymbol[0].ItemArray[1], objSymbol[0].ItemArray[2]);
                            lstSymbolsAdd.DataSource = dsSymbols.Tables[2];
                            lstSymbolsAdd.DisplayMember = "Symbol_Name";
                            lstSymbolsAdd.ValueMember = "Symbol_id";

                            symbolIDtoCSV = symbolIDtoCSV + objSymbol[0].ItemArray[2].ToString() + ",";

                        }
                    }

                }
                lblSymbolCount.Text = lstSymbolsAdd.Items.Count.ToString();


                // If no name was new, the string is empty and Substring throws; the catch logs it
                // with nothing queued, while the label above is already updated.
                symbolIDtoCSV = symbolIDtoCSV.Substring(0, symbolIDtoCSV.Length - 1);
                string[] arrayValues = symbolIDtoCSV.Split(',');
                if (arrayValues.Length > 0)
                {
                    InsertSqlstring = InsertSqlstring + " ;SET NOCOUNT ON; SELECT TOP 1 @WatchlistADD=Watchlist FROM WatchList_Master WHERE WatchList_name='" + EscapeSql(objWatchList.WatchListName) + "' AND USER_ID='" + EscapeSql(objWatchList.objMainForm.userId) + "' ";
                    for (int i = 0; i < arrayValues.Length; i++)
                    {
                        int AddOrderCount = ++AddOrderNo;
                        InsertSqlstring = InsertSqlstring + "Declare @AddOrderCount" + AddOrderCount + " int;     " +
                                "select @AddOrderCount" + AddOrderCount+ "=count(show_order) from User_Onlinedata where Created_By='" + EscapeSql(objWatchList.objMainForm.userId) + "' and watchlist_id= @WatchlistADD ; " +
                                "                                 Insert into User_Onlinedata values(@WatchlistADD,'" + EscapeSql(objWatchList.objMainForm.userId) + "','" + EscapeSql(arrayValues[i]) + "',@AddOrderCount" + AddOrderCount + ");";

                    }
                }


            }
            catch (Exception ex)
            {
                objWatchList.objMainForm.GenerateLog(ex.ToString(), "WatchlistSetup");
            }
        }

        private void lnkAscending_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Sorting DefaultView reorders what the list shows, and btnSave reads Items in
                // that order, so the sort sets the saved order. After Delete All the DataSource is
                // null, the cast gives null and the catch logs the resulting exception.
                DataTable dtSymbols = (DataTable)lstSymbolsAdd.DataSource;
                if (dtSymbols.Rows.Count > 0)
                {
                    dtSymbols.DefaultView.Sort = "symbol_name asc";
                }
            }
            catch (Exception ex)
            {
                objWatchList.objMainForm.GenerateLog(ex.ToString(), "WatchlistSetup");
            }
        }

        private void chkColumns_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void chkColumns_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void chkColumns_MouseUp(object sender, MouseEventArgs e)
        {
        }
        private void chkColumns_DragEnter(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Only ticks the boxes; the grid's columns change when OK is pressed.
        /// </summary>
        private void lnkSelectAllColumns_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                for (int i = 0; i < chkColumns.Items.Count; i++)
                    chkColumns.SetItemChecked(i, true);
            }
            catch (Exception ex)
            {
                objWatchList.objMainForm.GenerateLog(ex.ToString(), "WatchlistSetup");
            }
        }

        private void lstSymbolsAdd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Del stays enabled only while at least one symbol is selected.
            if (lstSymbolsAdd.SelectedItems.Count > 0)
            {
                btnDelete.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
            }
        }
    }
}
