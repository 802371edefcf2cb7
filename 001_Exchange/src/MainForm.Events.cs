/*
 * Handles the main window's menu, toolbar and grid events: it opens or reuses child windows for
 * the item selected in the active watchlist, keeps watchlist menu entries, the dtWatchList table
 * and database rows in step, and arranges the child windows. Most handlers start with a guard on
 * IsConnected or on the active child being a frmWatchList, and they read the item id from the
 * selected grid item's Name after its first three characters. The Cascade, TileVertical,
 * TileHorizontal, MaximiseAll and None menu checks act as one shared layout setting, which the
 * message-window handlers apply again. Logout and closing stop the server connection on a worker
 * task and kill any TimeSell processes started here. SQL text is built by string concatenation
 * with user values passed through SqlText, and most failures are caught and appended to a daily
 * file by GenerateLog.
 */
using Dotnetrix.Controls;
using Exchange.Transactions;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using unvell.ReoGrid;

namespace Exchange
{
	public partial class MainForm : Form, IDisposable
	{

		private void dgvTradeMsg_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			try
			{
				// Every row is recoloured, not just the added ones, so rows that shifted or
				// changed keep the colour of their Trade_Type: "B" is light blue, "S" is light
				// pink, and any other value keeps the default style.
				for (int rowIndex = 0; rowIndex < dgvTradeMsg.Rows.Count; rowIndex++)
				{
					// A null Trade_Type value throws here, so the catch logs it and leaves the
					// rest of the rows uncoloured and the current cell where it was.
					if (dgvTradeMsg.Rows[rowIndex].Cells["Trade_Type"].Value.ToString() == "B")
					{
						dgvTradeMsg.Rows[rowIndex].DefaultCellStyle.BackColor = Color.LightSkyBlue;
						dgvTradeMsg.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Black;
					}
					if (dgvTradeMsg.Rows[rowIndex].Cells["Trade_Type"].Value.ToString() == "S")
					{
						dgvTradeMsg.Rows[rowIndex].DefaultCellStyle.BackColor = Color.LightPink;
						dgvTradeMsg.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Black;
					}
				}
				// Moving the current cell to the first added row scrolls the grid so that the
				// newest message is in view.
				dgvTradeMsg.CurrentCell = dgvTradeMsg.Rows[e.RowIndex].Cells[0];
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}

		private void dgvMsg_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			// The current cell follows the first new row so the newest message stays visible;
			// there is no try block here, unlike the trade grid handler.
			dgvMsg.CurrentCell = dgvMsg.Rows[e.RowIndex].Cells[0];
		}
		private void btnClosemsgWindow_Click(object sender, EventArgs e)
		{
			try
			{
				// The panel's visibility and the MenuMsgWindow check are flipped together so the
				// menu always shows the panel's state after this click.
				if (MenuMsgWindow.Checked == true)
				{
					MenuMsgWindow.Checked = false;
					pnlMsgWindows.Visible = false;
				}
				else
				{
					MenuMsgWindow.Checked = true;
					pnlMsgWindows.Visible = true;
				}
				// The panel takes space from the MDI client area, so the layout chosen in the menu
				// is applied again to fit the windows into the new space.
				if (MenuCascade.Checked == true)
				{
					this.LayoutMdi(MdiLayout.Cascade);
				}
				if (MenuTileVertical.Checked == true)
				{
					this.LayoutMdi(MdiLayout.TileVertical);
				}
				if (MenuTileHorizontal.Checked == true)
				{
					this.LayoutMdi(MdiLayout.TileHorizontal);
				}
				if (menuMaximiseAll.Checked == true)
				{
					foreach (Form childForm in this.MdiChildren)
					{

						if (childForm.Name == "frmWatchList")
						{
							childForm.Dock = DockStyle.Fill;

						}
					}

				}
				// The control box is hidden again after the layout step, and the height is read
				// first and written back so that the change to ControlBox does not leave the
				// watchlist a different height.
				if (btnRemoveWatchListHeader.Text == "D")
				{
					foreach (Form childForm in this.MdiChildren)
					{

						if (childForm.Name == "frmWatchList")
						{
							int height = childForm.Height;
							childForm.ControlBox = false;
							childForm.Height = height;
						}
					}
				}
				// Order windows are pinned near the bottom: with a main form 900 high, an order
				// form 200 high and a panel 150 high, Top is 900 - (200 + 170 + 150) = 380; with
				// the panel hidden it is 900 - 370 = 530.
				foreach (Form childForm in this.MdiChildren)
				{
					if (childForm.Name == "frmOrder" || childForm.Name == "frmDirectOrder")
					{
						if (pnlMsgWindows.Visible)
							childForm.Top = this.Height - (childForm.Height + 170 + pnlMsgWindows.Height);
						else
							childForm.Top = this.Height - (childForm.Height + 170);
					}
				}
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}


		}


