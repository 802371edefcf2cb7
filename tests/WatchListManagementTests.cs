/*
 * Runs each watch-list command of the main window from its menu or toolbar handler, acts on any
 * dialog it shows, and then checks both the open windows and what was stored. Main windows come
 * from Open, which records them so Dispose can stop their hub connections and restart the StandIn
 * fixture for the next test. Dialog handles modal dialogs with a timer that acts while the opening
 * call is blocked, and calls to it can be nested. Reopened and direct SQL through DataClass show
 * what a new session would load.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Exchange.Tests.TestForms;

namespace Exchange.Tests
{
    /// <summary>
    /// The main window's jobs around the watch lists of the seeded user (METALS the default list,
    /// ENERGY open), each from its menu or toolbar item to its result in the stand-in.
    /// </summary>
    [Collection("stand-in")]
    public class WatchListManagementTests : IDisposable
    {
        /// <summary>
        /// The collection fixture, restarted in Dispose after every test.
        /// </summary>
        private readonly StandIn standIn;

        public WatchListManagementTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// Every main window opened by a test, kept so Dispose can reach their connections after
        /// the using blocks have disposed them.
        /// </summary>
        private readonly System.Collections.Generic.List<MainForm> mains = new System.Collections.Generic.List<MainForm>();

        private MainForm Open(frmServerLogin login)
        {
            MainForm main = DatabaseTests.OpenMainForm(login);
            mains.Add(main);
            return main;
        }

        /// <summary>
        /// Each test changes the lists: the next one starts from the seeded database again.
        /// </summary>
        public void Dispose()
        {
            // The program closes its connection when the window goes.
            foreach (MainForm main in mains.Where(m => m.connection != null))
            {
                // Only windows that got a connection are stopped.
                Stop(main.connection);
            }
            // Disposing and then starting the fixture again gives the next test the seeded data.
            standIn.Dispose();
            standIn.Start();
        }

        /// <summary>
        /// Runs the action, which shows a modal T, and hands the open dialog to act. A dialog
        /// that was already open (the one that opens this one) is not it.
        /// </summary>
        private static void Dialog<T>(Action open, Action<T> act) where T : Form
        {
            // A snapshot of the forms open before the call. A dialog that opens a nested one is in
            // this snapshot, so a nested Dialog call finds only its own new form.
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            // Timer ticks still run while open() waits in a modal loop, which is how act reaches
            // the dialog.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Of the new, modal and visible forms of type T, the most recent one is taken.
                T dialog = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Modal && f.Visible && !before.Contains(f));
                if (dialog == null)
                {
                    return;
                }
                timer.Stop();
                act(dialog);
                // A dialog that act left open is closed here, so open() can return.
                if (dialog.Visible)
                {
                    dialog.Close();
                }
            };
            timer.Start();
            // The timer is stopped even if open() throws, so it cannot fire into later code.
            try { open(); } finally { timer.Stop(); }
        }

        private static frmWatchList Activate(MainForm main, string name)
        {
            // Single throws unless exactly one open list has this name.
            frmWatchList list = Lists(main).Single(f => f.MYFormName == name);
            list.Activate();
            // Commands on the main window act on the active child, so the activation is awaited
            // for up to half a second.
            Pump(500, () => main.ActiveMdiChild == list);
            return list;
        }

        private static frmWatchList[] Lists(MainForm main)
        {
            return main.MdiChildren.OfType<frmWatchList>().ToArray();
        }

        /// <summary>
        /// The lists that open for the user in a new main window.
        /// </summary>
        private string[] Reopened(frmServerLogin login)
        {
            // A second main window for the same login shows which lists the database marks as
            // open. Sorting the names makes the opening order irrelevant.
            using (MainForm main = Open(login))
            {
                Pump(1000);
                return Lists(main).Select(f => f.MYFormName).OrderBy(n => n).ToArray();
            }
        }

        [Fact]
        public void New_AsksForANameAndOpensAnEmptyList()
        {
            using (var login = new frmServerLogin())
            {
                using (MainForm main = Open(login))
                {
                    string message = null;
                    Dialog<frmWatchListName>(() => Click(main, "tlbNewWatchlist_Click"), d =>
                    {
                        // Pressing OK while the name is empty must first give the prompt, which is
                        // answered with OK before a name is typed.
                        message = Answer(() => Click(d, "btnOk_Click"), "OK");
                        // The name is typed in lower case and the list appears upper-cased as
                        // GRAINS.
                        Field<TextBox>(d, "txtName").Text = "grains";
                        Click(d, "btnOk_Click");
                    });
                    Assert.Equal("Enter Watch List Name", message);
                    frmWatchList grains = Lists(main).Single(f => f.MYFormName == "GRAINS");
                    Assert.True(grains.gridWatchList.Items.Count > 0);
                    // A new list is not empty: it shows rows whose names start with New.
                    Assert.All(grains.gridWatchList.Items.Cast<ActiveGrid.ActiveRow>(), r => Assert.StartsWith("New", r.Name));
                }
            }
        }

        [Fact]
        public void Rename_ChangesTheNameOnTheWindowAndInTheDatabase()
        {
            using (var login = new frmServerLogin())
            {
                using (MainForm main = Open(login))
                {
                    frmWatchList metals = Activate(main, "METALS");
                    Dialog<frmRenameWatchList>(() => Click(main, "btnRename_Click"), d =>
                    {
                        // The mixed-case name becomes PRECIOUS both on the form and on its tab
                        // page, which the form keeps in Tag.
                        Field<TextBox>(d, "txtName").Text = "Precious";
                        Click(d, "btnOk_Click");
                    });
                    Assert.Equal("PRECIOUS", metals.MYFormName);
                    Assert.Equal("PRECIOUS", ((TabPage)metals.Tag).Text);
                }
                // A fresh window still shows PRECIOUS next to ENERGY, so the new name was stored
                // and not only displayed.
                Assert.Equal(new[] { "ENERGY", "PRECIOUS" }, Reopened(login));
            }
        }

        [Fact]
        public void Delete_FromTheToolbarAndTheFileMenuDoesNotComeBack()
        {
            using (var login = new frmServerLogin())
            {
                using (MainForm main = Open(login))
                {
                    Activate(main, "METALS");
                    // The toolbar button and the File menu item each delete the active list after
                    // a Yes to the same question.
                    Assert.Equal("Are you sure want to delete", Answer(() => Click(main, "btnDeletewatchlist_Click"), "Yes"));
                    Activate(main, "ENERGY");
                    Assert.Equal("Are you sure want to delete", Answer(() => Click(main, "Menudelete_Click"), "Yes"));
                    Assert.Empty(Lists(main));
                }
                // Neither list comes back in a new session.
                Assert.Empty(Reopened(login));
            }
        }

        [Fact]
        public void DeleteAll_ClosesAndDeletesEveryList()
        {
            using (var login = new frmServerLogin())
            {
                using (MainForm main = Open(login))
                {
                    // One Yes closes every open list and deletes it.
                    Assert.Equal("Are you sure want to delete all watchlist", Answer(() => Click(main, "menuDeleteAll_Click"), "Yes"));
                    Assert.Empty(Lists(main));
                }
                Assert.Empty(Reopened(login));
            }
        }

        [Fact]
        public void Select_OpensTheCheckedListAndDeletesTheCheckedList()
        {
            using (var login = new frmServerLogin())
            {
                using (MainForm main = Open(login))
                {
                    // All lists are closed first, so only the selection below decides what opens.
                    foreach (frmWatchList list in Lists(main))
                    {
                        list.Close();
                    }
                    var select = OpenSelect(main);
                    CheckedListBox lists = Field<CheckedListBox>(select, "clbWatchList");
                    // Select with nothing checked gives the prompt and opens nothing.
                    Assert.Equal("Please Select WatchList", Answer(() => Click(select, "btnSelect_Click"), "OK"));
                    // The checklist shows mixed-case names such as Metals, while the windows show
                    // METALS.
                    lists.SetItemChecked(lists.Items.IndexOf("Metals"), true);
                    Click(select, "btnSelect_Click");
                    Assert.Equal(new[] { "METALS" }, Lists(main).Select(f => f.MYFormName));

                    select = OpenSelect(main);
                    lists = Field<CheckedListBox>(select, "clbWatchList");
                    lists.SetItemChecked(lists.Items.IndexOf("Energy"), true);
                    Click(select, "btnDelete_Click");
                    // The deleted list leaves the checklist at once.
                    Assert.Equal(new object[] { "Metals" }, lists.Items.Cast<object>());
                }
                // Energy was deleted and Metals was opened, so only METALS opens next time.
                Assert.Equal(new[] { "METALS" }, Reopened(login));
            }
        }

        [Fact]
        public void Select_DeletesOnlyTheUsersListOfThatName()
        {
            using (var login = new frmServerLogin())
            {
                DatabaseTests.TryLogin(login, "expired", "Expired#101");
                // Another user had a list of the same name first.
                new DataClass().ExecuteUpdateQuery("", null, "INSERT INTO WatchList_Master (WatchList_name, USER_ID, IsDefault, IsOpen, Is_Mobile) VALUES ('Grains', '103', 0, 0, 0); INSERT INTO WatchList_Master (WatchList_name, USER_ID, IsDefault, IsOpen, Is_Mobile) VALUES ('Grains', '101', 0, 0, 0);");
                using (MainForm main = Open(login))
                {
                    var select = OpenSelect(main);
                    CheckedListBox lists = Field<CheckedListBox>(select, "clbWatchList");
                    lists.SetItemChecked(lists.Items.IndexOf("Grains"), true);
                    Click(select, "btnDelete_Click");
                    Assert.DoesNotContain("Grains", lists.Items.Cast<object>());
                }
                // The scalar comes back as a string. Exactly one row for user 103 must remain, so
                // deleting by name removed only the logged-in user's list.
                Assert.Equal("1", new DataClass().ExecuteScalarQuery("", null, "SELECT COUNT(*) FROM WatchList_Master WHERE WatchList_name='Grains' AND USER_ID='103'"));
            }
        }

        private static Form OpenSelect(MainForm main)
        {
            // The select form opens as an MDI child and not as a modal dialog, so it is looked up
            // among MdiChildren instead of through Dialog.
            Click(main, "MenuWatchList_Click");
            return main.MdiChildren.Single(f => f.Name == "frmSelectWatchList");
        }

        [Fact]
        public void SetDefault_OpensThatListNextTime()
        {
            using (var login = new frmServerLogin())
            {
                using (MainForm main = Open(login))
                {
                    Activate(main, "ENERGY");
                    Assert.Equal("Set Default WatchList Successfully", Answer(() => Click(main, "btnSetDefault_Click"), "OK"));
                }
                // Only ENERGY opens in the new session, although METALS was open before, so the
                // default decides what a new main window shows.
                Assert.Equal(new[] { "ENERGY" }, Reopened(login));
            }
        }

        [Fact]
        public void Font_AppliesToTheActiveListAndComesBack()
        {
            using (var login = new frmServerLogin())
            {
                using (MainForm main = Open(login))
                {
                    frmWatchList energy = Activate(main, "ENERGY");
                    // Dialog<Form> catches Mono's font dialog form, since any form that is new,
                    // modal and visible matches.
                    Dialog<Form>(() => Click(main, "MenuFont_Click"), d => ChooseFont(d, "DejaVu Serif", 11, System.Drawing.FontStyle.Bold));
                    Assert.Equal("DejaVu Serif", energy.gridWatchList.Font.Name);
                    Assert.True(energy.gridWatchList.Font.Bold);
                }
                // A second main window for the same login must load the stored font's name, size
                // and style.
                using (MainForm main = Open(login))
                {
                    System.Drawing.Font font = Lists(main).Single(f => f.MYFormName == "ENERGY").gridWatchList.Font;
                    Assert.Equal("DejaVu Serif", font.Name);
                    Assert.Equal(11, font.Size);
                    Assert.True(font.Bold);
                }
            }
        }

        [Fact]
        public void VisualSettings_ApplyToTheListAndAsDefaultToANewList()
        {
            using (var login = new frmServerLogin())
            {
                using (MainForm main = Open(login))
                {
                    frmWatchList energy = Activate(main, "ENERGY");
                    Dialog<frmVisualSettings>(() => Click(main, "btnVisualSetting_Click"), d =>
                    {
                        // The colour dialog opens from inside the settings dialog. The settings
                        // dialog is in the inner call's snapshot, so it is not taken for the
                        // colour form.
                        Dialog<Form>(() => Click(d, "btnRowColor_Click"), c =>
                        {
                            Field<ColorDialog>(c, "owner").Color = System.Drawing.Color.Navy;
                            c.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                        });
                        Dialog<Form>(() => Click(d, "btnFont_Click"), f => ChooseFont(f, "DejaVu Serif", 12, System.Drawing.FontStyle.Regular));
                        Field<CheckBox>(d, "chkShowGrid").Checked = true;
                        // chkSetAsdflt makes these settings the default for new lists, which the
                        // GRAINS checks below rely on.
                        Field<CheckBox>(d, "chkSetAsdflt").Checked = true;
                        Click(d, "btnSave_Click");
                    });
                    // Colours are compared as ARGB because Color equality also compares whether a
                    // colour is named, and a named Navy differs from an unnamed colour with the
                    // same value.
                    Assert.Equal(System.Drawing.Color.Navy.ToArgb(), energy.gridWatchList.BackColor.ToArgb());
                    Assert.True(energy.gridWatchList.GridLines);
                    Assert.Equal("DejaVu Serif", energy.gridWatchList.Font.Name);
                    Dialog<frmWatchListName>(() => Click(main, "tlbNewWatchlist_Click"), d =>
                    {
                        Field<TextBox>(d, "txtName").Text = "grains";
                        Click(d, "btnOk_Click");
                    });
                    frmWatchList grains = Lists(main).Single(f => f.MYFormName == "GRAINS");
                    // GRAINS was created after the save, so it shows the default settings: the
                    // same back colour and grid lines.
                    Assert.Equal(System.Drawing.Color.Navy.ToArgb(), grains.gridWatchList.BackColor.ToArgb());
                    Assert.True(grains.gridWatchList.GridLines);
                }
                using (MainForm main = Open(login))
                {
                    // The next session must restore ENERGY's colour, grid lines and font from
                    // storage.
                    ActiveGrid.ActiveGrid grid = Lists(main).Single(f => f.MYFormName == "ENERGY").gridWatchList;
                    Assert.Equal(System.Drawing.Color.Navy.ToArgb(), grid.BackColor.ToArgb());
                    Assert.True(grid.GridLines);
                    Assert.Equal("DejaVu Serif", grid.Font.Name);
                }
            }
        }

        [Fact]
        public void SetUp_AddsAndRemovesSymbolsAndColumnsAtOnceAndForNextTime()
        {
            using (var login = new frmServerLogin())
            {
                using (MainForm main = Open(login))
                {
                    // Set-up fills the list again through the hub.
                    Pump(15000, () => main.IsConnected);
                    // A further four seconds after connecting let the list finish filling before
                    // set-up opens.
                    Pump(4000);
                    frmWatchList energy = Activate(main, "ENERGY");
                    Dialog<frmWatchListSetUp>(() => Click(main, "btnWatchlistSetup_Click"), d =>
                    {
                        TreeView exchanges = Field<TreeView>(d, "trvExchanges");
                        // Selecting METALS and raising its node click loads that exchange's
                        // symbols into lstSymbols.
                        exchanges.SelectedNode = exchanges.Nodes.Cast<TreeNode>().Single(n => n.Text == "METALS");
                        Raise(d, "trvExchanges_NodeMouseClick", exchanges, new TreeNodeMouseClickEventArgs(exchanges.SelectedNode, MouseButtons.Left, 1, 0, 0));
                        CheckedListBox symbols = Field<CheckedListBox>(d, "lstSymbols");
                        // Symbols are found by partial text, and FindIndex gives -1 if none
                        // matches.
                        symbols.SetItemChecked(symbols.Items.Cast<string>().ToList().FindIndex(i => i.Contains("GOLD")), true);
                        symbols.SetItemChecked(symbols.Items.Cast<string>().ToList().FindIndex(i => i.Contains("COPPER")), true);
                        // GOLD and COPPER move to the list's symbols.
                        Click(d, "btnAdd_Click");
                        ListBox added = Field<ListBox>(d, "lstSymbolsAdd");
                        added.ClearSelected();
                        // Setting SelectedIndex replaces any selection, and SetSelected below adds
                        // to it, so btnDelete removes both HEATOIL and COPPER.
                        added.SelectedIndex = added.Items.Cast<DataRowView>().ToList().FindIndex(r => r["Symbol_Name"].ToString().Contains("HEATOIL"));
                        // COPPER goes again before the save.
                        added.SetSelected(added.Items.Cast<DataRowView>().ToList().FindIndex(r => r["Symbol_Name"].ToString().Contains("COPPER")), true);
                        Click(d, "btnDelete_Click");
                        CheckedListBox columns = Field<CheckedListBox>(d, "chkColumns");
                        // Bid Size is removed and High is added as a column.
                        columns.SetItemChecked(columns.Items.IndexOf("Bid Size"), false);
                        columns.SetItemChecked(columns.Items.IndexOf("High"), true);
                        Click(d, "btnSave_Click");
                    });
                    // The seeded Row4 to Row6 become Row4, Row5 and Row1. COPPER, added and
                    // removed within the dialog, leaves no row.
                    AssertSetUp(energy.gridWatchList);
                    // The stored rows are checked directly: none may exist for watch list 2 and
                    // symbol 3.
                    Assert.Equal("0", new DataClass().ExecuteScalarQuery("", null, "SELECT COUNT(*) FROM User_Onlinedata WHERE WatchList_ID=2 AND SymbolId=3"));
                }
                using (MainForm main = Open(login))
                {
                    // The same set-up must come back in a new session once its hub connection is
                    // up.
                    Pump(10000, () => main.IsConnected);
                    Pump(4000);
                    AssertSetUp(Lists(main).Single(f => f.MYFormName == "ENERGY").gridWatchList);
                }
            }
        }

        [Fact]
        public void SetUp_RefusesToSaveAnEmptyListAndKeepsIt()
        {
            using (var login = new frmServerLogin())
            {
                using (MainForm main = Open(login))
                {
                    frmWatchList energy = Activate(main, "ENERGY");
                    string message = null;
                    Dialog<frmWatchListSetUp>(() => Click(main, "btnWatchlistSetup_Click"), d =>
                    {
                        // The handler is raised with a null sender and empties the list's symbols
                        // in the dialog.
                        Raise(d, "lnkRemoveAll_LinkClicked", null, new LinkLabelLinkClickedEventArgs(null));
                        message = Answer(() => Click(d, "btnSave_Click"), "OK");
                    });
                    Assert.Equal("Please Select Symbol ", message);
                    // The refused save leaves the grid with its seeded Row4, Row5 and Row6, in
                    // that order.
                    Assert.Equal(new[] { "Row4", "Row5", "Row6" }, energy.gridWatchList.Items.Cast<ActiveGrid.ActiveRow>().Where(r => r.Name.StartsWith("Row")).Select(r => r.Name));
                }
                // The three stored rows of watch list 2 remain as well.
                Assert.Equal("3", new DataClass().ExecuteScalarQuery("", null, "SELECT COUNT(*) FROM User_Onlinedata WHERE WatchList_ID=2"));
            }
        }

        private static void AssertSetUp(ActiveGrid.ActiveGrid grid)
        {
            // Only rows named Row are compared, which leaves out other rows such as ones named
            // New. Order matters.
            Assert.Equal(new[] { "Row4", "Row5", "Row1" }, grid.Items.Cast<ActiveGrid.ActiveRow>().Where(r => r.Name.StartsWith("Row")).Select(r => r.Name));
            Assert.Null(grid.Columns["BidSize"]);
            Assert.NotNull(grid.Columns["High"]);
        }

        /// <summary>
        /// Picks a font in an open font dialog and presses its OK.
        /// </summary>
        private static void ChooseFont(Form dialog, string name, float size, System.Drawing.FontStyle style)
        {
            // The font is set on the owner FontDialog, and the dialog's form is closed through its
            // button labelled OK.
            Field<FontDialog>(dialog, "owner").Font = new System.Drawing.Font(name, size, style);
            dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        }
    }
}
