using System.Data;
using System.Linq;
using Microsoft.AspNet.SignalR.Client;
using Xunit;
using ConnectionState = Microsoft.AspNet.SignalR.Client.ConnectionState;
using static Exchange.Tests.TestForms;

namespace Exchange.Tests
{
    [Collection("stand-in")]
    public class ConnectionTests
    {
        private readonly StandIn standIn;

        public ConnectionTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        private static bool Journal(MainForm main, string state)
        {
            // True when any journal row's Message equals the state exactly, such as "Connected".
            return main.dtMessage.Rows.Cast<DataRow>().Any(r => r["Message"].ToString() == state);
        }

        [Fact]
        public void Connection_IsRefusedForAWrongPassword()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = OpenMainForm(login, "wrong"))
            {
                // The hub answers the wrong password with AuthenticationFail, and the window
                // closes the connection that it had opened.
                Pump(15000, () => main.connection != null && Journal(main, "Connected") && main.connection.State == ConnectionState.Disconnected);
                // The extra wait checks that the connection stays closed, not that it merely
                // passed through Disconnected.
                Pump(3000);
                Assert.True(Journal(main, "Connected"));
                Assert.Equal(ConnectionState.Disconnected, main.connection.State);
            }
        }

        [Fact]
        public void Connection_ComesBackWhenTheServerDoes()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = OpenMainForm(login))
            {
                Pump(15000, () => main.connection != null && main.connection.State == ConnectionState.Connected);
                Assert.Equal(ConnectionState.Connected, main.connection.State);

                standIn.Dispose();
                Pump(20000, () => main.connection.State != ConnectionState.Connected);
                Assert.NotEqual(ConnectionState.Connected, main.connection.State);

                standIn.Start();
                Pump(40000, () => main.connection.State == ConnectionState.Connected);
                Assert.Equal(ConnectionState.Connected, main.connection.State);
            }
        }

        /// <summary>
        /// Only the password the window hands to the hub changes; the login itself always runs with
        /// the seeded password, as DatabaseTests.OpenMainForm shows.
        /// </summary>
        private static MainForm OpenMainForm(frmServerLogin login, string password = "Expired#101")
        {
            return DatabaseTests.OpenMainForm(login, password);
        }
    }
}
