/*
 * Opens or reuses the SignalR connection to StockAlertHub and wires the server's push messages to
 * the UI. Hub callbacks arrive off the UI thread, so they reach controls through Invoke or
 * BeginInvoke. The refusal messages set ConnectionCloseByUser and run CloseAllConnection on a pool
 * thread. Connected, IsConnected, ConnectionCloseByUser and LastUpdate are form state shared with
 * the rest of MainForm. The catch at the end turns any failure, including a failed Start, into a
 * Disconnected status and a log entry.
 */
using Microsoft.AspNet.SignalR.Client;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Exchange
{

    public partial class MainForm : Form
    {
        public delegate void del_ToggleDisable(bool aa);
        public delegate void del_ToggleEnable(bool aa);

        private delegate void OnDataArrivalCallback(string strMessage);

        private delegate void CloseConnectionCallback(string strReason);

        private delegate void OnDataArrivalProcessWatchList(string sDataReceived);

        #region Form Events

        private async void ConnectToServer()
        {
            try
            {
                // With InternetUp false the method returns without logging or changing any state.
                if (InternetUp)
                {
                    GenerateLog("start connection....", "ConnectToServer");
                    bool isOpenClientConn = false;

                    if (connection != null)
                    {
                        // Only the Connected and Disconnected states keep the existing connection.
                        // For example, a connection in Reconnecting matches neither branch, so
                        // isOpenClientConn stays false and a new HubConnection replaces the field.
                        if (connection.State == ConnectionState.Connected)
                            isOpenClientConn = true;
                        else if (connection.State == ConnectionState.Disconnected)
                        {
                            isOpenClientConn = true;
                            // This restarts the same HubConnection, whose handlers are already
                            // attached, so none are added again.
                            connection.Start().Wait();
                        }
                    }

                    if (!isOpenClientConn)
                    {
                        // This method never sets IsConnected to true.
                        IsConnected = false;

                        var server = "http://" + ClientServerIpAddress + ":" + ClientServerPort;

                        connection = new HubConnection(server);
                        // Headers must be in place before Start, because Start sends them with the
                        // connection requests.
                        connection.Headers.Add("username", Program.UserName);
                        connection.Headers.Add("password", Program.password);
                        connection.Headers.Add("con_type", "desktop");
                        connection.Headers.Add("device_id", Program.device_id);

                        connection.Error += exception => Error(exception);
                        connection.Closed += Connection_Closed;

                        // The SignalR client requires hub proxies to be created, and their
                        // handlers registered, before Start is called below.
                        _hub = connection.CreateHubProxy("StockAlertHub");

                        connection.StateChanged += Connection_StateChanged;

                        _hub.On("AuthenticationFail", () =>
                        {
                            // As for the other refusals: no reconnect with the refused password.
                            ConnectionCloseByUser = true;
                            // Running the teardown on a pool thread lets the hub callback return
                            // without waiting for it.
                            Task.Run(() =>
                            {
                                CloseAllConnection();
                            });
                        });
                        _hub.On("AnotherUserLogin", (data) =>
                        {
                            ConnectionCloseByUser = true;
                            Task.Run(() =>
                            {
                                CloseAllConnection();
                            });
                            this.Invoke(new MethodInvoker(() =>
                            {
                                UpdateStatusBar(data);
                            }));
                            // The new TopMost owner form keeps the message box above other
                            // windows. The call blocks this callback until the user dismisses it.
                            MessageBox.Show(new Form { TopMost = true }, data);
                        });
                        _hub.On("LogoutByAdmin", (data) =>
                        {
                            // LogoutByAdmin is dropped unless the active MDI child is
                            // frmWatchList. If no child or another child is active, the connection
                            // stays open.
                            if (ActiveMdiChild == null)
                                return;

                            if (ActiveMdiChild.Name == "frmWatchList")
                            {
                                ConnectionCloseByUser = true;
                                Task.Run(() =>
                                {
                                    CloseAllConnection();
                                });
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    UpdateStatusBar(data);
                                }));
                                MessageBox.Show(new Form { TopMost = true }, data);
                            }
                        });
                        _hub.On("AlertNotify", x =>
                        {
                            string AlertNo = x["alert_no"];
                            // The alert list shows the alert's new status.
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                // BeginInvoke posts the refresh without waiting. Every open
                                // frmAlert child reloads its list.
                                foreach (Form frm in MdiChildren)
                                    if (frm.Name == "frmAlert")
                                        ((frmAlert)frm).FillAlertList();
                            }));
                            Task.Run(() =>
                            {
                                // Both branches show the same box from a pool thread.
                                if (InvokeRequired)
                                    MessageBox.Show(new Form { TopMost = true }, AlertNo + " is succeed");
                                else
                                    MessageBox.Show(new Form { TopMost = true }, AlertNo + " is succeed");
                            });
                        });

                        _hub.On("CloseConnection", () =>
                        {
                            // A server-requested stop leaves ConnectionCloseByUser unchanged.
                            this.connection.Stop();
                        });
                        _hub.On("Pong", x =>
                        {
                            LastUpdate = DateTime.Now;
                        });

                        // Start().Wait() blocks until the connection is made. If it fails, the
                        // exception goes to the catch, so the toolbar is not enabled and
                        // "connected" is not logged.
                        connection.Start().Wait();

                        // The flag is cleared only after a successful start.
                        ConnectionCloseByUser = false;

                        this.Invoke(new MethodInvoker(() =>
                        {
                            ToggleEnable(true);
                        }));


                        GenerateLog("connected to server", "ConnectToServer");

                    }
                }
            }
            catch (Exception ex)
            {
                IsConnected = false;

                // Invoke needs the form's window handle to exist.
                this.Invoke(new MethodInvoker(() =>
                {
                    UpdateStatusBar("Disconnected");
                }));
                GenerateLog(ex.ToString(), "ConnectToServer");
            }
        }

        #endregion

    }

}
