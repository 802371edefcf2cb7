/*
 * Checks the local ExcelHub hosted by WebApp.Start: answers to the caller, broadcasts to all
 * clients, a failing call and a restarted connection. Client opens a SignalR connection and
 * records each Pong, BroadCastMsg and RequestCurrentValue call as "name:payload" in its own queue.
 * Next takes from that queue and gives null after 5 seconds with nothing there.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.Owin.Hosting;
using Xunit;

namespace Exchange.Tests
{
    public class LocalHubTests
    {
        private class Client : IDisposable
        {
            public HubConnection Connection = new HubConnection(Program.LocalUrl);
            public IHubProxy Hub;
            public BlockingCollection<string> Received = new BlockingCollection<string>();

            public Client()
            {
                Hub = Connection.CreateHubProxy("ExcelHub");
                foreach (string name in new[] { "Pong", "BroadCastMsg", "RequestCurrentValue" })
                {
                    // Each foreach iteration has its own name variable, so each handler records
                    // its own event's name.
                    Hub.On<string>(name, x => Received.Add(name + ":" + x));
                }
                // Wait(30000) returns false on timeout rather than throwing, so a slow start shows
                // up only as messages missing later.
                Connection.Start().Wait(30000);
            }

            public string Next()
            {
                string message;
                return Received.TryTake(out message, 5000) ? message : null;
            }

            public void Dispose()
            {
                Connection.Stop();
            }
        }

        [Fact]
        public void ExcelHub_AnswersTheCallerAndBroadcastsToAll()
        {
            using (WebApp.Start<Startup>(Program.LocalUrl))
            using (var excel = new Client())
            using (var timeSell = new Client())
            {
                excel.Hub.Invoke("Ping", "Ping").Wait(30000);
                Assert.Equal("Pong:Pong", excel.Next());

                timeSell.Hub.Invoke("SendToClient", "t!!3!!Bid!!101.5").Wait(30000);
                Assert.Equal("BroadCastMsg:t!!3!!Bid!!101.5", excel.Next());
                Assert.Equal("BroadCastMsg:t!!3!!Bid!!101.5", timeSell.Next());

                excel.Hub.Invoke("RequestCurrentValue", "3!!Bid!!0!!x").Wait(30000);
                // RequestCurrentValue reaches both clients, and each has its own queue, so the
                // order of these two checks does not matter.
                Assert.Equal("RequestCurrentValue:3!!Bid!!0!!x", timeSell.Next());
                Assert.Equal("RequestCurrentValue:3!!Bid!!0!!x", excel.Next());

                // A method the hub lacks fails for the caller only; the hub keeps serving.
                Assert.ThrowsAny<Exception>(() => excel.Hub.Invoke("NoSuchMethod").Wait(30000));
                // The failed call left the hub serving: timeSell's Ping is answered, and excel
                // gets nothing, because Pong goes only to the caller.
                timeSell.Hub.Invoke("Ping", "Ping").Wait(30000);
                Assert.Equal("Pong:Pong", timeSell.Next());
                Assert.Null(excel.Next());
            }
        }

        [Fact]
        public void ExcelHub_ServesAClientThatStartsAgain()
        {
            using (WebApp.Start<Startup>(Program.LocalUrl))
            using (var excel = new Client())
            {
                // Stops and restarts the same HubConnection object, which the hub must answer on
                // afterwards.
                excel.Connection.Stop();
                excel.Connection.Start().Wait(30000);
                excel.Hub.Invoke("Ping", "Ping").Wait(30000);
                Assert.Equal("Pong:Pong", excel.Next());
            }
        }
    }
}
