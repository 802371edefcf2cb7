using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Hubs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ConnectionState = Microsoft.AspNet.SignalR.Client.ConnectionState;
using Xunit;
using static Exchange.Tests.TestForms;

namespace Exchange.Tests
{
    /// <summary>
    /// Alerts of the seeded user against the stand-in: View › Alert (F12) on a watch-list row,
    /// the alert list, and the hub's AlertNotify when a tick meets an alert.
    /// </summary>
    [Collection("stand-in")]
    public class AlertTests
    {
        private readonly StandIn standIn;

        public AlertTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// View › Alert on a row of METALS (Row1 GOLD): the alert form, as the menu opens it.
        /// </summary>
        private static frmAddAlert OpenAddAlert(MainForm main, string row = "Row1")
        {
            frmWatchList metals = main.MdiChildren.OfType<frmWatchList>().Single(f => f.MYFormName.ToUpper() == "METALS");
            metals.Activate();
            // METALS must be the active MDI child before the menu handler runs, so the test waits
            // for that condition rather than for a fixed time.
            Pump(1000, () => main.ActiveMdiChild == metals);
            // Clearing first leaves the chosen row as the only selection, whatever an earlier call
            // selected.
            metals.gridWatchList.SelectedItems.Clear();
            metals.gridWatchList.Items[row].Selected = true;
            Raise(main, "menuAlert_Click", main, EventArgs.Empty);
            // Single expects exactly one alert form. Opening it again for another row, as the
            // first test does, still leaves one form, and its title then names the newer row.
            frmAddAlert add = main.MdiChildren.OfType<frmAddAlert>().Single();
            Pump(1000);
            return add;
        }

        private static string Save(frmAddAlert add, string condition, string value)
        {
            // The condition text carries both the field and the operator: "LTP >=" is stored as
            // field "LTP" and condition ">=", as the first test checks.
            Field<ComboBox>(add, "cbCondition").SelectedItem = condition;
            Field<TextBox>(add, "txtValue").Text = value;
            // Returns what Answer gives for the OK click, which the tests compare with the form's
            // messages, such as "Please Enter value!!" for an empty value.
            return Answer(() => Click(add, "btnOK_Click"));
        }

        /// <summary>
        /// The alert list's rows, as its grid shows them (it reads them again when an alert is
        /// stored or notified, or the list is focused).
        /// </summary>
        private static DataRow[] Listed(MainForm main)
        {
            frmAlert list = main.MdiChildren.OfType<frmAlert>().Single();
            // The cast assumes the grid is bound to a DataTable; any other data source would throw
            // here.
            return ((DataTable)Field<DataGridView>(list, "dgvAlert").DataSource).Rows.Cast<DataRow>().ToArray();
        }

        [Fact]
        public void Alert_SavedFromViewAlertAppearsInTheList()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                // An open alert form is left for the row chosen next.
                OpenAddAlert(main, "Row2");
                frmAddAlert add = OpenAddAlert(main);
                Assert.Equal("Add Alert -GOLD - 26/06/2026", add.Text);
                // An empty value is refused with a message, and the same form then saves once a
                // value is given.
                Assert.Equal("Please Enter value!!", Save(add, "LTP >=", ""));
                Assert.Equal("Alert has been saved..", Save(add, "LTP >=", "2500"));

                // Taking Last relies on the list showing the newest alert at its end.
                DataRow row = Listed(main).Last();
                // Price is compared as the double 2500.0. Assert.Equal on object arrays compares
                // boxed values, so a boxed int 2500 would not equal it.
                Assert.Equal(new object[] { "GOLD - 26/06/2026", "LTP", ">=", 2500.0, "Pending" },
                    new[] { row["symbol_name"], row["field"], row["condition"], row["Price"], row["status"] });

