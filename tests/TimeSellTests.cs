using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Exchange.Tests.TestForms;

namespace Exchange.Tests
{
    /// <summary>
    /// Time &amp; Sales (004) against the stand-in: its trade_log holds 4 GOLD (symbol 1) and 4 CRUDE
    /// trades today and a day before.
    /// </summary>
    [Collection("stand-in")]
    public class TimeSellTests
    {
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
            using (var login = new frmServerLogin())
            {
                DatabaseTests.TryLogin(login, "expired", "Expired#101");
            }
            var form = new TimeSell.frmTimeSales(new[] { symbolId, new DataClass().ConnectionString().Replace(" ", "##"), "127.0.0.1" });
            form.Show();
            Pump(1000);
            return form;
        }

        private static string[] Search(TimeSell.frmTimeSales form, int column)
        {
            Click(form, "btnSearch_Click");
            Pump(10000, () => Field<Button>(form, "btnSearch").Enabled);
            return form.dgvTimenSales.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        [Fact]
        public void TimeSell_StartsFromTheMainWindowForTheSelectedSymbol()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = DatabaseTests.OpenMainForm(login))
            {
                frmWatchList metals = main.MdiChildren.OfType<frmWatchList>().Single(f => f.MYFormName.ToUpper() == "METALS");
                metals.Activate();
                Pump(3000, () => metals.activeGrid1.Items["Row1"] != null);
                metals.activeGrid1.Items["Row1"].Selected = true;
                DateTime clicked = DateTime.Now.AddSeconds(-1);
                Click(main, "MenuTimenSales_Click");
                Pump(5000);
                // Under Mono the program runs as mono-sgen with TimeSell.exe on its command line.
                Process[] started = Process.GetProcesses().Where(p =>
                {
                    try { return p.StartTime >= clicked && System.IO.File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("TimeSell.exe"); }
                    catch (Exception) { return false; }
                }).ToArray();
                try
                {
                    Assert.Single(started);
                    Assert.False(started[0].HasExited);
                }
                finally
                {
                    Array.ForEach(started, p => p.Kill());
                }
            }
        }

        [Fact]
        public void TimeSell_SearchListsTheSymbolsTradesOfTheDayAndNarrowsByLtp()
        {
            using (TimeSell.frmTimeSales form = Open("1"))
            {
                Assert.Equal("Time & Sales -GOLD - 26/06/2026", form.Text);
                Assert.Equal(new[] { "2320.1", "2326.8", "2335.2", "2331.4" }, Search(form, 1));
            }
        }
    }
}
