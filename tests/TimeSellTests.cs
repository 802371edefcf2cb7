/*
 * Drives the Time & Sales windows through their own controls and handlers, then checks the grid,
 * the message boxes and the saved files against the seeded trade log. Tests of the separate
 * TimeSell window build it with Open, which logs in first and turns off automatic reconnecting.
 * They then call Search, which fills the LTP range boxes, runs a search and reads the price column
 * of every row. Private fields, handlers and Mono's file dialog are reached by reflection through
 * the TestForms helpers. Tests that send live rates send the seeded rates back before they end,
 * because other tests in the collection read those rates.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.Owin.Hosting;
using Xunit;
using static Exchange.Tests.TestForms;

namespace Exchange.Tests
{
    /// <summary>
    /// Time &amp; Sales (004) against the stand-in, whose trade_log holds four GOLD (symbol 1) and
    /// four CRUDE trades today and a day before.
    /// </summary>
    [Collection("stand-in")]
    public class TimeSellTests
    {
        /// <summary>
        /// The collection's shared fixture, injected by xUnit through the constructor. These tests
        /// use it only to send rate lines, which the live tests expect to arrive as ticks.
        /// </summary>
        private readonly StandIn standIn;

        public TimeSellTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// The window as the main window starts it: symbol id, connection string with ## for
        /// spaces, server ip.
        /// </summary>
        private static TimeSell.frmTimeSales Open(string symbolId)
        {
            // The login window is used only for the login call and is disposed before the Time &
            // Sales window is created.
            using (var login = new frmServerLogin())
            {
                DatabaseTests.TryLogin(login, "expired", "Expired#101");
            }
            // The window takes these values as command-line arguments. A space there would split
            // the connection string into several arguments, which is why spaces are written as ##.
            var form = new TimeSell.frmTimeSales(new[] { symbolId, new DataClass().ConnectionString().Replace(" ", "##"), "127.0.0.1" });
            // As closing the window does: no reconnecting at once, again and again, once the
            // test's local hub (or the lack of one) drops the connection.
            typeof(TimeSell.frmTimeSales).GetField("ConnectionClosedByUser", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
            form.Show();
            // One second of message processing lets the shown window finish loading before the
            // caller acts on it.
            Pump(1000);
            return form;
        }

        /// <summary>
        /// Empty bounds leave the LTP unlimited. For example, an unbounded search returns all four
        /// GOLD trades, while 2326 to 2332 keeps only 2326.8 and 2331.4.
        /// </summary>
        private static string[] Search(TimeSell.frmTimeSales form, string from = "", string to = "")
        {
            Field<TextBox>(form, "fromValueRange").Text = from;
            Field<TextBox>(form, "toValueRange").Text = to;
            Click(form, "btnSearch_Click");
            // A search counts as finished once btnSearch is enabled again, with a cap of ten
            // seconds.
            Pump(10000, () => Field<Button>(form, "btnSearch").Enabled);
            // Column 1 holds the traded price, as the expected values in the tests show, so the
            // result is the list of prices in grid order.
            return form.dgvTimenSales.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)).ToArray();
        }

        [Fact]
        public void TimeSell_StartsFromTheMainWindowForTheSelectedSymbol()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                // Single throws unless exactly one open watch list is named METALS when
                // upper-cased.
                frmWatchList metals = main.MdiChildren.OfType<frmWatchList>().Single(f => f.MYFormName.ToUpper() == "METALS");
                metals.Activate();
                // Row1 is awaited because the list fills only after connecting. Selecting it gives
                // the menu item a symbol to start the window for.
                Pump(10000, () => metals.gridWatchList.Items["Row1"] != null);
                metals.gridWatchList.Items["Row1"].Selected = true;
                // One second is taken off so that a process started in the same second as the
                // click still passes the StartTime comparison.
                DateTime clicked = DateTime.Now.AddSeconds(-1);
                Click(main, "MenuTimenSales_Click");
                Pump(5000);
                // Under Mono the program runs as mono-sgen with TimeSell.exe on its command line.
                Process[] started = Process.GetProcesses().Where(p =>
                {
                    // Processes that exit or cannot be read while they are listed throw, and the
                    // catch skips them. The /proc path exists only on Linux.
                    try { return p.StartTime >= clicked && File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("TimeSell.exe"); }
                    catch (Exception) { return false; }
                }).ToArray();
                try
                {
                    // Exactly one new TimeSell process must exist, and it must still be running
                    // after the five-second pump.
                    Assert.Single(started);
                    Assert.False(started[0].HasExited);
                }
                finally
                {
                    // Every match is killed even when an assertion fails, so no started window
                    // outlives the test.
                    Array.ForEach(started, p => p.Kill());
                }
            }
        }

        [Fact]
        public void TimeSell_SearchListsTheSymbolsTradesOfTheDayAndNarrowsByLtp()
        {
            using (TimeSell.frmTimeSales form = Open("1"))
            {
                // The title carries the name of symbol id 1, which the test expects to be GOLD.
                Assert.Equal("Time & Sales -GOLD - 26/06/2026", form.Text);
                // With no bounds, all four of today's GOLD trades appear in this order. The trades
                // of the day before and the CRUDE trades do not appear.
                Assert.Equal(new[] { "2320.1", "2326.8", "2335.2", "2331.4" }, Search(form));
                // 2320.1 and 2335.2 lie outside 2326 to 2332 and are dropped.
                Assert.Equal(new[] { "2326.8", "2331.4" }, Search(form, "2326", "2332"));
            }
        }

        [Fact]
        public void TimeSell_EnterAfterStopListsTheNewSearchAlone()
        {
            using (TimeSell.frmTimeSales form = Open("1"))
            {
                // A search is started and at once stopped through the Close handler, while the
                // first search is still running.
                Click(form, "btnSearch_Click");
                Click(form, "btnClose_Click");
                // Enter in the form's KeyDown handler starts a new search, the same as pressing
                // Search.
                Raise(form, "frmTimeSales_KeyDown", form, new KeyEventArgs(Keys.Enter));
                Pump(10000, () => Field<Button>(form, "btnSearch").Enabled);
                // The extra two seconds give any late rows from the stopped search time to arrive,
                // so a row it left behind would break the next assertion.
                Pump(2000);
                // Only the new search's four rows may be present, with no duplicates from the
                // stopped one.
                Assert.Equal(new[] { "2320.1", "2326.8", "2335.2", "2331.4" }, form.dgvTimenSales.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)));
                // The button reads Close again once no search is running.
                Assert.Equal("Close", Field<Button>(form, "btnClose").Text);
            }
        }

        [Fact]
        public void TimeSell_SearchTellsWhenTheServerCannotBeReached()
        {
            using (TimeSell.frmTimeSales form = Open("1"))
            {
                // The address is changed after the window has opened, so only the search meets the
                // unreachable server and the start-up does not.
                form.ClientServerIpAddress = "127.0.0.2";
                string message = Answer(() =>
                {
                    Click(form, "btnSearch_Click");
                    // The longer wait leaves time for the connection attempt to fail and report.
                    Pump(15000, () => Field<Button>(form, "btnSearch").Enabled);
                });
                // Only the appearance of a message box is required; its text is not checked.
                Assert.NotNull(message);
                Assert.Equal("Close", Field<Button>(form, "btnClose").Text);
            }
        }

        [Fact]
        public void TimeSell_ScrollingToTheEndOfASearchKeepsItsRows()
        {
            using (TimeSell.frmTimeSales form = Open("1"))
            {
                string[] rows = Search(form);
                // A window low enough that the grid scrolls.
                form.Height -= form.dgvTimenSales.Height - 50;
                Pump(500);
                // A scroll to the last row index is raised directly. Any loading the scroll
                // handler does must neither add nor drop rows, so the grid must stay exactly as
                // the search left it.
                Raise(form, "dgvTimenSales_Scroll", form.dgvTimenSales, new ScrollEventArgs(ScrollEventType.SmallIncrement, 0, rows.Length - 1, ScrollOrientation.VerticalScroll));
                Assert.Equal(rows, form.dgvTimenSales.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)));
            }
        }

        [Fact]
        public void TimeSell_RefusesARangeWithItsOwnMessage()
        {
            using (TimeSell.frmTimeSales form = Open("1"))
            {
                DateTimePicker from = Field<DateTimePicker>(form, "dtpFromDate");
                // A from date three days back exceeds the two-day limit.
                from.Value = DateTime.Today.AddDays(-3);
                // The message is compared exactly, including its spelling.
                Assert.Equal("please select only 2 days", Answer(() => Click(form, "btnSearch_Click")));
                // A from date of tomorrow is later than the default to date, so the second message
                // is expected.
                from.Value = DateTime.Today.AddDays(1);
                Assert.Equal("to date always greater then from date.", Answer(() => Click(form, "btnSearch_Click")));
            }
        }

        [Fact]
        public void TimeSell_LiveAddsARowForEachTickOfTheSymbol()
        {
            // A local SignalR host runs at Program.LocalUrl for the whole test. The using blocks
            // dispose the window, the main window, the login and the host in reverse order of
            // creation.
            using (WebApp.Start<Startup>(Program.LocalUrl))
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            using (TimeSell.frmTimeSales form = Open("1"))
            {
                // Both the main window's Selfconnection and the window's own connection must be
                // Connected before any tick is sent, or the ticks could be missed.
                Pump(15000, () => main.Selfconnection?.State == ConnectionState.Connected && form.connection_timesell?.State == ConnectionState.Connected);
                // Live must be on before the ticks are sent; otherwise no rows are added.
                Field<CheckBox>(form, "CBLive").Checked = true;
                // Symbol 1 and symbol 4 each get a Last tick, and only symbol 1's may appear in
                // this window.
                standIn.Send("1,Last,2345.60");
                standIn.Send("4,Last,80.10");
                // The wait ends as soon as the first row arrives. The following second lets any
                // repeated or wrong-symbol rows show up too.
                Pump(5000, () => form.dgvTimenSales.Rows.Count > 0);
                Pump(1000);
                // Each open watch list relays the tick, so it may come more than once.
                Assert.Equal(new[] { "2345.60" }, form.dgvTimenSales.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["LTP"].Value).Distinct());
                // The other tests read the seeded rates.
                standIn.Send("1,Last,2331.40");
                // Symbol 4 is reset as well, since the tick above changed it for every reader.
                standIn.Send("4,Last,78.45");
                Pump(1000);
                // The time of arrival in 24-hour form, as loaded rows show theirs.
                DateTime shown = DateTime.ParseExact((string)form.dgvTimenSales.Rows[0].Cells["DATE"].Value, "dd/MM/yyyy HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture);
                // The row time must be within a minute of now in either direction. The parsed
                // value is passed as the failure message.
                Assert.True(Math.Abs((DateTime.Now - shown).TotalMinutes) < 1, shown.ToString("o"));
            }
        }

        [Fact]
        public void TimeSell_ExportWritesTheGridToXlsx()
        {
            // A GUID name keeps this file apart from any other run's file in the temp folder.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            using (TimeSell.frmTimeSales form = Open("1"))
            {
                Search(form);
                // Mono's save dialog: its file name box and Save button.
                var timer = new Timer { Interval = 100 };
                string filter = null;
                // The save dialog is modal, so the Click below blocks until the dialog closes. The
                // timer, which polls every 100 ms, fills the dialog in meanwhile.
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                    if (box != null)
                    {
                        timer.Stop();
                        // owner is the FileDialog behind Mono's DialogForm. Its Filter is kept for
                        // the final assertion.
                        FileDialog dialog = Field<FileDialog>(box, "owner");
                        filter = dialog.Filter;
                        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
                    }
                };
                timer.Start();
                // The export's closing message confirms the save.
                Assert.Equal("File saved", Answer(() => Click(form, "btnExcel_Click")));
                using (var book = new XLWorkbook(path))
                {
                    IXLWorksheet sheet = book.Worksheet(1);
                    // Row 1 of the sheet holds the grid's column names in grid order.
                    Assert.Equal(form.dgvTimenSales.Columns.Cast<DataGridViewColumn>().Select(c => c.Name), sheet.Row(1).CellsUsed().Select(c => c.GetString()));
                    // Each later sheet row must match the cell text of one grid row over ten
                    // columns, so the grid is taken to have exactly ten.
                    Assert.Equal(form.dgvTimenSales.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value))),
                        sheet.RowsUsed().Skip(1).Select(r => Enumerable.Range(1, 10).Select(i => r.Cell(i).GetString())));
                }
                // Each file type the dialog offers is one the export writes.
                Assert.All(filter.Split('|').Where((p, i) => i % 2 == 1), p => Assert.Equal("*.xlsx", p));
            }
            // The file is deleted after the workbook and the window are disposed.
            File.Delete(path);
        }

        [Fact]
        public void TimeSell_FontButtonsChangeTheGridsFont()
        {
            using (TimeSell.frmTimeSales form = Open("1"))
            {
                Search(form);
                float size = form.dgvTimenSales.DefaultCellStyle.Font.Size;
                // The increase button is found by its tooltip, not by its field name, so the test
                // holds for whichever of the two fields carries that tooltip.
                Button increase = new[] { "btnIncrease", "btnDecrease" }.Select(n => Field<Button>(form, n))
                    .Single(b => Field<ToolTip>(form, "toolTip1").GetToolTip(b) == "Increase Font Size");
                increase.PerformClick();
                // The font may change after the click returns, so the wait ends when the size
                // differs.
                Pump(10000, () => form.dgvTimenSales.DefaultCellStyle.Font.Size != size);
                // One press adds exactly one point; for example, 9 becomes 10.
                Assert.Equal(size + 1, form.dgvTimenSales.DefaultCellStyle.Font.Size);
                // Every row must grow taller than the new font, so the enlarged text is not
                // clipped.
                Assert.All(form.dgvTimenSales.Rows.Cast<DataGridViewRow>(), r => Assert.True(r.Height > form.dgvTimenSales.DefaultCellStyle.Font.Height));
            }
        }

        /// <summary>
        /// The terminal's own Time &amp; Sales window (001) for GOLD, all fields: Live switched on,
        /// off and on gives one row a tick; the day's search then fills the same columns; colours
        /// and the scroll to the bottom keep the rows.
        /// </summary>
        [Fact]
        public void TerminalTimeSales_LiveRowsOnceThenTheSearchUnderItsHeaders()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            using (var form = new Exchange.frmTimeSales { objMainForm = main, ItemId = 1, ItemName = "GOLD" })
            {
                try
                {
                    form.Show();
                    Pump(500);
                    DataGridView grid = form.dgvTimenSales;
                    // RBAll fills every field, so both the ASK column and the LTP column can take
                    // values.
                    Field<RadioButton>(form, "RBAll").Checked = true;
                    CheckBox live = Field<CheckBox>(form, "CBLive");
                    // On, off and on again must leave a single subscription. Two ticks giving
                    // exactly two rows checks this.
                    live.Checked = true;
                    live.Checked = false;
                    live.Checked = true;
                    // Each tick adds its own row, with the newest on top. The Last tick therefore
                    // ends up in row 0 and the Ask tick in row 1.
                    standIn.Send("1,Ask,2331.60");
                    Pump(5000, () => grid.Rows.Count > 0);
                    standIn.Send("1,Last,2331.45");
                    Pump(5000, () => grid.Rows.Count > 1);
                    Pump(1000);
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Equal("2331.45", grid.Rows[0].Cells["LTP"].Value);
                    Assert.Equal("2331.60", grid.Rows[1].Cells["ASK"].Value);

                    // Live is switched off first, so no tick row lands among the searched rows.
                    live.Checked = false;
                    Click(form, "btnSearch_Click");
                    Pump(10000, () => Field<Button>(form, "btnSearch").Enabled);
                    // The trade at this time must appear exactly once, with its ask and ask size
                    // filled from the trade log.
                    DataGridViewRow trade = grid.Rows.Cast<DataGridViewRow>().Single(r => "14:32:05.250".Equals(r.Cells["TIME"].Value));
                    Assert.Equal(2331.5, Convert.ToDouble(trade.Cells["ASK"].Value));
                    Assert.Equal(7, Convert.ToInt32(trade.Cells["ASZ"].Value));

                    // The settings form writes to the window given in objTimeSales. Pressing OK
                    // with Show Grid cleared must remove the cell borders.
                    using (var settings = new frmTimeAndSalesVisualSettings { objTimeSales = form })
                    {
                        settings.Show();
                        Pump(300);
                        Field<CheckBox>(settings, "chkShowGrid").Checked = false;
                        Click(settings, "btnOk_Click");
                    }
                    Assert.Equal(DataGridViewCellBorderStyle.None, grid.CellBorderStyle);

                    int rows = grid.Rows.Count;
                    // Scrolling to the last row must leave the row count unchanged.
                    Raise(form, "dgvTimenSales_Scroll", grid, new ScrollEventArgs(ScrollEventType.SmallIncrement, 0, rows));
                    Assert.Equal(rows, grid.Rows.Count);
                }
                finally
                {
                    // The main window's hub connection is stopped, and symbol 1's seeded Ask and
                    // Last are sent back for later tests, even after a failure.
                    Stop(main.connection);
                    standIn.Send("1,Ask,2331.50");
                    standIn.Send("1,Last,2331.40");
                }
            }
        }

        /// <summary>
        /// The terminal's Time &amp; Sales export, in the last format its save dialog offers.
        /// </summary>
        [Fact]
        public void TerminalTimeSales_ExportInTheLastOfferedFormatSavesTheFile()
        {
            // No extension is given because the export is expected to add .xlsx itself.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // The window is created with no main form or item, so the export works on an empty
            // grid.
            using (var form = new Exchange.frmTimeSales())
            {
                form.Show();
                Pump(300);
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                    if (box != null)
                    {
                        timer.Stop();
                        FileDialog dialog = Field<FileDialog>(box, "owner");
                        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                        ComboBox types = (ComboBox)typeof(FileDialog).GetField("fileTypeComboBox", flags).GetValue(dialog);
                        // The last file type offered is chosen. Whatever it is, the saved file
                        // must end in .xlsx.
                        types.SelectedIndex = types.Items.Count - 1;
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
                    }
                };
                timer.Start();
                Assert.Equal("File saved", Answer(() => Click(form, "btnExcel_Click")));
                Assert.True(File.Exists(path + ".xlsx"));
            }
            File.Delete(path + ".xlsx");
        }
    }
}
