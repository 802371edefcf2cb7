/*
 * Lets the user edit the colors, grid and sort options and font of the watch list that is active
 * in the main MDI window. Each color button keeps its color as a Win32 integer in its Text and
 * shows that same color as both back and fore color, so it reads as a plain swatch. Every later
 * step parses that Text. Load fills the buttons from the matching row of the main form's shared
 * watch-list table, or falls back to built-in values through ResetColorAndFont. Apply writes the
 * Text values into that row, optionally into the registry as per-user defaults, and into
 * COLOR_MASTER, then calls the watch list's LayoutSetting; the font button saves to font_master at
 * once. The caller must assign objMainForm before the form loads, and handlers log failures
 * through it instead of rethrowing.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Exchange
{
    public partial class frmVisualSettings : MyForm
    {
        /// <summary>
        /// Builds the controls and wires the click, load, close and key handlers. objMainForm and
        /// objWatchList are not set here: the opener must assign objMainForm before Load runs, and
        /// Load fills in objWatchList.
        /// </summary>
        public frmVisualSettings()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Prepares a value for use inside a single-quoted SQL or filter literal by doubling each
        /// apostrophe, so "Bob's List" becomes "Bob''s List". Convert.ToString turns null into an
        /// empty string, so a null name yields ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// Shows the shared color dialog and on OK stores the choice in Text as a Win32 integer
        /// string. Red sits in the low byte, green is shifted 8 bits and blue 16, so Color.Red
        /// gives 255. Back and fore color both take the color so the digits stay hidden. Cancel
        /// changes nothing. This button is hidden in the designer, but its value is still loaded,
        /// reset and saved.
        /// </summary>
        private void btnUpBackColor_Click(object sender, EventArgs e)
        {
            try
            {
                // objColorDialog is one instance shared by every color button, so it opens on the
                // color last picked for any button, not on this button's current color.
                if (objColorDialog.ShowDialog() == DialogResult.OK)
                {
                    btnUpBackColor.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                    btnUpBackColor.BackColor = objColorDialog.Color;
                    btnUpBackColor.ForeColor = objColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                // The error is logged through the main form and swallowed; if objMainForm were
                // null this call would itself throw out of the handler.
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }
        /// <summary>
        /// Same pick-and-store pattern for the hidden down-back button; its Text is what Apply
        /// saves.
        /// </summary>
        private void btnDownBackColor_Click(object sender, EventArgs e)
        {
            try
            {
                if (objColorDialog.ShowDialog() == DialogResult.OK)
                {
                    btnDownBackColor.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                    btnDownBackColor.BackColor = objColorDialog.Color;
                    btnDownBackColor.ForeColor = objColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }
        /// <summary>
        /// Same pattern for the Up Tick button.
        /// </summary>
        private void btnUpForeColor_Click(object sender, EventArgs e)
        {
            try
            {
                if (objColorDialog.ShowDialog() == DialogResult.OK)
                {
                    btnUpForeColor.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                    btnUpForeColor.BackColor = objColorDialog.Color;
                    btnUpForeColor.ForeColor = objColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }
        /// <summary>
        /// Same pattern for the Down Tick button.
        /// </summary>
        private void btnDownForeColor_Click(object sender, EventArgs e)
        {
            try
            {
                if (objColorDialog.ShowDialog() == DialogResult.OK)
                {
                    btnDownForeColor.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                    btnDownForeColor.BackColor = objColorDialog.Color;
                    btnDownForeColor.ForeColor = objColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }
        /// <summary>
        /// Same pattern for the Even Row button.
        /// </summary>
        private void btnRowColor_Click(object sender, EventArgs e)
        {
            try
            {
                if (objColorDialog.ShowDialog() == DialogResult.OK)
                {
                    btnRowColor.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                    btnRowColor.BackColor = objColorDialog.Color;
                    btnRowColor.ForeColor = objColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }
        /// <summary>
        /// Same pattern for the Odd Row button.
        /// </summary>
        private void btnAlternateRowColor_Click(object sender, EventArgs e)
        {
            try
            {
                if (objColorDialog.ShowDialog() == DialogResult.OK)
                {
                    btnAlternateRowColor.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                    btnAlternateRowColor.BackColor = objColorDialog.Color;
                    btnAlternateRowColor.ForeColor = objColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }
        /// <summary>
        /// Restores built-in defaults on the controls only; nothing reaches the shared table,
        /// registry or database until Apply. For each button Text is written first and the swatch
        /// is then parsed back from that Text, so the two cannot disagree. It sets no font and
        /// leaves chkSetAsdflt as it is, while Allow Sort and Show Grids are cleared. Reset calls
        /// it, and so does Load when no stored row exists.
        /// </summary>
        private void ResetColorAndFont()
        {
            try
            {
                // Literal integers are Win32 color values in the same form the dialogs produce.
                // Named colors are converted the same way: Color.White gives 255 + 255·256 +
                // 255·65536 = 16777215.
                btnUpBackColor.Text = Convert.ToString(10240);
                btnDownBackColor.Text = Convert.ToString(42);
                btnUpBackColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnUpBackColor.Text));
                btnUpBackColor.ForeColor = btnUpBackColor.BackColor;
                btnDownBackColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnDownBackColor.Text));
                btnDownBackColor.ForeColor = btnDownBackColor.BackColor;
                btnUpForeColor.Text = Convert.ToString(ColorTranslator.ToWin32(Color.White));
                btnDownForeColor.Text = Convert.ToString(ColorTranslator.ToWin32(Color.White));
                btnUpForeColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnUpForeColor.Text));
                btnUpForeColor.ForeColor = btnUpForeColor.BackColor;
                btnDownForeColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnDownForeColor.Text));
                btnDownForeColor.ForeColor = btnDownForeColor.BackColor;
                btnRowColor.Text = Convert.ToString(2368548);
                btnRowColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnRowColor.Text));
                btnRowColor.ForeColor = btnRowColor.BackColor;
                btnAlternateRowColor.Text = Convert.ToString(0);
                btnAlternateRowColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnAlternateRowColor.Text));
                btnAlternateRowColor.ForeColor = btnAlternateRowColor.BackColor;
                btnNormalDownTick.Text = Convert.ToString(ColorTranslator.ToWin32(Color.Red));
                btnNormalDownTick.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnNormalDownTick.Text));
                btnNormalDownTick.ForeColor = btnNormalDownTick.BackColor;
                btnNormalUpTick.Text = Convert.ToString(ColorTranslator.ToWin32(Color.Green));
                btnNormalUpTick.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnNormalUpTick.Text));
                btnNormalUpTick.ForeColor = btnNormalUpTick.BackColor;
                btnUnchanged.Text = Convert.ToString(ColorTranslator.ToWin32(Color.White));
                btnUnchanged.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnUnchanged.Text));
                btnUnchanged.ForeColor = btnUnchanged.BackColor;
                btnForeColor.Text = Convert.ToString(33023);
                btnForeColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnForeColor.Text));
                btnForeColor.ForeColor = btnForeColor.BackColor;
                btnBackground.Text = Convert.ToString(ColorTranslator.ToWin32(Color.Black));
                btnBackground.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnBackground.Text));
                btnBackground.ForeColor = btnBackground.BackColor;
                btnGridColor.Text = Convert.ToString(ColorTranslator.ToWin32(Color.White));
                btnGridColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnGridColor.Text));
                btnGridColor.ForeColor = btnGridColor.BackColor;
                chkAllowSort.Checked = false;
                chkShowGrid.Checked = false;
            }
            catch (Exception ex)
            {
                // An exception part way through leaves the earlier buttons reset and the later
                // ones untouched; it is only logged.
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }
        /// <summary>
        /// Binds the form to the main window's active MDI child and loads its stored settings. The
        /// cast assumes that child is a frmWatchList. A different form type throws
        /// InvalidCastException. With no active child, objWatchList becomes null and the next line
        /// throws. Both are caught and logged, and the buttons keep their designer state.
        /// </summary>
        private void frmVisualSettings_Load(object sender, EventArgs e)
        {
            try
            {
                objWatchList = (frmWatchList)objMainForm.ActiveMdiChild;
                // Passes the shared table and a name filter to the data class; only Rows[0] of the
                // result is read, so if several rows match the first one wins.
                dtVisualSettings = objDataClass.ReturnSelectedDataTable(objMainForm.dtWatchList, " WatchlistName = '" + SqlText(objWatchList.MYFormName) + "'");
                // With no stored row the built-in defaults are shown instead.
                if (dtVisualSettings.Rows.Count > 0)
                {
                    // All Texts are copied first and the swatches are built from them further
                    // down. A DBNull column becomes an empty Text, which Convert.ToInt32 later
                    // rejects.
                    btnUpBackColor.Text = dtVisualSettings.Rows[0]["upBackColor"].ToString();
                    btnDownBackColor.Text = dtVisualSettings.Rows[0]["downBackColor"].ToString();
                    btnUpForeColor.Text = dtVisualSettings.Rows[0]["upForeColor"].ToString();
                    btnDownForeColor.Text = dtVisualSettings.Rows[0]["downForeColor"].ToString();
                    btnRowColor.Text = dtVisualSettings.Rows[0]["RowColor"].ToString();
                    btnAlternateRowColor.Text = dtVisualSettings.Rows[0]["AlternateRowColor"].ToString();
                    btnNormalUpTick.Text = dtVisualSettings.Rows[0]["NormalUpColor"].ToString();
                    btnNormalDownTick.Text = dtVisualSettings.Rows[0]["NormalDownColor"].ToString();
                    btnUnchanged.Text = dtVisualSettings.Rows[0]["UnchangedColor"].ToString();
                    btnForeColor.Text = dtVisualSettings.Rows[0]["ForeColor"].ToString();
                    btnBackground.Text = dtVisualSettings.Rows[0]["Background"].ToString();
                    btnGridColor.Text = dtVisualSettings.Rows[0]["btnGridColor"].ToString();
                    // ShowGrid must hold text Convert.ToBoolean accepts, "True" or "False" in any
                    // case. Anything else, including an empty value, throws to the outer catch
                    // before the swatches below are painted. The Texts are then loaded but the
                    // colors stay at designer defaults.
                    if (Convert.ToBoolean(dtVisualSettings.Rows[0]["ShowGrid"].ToString()))
                        chkShowGrid.Checked = true;
                    else
                        chkShowGrid.Checked = false;
                    try
                    {
                        // AllowSort may hold either a boolean string or a Yes/No word.
                        // Convert.ToBoolean("Yes") throws FormatException, and the fallback then
                        // compares the value to "yes" ignoring case; any other value leaves the
                        // box unchecked.
                        if (Convert.ToBoolean(dtVisualSettings.Rows[0]["AllowSort"].ToString()))
                            chkAllowSort.Checked = true;
                        else
                            chkAllowSort.Checked = false;
                    }
                    catch
                    {
                        if (dtVisualSettings.Rows[0]["AllowSort"].ToString().ToLower() == "yes")
                            chkAllowSort.Checked = true;
                        else
                            chkAllowSort.Checked = false;
                    }
                    // Each swatch is parsed from its Text; a non-integer Text throws here and
                    // stops the remaining buttons from being painted.
                    btnUpBackColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnUpBackColor.Text));
                    btnUpBackColor.ForeColor = btnUpBackColor.BackColor;
                    btnDownBackColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnDownBackColor.Text));
                    btnDownBackColor.ForeColor = btnDownBackColor.BackColor;
                    btnUpForeColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnUpForeColor.Text));
                    btnUpForeColor.ForeColor = btnUpForeColor.BackColor;
                    btnDownForeColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnDownForeColor.Text));
                    btnDownForeColor.ForeColor = btnDownForeColor.BackColor;
                    btnRowColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnRowColor.Text));
                    btnRowColor.ForeColor = btnRowColor.BackColor;
                    btnAlternateRowColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnAlternateRowColor.Text));
                    btnAlternateRowColor.ForeColor = btnAlternateRowColor.BackColor;
                    btnNormalUpTick.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnNormalUpTick.Text));
                    btnNormalUpTick.ForeColor = btnNormalUpTick.BackColor;
                    btnNormalDownTick.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnNormalDownTick.Text));
                    btnNormalDownTick.ForeColor = btnNormalDownTick.BackColor;
                    btnUnchanged.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnUnchanged.Text));
                    btnUnchanged.ForeColor = btnUnchanged.BackColor;
                    btnForeColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnForeColor.Text));
                    btnForeColor.ForeColor = btnForeColor.BackColor;
                    btnBackground.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnBackground.Text));
                    btnBackground.ForeColor = btnBackground.BackColor;
                    btnGridColor.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(btnGridColor.Text));
                    btnGridColor.ForeColor = btnGridColor.BackColor;
                }
                else
                {
                    ResetColorAndFont();
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }
        /// <summary>
        /// Writes the current choices to three stores in order: the shared in-memory row, then the
        /// registry defaults when Set As Default is checked, then the database. Last it calls the
        /// watch list's LayoutSetting. An exception anywhere is logged and skips every later step,
        /// so the stores can end up out of step. The form stays open afterwards.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string sbSQL;
                // Only the first row whose WatchListName equals the list's name is updated,
                // because both AllowSort branches break. If no row matches, the table is left
                // alone but the registry and database writes still happen.
                for (Int32 i = 0; i < objMainForm.dtWatchList.Rows.Count; i++)
                {
                    if (objMainForm.dtWatchList.Rows[i]["WatchListName"].ToString() == objWatchList.MYFormName)
                    {
                        // Each Text is parsed to an int, so a non-numeric Text throws part way
                        // through, after the earlier columns of this row were already changed.
                        objMainForm.dtWatchList.Rows[i]["upBackColor"] = Convert.ToInt32(btnUpBackColor.Text.Trim());
                        objMainForm.dtWatchList.Rows[i]["downBackColor"] = Convert.ToInt32(btnDownBackColor.Text.Trim());
                        objMainForm.dtWatchList.Rows[i]["upForeColor"] = Convert.ToInt32(btnUpForeColor.Text.Trim());
                        objMainForm.dtWatchList.Rows[i]["downForeColor"] = Convert.ToInt32(btnDownForeColor.Text.Trim());
                        objMainForm.dtWatchList.Rows[i]["RowColor"] = Convert.ToInt32(btnRowColor.Text.Trim());
                        objMainForm.dtWatchList.Rows[i]["AlternateRowColor"] = Convert.ToInt32(btnAlternateRowColor.Text.Trim());
                        objMainForm.dtWatchList.Rows[i]["NormalUpColor"] = Convert.ToInt32(btnNormalUpTick.Text.Trim());
                        objMainForm.dtWatchList.Rows[i]["NormalDownColor"] = Convert.ToInt32(btnNormalDownTick.Text.Trim());
                        objMainForm.dtWatchList.Rows[i]["UnchangedColor"] = Convert.ToInt32(btnUnchanged.Text.Trim());
                        objMainForm.dtWatchList.Rows[i]["ForeColor"] = Convert.ToInt32(btnForeColor.Text.Trim());
                        objMainForm.dtWatchList.Rows[i]["Background"] = Convert.ToInt32(btnBackground.Text.Trim());
                        objMainForm.dtWatchList.Rows[i]["btnGridColor"] = Convert.ToInt32(btnGridColor.Text.Trim());
                        // ShowGrid and AllowSort are kept as "True"/"False" strings, the form Load
                        // parses with Convert.ToBoolean.
                        if (chkShowGrid.Checked)
                            objMainForm.dtWatchList.Rows[i]["ShowGrid"] = "True";
                        else
                            objMainForm.dtWatchList.Rows[i]["ShowGrid"] = "False";
                        if (chkAllowSort.Checked)
                        {
                            objMainForm.dtWatchList.Rows[i]["AllowSort"] = "True";
                            break;
                        }
                        else
                        {
                            objMainForm.dtWatchList.Rows[i]["AllowSort"] = "False";
                            break;
                        }
                    }
                }
                // Set Default if Checked
                if (chkSetAsdflt.Checked)
                {
                    // Opens the per-user DefaultSettings key under HKEY_LOCAL_MACHINE for writing,
                    // with Program.UserId as the user subkey. OpenSubKey returns null when the key
                    // is missing, so it is created then.
                    RegistryKey objr = Registry.LocalMachine.OpenSubKey(@"software\MelsaTix\WatchList\Users\" + Program.UserId + @"\DefaultSettings", true);
                    if (objr == null)
                    {
                        objr = Registry.LocalMachine.CreateSubKey(@"software\MelsaTix\WatchList\Users\" + Program.UserId + @"\DefaultSettings");
                    }
                    // Values are stored as strings (the Win32 color digits and "True"/"False"),
                    // not as DWORDs, and the current UI state overwrites whatever defaults were
                    // there.
                    objr.SetValue("upBackColor", btnUpBackColor.Text.Trim());
                    objr.SetValue("downBackColor", btnDownBackColor.Text.Trim());
                    objr.SetValue("upForeColor", btnUpForeColor.Text.Trim());
                    objr.SetValue("downForeColor", btnDownForeColor.Text.Trim());
                    objr.SetValue("RowColor", btnRowColor.Text.Trim());
                    objr.SetValue("AlternateRowColor", btnAlternateRowColor.Text.Trim());
                    objr.SetValue("NormalUpColor", btnNormalUpTick.Text.Trim());
                    objr.SetValue("NormalDownColor", btnNormalDownTick.Text.Trim());
                    objr.SetValue("UnchangedColor", btnUnchanged.Text.Trim());
                    objr.SetValue("ForeColor", btnForeColor.Text.Trim());
                    objr.SetValue("Background", btnBackground.Text.Trim());
                    objr.SetValue("btnGridColor", btnGridColor.Text.Trim());
                    if (chkShowGrid.Checked) objr.SetValue("ShowGrid", "True"); else objr.SetValue("ShowGrid", "False");
                    if (chkAllowSort.Checked) objr.SetValue("AllowSort", "True"); else objr.SetValue("AllowSort", "False");
                }
                //Update Color....
                sbSQL = "DECLARE @WHATCLIST INT=0; SELECT TOP 1 @WHATCLIST=Watchlist FROM WatchList_Master WHERE WatchList_name='" + SqlText(objWatchList.MYFormName) + "' AND USER_ID='" + SqlText(objMainForm.userId) + "' "
                     + @" IF NOT EXISTS(SELECT 1 FROM COLOR_MASTER WHERE WatchList_ID=@WHATCLIST)
                                 BEGIN
                                  INSERT INTO COLOR_MASTER(btnGridColor,Background,upBackColor,downBackColor,upForeColor,downForeColor,RowColor,AlternateRowColor,NormalUpColor,NormalDownColor,UnchangedColor,ForeColor,ShowGrid,AllowSort,WatchList_ID,Create_By) 
                                   VALUES('" + btnGridColor.Text.Trim() + "','" + btnBackground.Text.Trim() + "','" + btnUpBackColor.Text.Trim() + "','" + btnDownBackColor.Text.Trim()
                                 + "','" + btnUpForeColor.Text.Trim() + "','" + btnDownForeColor.Text.Trim() + "','" + btnRowColor.Text.Trim() + "','" + btnAlternateRowColor.Text.Trim()
                                 + "','" + btnNormalUpTick.Text.Trim() + "','" + btnNormalDownTick.Text.Trim()
                                 + "','" + btnUnchanged.Text.Trim() + "','" + btnForeColor.Text.Trim() + "','" + chkShowGrid.Checked.ToString() + "','" + chkAllowSort.Checked.ToString()
                                 + "',@WHATCLIST,'" + SqlText(objMainForm.userId) + "')  END ELSE "

                                 + " UPDATE COLOR_MASTER SET btnGridColor='" + btnGridColor.Text.Trim() + "',Background='" + btnBackground.Text.Trim() + "',upBackColor='" + btnUpBackColor.Text.Trim() + "',downBackColor='" + btnDownBackColor.Text.Trim() + "',upForeColor='" + btnUpForeColor.Text.Trim() + "',"
                                 + " downForeColor='" + btnDownForeColor.Text.Trim() + "',RowColor='" + btnRowColor.Text.Trim() + "',AlternateRowColor='" + btnAlternateRowColor.Text.Trim() + "',NormalUpColor='" + btnNormalUpTick.Text.Trim()
                                 + "',NormalDownColor='" + btnNormalDownTick.Text.Trim() + "',UnchangedColor='" + btnUnchanged.Text.Trim() + "',ForeColor='" + btnForeColor.Text.Trim() + "',ShowGrid='" + chkShowGrid.Checked.ToString()
                                 + "',AllowSort='" + chkAllowSort.Checked.ToString() + "' WHERE WatchList_ID=@WHATCLIST ";
                // The batch first sets @WHATCLIST to the Watchlist ID from WatchList_Master for
                // this list name and objMainForm.userId; if nothing matches it keeps its initial
                // 0. It then inserts a COLOR_MASTER row for that ID when none exists and otherwise
                // updates it, so repeated Apply does not add rows. Colors travel as quoted digit
                // strings, and the two flags as bool.ToString(), "True" or "False".
                objDataClass.ExecuteInsertQuery("", null, sbSQL);
                // Reached only when all earlier writes succeeded; FormClosing calls LayoutSetting
                // again.
                objWatchList.LayoutSetting();
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }

        /// <summary>
        /// Only restores the controls to built-in values; nothing is stored until Apply.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            ResetColorAndFont();
        }
        /// <summary>
        /// Escape closes the form, which runs FormClosing just like the Close button.
        /// </summary>
        private void frmVisualSettings_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape) this.Close();
        }
        /// <summary>
        /// Runs on every close, whether or not Apply was pressed. If Load never set objWatchList,
        /// the NullReferenceException is logged and the close still goes ahead.
        /// </summary>
        private void frmVisualSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                objWatchList.LayoutSetting();
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }
        /// <summary>
        /// Same pick-and-store pattern for the Up Interior button.
        /// </summary>
        private void btnNormalUpTick_Click(object sender, EventArgs e)
        {
            try
            {
                if (objColorDialog.ShowDialog() == DialogResult.OK)
                {
                    btnNormalUpTick.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                    btnNormalUpTick.BackColor = objColorDialog.Color;
                    btnNormalUpTick.ForeColor = objColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }
        /// <summary>
        /// Same pick-and-store pattern for the Down Interior button.
        /// </summary>
        private void btnNormalDownTick_Click(object sender, EventArgs e)
        {
            try
            {
                if (objColorDialog.ShowDialog() == DialogResult.OK)
                {
                    btnNormalDownTick.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                    btnNormalDownTick.BackColor = objColorDialog.Color;
                    btnNormalDownTick.ForeColor = objColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }
        /// <summary>
        /// Same pattern for the button labelled Font in the color group; Apply saves it as
        /// UnchangedColor.
        /// </summary>
        private void btnUnchanged_Click(object sender, EventArgs e)
        {
            try
            {
                if (objColorDialog.ShowDialog() == DialogResult.OK)
                {
                    btnUnchanged.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                    btnUnchanged.BackColor = objColorDialog.Color;
                    btnUnchanged.ForeColor = objColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }
        /// <summary>
        /// Same pattern for the button labelled Exchange; Apply saves it as ForeColor.
        /// </summary>
        private void btnForeColor_Click(object sender, EventArgs e)
        {
            try
            {
                if (objColorDialog.ShowDialog() == DialogResult.OK)
                {
                    btnForeColor.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                    btnForeColor.BackColor = objColorDialog.Color;
                    btnForeColor.ForeColor = objColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }

        /// <summary>
        /// Closes without storing anything; FormClosing still runs.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Same pattern for the hidden Background button; its value is still reset, loaded and
        /// saved.
        /// </summary>
        private void btnBackground_Click(object sender, EventArgs e)
        {
            try
            {
                if (objColorDialog.ShowDialog() == DialogResult.OK)
                {
                    btnBackground.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                    btnBackground.BackColor = objColorDialog.Color;
                    btnBackground.ForeColor = objColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }

        /// <summary>
        /// Same pattern for the Grid Color button, saved in the btnGridColor column.
        /// </summary>
        private void btnGridColor_Click(object sender, EventArgs e)
        {
            try
            {
                if (objColorDialog.ShowDialog() == DialogResult.OK)
                {
                    btnGridColor.Text = Convert.ToString(ColorTranslator.ToWin32(objColorDialog.Color));
                    btnGridColor.BackColor = objColorDialog.Color;
                    btnGridColor.ForeColor = objColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "VisualSetting");
            }
        }

        /// <summary>
        /// Lets the user pick the grid font for this watch list and saves it at once, without
        /// waiting for Apply, to the shared table row and to font_master. Cancelling the font
        /// dialog changes nothing. A failure is logged under "btnFont_Click" instead of
        /// "VisualSetting".
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            try
            {
                
                // The font dialog opens once, for the list this dialog was opened for, and
                // starts from that list's grid font.
                foreach (Form frm in objMainForm.MdiChildren)
                {
                    // The loop only confirms that objWatchList is still an open MDI child; if it
                    // has been closed, no dialog appears.
                    if (frm == objWatchList)
                    {
                                FontDialog objFont = new FontDialog();
                                objFont.Font = objWatchList.gridWatchList.Font;
                                if (objFont.ShowDialog() == DialogResult.OK)
                                {
                                    for (Int32 i = 0; i < objMainForm.dtWatchList.Rows.Count; i++)
                                    {
                                        if (objMainForm.dtWatchList.Rows[i]["WatchListName"].ToString() == objWatchList.MYFormName)
                                        {
                                            // The table gets the font name, bold as "Yes"/"No" and
                                            // size as a whole-number string, while the database
                                            // below gets bold as "True"/"False".
                                            objMainForm.dtWatchList.Rows[i]["FontName"] = objFont.Font.Name;
                                            if (objFont.Font.Bold)
                                                objMainForm.dtWatchList.Rows[i]["FontBold"] = "Yes";
                                            else
                                                objMainForm.dtWatchList.Rows[i]["FontBold"] = "No";
                                            // The point size is truncated, not rounded: 11.25
                                            // converts to 11.25m, the Int32 cast gives 11, stored
                                            // as "11"; 9.75 likewise becomes 9.
                                            objMainForm.dtWatchList.Rows[i]["FontSize"] = Convert.ToString((Int32)Convert.ToDecimal(objFont.Font.Size));
                                            //Update Font
                                            string sbSQL = "DECLARE @WHATCLIST INT=0; SELECT TOP 1 @WHATCLIST=Watchlist FROM WatchList_Master WHERE WatchList_name='" + SqlText(objMainForm.dtWatchList.Rows[i]["WatchListName"].ToString()) + "' AND USER_ID='" + SqlText(Program.UserId) + "' "
                                                    + @" IF NOT EXISTS(SELECT 1 FROM font_master WHERE WatchList_ID=@WHATCLIST)
                                                BEGIN
                                                INSERT INTO font_master(FontBold,FontSize,FontName,WatchList_ID,Create_By) 
                                                VALUES('" + objFont.Font.Bold.ToString() + "','" + Convert.ToString((Int32)Convert.ToDecimal(objFont.Font.Size))
                                                    + "','" + SqlText(objFont.Font.Name) + "',@WHATCLIST,'" + SqlText(Program.UserId) + "')  END ELSE "

                                                    + " UPDATE font_master SET FontBold='" + objFont.Font.Bold.ToString() + "',FontSize='" + Convert.ToString((Int32)Convert.ToDecimal(objFont.Font.Size))
                                                    + "',FontName='" + SqlText(objFont.Font.Name) + "' WHERE WatchList_ID=@WHATCLIST ";
                                            // Same insert-or-update batch as Apply, against
                                            // font_master, but here the user filter and Create_By
                                            // use Program.UserId where Apply uses
                                            // objMainForm.userId. LayoutSetting is not called
                                            // here; closing this form calls it.
                                            objDataClass.ExecuteInsertQuery("", null, sbSQL);
                                            // Stops after the first matching row, the same rule
                                            // Apply follows.
                                            break;
                                        }
                                    }
                                }
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString(), "btnFont_Click");
            }
        }
    }
}
