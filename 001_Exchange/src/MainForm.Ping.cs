/*
 * Keeps the main window's clock, title and round-trip label current and keeps two SignalR
 * connections alive. PingServerTime is the periodic driver: it refreshes the UI on the UI thread
 * and, when the internet is reachable, pings ClientServerIpAddress. On seconds divisible by 5 it
 * also pushes to the local Excel hub through SendDataToExcel and then pings, creates or restarts
 * `connection` depending on its state and on LastPingDateTime. Several handlers take `dynamic`
 * payloads: they stop everything by setting ConnectionCloseByUser, record LastUpdate or toggle
 * controls.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using System.Net.NetworkInformation;

namespace Exchange
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Static, so one table is shared by every MainForm instance.
        /// </summary>
        public static Hashtable htSymbols = new Hashtable();

        void Timer_Tick(object sender, EventArgs e)
        {
            Clock.Text = DateTime.Now.ToString("HH:mm:ss");
        }

        void Timer6_Execute(object sender, EventArgs e)
        {
            SendDataToExcel();
        }

        public async void PingServerTime()
        {
            try
            {
                string title = "DATA Wire V" + App_Version + " [" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss tt")+ "]"+" - Username : "+ Program.UserName;


                this.Invoke((MethodInvoker)delegate
                {
                    Clock.Text = DateTime.Now.ToString("HH:mm:ss");
                });

                if (this.InvokeRequired)
                {
                    this.Invoke((Action)(() =>
                    {
                        this.Text = title;
                    }));
                }
                else
                {
                    this.Text = title;
                }


                if (CheckInternetConnection() == true)
                {
                    Ping serverPing = new Ping();
                    // Send is synchronous, so this call blocks until a reply arrives or the ping
                    // times out.
                    PingReply serverReply = serverPing.Send(ClientServerIpAddress);

                    if (CallTime.InvokeRequired)
                    {
                        this.CallTime.Invoke((Action)(() =>
                        {
                            CallTime.Text = " Call Time : " + serverReply.RoundtripTime.ToString();
                        }));
                    }
                    else
                    {
                        CallTime.Text = " Call Time : " + serverReply.RoundtripTime.ToString();
                    }





                    // Runs only on seconds divisible by 5, such as 10:00:05 but not 10:00:07, and
                    // never after ConnectionCloseByUser is set. A tick at 10:00:05.1 and another
                    // at 10:00:05.6 both pass this test, so the 2-second gap below stops the
                    // second hub ping.
                    if ((DateTime.Now.Second % 5 == 0) && !ConnectionCloseByUser)
                    {
                        Task.Run(() =>
                        {
                            SendDataToExcel();
                        });

                        var span = new TimeSpan(DateTime.Now.Ticks - LastPingDateTime.Ticks);

                        if (connection == null)
                        {
                            // The timestamp is refreshed before connecting, so the next ping waits
                            // at least until the gap exceeds 2 seconds.
                            LastPingDateTime = DateTime.Now;
                            InitializeConnection();
                        }
                        else if (span.TotalSeconds > 2 && connection.State == ConnectionState.Connected)
                        {
                            LastPingDateTime = DateTime.Now;
                            _hub.Invoke("Ping", "PING");
                        }
                        else if (span.TotalSeconds > 30 && connection.State == ConnectionState.Disconnected)
                        {
                            // Because this await is inside the try, a failed Start is caught and
                            // logged below.
                            await connection.Start();
                        }

                    }



                }
                else
                {
                    // Without internet only the status bar changes, with no ping, Excel push or
                    // reconnect.
                    if (this.InvokeRequired)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            UpdateStatusBar("No Internet");
                        });
                    }
                    else
                    {
                        UpdateStatusBar("No Internet");
                    }
                }
            }
            catch (Exception ex)
            {
                // All exceptions are logged and swallowed, since an exception escaping an async
                // void method cannot be caught by the caller.
                GenerateLog(ex.ToString(), "Main_Form_PingServerTime");
            }
        }

        public void HandleError(dynamic data)
        {
            // Set first so PingServerTime stops pinging and reconnecting before the connections
            // are torn down on a background task.
            ConnectionCloseByUser = true;
            Task.Run(() =>
            {
                CloseAllConnection();
            });

            this.Invoke((MethodInvoker)delegate
            {
                UpdateStatusBar(data);
            });

            // A new TopMost owner form makes the message box appear above other windows.
            MessageBox.Show(new Form() { TopMost = true }, data);
        }

        public void HandleMsg(dynamic data)
        {
            // The payload is ignored unless the active MDI child is named "frmWatchList".
            if (ActiveMdiChild != null && ActiveMdiChild.Name == "frmWatchList")
            {
                ConnectionCloseByUser = true;
                Task.Run(() =>
                {
                    CloseAllConnection();
                });

                this.Invoke((MethodInvoker)delegate
                {
                    UpdateStatusBar(data);
                });

                MessageBox.Show(new Form() { TopMost = true }, data);
            }
        }

        public void HandleAlertUpdate(dynamic x)
        {
            // The alert number is read from the dynamic payload before the background task shows
            // it.
            string AlertNo = x["alert_no"];

            Task.Run(() =>
            {
                if (this.InvokeRequired)
                {
                    MessageBox.Show(new Form() { TopMost = true }, AlertNo + " is succeed");
                }
                else
                {
                    MessageBox.Show(new Form() { TopMost = true }, AlertNo + " is succeed");
                }
            });
        }

        void StopConnectionAsync()
        {
            connection.Stop();
        }

        public void Handle_LastTickTime(dynamic x)
        {
            LastUpdate = DateTime.Now;
        }

        /// <summary>
        /// Clearing `connection` makes the next qualifying PingServerTime tick call
        /// InitializeConnection again, unless ConnectionCloseByUser is set.
        /// </summary>
        public async void CloseConnection()
        {
            try
            {
                if (connection != null)
                {
                    connection.Stop();
                }
                connection = null;
                IsConnected = false;

                // Blocks the calling thread for 2 seconds before the controls are toggled.
                System.Threading.Thread.Sleep(2000);
                this.Invoke((MethodInvoker)delegate
                {
                    ToggleEnable(false);
                });
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "MainForm_CloseConnection");
            }
        }

        public void HandleReconnect(dynamic x)
        {
            Task.Run(() =>
            {
                ToggleEnable(true);
            });
        }

        public void ReceiveDisconnectedMessage(dynamic x)
        {
            UpdateStatusBar("Disconnected");
        }


        /// <summary>
        /// Lazily creates the ExcelHub connection to Program.LocalUrl on first use and does nothing
        /// when allow_excel is false. Later calls restart it when Disconnected or ping it when
        /// Connected. Other states, such as Connecting, fall through with no action.
        /// </summary>
        public async void SendDataToExcel()
        {
            if (allow_excel)
            {
                try
                {
                    if (Selfconnection == null)
                    {
                        Selfconnection = new HubConnection(Program.LocalUrl);
                        _Selfhub = Selfconnection.CreateHubProxy("ExcelHub");

                        await Selfconnection.Start();
                    }
                    else
                    {
                        if (Selfconnection.State == ConnectionState.Disconnected)
                        {
                            await Selfconnection.Start();
                        }

                        else if (Selfconnection.State == ConnectionState.Connected)
                        {
                            // Not awaited, so a failure of this call is not caught by the
                            // surrounding catch.
                            _Selfhub.Invoke("Ping", "Ping");
                        }
                    }
                }
                catch (Exception ex)
                {
                    GenerateLog(ex.ToString(), "SendDataToExcel");
                }
            }
        }
    }
}
