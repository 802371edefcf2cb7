/*
 * Places, lists, cancels and colours orders through MainForm's Order menu and checks what reaches
 * the server by reading what it prints on standard error. The constructor stops the shared standIn
 * and starts ExchangeServer.exe under mono itself so that its error stream can be captured into
 * printed, then waits until port 80 accepts connections; Dispose kills that process and starts
 * standIn again. Sent picks one kind of message out of the captured lines, and Menu selects a
 * watch list row, clicks an Order menu item and returns the newest child window of the requested
 * type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.AspNet.SignalR.Client;
using Xunit;
using static Exchange.Tests.TestForms;

namespace Exchange.Tests
{
    /// <summary>
    /// Orders of the seeded user against the stand-in, which prints each Send_Data message it gets:
    /// its seed holds orders 1001 (yesterday, processed), 1002 (processed), 1003 (pending), 1004
    /// (cancelled) and 1005 (pending, client ALPHA TRADERS) of today.
    /// </summary>
    [Collection("stand-in")]
    public class OrderTests : IDisposable
    {
        private readonly StandIn standIn;
        /// <summary>
        /// The server process this class starts, which it owns and kills in Dispose.
        /// </summary>
        private readonly Process server;
        /// <summary>
        /// Filled by the process's error-reading thread and read by Sent on the test thread, so
        /// every access locks the list itself.
        /// </summary>
        private readonly List<string> printed = new List<string>();

        /// <summary>
        /// Starts the stand-in again with its console read.
        /// </summary>
        public OrderTests(StandIn standIn)
        {
            this.standIn = standIn;
            standIn.Dispose();
            // Pooled connections are cleared so that no connection opened before the server was
            // restarted is reused.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            server = Process.Start(new ProcessStartInfo("mono", "ExchangeServer.exe")
            {
                WorkingDirectory = Path.Combine(Root, "bin"),
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardError = true
            });
            // Every line the server writes to standard error, including the null that ends the
            // stream, lands in printed.
            server.ErrorDataReceived += (s, e) => { lock (printed) { printed.Add(e.Data); } };
            server.BeginErrorReadLine();
            Pump(10000, () => { try { using (new TcpClient("127.0.0.1", 80)) return true; } catch (SocketException) { return false; } });
        }

        public void Dispose()
        {
            server.Kill();
            // Waiting for exit makes sure the process has ended before standIn is started again.
            server.WaitForExit();
            standIn.Start();
        }

        /// <summary>
        /// The Send_Data messages the stand-in printed that start so, blanks run together; waits
        /// for the given count.
        /// </summary>
        private string[] Sent(string start, int count)
        {
            Func<string[]> sent = () =>
            {
                lock (printed)
                {
                    // Keeps the text after the first ": " with runs of spaces collapsed; for
                    // example "x: ADD   TRADE1 2  2331.50 NO" becomes "ADD TRADE1 2 2331.50 NO".
                    // The match looks for ": " plus start, but the cut is at the first ": ", so
                    // the prefix must hold no other ": ".
                    return printed.Where(l => l != null && l.Contains(": " + start)).Select(l => Regex.Replace(l.Substring(l.IndexOf(": ") + 2), " +", " ").Trim()).ToArray();
                }
            };
            // After at least count lines match, a further short pump lets any extra message
            // arrive, so the exact-array assertions would see it and fail.
            Pump(5000, () => sent().Length >= count);
            Pump(300);
            return sent();
        }

        /// <summary>
        /// Selects the symbol's row in its watch list and clicks the Order menu's item.
        /// </summary>
        private static T Menu<T>(MainForm main, string item, string list = null, string row = null) where T : Form
        {
            if (list != null)
            {
                frmWatchList wl = main.MdiChildren.OfType<frmWatchList>().Single(f => f.MYFormName.ToUpper() == list);
                wl.Activate();
                // The selection is cleared first so that only the given row is selected when the
                // menu handler reads it.
                wl.gridWatchList.SelectedItems.Clear();
                wl.gridWatchList.Items[row].Selected = true;
                Pump(300);
            }
            Field<ToolStripMenuItem>(main, item).PerformClick();
            Pump(1000);
            // LastOrDefault gives the newest child of type T, or null if none is open; the edit
            // test relies on it returning an order window that was already open.
            return main.MdiChildren.OfType<T>().LastOrDefault();
        }

        private static int[] Numbers(frmOrders book)
        {
            // The numbers are sorted so that the grid's row order does not matter.
            return book.DgvOrder.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["Order_no"].Value)).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void Order_BuyAndSellFromTheWatchListAreSentAndListedAsPending()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                frmOrder order = Menu<frmOrder>(main, "MenuBuyOrder", "METALS", "Row1");
                Assert.Equal("Buy", order.Text);
                // The buy window takes its rate from Row1 and steps by 0.01; a quantity of 0 is
                // refused with a message, and 2 is then sent.
                Assert.Equal(2331.50m, order.nuRate.Value);
                Assert.Equal(0.01m, order.nuRate.Increment);
                order.nuQty.Value = 0;
                Assert.Equal("Quantity can't be 0", Answer(() => Click(order, "btnSubmit_Click")));
                order.nuQty.Value = 2;
                Click(order, "btnSubmit_Click");
                order = Menu<frmOrder>(main, "MenuSellOrder", "METALS", "Row2");
                Assert.Equal("Sell", order.Text);
                Click(order, "btnSubmit_Click");
                // The buy (quantity 2 at the row's rate) and the sell (default quantity 1) each
                // arrive as one ADD TRADE line, in the order they were submitted.
                Assert.Equal(new[] { "ADD TRADE1 2 2331.50 NO", "ADD TRADE2 1 29.610 NO" }, Sent("ADD TRADE", 2));
                // The pending book opened from Row1 lists a single row, the quantity 2 buy just
                // sent.
                frmOrders book = Menu<frmOrders>(main, "MenuPendingOrder", "METALS", "Row1");
                Assert.Equal("Pending Order", book.Text);
                Assert.Equal(new[] { "2" }, book.DgvOrder.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Qty"].Value.ToString()));
            }
        }

        [Fact]
        public void DirectOrder_ItemAndClientFromTheirListsAreSent()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                frmDirectOrder order = Menu<frmDirectOrder>(main, "MenuDirectorder", "METALS", "Row2");
                Assert.Equal("SILVER", order.cmbItemCode.Text);
                // Emptying the item combo and leaving it prompts Select Item.
                Assert.Equal("Select Item", Answer(() => { order.cmbItemCode.Text = ""; Raise(order, "cmbItemCode_Leave", order, EventArgs.Empty); }));
                // A symbol with no online data yet can be chosen.
                main.dtOnlineData.Rows.Remove(main.dtOnlineData.Select("SymbolId = 3").Single());
                // With its online data row removed, symbol 3 can still be chosen, and ItemId
                // becomes 3.
                order.cmbItemCode.SelectedIndex = 2;
                Assert.Equal(3, order.ItemId);
                Field<MyComboBox>(order, "cmbType").SelectedIndex = 1;
                order.cmbItemCode.SelectedIndex = 0;
                Field<MyComboBox>(order, "cmbOrderType").SelectedIndex = 1;
                Field<MyComboBox>(order, "order_cmbClientCode").Text = "";
                // A blank client code stops the submit with Select Client; picking index 1 sends
                // exactly one ADD TRADE, and the new pending row carries that client's name.
                Assert.Equal("Select Client", Answer(() => Click(order, "btnSubmit_Click")));
                Field<MyComboBox>(order, "order_cmbClientCode").SelectedIndex = 1;
                Click(order, "btnSubmit_Click");
                Assert.Equal(new[] { "ADD TRADE1 1 S2331.30 Day RL DO2" }, Sent("ADD TRADE", 1));
                Assert.Equal("BETA METALS", main.dtPendingTrade.Rows[0]["ClientClientName"]);
            }
        }

        [Fact]
        public void OrderBook_ViewsCancelAndEdit()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                // The processed book lists only 1002, although the seeded 1001 is processed too.
                Assert.Equal(new[] { 1002 }, Numbers(Menu<frmOrders>(main, "MenuProcessedOrder")));
                // Delete pressed on an order of the book of all orders, which shows MainForm.dtTrade.
                frmOrders all = Menu<frmOrders>(main, "MenuOrderBook");
                Assert.Equal(new[] { 1001, 1002, 1003, 1004, 1005 }, Numbers(all));
                Func<frmOrders, int, DataGridViewRow> row = (book, n) => book.DgvOrder.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["Order_no"].Value) == n);
                Action<int> delete = n =>
                {
                    all.DgvOrder.CurrentCell = row(all, n).Cells["Qty"];
                    all.DgvOrder.Focus();
                    // The key as the display reports it: a key-down message for the focused grid.
                    Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
                    // XplatUI and Msg are internal to Windows Forms, so PostMessage is found by
                    // reflection with its exact parameter types; the key goes through the message
                    // queue, so the grid's own key handling runs.
                    xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(Control).Assembly.GetType("System.Windows.Forms.Msg"), typeof(IntPtr), typeof(IntPtr) }, null)
                        .Invoke(null, new object[] { all.DgvOrder.Handle, 0x100, (IntPtr)Keys.Delete, IntPtr.Zero });
                    Pump(300);
                };
                // Delete on 1004 shows no prompt, so Answer returns null. On 1003 it asks first,
                // and Yes sends one CANCEL TRADE, yet the book and dtTrade still hold all five
                // orders.
                Assert.Null(Answer(() => delete(1004)));
                Assert.Equal("Are you sure want to cancel this order", Answer(() => delete(1003), "Yes"));
                Assert.Equal(new[] { "CANCEL TRADE1003" }, Sent("CANCEL TRADE", 1));
                Assert.Equal(new[] { 1001, 1002, 1003, 1004, 1005 }, Numbers(all));
                Assert.Equal(5, main.dtTrade.Select().Length);

                frmOrders today = Menu<frmOrders>(main, "MenuTodayOrderBook");
                // Today's book leaves out 1001, the order from yesterday.
                Assert.Equal(new[] { 1002, 1003, 1004, 1005 }, Numbers(today));

                today.DgvOrder.CurrentCell = row(today, 1005).Cells["Qty"];
                // Double-clicking 1005 opens Edit Order with its quantity of 3; the Buy menu then
                // returns that same window rather than a new one, and submitting it sends exactly
                // one ADD TRADE.
                Raise(today, "DgvOrder_CellDoubleClick", today.DgvOrder, new DataGridViewCellEventArgs(0, row(today, 1005).Index));
                frmOrder edit = main.MdiChildren.OfType<frmOrder>().Single();
                Assert.Equal("Edit Order", edit.Text);
                Assert.Equal(3, edit.ItemQty);
                frmOrder buy = Menu<frmOrder>(main, "MenuBuyOrder", "METALS", "Row1");
                Assert.Same(edit, buy);
                Click(buy, "btnSubmit_Click");
                Assert.Single(Sent("ADD TRADE", 1));
            }
        }

        [Fact]
        public void OrderColours_ShowOnTheOrderWindowsAndTheOrderBook()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                frmOrder buy = Menu<frmOrder>(main, "MenuBuyOrder", "METALS", "Row1");
                var colours = new frmOrderColor { objOrder = buy };
                colours.Show();
                // Each colour button's Text holds the colour as a Win32 value; OK applies the buy
                // colour to the open buy window, and the sell colour appears on the next sell
                // window.
                Field<MyButton>(colours, "btnBuyColor").Text = ColorTranslator.ToWin32(Color.Green).ToString();
                Field<MyButton>(colours, "btnSellColor").Text = ColorTranslator.ToWin32(Color.Purple).ToString();
                Click(colours, "btnOk_Click");
                Assert.Equal(Color.Green.ToArgb(), buy.BackColor.ToArgb());
                buy.Close();
                Assert.Equal(Color.Purple.ToArgb(), Menu<frmOrder>(main, "MenuSellOrder", "METALS", "Row2").BackColor.ToArgb());

                frmOrders book = Menu<frmOrders>(main, "MenuOrderBook");
                var bookColours = new frmOrdersColor { objOrders = book, objMainForm = main };
                bookColours.Show();
                Field<MyButton>(bookColours, "btnBuyColor").Text = ColorTranslator.ToWin32(Color.Yellow).ToString();
                Click(bookColours, "btnSave_Click");
                // Saving the book colours paints order 1002's row with the new buy colour.
                Assert.Equal(Color.Yellow.ToArgb(), book.DgvOrder.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells["Order_no"].Value) == 1002).DefaultCellStyle.BackColor.ToArgb());
            }
        }

        [Fact]
        public void OrderBook_FontAndLayoutAreKeptBySaveWorkSpace()
        {
            // Derived from the tick count so it differs between runs; for example 123456 gives 100
            // + 56 = 156.
            int width = 100 + Environment.TickCount % 100;
            using (var login = new frmServerLogin())
            {
                using (MainForm main = WatchListTests.OpenConnected(login))
                {
                    // Save W.Space also saves the watch list that an order window came from.
                    Menu<frmOrder>(main, "MenuBuyOrder", "METALS", "Row1").Close();
                    frmOrders book = Menu<frmOrders>(main, "MenuOrderBook");
                    main.dtOrdersSetting.Rows[0]["FontSize"] = 12;
                    // LayoutSettings reads FontSize from the first order settings row, so the
                    // grid's font becomes 12.
                    book.LayoutSettings();
                    Assert.Equal(12, book.DgvOrder.DefaultCellStyle.Font.Size);
                    book.DgvOrder.Columns["Rate"].Width = width;
                    // The second window opened with the same login must bring back both the column
                    // width and the font size.
                    Click(main, "btnSaveWorkSpace_Click");
                }
                using (MainForm main = WatchListTests.OpenConnected(login))
                {
                    frmOrders book = Menu<frmOrders>(main, "MenuOrderBook");
                    Assert.Equal(width, book.DgvOrder.Columns["Rate"].Width);
                    Assert.Equal(12, book.DgvOrder.DefaultCellStyle.Font.Size);
                }
            }
        }

        [Fact]
        public void Clients_ListsTheUsersClients()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                Click(main, "btnClientClient_Click");
                Pump(500);
                DataGridView grid = Field<DataGridView>(main.MdiChildren.OfType<frmClientClient>().Single(), "dgvClients");
                // The grid lists both of the seeded user's clients, in this order.
                Assert.Equal(new[] { "ALPHA TRADERS", "BETA METALS" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ClientClientName"].Value.ToString()));
            }
        }
    }
}
