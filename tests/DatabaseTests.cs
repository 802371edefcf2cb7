using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Exchange.Tests.TestForms;

namespace Exchange.Tests
{
    [Collection("stand-in")]
    public class DatabaseTests
    {
        private readonly StandIn standIn;

        public DatabaseTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        public static string TryLogin(frmServerLogin login, string user, string password)
        {
            Field<MyTextBox>(login, "txtUserName").Text = user;
            Field<MyTextBox>(login, "txtPasswd").Text = password;
            Field<MyTextBox>(login, "txtIpAdd").Text = "127.0.0.1";
            Field<MyTextBox>(login, "txtPortNo").Text = "80";
            return Answer(() => Click(login, "btnSave_Click"));
        }

        [Fact]
        public void Login_RefusesEachSeededUser()
        {
            using (var login = new frmServerLogin())
            {
                // Each seeded user is turned away with its own message; a wrong password gets
                // "Invalid User".
                Assert.Equal("Validity Expired", TryLogin(login, "expired", "Expired#101"));
                Assert.Equal("Invalid User", TryLogin(login, "expired", "wrong"));
                Assert.Equal("Suspended User", TryLogin(login, "suspended", "Suspended#102"));
                Assert.StartsWith("User Activate only for Mobile", TryLogin(login, "mobile", "Mobile#103"));
            }
        }

        /// <summary>
        /// Creates the main window as the login does after its checks.
        /// </summary>
        public static MainForm OpenMainForm(frmServerLogin login, string password = "Expired#101")
        {
            // The login always runs with the seeded password. The password argument reaches only
            // Program.password and passwd, which lets ConnectionTests hand the hub a wrong one.
            TryLogin(login, "expired", "Expired#101");
            Program.UserId = "101";
            Program.UserName = "expired";
            Program.password = password;
            // These are set by hand, because the login stops at "Validity Expired" for this user.
            var main = new MainForm
            {
                userId = "101",
                LicenseExpireOn = "31/12/2024",
                UserName = "expired",
                passwd = password,
                ClientServerIpAddress = "127.0.0.1",
                ClientServerPort = "80",
                objServerLogin = login
            };
            // The program closes its hub connections when its window goes (CloseAllConnection);
            // a test's window goes by Dispose.
            main.Disposed += (s, e) => System.Threading.Tasks.Task.Run(() => { main.connection?.Stop(); main.Selfconnection?.Stop(); });
            main.Show();
            // Returns once at least two watch lists are open, ENERGY and METALS for this user.
            Pump(3000, () => main.MdiChildren.Count(f => f.Name == "frmWatchList") >= 2);
            return main;
        }

        [Fact]
        public void MainForm_OpensTheUsersWatchLists()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = OpenMainForm(login))
            {
                var lists = main.MdiChildren.OfType<frmWatchList>().ToDictionary(f => f.MYFormName);
                // Names are compared upper-cased and sorted, so neither letter case nor opening
                // order matters.
                Assert.Equal(new[] { "ENERGY", "METALS" }, lists.Keys.Select(k => k.ToUpper()).OrderBy(k => k));
            }
        }

        /// <summary>
        /// A start that fails, here with the server gone after the login, is told to the user.
        /// </summary>
        [Fact]
        public void MainForm_SaysWhenItsStartFails()
        {
            using (var login = new frmServerLogin())
            {
                TryLogin(login, "expired", "Expired#101");
                Program.UserId = "101";
                Program.UserName = "expired";
                Program.password = "Expired#101";
                standIn.Dispose();
                try
                {
                    using (var main = new MainForm { userId = "101", LicenseExpireOn = "31/12/2024", UserName = "expired", passwd = "Expired#101", ClientServerIpAddress = "127.0.0.1", ClientServerPort = "80", objServerLogin = login })
                    {
                        // Answer gives something for Show, which is the message the window puts up
                        // when its start fails.
                        Assert.NotNull(Answer(() => main.Show()));
                    }
                }
                finally
                {
                    standIn.Start();
                }
            }
        }
    }
}