		private void menuAlert_Click(object sender, EventArgs e)
		{
			try
			{
				if (IsConnected)
				{
					if (this.ActiveMdiChild == null)
						return;
					// Exactly one selected item is needed, because the alert form gets one
					// exchange text and one item id.
					if (this.ActiveMdiChild.Name == "frmWatchList" && ((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems.Count == 1)
					{
						foreach (Form childForm in this.MdiChildren)
						{
							// Only one frmAddAlert is kept. An open one reads its item only in Load,
							// so it is closed and one is opened for the new item.
							if (childForm.Name == "frmAddAlert")
							{
								childForm.Close();
								break;
							}
						}

						frmAddAlert objfrmAddAlert = new frmAddAlert
						{
							objMainForm = this,
							Exchange = ((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems[0].Text,
							MdiParent = this,
							ItemId = Convert.ToInt32(((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems[0].Name.Substring(3))
						};
						objfrmAddAlert.Show();
					}

				}
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}



		private void MenuMessageTab_Click(object sender, EventArgs e)
		{
			try
			{
				// This checks pnlMsgWindow, while the other branch shows pnlMsgWindows; when the
				// first is visible, the handler only switches tbMain to its first tab.
				if (pnlMsgWindow.Visible == true)
				{

					tbMain.SelectedIndex = 0;
				}
				else
				{
					MenuMsgWindow.Checked = true;
					pnlMsgWindows.Visible = true;
					// Watchlists get their control box back and every other child is undocked
					// before the saved layout is applied, so LayoutMdi can place them.
					foreach (Form childForm in MdiChildren)
					{
						if (childForm.Name == "frmWatchList")
						{
							childForm.ControlBox = true;
						}
						else
						{
							childForm.Dock = DockStyle.None;
						}
					}
					if (MenuCascade.Checked == true)
					{
						this.LayoutMdi(MdiLayout.Cascade);
					}
					if (MenuTileVertical.Checked == true)
					{
						this.LayoutMdi(MdiLayout.TileVertical);
					}
					if (MenuTileHorizontal.Checked == true)
					{
						this.LayoutMdi(MdiLayout.TileHorizontal);
					}
					if (menuMaximiseAll.Checked == true)
					{
						foreach (Form childForm in this.MdiChildren)
						{

							if (childForm.Name == "frmWatchList")
							{
								childForm.Dock = DockStyle.Fill;
							}
						}
					}
					if (btnRemoveWatchListHeader.Text == "D")
					{
						foreach (Form childForm in this.MdiChildren)
						{
							if (childForm.Name == "frmWatchList")
							{
								int height = childForm.Height;
								childForm.ControlBox = false;
								childForm.Height = height;
							}
						}
					}
					foreach (Form childForm in this.MdiChildren)
					{
						if (childForm.Name == "frmOrder" || childForm.Name == "frmDirectOrder")
						{
							if (pnlMsgWindows.Visible)
								childForm.Top = this.Height - (childForm.Height + 170 + pnlMsgWindows.Height);
							else
								childForm.Top = this.Height - (childForm.Height + 170);
						}
					}
					// The first tab is selected in both branches, so the menu item always ends on
					// the message tab.
					tbMain.SelectedIndex = 0;
				}


			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}

		private void MenuTradeTab_Click(object sender, EventArgs e)
		{
			try
			{
				frmSlectTASymbols obj = new frmSlectTASymbols
				{
					objMainForm = this,
					MdiParent = this
				};
				obj.Show();
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}

		private void MenuNewsTab_Click(object sender, EventArgs e)
		{
			try
			{
				frmNews obj = new frmNews
				{
					objMainForm = this,
					MdiParent = this
				};
				obj.Show();
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}

		private void MenuNewWatchList_Click(object sender, EventArgs e)
		{
			if (IsConnected == false)
				return;
			// The name dialog is modal, so this handler waits until it closes; it is skipped when
			// not connected.
			frmWatchListName obj = new frmWatchListName
			{
				objMainForm = this
			};
			obj.ShowDialog();
		}

		private void MenuRename_Click(object sender, EventArgs e)
		{
			if (IsConnected == false)
				return;
			if (ActiveMdiChild != null)
			{
				if (ActiveMdiChild.Name == "frmWatchList")
				{
					// The rename dialog gets only the main form, not the watchlist itself, so it
					// has to find the active watchlist through objMainForm.
					frmRenameWatchList obj = new frmRenameWatchList
					{
						objMainForm = this
					};
					obj.ShowDialog();
				}
			}
		}

		private void Menudelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (ActiveMdiChild != null)
				{
					if (ActiveMdiChild.Name == "frmWatchList")
					{
						// Button2 makes "No" the default, so pressing Enter does not delete.
						if (MessageBox.Show(new Form() { TopMost = true }, "Are you sure want to delete", Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
							return;
						// Only the first menu item and the first table row whose name matches the
						// window caption are removed; each loop breaks after its first match.
						for (int loop = 0; loop < MenuWatchList.DropDownItems.Count; loop++)
						{
							if (MenuWatchList.DropDownItems[loop].Text == ActiveMdiChild.Text)
							{
								MenuWatchList.DropDownItems.RemoveAt(loop);
								break;
							}
						}
						for (int count = 0; count < dtWatchList.Rows.Count; count++)
						{
							if (dtWatchList.Rows[count]["WatchListName"].ToString() == ActiveMdiChild.Text)
							{
								// Delete on a DataTable row marks an unchanged row as deleted but
								// removes a newly added row at once, so what is left in
								// dtWatchList depends on that row's state.
								dtWatchList.Rows[count].Delete();
								break;
							}
						}
						((frmWatchList)this.ActiveMdiChild).DelWatchList = true;
						ActiveMdiChild.Close();
					}


				}
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}

		private void menuDeleteAll_Click(object sender, EventArgs e)
		{
			try
			{
				// With no rows in dtWatchList nothing is asked or closed, even if watchlist
				// windows happen to be open.
				if (dtWatchList.Rows.Count > 0)
				{
					if (MessageBox.Show(new Form() { TopMost = true }, "Are you sure want to delete all watchlist", Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
						return;
					// Each open watchlist is flagged and closed first; then the menu and table are
					// emptied in one step, where DataTable.Clear removes rows outright rather than
					// marking them deleted.
					foreach (Form childForm in this.MdiChildren)
					{
						if (childForm.Name == "frmWatchList")
						{
							((frmWatchList)childForm).DelWatchList = true;
							childForm.Close();
						}
					}
					MenuWatchList.DropDownItems.Clear();
					dtWatchList.Clear();
				}
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}


		private void MenuTimenSales_Click(object sender, EventArgs e)
		{
			try
			{

				if (ActiveMdiChild == null)
					return;
				if (ActiveMdiChild.Name == "frmWatchList" && ((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems.Count == 1)
				{
					// The query returns no value unless user_master has this user with allow_tas
					// set to 1, and a null allow_tas counts as 0, so the user is told to contact
					// the administrator.
					if (string.IsNullOrEmpty(objDataClass.ExecuteScalarQuery(DataBase.Arab_DB, null, "select 1 from user_master where user_id='" + SqlText(Program.UserId) + "' and isnull(allow_tas,0)=1")))
					{
						objDataClass.DisplayMessage("Please contact with administrator...");
						return;
					}
					// Invoke from the UI thread runs at once. The spaces in the connection string
					// become "##" so it travels as one command-line argument between the item id and the server ip.
					this.Invoke(new MethodInvoker(() =>
					{
						// The DataClass is only needed for its connection string and is disposed
						// once TimeSell.exe has been started; the exe path is built from the
						// current directory, not from the program's own folder.
						using (DataClass _objDataClass = new DataClass())
						{
							Process.Start(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "TimeSell.exe"), Convert.ToInt32(((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems[0].Name.Substring(3)).ToString() + " " + _objDataClass.ConnectionString().Replace(" ", "##") + " " + ClientServerIpAddress);
						}
					}));
				}
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}

		}

		private void menuQueueTrack_Click(object sender, EventArgs e)
		{

			try
			{
				if (IsConnected == false)
					return;
				// QueueTrack is a separate switch from IsConnected, and both must be true before
				// queue tracking opens.
				if (QueueTrack == false)
					return;
				if (ActiveMdiChild == null)
					return;
				if (ActiveMdiChild.Name == "frmWatchList" && ((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems != null && ((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems.Count == 1)
				{
					foreach (Form childForm in this.MdiChildren)
					{
						// Only one queue track window is kept: an open one gets the new item name
						// and id and is brought forward, and the handler returns without touching
						// dtQueueTrack.
						if (childForm.Name == "frmQueueTrack")
						{
							((frmQueueTrack)childForm).ItemName = ((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems[0].Text;
							((frmQueueTrack)childForm).ItemId = Convert.ToInt32(((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems[0].Name.Substring(3));
							childForm.Focus();
							return;
						}
					}
					frmQueueTrack objfrmQueueTrack = new frmQueueTrack
					{
						ItemName = ((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems[0].Text,
						ItemId = Convert.ToInt32(((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems[0].Name.Substring(3))
					};
					// dtQueueTrack is cleared only when a new window is made, so the new window
					// does not start with rows from an earlier item.
					dtQueueTrack.Clear();
					objfrmQueueTrack.MdiParent = this;
					objfrmQueueTrack.Show();
				}
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}

		private void MenuPendingOrder_Click(object sender, EventArgs e)
		{
			if (IsConnected == false)
				return;
			// Each order menu passes the caption text that OrderBook uses both to find an open
			// order window and as the new window's OrderType.
			OrderBook("Pending Order");
		}

		private void MenuProcessedOrder_Click(object sender, EventArgs e)
		{
			if (IsConnected == false)
				return;
			OrderBook("Processed Order");
		}

		private void MenuTodayOrderBook_Click(object sender, EventArgs e)
		{
			if (IsConnected == false)
				return;
			OrderBook("All Current Order");
		}
		private void MenuWatchList_Click(object sender, EventArgs e)
		{
			try
			{
				// This handler opens the selector without an IsConnected check, and any exception
				// is dropped without a log entry.
				frmSelectWatchList obj = new frmSelectWatchList(this)
				{
					objMainForm = this,
					MdiParent = this
				};
				obj.Show();
			}
			catch (Exception)
			{

			}
		}
		private void MenuOrderBook_Click(object sender, EventArgs e)
		{
			if (IsConnected == false)
				return;
			OrderBook("All Order");
		}
		private void btnExportToExcel_Click(object sender, EventArgs e)
		{
			// The Excel form is made and shown on each click, so several can be open together.
			new frmExcel { objMainForm = this, MdiParent = this }.Show();
		}
		private void btnReconnect_Click(object sender, EventArgs e)
		{
			try
			{
				// ConnectionCloseByUser is held true only while the old connection is stopped and
				// a new one is built, and it is reset to false on failure too.
				ConnectionCloseByUser = true;
				connection.Stop();
				connection = null;
				// The one-second sleep blocks the UI thread between stopping the old connection
				// and starting the new one.
				Thread.Sleep(1000);
				InitializeConnection();
				ConnectionCloseByUser = false;
			}
			catch (Exception)
			{
				ConnectionCloseByUser = false;
			}
		}
		private void btnLogout_Click(object sender, EventArgs e)
		{
			try
			{
				if (MessageBox.Show(new Form() { TopMost = true }, "Are you sure want to Logout", Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
					return;
				ConnectionCloseByUser = true;

				if (objServerLogin != null)
				{
					objServerLogin.Close();
				}
				// CloseAllConnection runs on a thread-pool task, so the login form is shown and
				// this form hidden without waiting for the connections to close.
				Task.Run(() =>
				{
					CloseAllConnection();
				});
				// Every process named TimeSell is killed, including ones not started by this
				// window, and each kill is waited on before the next.
				foreach (var process in Process.GetProcessesByName("TimeSell"))
				{
					process.Kill();
					process.WaitForExit();
					process.Dispose();
				}
				frmServerLogin frm = new frmServerLogin();
				frm.Show();
				// The main form is hidden, not closed, so FormClosed does not run here.
				this.Hide();
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "btnLogout_Click");
			}
		}

		private void btnSetDefault_Click(object sender, EventArgs e)
		{
			try
			{


				// Every open form is scanned, not only MDI children; the ActiveMdiChild cast
				// throws if the active child is not a watchlist, and the catch logs it.
				foreach (Form f in Application.OpenForms)
				{
					if (f.Name == "frmWatchList")
					{
						string FormName = ((frmWatchList)f).WatchListName;
						if (FormName == ((frmWatchList)this.ActiveMdiChild).MYFormName)
						{
							// Both updates go in one batch: all of the user's watchlists are set
							// to IsDefault=0, then the one with this name is set to 1.
							string qry = "UPDATE WatchList_Master SET IsDefault=0 WHERE USER_ID='" + SqlText(this.userId) + "'; UPDATE WatchList_Master SET IsDefault=1 WHERE USER_ID='" + SqlText(this.userId) + "' AND WatchList_name='" + SqlText(FormName) + "';";
							objDataClass.ExecuteUpdateQuery(DataBase.Arab_DB, null, qry);
							objDataClass.DisplayMessage("Set Default WatchList Successfully");
						}
					}
				}

			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "btnSetDefault_Click");
			}
		}
		private void BtnLogin_Click(object sender, EventArgs e)
		{
			// Unlike logout, this asks for no confirmation, leaves ConnectionCloseByUser unchanged
			// and does not stop TimeSell processes.
			Task.Run(() =>
			{
				CloseAllConnection();
			});
			frmServerLogin frm = new frmServerLogin();
			frm.Show();
			this.Hide();
		}
		/// <summary>
		/// With exactly one selected watchlist item whose Name does not start with "New", the order
		/// window is tied to that item id; every other case sets call_all and shows orders with no
		/// item id. An open frmOrders whose caption equals OrderType is reused and repopulated
		/// instead of opening a second one.
		/// </summary>
		private void OrderBook(string OrderType)
		{
			try
			{
				bool call_all = false;
				if (this.ActiveMdiChild != null)
				{
					if (this.ActiveMdiChild.Name == "frmWatchList")
					{
						if (((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems != null)
						{
							if (((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems.Count == 1 && !((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems[0].Name.StartsWith("New"))
							{
								foreach (Form childForm in this.MdiChildren)
								{
									// Any child whose caption matches is cast to frmOrders, so the
									// match depends on captions being unique to order windows.
									if (childForm.Text == OrderType)
									{
										((frmOrders)childForm)._ItemId = Convert.ToInt32(((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems[0].Name.Substring(3));
										((frmOrders)childForm).PopulateDatagrid();
										childForm.Focus();
										return;
									}
								}
								frmOrders obj = new frmOrders
								{
									_ItemId = Convert.ToInt32(((frmWatchList)this.ActiveMdiChild).gridWatchList.SelectedItems[0].Name.Substring(3)),
									OrderType = OrderType,
									objMainForm = this,
									MdiParent = this
								};
								obj.Show();
							}
							else
							{
								call_all = true;
							}
						}
						else
						{
							call_all = true;
						}
					}
					else
					{
						call_all = true;
					}
				}
				else
				{
					call_all = true;
				}
				if (call_all)
				{
					// The reused window gets OrderType again but keeps whatever _ItemId it had
					// before.
					foreach (Form childForm in this.MdiChildren)
					{
						if (childForm.Text == OrderType)
						{
							((frmOrders)childForm).OrderType = OrderType;
							((frmOrders)childForm).PopulateDatagrid();
							childForm.Focus();
							return;
						}
					}

					frmOrders obj = new frmOrders
					{
						objMainForm = this,
						OrderType = OrderType,
						MdiParent = this
					};
					obj.Show();
				}

			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}

		private void MenuColor_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.ActiveMdiChild == null)
					return;
				if (this.ActiveMdiChild.Name == "frmWatchList")
				{
					// The colour settings dialog is modal and gets the active watchlist so it can
					// apply its changes to that window.
					frmVisualSettings objfrmVisualSettings = new frmVisualSettings()
					{
						objMainForm = this,
						Text = "Color",
						objWatchList = (frmWatchList)this.ActiveMdiChild
					};
					objfrmVisualSettings.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}

		private void MenuFont_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.ActiveMdiChild == null)
					return;
				if (this.ActiveMdiChild.Name == "frmWatchList")
				{
					FontDialog objFontDilog = new FontDialog();
					objFontDilog.Font = ((frmWatchList)this.ActiveMdiChild).gridWatchList.Font;
					if (objFontDilog.ShowDialog() == DialogResult.OK)
					{
						// Only the dtWatchList row whose WatchListName matches the active window's
						// MYFormName is changed, and the loop stops at the first match.
						for (int i = 0; i < dtWatchList.Rows.Count; i++)
						{
							if (dtWatchList.Rows[i]["WatchListName"].ToString() == ((frmWatchList)this.ActiveMdiChild).MYFormName)
							{

								dtWatchList.Rows[i]["FontName"] = objFontDilog.Font.Name;
								if (objFontDilog.Font.Bold == true)
								{
									dtWatchList.Rows[i]["FontBold"] = "Yes";
								}
								else
								{
									dtWatchList.Rows[i]["FontBold"] = "No";
								}
								// The size is cut to a whole number, not rounded, so 10.5 points
								// is stored as "10" and 11.75 as "11".
								dtWatchList.Rows[i]["FontSize"] = Convert.ToString((int)Convert.ToDecimal(objFontDilog.Font.Size));
								// The batch looks up the watchlist id by name and user, then
								// inserts a font_master row if none exists for it, otherwise
								// updates it. If no watchlist matches, @WHATCLIST stays 0. Bold is
								// saved as "True" or "False" here, while the table row above holds
								// "Yes" or "No".
								string str = "DECLARE @WHATCLIST INT=0; SELECT TOP 1 @WHATCLIST=Watchlist FROM WatchList_Master WHERE WatchList_name='" + SqlText(dtWatchList.Rows[i]["WatchListName"].ToString()) + "' AND USER_ID='" + SqlText(this.userId) + "' \r\n" +
									"IF NOT EXISTS(SELECT 1 FROM font_master WHERE WatchList_ID=@WHATCLIST)\r\n" +
									"BEGIN\r\n" +
									"INSERT INTO font_master(FontBold,FontSize,FontName,WatchList_ID,Create_By) \r\n" +
									"VALUES('" + objFontDilog.Font.Bold.ToString() + "','" + Convert.ToString((int)Convert.ToDecimal(objFontDilog.Font.Size)) + "','" + SqlText(objFontDilog.Font.Name) + "',@WHATCLIST,'" + SqlText(this.userId) + "') " +
									" END " +
									" ELSE " +
									" UPDATE font_master SET FontBold='" + objFontDilog.Font.Bold.ToString() + "',FontSize='" + Convert.ToString((int)Convert.ToDecimal(objFontDilog.Font.Size)) + "',FontName='" + SqlText(objFontDilog.Font.Name) + "' WHERE WatchList_ID=@WHATCLIST ";
								objDataClass.ExecuteInsertQuery(DataBase.Arab_DB, null, str);
								break;
							}
						}
						((frmWatchList)this.ActiveMdiChild).LayoutSetting();
					}
				}
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted SQL literal: "a'b"
		/// becomes "a''b"; null is returned as null, and Replace would throw on it.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		private void MenuProperties_Click(object sender, EventArgs e)
		{
			// A new properties window opens on each click, with no connection or active child
			// check.
			frmProperties frm = new frmProperties();
			frm.MdiParent = this;
			frm.Show();
		}
		private void MenuWatchListSetUp_Click(object sender, EventArgs e)
		{
			try
			{
				// The setup dialog needs a connection and a watchlist as the active child; it is
				// modal and gets the watchlist to work on.
				if (IsConnected == false)
					return;
				if (this.ActiveMdiChild == null)
					return;
				if (this.ActiveMdiChild.Name == "frmWatchList")
				{
					frmWatchListSetUp frm = new frmWatchListSetUp();
					frm.objWatchList = (frmWatchList)this.ActiveMdiChild;
					frm.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}

		private void MenuReport_Click(object sender, EventArgs e)
		{

			// The reports window is made and shown on each click, with no connection check.
			frmTradeReports frm = new frmTradeReports();
			frm.MdiParent = this;
			frm.Show();
		}

		private void btnExcel_Click(object sender, EventArgs e)
		{
			try
			{
				// allow_excel gates the Excel link; without it only a message is shown.
				if (!allow_excel)
				{
					objDataClass.DisplayMessage("It's a premium feature, Please contact to admin to Use this feature.");
					return;
				}
				this.Invoke(new MethodInvoker(() =>
				{
					// cmd.exe is started with redirected input and output and no window, and the
					// RegAsm command is written to its input; closing the input makes cmd exit
					// after running it.
					System.Diagnostics.Process process = new System.Diagnostics.Process();
					process.StartInfo.FileName = "cmd.exe";
					process.StartInfo.RedirectStandardInput = true;
					process.StartInfo.RedirectStandardOutput = true;
					process.StartInfo.CreateNoWindow = true;
					process.StartInfo.UseShellExecute = false;
					process.StartInfo.WorkingDirectory = @"C:\WINDOWS\system32";
					process.Start();
					// RegAsm registers exchangeRtdServer.dll from the current directory for COM
					// with /codebase, so the registration points at the DLL's path there.
					process.StandardInput.WriteLine("%SystemRoot%\\Microsoft.NET\\Framework\\v4.0.30319\\RegAsm.exe \"" + Directory.GetCurrentDirectory() + "\\exchangeRtdServer.dll\" /codebase");
					process.StandardInput.Flush();
					process.StandardInput.Close();
					process.WaitForExit();
					// RegAsm's output is read after cmd has exited and written to the
					// RegisterRTDFile log.
					string str = process.StandardOutput.ReadToEnd();
					GenerateLog(str, "RegisterRTDFile");
					// Starting the .xll by path lets Windows open it with its associated program.
					Process.Start(System.IO.Directory.GetCurrentDirectory() + "\\exchangeRtdServer-AddIn-packed.xll");
					GenerateLog(str, "RegisterRTDFile");
				}));

			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}

		private void MenuCascade_Click(object sender, EventArgs e)
		{
			try
			{
				// Clicking a checked layout item turns it off and checks MenuNone, leaving the
				// windows where they are.
				if (MenuCascade.Checked)
				{
					MenuNone.Checked = true;
					MenuCascade.Checked = false;
				}
				else
				{
					// Children are undocked first, since a docked form keeps its dock and would
					// not be placed by LayoutMdi; watchlists also get their control box back.
					foreach (Form childForm in this.MdiChildren)
					{
						if (childForm.Name == "frmWatchList")
						{
							childForm.ControlBox = true;
							childForm.Dock = DockStyle.None;
						}
						else
						{
							childForm.Dock = DockStyle.None;
						}
					}

					this.LayoutMdi(MdiLayout.Cascade);
					if (btnRemoveWatchListHeader.Text == "D")
					{
						foreach (Form childForm in this.MdiChildren)
						{

							if (childForm.Name == "frmWatchList")
							{
								int height = childForm.Height;
								childForm.ControlBox = false;
								childForm.Height = height;
							}
						}
					}
					// The new layout is marked as the only checked item, which the message-window
					// handlers read to lay the windows out again.
					MenuCascade.Checked = true;
					MenuTileHorizontal.Checked = false;
					MenuTileVertical.Checked = false;
					menuMaximiseAll.Checked = false;
					MenuNone.Checked = false;
				}
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}

		private void MenuTileVertical_Click(object sender, EventArgs e)
		{
			try
			{
				// Same toggle as Cascade: a second click only sets MenuNone and clears this check.
				if (MenuTileVertical.Checked)
				{
					MenuNone.Checked = true;
					MenuTileVertical.Checked = false;
				}
				else
				{
					foreach (Form childForm in this.MdiChildren)
					{
						if (childForm.Name == "frmWatchList")
						{
							childForm.ControlBox = true;
							childForm.Dock = DockStyle.None;
						}
						else
						{
							childForm.Dock = DockStyle.None;
						}
					}
					// After tiling, the watchlist control boxes are hidden again with their height
					// kept, as in the other layout handlers.
					this.LayoutMdi(MdiLayout.TileVertical);
					if (btnRemoveWatchListHeader.Text == "D")
					{
						foreach (Form childForm in this.MdiChildren)
						{

							if (childForm.Name == "frmWatchList")
							{
								int height = childForm.Height;
								childForm.ControlBox = false;
								childForm.Height = height;
							}
						}
					}
					MenuNone.Checked = false;
					MenuTileVertical.Checked = true;
					MenuTileHorizontal.Checked = false;
					menuMaximiseAll.Checked = false;
					MenuCascade.Checked = false;
				}
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}

		}
		private void MenuTileHorizontal_Click(object sender, EventArgs e)
		{
			try
			{
				// Same toggle as the other layouts: a second click only sets MenuNone and clears
				// this check.
				if (MenuTileHorizontal.Checked)
				{
					MenuNone.Checked = true;
					MenuTileHorizontal.Checked = false;
				}
				else
				{

					foreach (Form childForm in this.MdiChildren)
					{
						if (childForm.Name == "frmWatchList")
						{
							childForm.ControlBox = true;
							childForm.Dock = DockStyle.None;
						}
						else
						{
							childForm.Dock = DockStyle.None;
						}
					}
					// After tiling, the watchlist control boxes are hidden again with their height
					// kept, as in the other layout handlers.
					this.LayoutMdi(MdiLayout.TileHorizontal);
					if (btnRemoveWatchListHeader.Text == "D")
					{
						foreach (Form childForm in this.MdiChildren)
						{

							if (childForm.Name == "frmWatchList")
							{
								int height = childForm.Height;
								childForm.ControlBox = false;
								childForm.Height = height;
							}
						}
					}
					MenuNone.Checked = false;
					MenuTileHorizontal.Checked = true;
					MenuTileVertical.Checked = false;
					menuMaximiseAll.Checked = false;
					MenuCascade.Checked = false;
				}
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}

		}
		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs the same cleanup as logout: closes the login form, stops the connections on a
			// worker task and kills TimeSell processes.
			if (objServerLogin != null)
			{
				objServerLogin.Close();
			}
			Task.Run(() =>
			{
				CloseAllConnection();
			});
			foreach (var process in Process.GetProcessesByName("TimeSell"))
			{
				process.Kill();
				process.WaitForExit();
				process.Dispose();
			}
		}
		private void tabForms_MouseDoubleClick(object sender, MouseEventArgs e)
		{

		}
		private void MenuMonitorCalender_Click(object sender, EventArgs e)
		{

			try
			{
				frmCalender obj = new frmCalender
				{
					objMainForm = this,
					MdiParent = this
				};
				obj.Show();
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}
		private void btnVisualSetting_Click(object sender, EventArgs e)
		{
			if (!(this.ActiveMdiChild is frmWatchList))
				return;
			frmVisualSettings objfrmVisualSettings = new frmVisualSettings()
			{
				objMainForm = this,
				Text = "Color",
				objWatchList = (frmWatchList)this.ActiveMdiChild
			};
			objfrmVisualSettings.ShowDialog();
		}
		private void btnWatchlistSetup_Click(object sender, EventArgs e)
		{
			if (!(this.ActiveMdiChild is frmWatchList))
				return;
			frmWatchListSetUp frm = new frmWatchListSetUp();
			frm.objWatchList = (frmWatchList)this.ActiveMdiChild;
			frm.ShowDialog();
		}
		private void btnProperties_Click(object sender, EventArgs e)
		{
			frmProperties frm = new frmProperties();
			frm.MdiParent = this;
			frm.Show();
		}
		private void toolBarIcons_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{

		}
		private void timer_Con_Tick(object sender, EventArgs e)
		{
		}
		private void menuMaximiseAll_Click(object sender, EventArgs e)
		{
			try
			{
				// Only watchlists are docked to fill the client area; other children keep their
				// bounds.
				foreach (Form childForm in this.MdiChildren)
				{

					if (childForm.Name == "frmWatchList")
					{
						childForm.Dock = DockStyle.Fill;

					}
				}
				// The menu ends with MenuNone checked and menuMaximiseAll unchecked, so later
				// layout refreshes do not dock the watchlists again.
				MenuNone.Checked = true;
				MenuTileHorizontal.Checked = false;
				MenuTileVertical.Checked = false;
				menuMaximiseAll.Checked = false;
				MenuCascade.Checked = false;
			}
			catch (Exception ex)
			{
				GenerateLog(ex.ToString(), "MainForm");
			}
		}
		private void MenuCloseAll_Click(object sender, EventArgs e)
		{
			try
			{
				// Each child's Close runs that form's own closing code; afterwards all layout
				// checks are cleared except MenuNone.
				foreach (Form childForm in this.MdiChildren)
				{
					childForm.Close();
				}

				MenuMsgWindow.Checked = false;
				MenuNone.Checked = true;
				MenuTileHorizontal.Checked = false;
				MenuTileVertical.Checked = false;
				menuMaximiseAll.Checked = false;
				MenuCascade.Checked = false;
			}
			catch (Exception ex)
			{

				GenerateLog(ex.ToString(), "MainForm");
			}
		}
		private void MenuAbout_Click(object sender, EventArgs e)
		{
			// The about box is an MDI child, not a dialog, so a new one opens on each click.
			AboutBox1 frm = new AboutBox1();
			frm.MdiParent = this;
			frm.Show();
		}
		private void MenuExit_Click(object sender, EventArgs e)
		{
			// Closing the main form ends in MainForm_FormClosed, which stops the connections and
			// the TimeSell processes.
			this.Close();
		}

		public void GenerateLog(String Logtxt, String fileprefix)
		{
			try
			{

				// The time uses the 12-hour "hh" format with no AM or PM, and the file name holds
				// the day, so each prefix gets one file per day in the "log" folder under the
				// current directory.
				Logtxt = DateTime.Now.ToString("hh:mm:ss ") + Logtxt;
				if (!Directory.Exists("log"))
				{
					Directory.CreateDirectory("log");
				}
				// AppendAllText creates the file when it is missing; any error while logging is
				// dropped so that logging never throws back to a handler.
				System.IO.File.AppendAllText("log//" + fileprefix + "_" + DateTime.Now.ToString("ddMMyyyy") + ".txt", Logtxt + Environment.NewLine);
			}
			catch (Exception)
			{

			}
		}

	}
}
