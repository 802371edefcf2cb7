/*
 * Runs the main form's side of the SignalR connection. FillData loads the user's watchlist rows
 * into dtOnlineData. The state and close handlers keep IsConnected current, refresh open watch
 * list child forms on connect and start a reconnect after a drop. JoinGroup and RemoveGroup send
 * per-symbol group requests to the hub. The connection, hub proxy and flags are fields shared
 * across the partial class, and failures are logged through GenerateLog rather than rethrown.
 */
using Exchange.Properties;
using FlatTabControl;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Hubs;
using Microsoft.AspNet.SignalR.Client.Transports;
using Microsoft.Owin.Hosting;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Owin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using ConnectionState = Microsoft.AspNet.SignalR.Client.ConnectionState;

namespace Exchange
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Fills dtOnlineData with the current user's watchlist rows, joined to online data and
        /// watchlist names, keeping only positive SymbolIds and ordering by show_order.
        /// </summary>
        public void FillData()
        {
            string sqlstring;
            try
            {
                // When InternetUp is false nothing is queried and dtOnlineData keeps its previous
                // contents; userId has single quotes doubled before going into the SQL text, and a
                // null userId becomes an empty string.
                if (InternetUp)
                {
                    //The is latest code which joings for only data from user_onlinedata table
                    sqlstring = " SELECT distinct od.*,Uod.*,Wm.WatchList_name FROM onlinedata OD WITH(NOLOCK) join User_Onlinedata UOD on UOD.SymbolId=OD.SymbolId join WatchList_Master wm on UOD.Watchlist_id = wm.Watchlist WHERE OD.SymbolId>0 and UOD.Created_By='" + (this.userId ?? "").Replace("'", "''") + "' order by UOD.show_order";

                    //do not remove below code.
                    if (this.InvokeRequired)
                    {
                        // Off the UI thread, as when called from the connection callbacks, the
                        // query is marshalled onto the form's thread with Invoke and blocks until
                        // it finishes.
                        this.Invoke(new Action(() =>
                        {
                            objDataClass.ExecuteSelectQueryWithDataTable("", null, sqlstring, out dtOnlineData);
                        }));
                    }
                    else
                    {
                        objDataClass.ExecuteSelectQueryWithDataTable("", null, sqlstring, out dtOnlineData);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a caller cannot tell whether dtOnlineData
                // was refreshed.
                GenerateLog(ex.ToString(), "FillData");
            }
        }

        /// <summary>
        /// ConnectionCloseByUser separates a deliberate close from a drop; only a drop clears
        /// IsConnected and triggers a reconnect.
        /// </summary>
        private void Connection_Closed()
        {
            if (!ConnectionCloseByUser)
            {
                IsConnected = false;
                // ConnectToServer runs on a thread-pool task so the close callback returns without
                // waiting for the reconnect.
                Task.Run(() =>
                {
                    ConnectToServer();
                });
            }
        }
        /// <summary>
        /// On Connected it reloads data and refreshes every MDI child named "frmWatchList"; on
        /// every state it updates the status bar.
        /// </summary>
        private void Connection_StateChanged(StateChange obj)
        {
            try
            {

                if (obj.NewState == ConnectionState.Connected)
                {
                    IsConnected = true;
                    #region Connect
                    // Data is reloaded before the child forms refresh so they read the new
                    // dtOnlineData.
                    FillData(); 
                    {
                        foreach (Form frm in MdiChildren)
                        {
                            if (frm.Name == "frmWatchList")
                            {
                                {
                                                                        
                                    bool groupJoinGoalAlert = false;
                                    // Reads the hub proxy's private subscription table by
                                    // reflection and checks for a "GroupStockAlert" key;
                                    // OndataArrival is called only when that key is absent, so a
                                    // reconnect does not call it again once the subscription
                                    // exists.
                                    dynamic subscriptions = _hub.GetPrivateFieldValue<object>("_subscriptions");
                                    foreach (KeyValuePair<string, Subscription> item in subscriptions)
                                    {
                                        if (item.Key == "GroupStockAlert")
                                            groupJoinGoalAlert = true;

                                    }
                                    if (!groupJoinGoalAlert)
                                    {
                                        if (this.InvokeRequired)
                                        {
                                            this.Invoke(new Action(() =>
                                            {
                                                ((frmWatchList)frm).OndataArrival();
                                            }));
                                        }
                                        else
                                        {
                                            ((frmWatchList)frm).OndataArrival();
                                        }
                                    }


                                    // Both watch list tables are refreshed on every connect,
                                    // whether or not OndataArrival ran.
                                    if (this.InvokeRequired)
                                    {
                                        this.Invoke(new Action(() =>
                                        {
                                            ((frmWatchList)frm).FillData_dtOnlineData();
                                            ((frmWatchList)frm).FillData_dtOnlineDataJoinGroupOnly();
                                        }));
                                    }
                                    else
                                    {
                                        ((frmWatchList)frm).FillData_dtOnlineData();
                                        ((frmWatchList)frm).FillData_dtOnlineDataJoinGroupOnly();
                                    }

                                }
                            }
                        }
                    }

                    #endregion
                }



                // Only Connected and Disconnected change IsConnected; states such as Connecting or
                // Reconnecting leave it unchanged.
                if (obj.NewState == ConnectionState.Disconnected)
                {
                    IsConnected = false;
                }

                // Shows the new state's name, always going through Invoke regardless of the
                // calling thread.
                this.Invoke((MethodInvoker)delegate
                {
                    UpdateStatusBar(obj.NewState.ToString());
                });
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "Connection_StateChanged");
            }
        }
        /// <summary>
        /// Connection errors are logged under "Socket_Error" and not otherwise acted on.
        /// </summary>
        private void Error(Exception ex)
        {
            GenerateLog(ex.ToString(), "Socket_Error");
        }

        #region 

        /// <summary>
        /// Asks the hub to add this client to the group for one symbol; the request is sent only
        /// while the connection exists and is Connected, otherwise it is dropped without being
        /// queued, and the returned task is not awaited.
        /// </summary>
        public void JoinGroup(string SymbolId)
        {
            try
            {
                if (connection != null)
                {
                    if (connection.State == ConnectionState.Connected)
                    {
                        _hub.Invoke("JoinGroup", new object[] { SymbolId });
                    }
                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "JoinGroup");
            }
        }
        /// <summary>
        /// Mirrors JoinGroup for leaving a symbol's group, with the same Connected check and silent
        /// drop.
        /// </summary>
        public void RemoveGroup(string SymbolId)
        {
            try
            {
                if (connection != null)
                {
                    if (connection.State == ConnectionState.Connected)
                    {
                        _hub.Invoke("RemoveGroup", new object[] { SymbolId });
                    }
                }
            }
            catch (Exception ex)
            {
                GenerateLog(ex.ToString(), "RemoveGroup");
            }
        }

        #endregion
        /// <summary>
        /// Releases the designer-created components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
