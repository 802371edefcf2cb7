/*
 * Exercises the watch-list child windows of the main form end to end: each test logs in through
 * frmServerLogin, opens a connected MainForm with OpenConnected, finds one list by its upper-cased
 * name and drives its grid, either directly or by raising its private handlers through Raise.
 * Assertions then check cell text, row names, columns or hub state. Pump keeps the message loop
 * running until a condition holds or its wait ends, so ticks sent through standIn reach the grid
 * between steps. The collection attribute shares one StandIn across these tests, and tests that
 * change saved lists restart it at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiveGrid;
using Microsoft.AspNet.SignalR.Client;
using Xunit;
using static Exchange.Tests.TestForms;

namespace Exchange.Tests
{
    /// <summary>
    /// The watch-list windows of the seeded user against the stand-in: METALS holds symbols 1-3,
    /// ENERGY 4-6.
    /// </summary>
    [Collection("stand-in")]
    public class WatchListTests
    {
        /// <summary>
        /// Shared fixture handed in by xUnit through the collection; tests push ticks through it
        /// with Send and restart it with Dispose and Start after changing saved lists.
        /// </summary>
        private readonly StandIn standIn;

        public WatchListTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// The main window once connected to the hub, which loads each list again.
        /// </summary>
        public static MainForm OpenConnected(frmServerLogin login)
        {
            // The first wait gives the hub up to 15 seconds to report Connected; the last waits
            // until every watch-list window shows at least three rows, the count each seeded list
            // holds.
            MainForm main = DatabaseTests.OpenMainForm(login);
            Pump(15000, () => main.connection != null && main.connection.State == ConnectionState.Connected);
            // Connecting fills each list again; that takes a moment per symbol.
            Pump(4000);
            Pump(5000, () => main.MdiChildren.OfType<frmWatchList>().All(f => f.gridWatchList.Items.Count >= 3));
            return main;
        }

        private static frmWatchList List(MainForm main, string name)
        {
            // Matching uses ToUpper of MYFormName, so callers pass the name in upper case, as
            // "METAL'S" below; Single throws if no window or more than one matches.
            return main.MdiChildren.OfType<frmWatchList>().Single(f => f.MYFormName.ToUpper() == name);
        }

        [Fact]
        public void WatchList_ShowsEachListsSymbolsAndRates()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = OpenConnected(login))
            {
                ActiveGrid.ActiveGrid metals = List(main, "METALS").gridWatchList, energy = List(main, "ENERGY").gridWatchList;
                // Cells are found as "Row" plus the symbol number plus "_" and the column key, so
                // METALS symbols 1 to 3 give Row1_Symbol to Row3_Symbol.
                Assert.Equal(new[] { "GOLD", "SILVER", "COPPER" }, new[] { 1, 2, 3 }.Select(i => metals.FindCell("Row" + i + "_Symbol").Text));
                Assert.Equal("2331.40", metals.FindCell("Row1_Last").Text);
                Assert.Equal(new[] { "CRUDE", "NATGAS", "HEATOIL" }, new[] { 4, 5, 6 }.Select(i => energy.FindCell("Row" + i + "_Symbol").Text));
                Assert.Equal("78.44", energy.FindCell("Row4_Bid").Text);
            }
        }

        [Fact]
        public void WatchList_TickUpdatesTheCellAndFlashesUpOrDown()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = OpenConnected(login))
            {
                frmWatchList metals = List(main, "METALS");
                ActiveRow.ActiveCell cell = metals.gridWatchList.FindCell("Row3_Last");
                // Read once through reflection; the Contains checks below depend on it showing
                // which cells the grid is currently flashing.
                var flashing = Field<List<ActiveRow.ActiveCell>>(metals.gridWatchList, "flashing");

                // The message gives symbol number, column key and value; symbol 3 is the third
                // METALS row, so its Last cell must change to 9.50.
                standIn.Send("3,Last,9.50");
                Pump(5000, () => cell.Text == "9.50");
                Assert.Equal("9.50", cell.Text);
                Assert.Contains(cell, flashing);
                Pump(10000, () => !flashing.Contains(cell));
                // Colors are compared with ToArgb because Color equality also compares how a color
                // was named, not just its value.
                Assert.Equal(metals.NormalUpColor.ToArgb(), cell.TextForeColor.ToArgb());

                // 9.40 is below the 9.50 just shown, so once the flash ends the cell must settle
                // on the down color.
                standIn.Send("3,Last,9.40");
                Pump(5000, () => cell.Text == "9.40");
                Pump(10000, () => !flashing.Contains(cell) && cell.TextForeColor.ToArgb() == metals.NormalDownColor.ToArgb());
                Assert.Equal(metals.NormalDownColor.ToArgb(), cell.TextForeColor.ToArgb());
            }
        }

        [Fact]
        public void WatchList_HeaderClickSortsBothWaysAndKeepsTheColumns()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = OpenConnected(login))
            {
                frmWatchList energy = List(main, "ENERGY");
                // As Visual Settings leaves it when sorting is allowed.
                energy.GetType().GetField("AllowSort", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(energy, true);
                int columns = energy.gridWatchList.Columns.Count;
                int last = energy.gridWatchList.Columns["Last"].Index;
                // OnColumnClick is protected on ListView; invoking it on the grid stands for a
                // header click without mouse input.
                MethodInfo columnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
                // Only rows named with the "Row" prefix count, so other rows in the grid do not
                // affect the order.
                Func<string[]> order = () => energy.gridWatchList.Items.Where(r => r.Name.StartsWith("Row")).Select(r => r.Name).ToArray();

                // The first click on Last gives Row6, Row5, Row4 and the second gives Row4, Row5,
                // Row6, so each click flips the direction.
                columnClick.Invoke(energy.gridWatchList, new object[] { new ColumnClickEventArgs(last) });
                Assert.Equal(new[] { "Row6", "Row5", "Row4" }, order());
                columnClick.Invoke(energy.gridWatchList, new object[] { new ColumnClickEventArgs(last) });
                Assert.Equal(new[] { "Row4", "Row5", "Row6" }, order());
                // Sorting must neither add nor remove columns.
                Assert.Equal(columns, energy.gridWatchList.Columns.Count);
            }
        }
    
        [Fact]
        public void WatchList_AddDeleteResizeAndSaveOpenTheSameWay()
        {
            using (var login = new frmServerLogin())
            {
                using (MainForm main = OpenConnected(login))
                {
                    frmWatchList metals = List(main, "METALS");
                    ActiveGrid.ActiveGrid grid = metals.gridWatchList;
                    // Rows 2 and 3 are both used below, so the test waits until both exist.
                    Pump(10000, () => grid.Items["Row2"] != null && grid.Items["Row3"] != null);

                    grid.Items["Row2"].Selected = true;
                    // The returned text must be the delete prompt, and answering Yes must remove
                    // Row2.
                    Assert.Equal("Are you sure want to delete", Answer(() => Raise(metals, "gridWatchList_PreviewKeyDown", grid, new PreviewKeyDownEventArgs(Keys.Delete)), "Yes"));
                    Assert.Null(grid.Items["Row2"]);

                    // Insert adds a blank row; a symbol typed into it comes through the label edit.
                    grid.Items["Row3"].Selected = true;
                    Raise(metals, "gridWatchList_KeyUp", grid, new KeyEventArgs(Keys.Insert));
                    // RowName names the blank row that Insert just added.
                    ActiveRow blank = grid.Items[metals.RowName];
                    // The lower-case "crude" ends up as Row4, symbol 4, shown as CRUDE after
                    // reopening.
                    Raise(metals, "gridWatchList_AfterLabelEdit", grid, new LabelEditEventArgs(blank.Index, "crude"));
                    Assert.NotNull(grid.Items["Row4"]);

                    grid.Columns["Last"].Width = 150;
                    grid.Columns["Bid"].DisplayIndex = 2;
                    grid.Items["Row1"].Selected = true;
                    // Ctrl+S saves the rows, the new Last width and the moved Bid column.
                    Raise(metals, "gridWatchList_KeyUp", grid, new KeyEventArgs(Keys.Control | Keys.S));
                    // The program closes its connection when the window goes.
                    Stop(main.connection);
                }
                // A second main window on the same login must load the saved layout: Row1, Row3
                // and Row4, Last 150 wide, and Bid shown third, since its DisplayIndex is 2.
                using (MainForm main = OpenConnected(login))
                {
                    ActiveGrid.ActiveGrid grid = List(main, "METALS").gridWatchList;
                    Pump(10000, () => grid.FindCell("Row4_Symbol") != null);
                    Assert.Equal(new[] { "Row1", "Row3", "Row4" }, grid.Items.Cast<ActiveRow>().Where(r => r.Name.StartsWith("Row")).Select(r => r.Name));
                    Assert.Equal("CRUDE", grid.FindCell("Row4_Symbol").Text);
                    Assert.Equal(150, grid.Columns["Last"].Width);
                    Assert.Equal(new[] { "Exchange", "Symbol", "Bid", "Last" }, grid.Columns.Cast<ColumnHeader>().OrderBy(c => c.DisplayIndex).Take(4).Select(c => c.Text));
                    Stop(main.connection);
                }
            }
            // The other tests start from the seeded lists.
            standIn.Dispose();
            standIn.Start();
        }

        [Fact]
        public void WatchList_HeaderMenuHidesAndShowsAColumn()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = OpenConnected(login))
            {
                frmWatchList energy = List(main, "ENERGY");
                ActiveGrid.ActiveGrid grid = energy.gridWatchList;
                // The private header menu is read so the Bid Size entry can be found once Opening
                // has filled it.
                var headerMenu = Field<ContextMenuStrip>(energy, "HeaderMenu");
                Action toggleBidSize = () =>
                {
                    // A right-click over the header opens the column chooser.
                    System.Windows.Forms.Cursor.Position = grid.PointToScreen(new System.Drawing.Point(20, 4));
                    Raise(energy, "regularListViewMenu_Opening", grid.ContextMenuStrip, new System.ComponentModel.CancelEventArgs());
                    ToolStripItem item = headerMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Bid Size");
                    // The click handler is public and is called directly with the found menu item
                    // as sender.
                    energy.mnuColumnHeaderRight_Click(item, EventArgs.Empty);
                    // Closing the menu lets the next toggle open it again from scratch.
                    headerMenu.Close();
                };

                toggleBidSize();
                // The first toggle hides Bid Size by setting its width to 0; the second brings it
                // back at 60.
                Assert.Equal(0, grid.Columns["BidSize"].Width);
                toggleBidSize();
                Assert.Equal(60, grid.Columns["BidSize"].Width);
            }
        }

        [Fact]
        public void WatchList_DraggingARowMovesIt()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = OpenConnected(login))
            {
                frmWatchList energy = List(main, "ENERGY");
                ActiveGrid.ActiveGrid grid = energy.gridWatchList;
                grid.Items["Row4"].Selected = true;
                System.Drawing.Rectangle target = grid.Items["Row6"].Bounds;
                // DragEventArgs takes screen coordinates, so the point 5 pixels in and halfway
                // down Row6 is converted from grid coordinates.
                System.Drawing.Point drop = grid.PointToScreen(new System.Drawing.Point(target.Left + 5, target.Top + target.Height / 2));
                Raise(energy, "gridWatchList_DragDrop", grid, new DragEventArgs(new DataObject(DataFormats.Text, "Row4"), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
                // Dropping Row4 on Row6 puts it after Row6; every row is listed here, not just
                // those named with "Row".
                Assert.Equal(new[] { "Row5", "Row6", "Row4" }, grid.Items.Cast<ActiveRow>().Select(r => r.Name));
            }
        }

        [Fact]
        public void WatchList_F5ShowsThePivotPointOfTheSelectedRow()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = OpenConnected(login))
            {
                frmWatchList metals = List(main, "METALS");
                ActiveGrid.ActiveGrid grid = metals.gridWatchList;
                // The arrow keys move the selection away from the row the window remembers.
                int remembered = Field<int>(metals, "SelectedRow");
                ActiveRow current = grid.Items.Cast<ActiveRow>().First(r => r.Name.StartsWith("Row") && r.Index != remembered);
                grid.SelectedItems.Clear();
                current.Selected = true;
                frmPivotPoint pivot = null;
                // This is the Windows Forms timer, so its ticks run on the message loop; if the
                // key handler shows the pivot window and waits on it, the ticks can still find
                // that window and close it so the test goes on.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    pivot = Application.OpenForms.OfType<frmPivotPoint>().FirstOrDefault(f => f.Visible);
                    if (pivot != null)
                    {
                        timer.Stop();
                        pivot.Close();
                    }
                };
                timer.Start();
                Raise(metals, "gridWatchList_KeyUp", grid, new KeyEventArgs(Keys.F5));
                timer.Stop();
                Assert.NotNull(pivot);
                // Substring(3) strips "Row", so Row2 must give ItemId 2.
                Assert.Equal(int.Parse(current.Name.Substring(3)), pivot.ItemId);
                Assert.Contains(grid.FindCell(current.Name + "_Symbol").Text, pivot.Text);
            }
        }

        [Fact]
        public void WatchList_ClosingAListDropsItsLiveHandlers()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = OpenConnected(login))
            {
                Func<int> handlers = () =>
                {
                    // Counts the delegates on the hub's GroupStockAlert subscription through its
                    // private fields; a null Received means no handlers.
                    var subscriptions = (System.Collections.IDictionary)main._hub.GetType().GetField("_subscriptions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main._hub);
                    object subscription = subscriptions["GroupStockAlert"];
                    var received = (Delegate)subscription.GetType().GetField("Received", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(subscription);
                    return received == null ? 0 : received.GetInvocationList().Length;
                };
                int open = handlers();
                List(main, "ENERGY").Close();
                // Closing ENERGY must remove exactly one handler.
                Assert.Equal(open - 1, handlers());
            }
        }

        [Fact]
        public void WatchList_OpensANameWithAQuoteAndEveryBlankRowOfItsOrder()
        {
            try
            {
                using (var login = new frmServerLogin())
                {
                    DatabaseTests.TryLogin(login, "expired", "Expired#101");
                    // Saved with two blank rows after the first symbol: orders 0, 3 and 4.
                    new DataClass().ExecuteUpdateQuery("", null, "UPDATE WatchList_Master SET WatchList_name='Metal''s' WHERE Watchlist=1; UPDATE User_Onlinedata SET Show_order=Show_order+2 WHERE WatchList_ID=1 AND Show_order>0;");
                    using (MainForm main = OpenConnected(login))
                    {
                        ActiveGrid.ActiveGrid grid = List(main, "METAL'S").gridWatchList;
                        Pump(10000, () => grid.Items["Row3"] != null);
                        Stop(main.connection);
                        // Rows without a "Row" name stand for the blanks, so the expected order is
                        // Row1, two blanks, Row2, Row3.
                        Assert.Equal(new[] { "Row1", "", "", "Row2", "Row3" }, grid.Items.Cast<ActiveRow>().Select(r => r.Name.StartsWith("Row") ? r.Name : ""));
                    }
                }
            }
            finally
            {
                // The other tests start from the seeded lists.
                standIn.Dispose();
                standIn.Start();
            }
        }
}
}