                // Add Alert › Others on a row lists that symbol's alerts only.
                frmWatchList metals = main.MdiChildren.OfType<frmWatchList>().Single(f => f.MYFormName.ToUpper() == "METALS");
                // Makes METALS active again, raises Others for row r, and reads the alert list
                // that Others refreshes.
                Func<string, DataRow[]> others = r =>
                {
                    metals.Activate();
                    Pump(500);
                    metals.gridWatchList.SelectedItems.Clear();
                    metals.gridWatchList.Items[r].Selected = true;
                    Raise(metals, "menuOthers_Click", metals, EventArgs.Empty);
                    return Listed(main);
                };
                // Row1 is GOLD, the alert's symbol, so its Others list holds the new alert; Row2
                // is another symbol, so its list must not.
                Assert.Contains(others("Row1"), r => r["alert_no"].Equals(row["alert_no"]));
                Assert.DoesNotContain(others("Row2"), r => r["alert_no"].Equals(row["alert_no"]));
            }
        }

        [Fact]
        public void Alert_TickThatMeetsItNotifiesAndMarksItDone()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                Save(OpenAddAlert(main), "LTP >=", "2400");
                DataRow row = Listed(main).Last();

                // A tick below the value leaves it pending.
                Assert.Null(Answer(() => standIn.Send("1,Last,2390")));
                // The 2401 tick meets LTP >= 2400, so a message names the alert number followed by
                // "is succeed"; the 2390 tick before it gave no message at all.
                Assert.Equal(row["alert_no"] + " is succeed", Answer(() => standIn.Send("1,Last,2401")));
                // Gives the list time to read its rows again after the notification, before the
                // status is checked.
                Pump(2000);
                Assert.Equal("Done", Listed(main).Single(r => r["alert_no"].Equals(row["alert_no"]))["status"]);
            }
        }

        [Fact]
        public void Alert_ChosenInTheListOpensForChangeAndSaves()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                Save(OpenAddAlert(main), "LTP <=", "2200");
                int count = Listed(main).Length;
                frmAlert list = main.MdiChildren.OfType<frmAlert>().Single();
                // Double-clicks column 0 of the last row, which is the alert just saved, the same
                // way the list's grid would raise the event.
                Raise(list, "dgvAlert_CellDoubleClick", list, new DataGridViewCellEventArgs(0, count - 1));
                Pump(1000);
                frmAddAlert change = main.MdiChildren.OfType<frmAddAlert>().Single();
                Assert.Equal("2200", Field<TextBox>(change, "txtValue").Text);
                Assert.Equal("LTP <=", Field<ComboBox>(change, "cbCondition").SelectedItem);

                Assert.Equal("Alert has been saved..", Save(change, "LTP <=", "2100"));
                DataRow[] rows = Listed(main);
                // Saving a changed alert updates its row: the count stays the same, and the last
                // row now holds 2100.
                Assert.Equal(count, rows.Length);
                Assert.Equal(2100.0, rows.Last()["Price"]);
            }
        }

        /// <summary>
        /// The main window's exchange hub proxy, passing every call on and keeping what was invoked.
        /// </summary>
        private class HubCalls : IHubProxy
        {
            public readonly IHubProxy Hub;
            public readonly List<object[]> Invoked = new List<object[]>();

            public HubCalls(IHubProxy hub)
            {
                Hub = hub;
            }

            public JToken this[string name] { get { return Hub[name]; } set { Hub[name] = value; } }
            public JsonSerializer JsonSerializer { get { return Hub.JsonSerializer; } }
            /// <summary>
            /// Only this overload records, storing the method name followed by its arguments. The
            /// generic overloads pass calls on without a record, so the test sees only calls made
            /// through this one.
            /// </summary>
            public Task Invoke(string method, params object[] args) { Invoked.Add(new object[] { method }.Concat(args).ToArray()); return Hub.Invoke(method, args); }
            public Task<T> Invoke<T>(string method, params object[] args) { return Hub.Invoke<T>(method, args); }
            public Task Invoke<T>(string method, Action<T> onProgress, params object[] args) { return Hub.Invoke(method, onProgress, args); }
            public Task<TResult> Invoke<TResult, TProgress>(string method, Action<TProgress> onProgress, params object[] args) { return Hub.Invoke<TResult, TProgress>(method, onProgress, args); }
            public Subscription Subscribe(string eventName) { return Hub.Subscribe(eventName); }
        }

        [Fact]
        public void Alert_SavedTellsTheHubItsSymbolFieldAndCurrentValue()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                frmAddAlert add = OpenAddAlert(main);
                // The wrapper replaces the window's proxy only around the save, and finally puts
                // the real one back even when the assertion fails.
                var hub = new HubCalls(main._hub);
                main._hub = hub;
                try
                {
                    Assert.Equal("Alert has been saved..", Save(add, "BID >=", "2400"));
                }
                finally
                {
                    main._hub = hub.Hub;
                }
                // Single requires exactly one AddAlert call; its first argument is parsed as JSON
                // text.
                JObject sent = JObject.Parse((string)hub.Invoked.Single(c => (string)c[0] == "AddAlert")[1]);
                Assert.Equal(1, (int)sent["symbol_id"]);
                // The key joins three parts with main.Delimeter between them: the symbol id 1, the
                // field code 4 that this test expects for BID, and 2331.30, the value shown when
                // saving.
                Assert.Equal("1" + main.Delimeter + "4" + main.Delimeter + "2331.30", (string)sent["alert_key"]);
            }
        }

        [Fact]
        public void Alert_SavedWhenItsFieldShowsNoValueAndWhenTheHubIsDisconnected()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                ActiveGrid.ActiveRow.ActiveCell ask = main.MdiChildren.OfType<frmWatchList>().Single(f => f.MYFormName.ToUpper() == "METALS").gridWatchList.FindCell("Row1_Ask");
                try
                {
                    // Ask is set to "-", so the field shows no value before an ASK alert is saved
                    // on it.
                    standIn.Send("1,Ask,-");
                    Pump(5000, () => ask.Text == "-");
                    Assert.Equal("-", ask.Text);
                    Assert.Equal("Alert has been saved..", Save(OpenAddAlert(main), "ASK >=", "2400"));
                }
                finally
                {
                    // Puts the seeded ask back and waits for it, so later tests see 2331.50.
                    standIn.Send("1,Ask,2331.50");
                    Pump(5000, () => ask.Text == "2331.50");
                }
                int count = Listed(main).Length;

                frmAddAlert add = OpenAddAlert(main);
                // With ConnectionCloseByUser set, the hub connection is stopped, so the save below
                // runs with no hub connection.
                main.ConnectionCloseByUser = true;
                Stop(main.connection);
                Assert.Equal("Alert has been saved..", Save(add, "LTP <=", "2200"));
                // Even without the hub, the form closes after saving and the list gains one row.
                Assert.True(add.IsDisposed);
                Assert.Equal(count + 1, Listed(main).Length);
            }
        }
    }
}
