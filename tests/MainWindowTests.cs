/*
 * Drives MainForm through its menus, tool bar handlers and registry-saved workspace, with each
 * test opening a new main window through DatabaseTests.OpenMainForm and reaching its private
 * controls and handlers through the TestForms helpers. Menu clicks a named tool strip item and
 * pumps briefly so layout settles. Checked reports which of the four layout items carry a check.
 * Connected waits for the connection and for every watch list to be refilled. Tests that save a
 * workspace open a second main window to see what it restores, so Dispose clears the saved values
 * and restarts standIn, and every test begins from the seeded state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static Exchange.Tests.TestForms;

namespace Exchange.Tests
{
    /// <summary>
    /// The main window's own jobs for the seeded user, whose lists METALS and ENERGY open with the
    /// always-open alert window.
    /// </summary>
    [Collection("stand-in")]
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Registry path under HKLM that holds the watch list layout of user 101; the save test
        /// writes DefaultSettings beneath it and Dispose empties its values.
        /// </summary>
        private const string WorkspaceKey = @"software\MelsaTix\WatchList\Users\101";
        /// <summary>
        /// Shared collection fixture; Dispose stops it and starts it again so server state from one
        /// test does not reach the next.
        /// </summary>
        private readonly StandIn standIn;

        public MainWindowTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// The next test starts with no saved layout and the seeded lists. The values go, not the
        /// keys: Mono keeps a key that MainForm opened as "...\101\" after its tree is deleted.
        /// </summary>
        public void Dispose()
        {
            // OpenSubKey returns null for a key that was never created, and the empty array then
            // skips it instead of dereferencing null; the key is opened writable because
            // DeleteValue needs write access.
            foreach (string path in new[] { WorkspaceKey, @"software\MelsaTix\Trade\Users\101" })
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path, true))
                {
                    foreach (string name in key == null ? new string[0] : key.GetValueNames())
                    {
                        key.DeleteValue(name);
                    }
                }
            }
            // The restart comes after the registry clean-up, so the next test meets both a fresh
            // server and an empty saved layout.
            standIn.Dispose();
            standIn.Start();
        }

        /// <summary>
        /// Matches on the upper-cased MYFormName, so callers pass upper-case names such as METALS;
        /// Single throws when no list or more than one list matches.
        /// </summary>
        private static frmWatchList List(MainForm main, string name)
        {
            return main.MdiChildren.OfType<frmWatchList>().Single(f => f.MYFormName.ToUpper() == name);
        }

        /// <summary>
        /// Connecting fills each list again; a list is saved once it has its rows back.
        /// </summary>
        private static void Connected(MainForm main)
        {
            // The connection is tested for null before its State is read, so the condition can be
            // evaluated while no connection object exists yet.
            Pump(15000, () => main.connection != null && main.connection.State == Microsoft.AspNet.SignalR.Client.ConnectionState.Connected);
            // Three rows is the count taken to mean a list has been refilled, and every open watch
            // list must reach it, not just the first.
            Pump(5000, () => main.MdiChildren.OfType<frmWatchList>().All(f => f.gridWatchList.Items.Count >= 3));
        }

        /// <summary>
        /// PerformClick runs the item's own Click handler as a menu click would; the short pump
        /// lets the layout and any window it opens settle before the caller asserts.
        /// </summary>
        private static void Menu(MainForm main, string item)
        {
            Field<ToolStripItem>(main, item).PerformClick();
            Pump(300);
        }

        /// <summary>
        /// The names are checked in this fixed order; tests expect one item or none, so the result
        /// also shows that choosing a layout clears the others' checks.
        /// </summary>
        private static string[] Checked(MainForm main)
        {
            return new[] { "MenuCascade", "MenuTileVertical", "MenuTileHorizontal", "menuMaximiseAll" }.Where(n => Field<ToolStripMenuItem>(main, n).Checked).ToArray();
        }

        /// <summary>
        /// Tiling horizontally first makes METALS' height depend on the MDI client area, so showing
        /// the message panel must shrink it and closing the panel must give back exactly the
        /// earlier height.
        /// </summary>
        [Fact]
        public void MessageWindow_ShowsHidesAndListsTheJournalNewestFirst()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                var panel = Field<Panel>(main, "pnlMsgWindows");
                frmWatchList metals = List(main, "METALS");
                Menu(main, "MenuTileHorizontal");
                int height = metals.Height;
                Menu(main, "MenuMsgWindow");
                Assert.True(panel.Visible);
                Assert.True(metals.Height < height);
                Click(main, "btnClosemsgWindow_Click");
                Assert.False(panel.Visible);
                Assert.Equal(height, metals.Height);

                // Starting from tab index 2 shows that the message-tab handler both shows the
                // panel and switches tbMain to the Journal page.
                var tabs = Field<TabControl>(main, "tbMain");
                tabs.SelectedIndex = 2;
                Click(main, "MenuMessageTab_Click");
                Assert.True(panel.Visible);
                Assert.Equal("Journal", tabs.SelectedTab.Text);

                // Once connected, the journal has at least two rows: the newest, Connected, is
                // first, and its dtTime is no earlier than the next row's.
                Connected(main);
                DataGridView journal = Field<DataGridView>(main, "dgvMsg");
                Assert.True(journal.Rows.Count >= 2);
                Assert.Equal("Connected", journal.Rows[0].Cells["Message"].Value);
                Assert.True((DateTime)journal.Rows[0].Cells["dtTime"].Value >= (DateTime)journal.Rows[1].Cells["dtTime"].Value);
            }
        }

        [Fact]
        public void Window_ArrangesTheListsAndTheTabStripFollowsTheWindows()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                // Each layout is recognised by geometry, not exact pixels: vertical tiling shares
                // Top and Height, horizontal tiling shares Left and Width.
                frmWatchList metals = List(main, "METALS"), energy = List(main, "ENERGY");
                Menu(main, "MenuTileVertical");
                Assert.Equal(new[] { "MenuTileVertical" }, Checked(main));
                Assert.Equal(metals.Top, energy.Top);
                Assert.Equal(metals.Height, energy.Height);
                Assert.NotEqual(metals.Left, energy.Left);
                Menu(main, "MenuTileHorizontal");
                Assert.Equal(new[] { "MenuTileHorizontal" }, Checked(main));
                Assert.Equal(metals.Left, energy.Left);
                Assert.Equal(metals.Width, energy.Width);
                Assert.NotEqual(metals.Top, energy.Top);
                Menu(main, "MenuCascade");
                Assert.Equal(new[] { "MenuCascade" }, Checked(main));
                // Cascade shifts each window down and to the right of the one before, so the signs
                // of the Left and Top differences agree whichever list comes first.
                Assert.Equal(Math.Sign(metals.Left - energy.Left), Math.Sign(metals.Top - energy.Top));
                Assert.NotEqual(metals.Top, energy.Top);
                Menu(main, "menuMaximiseAll");
                Assert.Equal(DockStyle.Fill, metals.Dock);
                Assert.Equal(DockStyle.Fill, energy.Dock);

                var tabs = Field<TabControl>(main, "tabForms");
                // tabForms has one page per child window, named after the list, plus Alert for the
                // alert window; the names are sorted because page order is not asserted.
                Assert.Equal(new[] { "Alert", "ENERGY", "METALS" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text).OrderBy(t => t));
                // Selecting a page activates its window, and closing a window removes its page.
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "METALS");
                Pump(300);
                Assert.Same(metals, main.ActiveMdiChild);
                energy.Close();
                Pump(300);
                Assert.DoesNotContain("ENERGY", tabs.TabPages.Cast<TabPage>().Select(t => t.Text));

                // Close all also closes the alert window, leaving no child windows and no pages.
                Menu(main, "MenuCloseAll");
                Assert.Empty(main.MdiChildren);
                Assert.Equal(0, tabs.TabCount);
            }
        }

        [Fact]
        public void View_ToolBarAndStatusBarHideAndShow()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                var toolBar = Field<ToolStrip>(main, "toolBarIcons");
                var statusBar = Field<StatusStrip>(main, "statusStrip");
                // Each item toggles its bar, so the first pair of clicks hides both bars and the
                // second pair shows them again.
                Menu(main, "menuToolBar");
                Menu(main, "MenuStatusBar");
                Assert.False(toolBar.Visible);
                Assert.False(statusBar.Visible);
                Menu(main, "menuToolBar");
                Menu(main, "MenuStatusBar");
                Assert.True(toolBar.Visible);
                Assert.True(statusBar.Visible);
            }
        }

        /// <summary>
        /// The save also holds once the order settings have a row (the order book adds one), and
        /// keeps the visual settings' default for new lists.
        /// </summary>
        /// <summary>
        /// The visual settings and set-up buttons of the tool bar act on the active watch list
        /// only; with another window active they do nothing.
        /// </summary>
        [Fact]
        public void ToolBar_ListButtonsDoNothingWithoutAnActiveWatchList()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                // The alert window is made active so the active child is not a watch list; since
                // it is still active after both handlers run, neither of them opened a window that
                // took focus.
                Form alert = main.MdiChildren.Single(f => f.Name == "frmAlert");
                alert.Activate();
                Pump(300);
                Assert.Same(alert, main.ActiveMdiChild);
                Click(main, "btnVisualSetting_Click");
                Click(main, "btnWatchlistSetup_Click");
                Assert.Same(alert, main.ActiveMdiChild);
            }
        }

        [Fact]
        public void SaveWorkSpace_TheNextMainWindowComesBackTheSameWay()
        {
            Rectangle[] tiled;
            // This value is written before the window opens and must still read Yes after the
            // save, as the last assertion checks.
            using (RegistryKey defaults = Registry.LocalMachine.CreateSubKey(WorkspaceKey + @"\DefaultSettings"))
            {
                defaults.SetValue("ShowGrid", "Yes");
            }
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                // Every string column is set to Yes, every bool column to false and every other
                // column to 0, so the save runs with an order settings row present.
                DataRow settings = main.dtOrdersSetting.NewRow();
                foreach (DataColumn c in main.dtOrdersSetting.Columns)
                {
                    settings[c] = c.DataType == typeof(string) ? "Yes" : c.DataType == typeof(bool) ? (object)false : 0;
                }
                main.dtOrdersSetting.Rows.Add(settings);
                Connected(main);
                // A hidden tool bar, vertical tiling and METALS as the active list are the three
                // states the second window must bring back.
                Menu(main, "menuToolBar");
                Menu(main, "MenuTileVertical");
                List(main, "METALS").Activate();
                Pump(300);
                Assert.Same(List(main, "METALS"), main.ActiveMdiChild);
                tiled = new[] { List(main, "METALS").Bounds, List(main, "ENERGY").Bounds };
                Menu(main, "btnSaveWorkspace");
            }
            // The new MainForm reads what the first one saved; the pump lets the restored windows
            // and layout settle before they are compared.
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                Pump(500);
                Assert.False(Field<ToolStrip>(main, "toolBarIcons").Visible);
                Assert.Equal(new[] { "MenuTileVertical" }, Checked(main));
                Assert.Equal(tiled, new[] { List(main, "METALS").Bounds, List(main, "ENERGY").Bounds });
                Assert.Same(List(main, "METALS"), main.ActiveMdiChild);
                Assert.Equal("Yes", Registry.LocalMachine.OpenSubKey(WorkspaceKey + @"\DefaultSettings").GetValue("ShowGrid"));
            }
        }

        [Fact]
        public void SaveWorkSpace_OpensTheListsThatWereOpenAtTheirPlaces()
        {
            // Only METALS stays open and is placed at this rectangle; the next window must open
            // that list alone, at exactly these bounds.
            var place = new Rectangle(40, 30, 600, 250);
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                Connected(main);
                List(main, "ENERGY").Close();
                List(main, "METALS").Bounds = place;
                Menu(main, "MenuSaveWorkspace");
            }
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                Pump(1000);
                Assert.Equal(new[] { "METALS" }, main.MdiChildren.OfType<frmWatchList>().Select(f => f.MYFormName.ToUpper()));
                Assert.Equal(place, List(main, "METALS").Bounds);
            }
        }

        [Fact]
        public void ExitPrompt_CancelStaysNoEndsWithoutSavingYesSavesAndEnds()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                Menu(main, "MenuTileVertical");
                // Answer is given the button to press and returns the prompt's text. Cancel keeps
                // the window open; No closes it without saving, so the vertical tiling is lost and
                // the second window starts with no layout checked.
                Assert.Equal("Do you want to save workspace", Answer(() => Menu(main, "MenuExit"), "Cancel"));
                Assert.True(main.Visible);
                Answer(() => Menu(main, "MenuExit"), "No");
                Assert.True(main.IsDisposed);
            }
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                Assert.Empty(Checked(main));
                Menu(main, "MenuCascade");
                // Closing through Close() rather than the menu also shows the prompt; Yes saves
                // the cascade, which the third window restores.
                Answer(() => main.Close(), "Yes");
                Assert.True(main.IsDisposed);
            }
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                Assert.Equal(new[] { "MenuCascade" }, Checked(main));
            }
        }

        [Fact]
        public void MonitorPropertiesAndAbout_OpenTheirWindowsAndMonitorOnesGetATab()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                // The four items and About must open children with these names; only News and
                // Calender are required to have pages. Superset lets the watch lists and the alert
                // window be present as well.
                foreach (string item in new[] { "MenuMonitorTA", "MenuMonitorNews", "MenuMonitorCalender", "MenuProperties" })
                {
                    Menu(main, item);
                }
                Click(main, "MenuAbout_Click");
                Pump(300);
                Assert.Superset(new[] { "frmSlectTASymbols", "frmNews", "frmCalender", "frmProperties", "AboutBox1" }.ToHashSet(), main.MdiChildren.Select(f => f.Name).ToHashSet());
                var tabs = Field<TabControl>(main, "tabForms");
                Assert.Superset(new[] { "News", "Calender" }.ToHashSet(), tabs.TabPages.Cast<TabPage>().Select(t => t.Text).ToHashSet());
            }
        }

        /// <summary>
        /// The FoxPro ODBC driver is not on this machine: the report form stops at the ODBC open,
        /// and its result window is handed the rows in its place.
        /// </summary>
        [Fact]
        public void TradeReport_ReachesTheOdbcOpenAndTheResultWindowShowsTheRows()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                // The handler records the exception thrown while the report form opens; it is
                // removed in finally so that later tests do not record into this lambda.
                Exception failure = null;
                System.Threading.ThreadExceptionEventHandler caught = (s, e) => failure = e.Exception;
                Application.ThreadException += caught;
                try
                {
                    Click(main, "MenuReport_Click");
                    Pump(500);
                }
                finally
                {
                    Application.ThreadException -= caught;
                }
                var report = main.MdiChildren.OfType<frmTradeReports>().Single();
                // The stack trace shows the form got as far as OdbcConnection.Open, and SqlString
                // shows it had already built its Create Table statement by then.
                Assert.Contains("OdbcConnection.Open", failure.StackTrace);
                Assert.StartsWith("Create Table Data\\Trade (", Field<string>(report, "SqlString"));

                // Symbol wise preview opens a frmReports window titled SymbolWise; the test hands
                // it a one-row table directly through ShowReport and reads the row back from its
                // grid.
                Field<RadioButton>(report, "rdbSymbolWise").Checked = true;
                Click(report, "btnPrintPrvw_Click");
                Pump(500);
                var result = Application.OpenForms.OfType<frmReports>().Single();
                Assert.Equal("SymbolWise", result.Text);
                var rows = new DataTable();
                rows.Columns.Add("Item_Name");
                rows.Rows.Add("GOLD");
                result.ShowReport(rows);
                Assert.Equal("GOLD", result.Controls.OfType<DataGridView>().Single().Rows[0].Cells["Item_Name"].Value);
                result.Close();

                // Opened again, each combo has one blank entry.
                report.Close();
                Click(main, "MenuReport_Click");
                Pump(500);
                report = main.MdiChildren.OfType<frmTradeReports>().Single();
                // Assert.Single with a predicate counts the matching items, so a second blank
                // entry added on reopening would fail it.
                Assert.Single(Field<ComboBox>(report, "cmbExchange").Items.Cast<DataRowView>(), r => r["ExchangeName"].ToString() == "");
                Assert.Single(Field<ComboBox>(report, "cmbSymbolGroups").Items.Cast<DataRowView>(), r => r["GroupName"].ToString() == "");
            }
        }
    }
}
