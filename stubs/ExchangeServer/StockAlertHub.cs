// Stands in for the exchange's SignalR hub "StockAlertHub" (MainForm.ConnectToServer.cs) and its
// live feed, on the SignalR server replacement in stubs/. It serves http://+:<hub-port>/ (a plain
// GET answers 200 for CheckInternetConnection's probe), the hub under /signalr. Lines of standard
// input or of the --ticks file: "symbolId,header,value" (a tick; the header as in Header_Master, or
// its caption; a pending alert that it meets is notified and done), "logout <user> <message>",
// "close <user>".
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json;
using Owin;

namespace ExchangeServer
{
    public class HubStartup
    {
        public void Configuration(IAppBuilder app)
        {
            app.Map("/signalr", map => map.RunSignalR(new HubConfiguration()));
            app.Run(ctx =>
            {
                ctx.Response.StatusCode = 200;
                ctx.Response.Close();
                return Task.FromResult(0);
            });
        }
    }

    [HubName("StockAlertHub")]
    public class StockAlertHub : Hub
    {
        /// <summary>Signed-in connections by connection id: user name, user id, device id.</summary>
        private static readonly Dictionary<string, string[]> users = new Dictionary<string, string[]>();

        /// <summary>Serves the hub on <paramref name="port"/> and plays the ticks file, if any,
        /// one line each 200 ms.</summary>
        public static void Start(int port, string ticks)
        {
            WebApp.Start<HubStartup>("http://+:" + port + "/");
            Console.WriteLine("ExchangeServer: StockAlertHub stand-in listening on http://+:" + port + "/signalr");
            if (ticks != null)
            {
                new Thread(() =>
                {
                    foreach (string line in File.ReadLines(ticks))
                    {
                        Command(line);
                        Thread.Sleep(200);
                    }
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>Runs one feed or console line.</summary>
        public static void Command(string line)
        {
            try
            {
                IHubConnectionContext<dynamic> clients = GlobalHost.ConnectionManager.GetHubContext<StockAlertHub>().Clients;
                string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length >= 2 && (words[0] == "logout" || words[0] == "close"))
                {
                    foreach (string id in Connections(words[1]))
                    {
                        if (words[0] == "logout")
                        {
                            clients.Client(id).LogoutByAdmin(words.Length > 2 ? words[2] : "");
                        }
                        else
                        {
                            clients.Client(id).CloseConnection();
                        }
                    }
                    return;
                }
                string[] tick = line.Split(new[] { ',' }, 3).Select(s => s.Trim()).ToArray();
                DataTable header = tick.Length == 3 ? Program.Database.Query("SELECT RowNo, Header FROM Header_Master WHERE Header = @p1 OR Caption = @p1", tick[1]) : null;
                if (header == null || header.Rows.Count == 0)
                {
                    if (line.Trim() != "")
                    {
                        Console.Error.WriteLine("not understood (symbolId,header,value | logout <user> <message> | close <user>): " + line);
                    }
                    return;
                }
                // The column name comes from Header_Master, not from the line.
                Program.Database.Execute("UPDATE onlinedata SET \"" + header.Rows[0]["Header"].ToString().Replace("\"", "\"\"") + "\" = @p1 WHERE SymbolId = @p2", tick[2], tick[0]);
                string d = Program.Database.Query("SELECT delimiter FROM delimiter_master").Rows[0][0].ToString();
                clients.Group(tick[0]).GroupStockAlert(tick[0] + d + header.Rows[0]["RowNo"] + d + tick[2]);
                // Pending alerts on this field of the symbol (LTP is the Last column) that a numeric
                // value meets: AlertNotify to the alert's user, and the alert is done.
                double value;
                if (!double.TryParse(tick[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    return;
                }
                DataTable met = Program.Database.Query("SELECT alert_no, user_id FROM alert_history WHERE status = 'Pending' AND symbol_id = @p1 "
                    + "AND (CASE WHEN field = 'LTP' THEN 'Last' ELSE field END) = @p2 COLLATE NOCASE "
                    + "AND ((condition = '>=' AND @p3 >= Price) OR (condition = '<=' AND @p3 <= Price))",
                    tick[0], header.Rows[0]["Header"], value);
                foreach (DataRow alert in met.Rows)
                {
                    Program.Database.Execute("UPDATE alert_history SET status = 'Done' WHERE alert_no = @p1", alert["alert_no"]);
                    lock (users)
                    {
                        foreach (string id in users.Where(u => u.Value[1] == alert["user_id"].ToString()).Select(u => u.Key))
                        {
                            clients.Client(id).AlertNotify(new { alert_no = alert["alert_no"] });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("feed line failed: " + line + ": " + ex.Message);
            }
        }

        private static List<string> Connections(string user)
        {
            lock (users)
            {
                return users.Where(u => string.Equals(u.Value[0], user, StringComparison.OrdinalIgnoreCase)).Select(u => u.Key).ToList();
            }
        }

        public override Task OnConnected()
        {
            string user = Context.Headers["username"] ?? "", device = Context.Headers["device_id"] ?? "";
            // Passwords are kept as given; the login compares them case-sensitively.
            DataTable found = Program.Database.Query("SELECT user_id FROM user_master WHERE User_Name = @p1 AND password = @p2 COLLATE BINARY",
                user, Context.Headers["password"] ?? "");
            if (found.Rows.Count == 0)
            {
                Clients.Caller.AuthenticationFail();
                return base.OnConnected();
            }
            lock (users)
            {
                foreach (string id in Connections(user).Where(id => id != Context.ConnectionId && users[id][2] != device))
                {
                    Clients.Client(id).AnotherUserLogin("User " + user + " has logged in on another device.");
                }
                users[Context.ConnectionId] = new[] { user, found.Rows[0][0].ToString(), device };
            }
            return base.OnConnected();
        }

        /// <summary>A client that comes back after the stand-in restarted is checked again.</summary>
        public override Task OnReconnected()
        {
            return OnConnected();
        }

        public override Task OnDisconnected(bool stopCalled)
        {
            lock (users)
            {
                users.Remove(Context.ConnectionId);
            }
            return base.OnDisconnected(stopCalled);
        }

        public Task JoinGroup(string symbolId)
        {
            return Groups.Add(Context.ConnectionId, symbolId);
        }

        public Task RemoveGroup(string symbolId)
        {
            return Groups.Remove(Context.ConnectionId, symbolId);
        }

        public void Ping(string text)
        {
            Clients.Caller.Pong(text);
        }

        /// <summary>Sends the symbol's row of onlinedata as one JSON object, the column names as
        /// property names (frmWatchList finds its cells by them).</summary>
        public void Data_Request(string symbolId)
        {
            DataTable row = Program.Database.Query("SELECT * FROM onlinedata WHERE SymbolId = @p1", symbolId);
            if (row.Rows.Count > 0)
            {
                Clients.Caller.Data_Response(JsonConvert.SerializeObject(row.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => row.Rows[0][c])));
            }
        }

        /// <summary>Stores an alert sent as {"symbol_id":id,"alert_key":"id D header D value"} as a
        /// pending alert of the caller, unless the caller already has one for that symbol (frmAddAlert
        /// stores its alert itself before it calls this).</summary>
        public void AddAlert(string json)
        {
            string[] user;
            lock (users)
            {
                users.TryGetValue(Context.ConnectionId, out user);
            }
            Match symbol = Regex.Match(json ?? "", "\"symbol_id\"\\s*:\\s*\"?(\\d+)"), key = Regex.Match(json ?? "", "\"alert_key\"\\s*:\\s*\"?([^\"}]*)");
            if (user == null || !symbol.Success)
            {
                Console.Error.WriteLine("AddAlert refused: " + json);
                return;
            }
            Program.Database.Execute("INSERT INTO alert_history (alert_date, symbol_name, symbol_id, status, user_id, alert_type, remarks, exchange, Created_On) "
                + "SELECT date('now', 'localtime'), s.Symbol_Name, s.Symbol_id, 'Pending', @p2, 'Sound', @p3, e.Exchange_Name, strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime') "
                + "FROM Symbol_Master s LEFT JOIN Exchange_Master e ON e.Exchange_Id = s.Exchange_Id WHERE s.Symbol_id = @p1 "
                + "AND NOT EXISTS (SELECT 1 FROM alert_history WHERE symbol_id = @p1 AND user_id = @p2 AND status = 'Pending')",
                symbol.Groups[1].Value, user[1], key.Groups[1].Value.Trim());
        }

        public void Send_Data(string message)
        {
            Console.Error.WriteLine("Send_Data from " + Context.Headers["username"] + ": " + message);
        }
    }
}
