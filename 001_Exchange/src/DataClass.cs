/*
 * Gathers shared helpers for the Windows Forms screens: blank-field checks that show message
 * boxes, reshaping of strings and dates, decimal parsing, label styling and filtering of tables.
 * Data comes from two places: GetData reads local DBF tables through ODBC, and the Execute*
 * methods query the SQL Server whose address ConnectionString reads from the registry. Each
 * Execute* method runs a stored procedure or inline text and repeats itself after a random pause
 * when chosen as a deadlock victim. They all share the static sqlExecuteTiming timeout, and when a
 * parameter array is passed they return the '@result' parameter instead of the raw count or
 * scalar. Instances hold no resources, so Dispose only sets a flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Exchange
{
    public class DataClass : IDisposable
    {
        /// <summary>
        /// Only Dispose(bool) reads or sets this flag.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Static, so one value is shared by every instance in the process; it starts empty.
        /// </summary>
        public static string userName = "";

        /// <summary>
        /// Applied to every SqlCommand as CommandTimeout, which counts seconds, so 500 allows a
        /// little over eight minutes; being static, changing it affects every later call from any
        /// instance.
        /// </summary>
        public static int sqlExecuteTiming = 500;

        public DataClass()
        {
        }

        /// <summary>
        /// Returns false and shows a message when the control is blank, using its Tag as the field
        /// label. The type test is exact, so a subclass of MyTextBox, or any control of another
        /// type, is reported as filled.
        /// </summary>
        public bool CheckEmpty(object ctrl, bool focus)
        {
            if (ctrl.GetType() == typeof(MyTextBox))
            {
                // Trim makes a text box that holds only spaces count as blank.
                if (((MyTextBox)ctrl).Text.Trim() == "")
                {
                    DisplayMessage(((MyTextBox)ctrl).Tag?.ToString() + " can't be left blank");
                    // When focus is false the message still shows, but the cursor stays where it
                    // is.
                    if (focus)
                    {
                        ((MyTextBox)ctrl).Focus();
                    }
                    return false;
                }
            }
            else if (ctrl.GetType() == typeof(MyComboBox))
            {
                // Only index 0 counts as blank, so combo boxes are expected to keep a placeholder
                // entry first; an index of -1 (nothing selected) passes.
                if (((MyComboBox)ctrl).SelectedIndex == 0)
                {
                    DisplayMessage(((MyComboBox)ctrl).Tag?.ToString() + " can't be left blank");
                    if (focus)
                    {
                        ((MyComboBox)ctrl).Focus();
                    }
                    return false;
                }
            }
            else if (ctrl.GetType() == typeof(MyNewDateTimePicker) && ((MyNewDateTimePicker)ctrl).Value == "")
            {
                // This picker's Value is a string, and an unset date is represented by the empty
                // string.
                DisplayMessage(((MyNewDateTimePicker)ctrl).Tag?.ToString() + " can't be left blank");
                if (focus)
                {
                    ((MyNewDateTimePicker)ctrl).Focus();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Swaps the first two slash-separated parts, so 'aa/bb/cccc' becomes 'bb/aa/cccc'. A
        /// string of only slashes and spaces, such as an empty masked date '  /  /', returns empty.
        /// Any other input with fewer than three parts throws IndexOutOfRangeException.
        /// </summary>
        public string DateToMDY(string dt)
        {
            string[] strArray = dt.Split(new char[] {'/'});
            if (dt.Replace('/', ' ').Trim() == "")
            {
                return "";
            }
            return strArray[1] + "/" + strArray[0] + "/" + strArray[2];
        }

        /// <summary>
        /// The third argument is a length, not an end index, and it is clamped. ('abcdef', 2, 10)
        /// returns 'cdef' because 2+10 passes the end, and ('abc', 5, 1) returns empty instead of
        /// throwing; a negative start still throws.
        /// </summary>
        public string SubString(string str, int nStartPos, int nEndPos)
        {
            if (nStartPos > str.Length - 1)
            {
                return "";
            }
            if (nStartPos + nEndPos > str.Length)
            {
                return str.Substring(nStartPos);
            }
            return str.Substring(nStartPos, nEndPos);
        }

        /// <summary>
        /// Builds M/D/YYYY without zero padding, so day 3 of month 7 gives '7/3/' followed by the
        /// year.
        /// </summary>
        public string ReturnDateMDY(DateTimePicker dt)
        {
            return dt.Value.Month.ToString() + "/" + dt.Value.Day.ToString() + "/" + dt.Value.Year.ToString();
        }

        /// <summary>
        /// When wired to a KeyPress handler, turns a carriage return into a simulated Tab, so Enter
        /// moves to the next control in tab order.
        /// </summary>
        public void FormEnterKeyDown(Form frm, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Removes every space character, not only repeated ones; tabs and newlines stay, and null
        /// input throws on the Length check.
        /// </summary>
        public string CondenseWhiteSpace(string sText)
        {
            if (sText.Length == 0)
            {
                return sText;
            }
            sText = sText.Replace(" ", "");
            return sText;
        }

        public bool IsDecimal(string Value)
        {
            // Parses with the current culture's number rules, so thousands separators and a
            // leading sign are accepted here.
            if (decimal.TryParse(Value, out decimal d))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike IsDecimal, this first rejects any character other than digits, '.' and '-', so
        /// '1,234', '+5' and '1e3' all give 0. Input that passes the filter but is still malformed,
        /// such as '1-2', gives 0 instead of throwing, and so does empty input.
        /// </summary>
        public decimal StringToDecimal(string Value)
        {
            Value = Value.Trim();
            foreach (char chr in Value)
            {
                if ((chr < '0' || chr > '9') && chr != '.' && chr != '-')
                {
                    return decimal.Zero;
                }
            }
            return decimal.TryParse(Value, out decimal d) ? d : decimal.Zero;
        }

        /// <summary>
        /// Counts the characters after the first '.', trailing zeros included: '12.500' gives 3 and
        /// '12' gives 0.
        /// </summary>
        public int DecimalPlaces(string Value)
        {
            Value = Value.Trim();
            if (!Value.Contains("."))
            {
                return 0;
            }
            return Value.Substring(Value.IndexOf(".") + 1).Length;
        }

        /// <summary>
        /// Uses the same character filter as StringToDecimal, but drops trailing zeros in the
        /// fraction before parsing, because decimal keeps the scale it was parsed with. '5.000'
        /// becomes 5, and the sign is kept, so '-3.50' gives -3.5.
        /// </summary>
        public decimal AbsoluteDecimal(string Value)
        {
            Value = Value.Trim();
            foreach (char chr in Value)
            {
                if ((chr < '0' || chr > '9') && (chr != '.' && chr != '-'))
                {
                    return decimal.Zero;
                }
            }
            if (!Value.Contains("."))
            {
                return decimal.TryParse(Value, out decimal d) ? d : decimal.Zero;
            }
            string trimmedFraction = "";
            string fraction = Value.Substring(Value.IndexOf(".") + 1);
            // Walks the fraction from right to left, skipping zeros until the first non-zero
            // digit; after that every digit, zeros included, is prepended. For '12.3400' the
            // fraction '3400' gives: i=4 and i=3 skipped, i=2 adds '4', i=1 makes '34', so the
            // result is 12.34 at scale 2.
            for (int i = fraction.Length; i > 0; i--)
            {
                if (trimmedFraction != "" || !(fraction.Substring(i - 1, 1) == "0"))
                {
                    trimmedFraction = fraction.Substring(i - 1, 1) + trimmedFraction;
                }
            }
            // When the fraction was all zeros, the point is dropped as well and only the integer
            // part is parsed.
            Value = !(trimmedFraction != "") ? Value.Substring(0, Value.IndexOf(".")) : Value.Substring(0, Value.IndexOf(".") + 1) + trimmedFraction;
            return decimal.TryParse(Value, out decimal result) ? result : decimal.Zero;
        }

        /// <summary>
        /// Runs a query against the DBF tables in the Data folder under the current working
        /// directory, so the result depends on where the process was started. Errors show a message
        /// box and return an empty table instead of throwing.
        /// </summary>
        public DataTable GetData(string sqlString)
        {
            OdbcConnection odbcConnection = new OdbcConnection();
            // Exclusive=No opens the tables in shared mode, so other processes can use them at the
            // same time.
            odbcConnection.ConnectionString = "Driver={Microsoft Visual FoxPro Driver};SourceType=DBF;SourceDB=" + Directory.GetCurrentDirectory() +
                                              "\\Data;Exclusive=No; Collate=Machine;NULL=NO;DELETED=NO;BACKGROUNDFETCH=NO;";
            odbcConnection.Open();
            OdbcCommand odbcCommand = new OdbcCommand(sqlString, odbcConnection);
            OdbcDataAdapter odbcDataAdapter = new OdbcDataAdapter(odbcCommand);
            // Closing before Fill does no harm: the adapter opens a closed connection itself and
            // closes it again afterwards, so the connection is not held open between calls.
            odbcConnection.Close();
            DataTable resultData = new DataTable();
            try
            {
                odbcDataAdapter.Fill(resultData);
            }
            catch (Exception ex)
            {
                DisplayMessage("Application Error: " + ex);
            }
            finally
            {
                odbcDataAdapter.Dispose();
                odbcCommand.Dispose();
            }
            return resultData;
        }

        /// <summary>
        /// Changes the label in place to a new bold Verdana font at its current size, in royal
        /// blue; FontRegular sets regular maroon, so the two switch the emphasis on and off.
        /// </summary>
        public void FontBold(Label lbl)
        {
            lbl.ForeColor = Color.RoyalBlue;
            lbl.Font = new Font("Verdana", lbl.Font.Size, FontStyle.Bold, GraphicsUnit.Point, 0);
        }

        public void FontRegular(Label lbl)
        {
            lbl.ForeColor = Color.Maroon;
            lbl.Font = new Font("Verdana", lbl.Font.Size, FontStyle.Regular, GraphicsUnit.Point, 0);
        }

        /// <summary>
        /// Pads the number with zeros on the left up to the given width: (42, 5) gives '00042'.
        /// When the digits already fill or exceed the width, the number comes back unchanged.
        /// </summary>
        public string CharSlNo(int value, int length)
        {
            string val = value.ToString();
            for (int i = val.Length; i < length; i++)
            {
                val = "0" + val;
            }
            return val;
        }

        /// <summary>
        /// field is a DataView sort expression such as 'Name DESC' or 'A, B'. The result is a new
        /// table, and the row order of the input is left as it was.
        /// </summary>
        public DataTable SortDataTable(DataTable dt, string field)
        {
            DataView dv = new DataView(dt)
            {
                Sort = field
            };
            return dv.ToTable();
        }

        /// <summary>
        /// Uses DateTime.Parse with the current culture, so whether day-first strings parse depends
        /// on the machine's settings; null or unparsable input gives false.
        /// </summary>
        public bool IsDate(string sDate)
        {
            bool dateValid = true;
            try
            {
                DateTime.Parse(sDate);
            }
            catch
            {
                dateValid = false;
            }
            return dateValid;
        }

        /// <summary>
        /// A new TopMost form is passed as owner so the box appears above other windows, titled
        /// with Program.SoftwareName.
        /// </summary>
        public void DisplayMessage(string msg)
        {
            MessageBox.Show(new Form
            {
                TopMost = true
            }, msg, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Copy followed by Rows.Clear keeps the full schema with no rows. ImportRow then adds the
        /// rows that match the filter expression, keeping their values and row state. The source
        /// table is not modified.
        /// </summary>
        public DataTable ReturnSelectedDataTable(DataTable dtSubRecords, string condition)
        {
            DataTable ds = dtSubRecords.Copy();
            ds.Rows.Clear();
            foreach (DataRow dr in dtSubRecords.Select(condition))
            {
                ds.ImportRow(dr);
            }
            return ds;
        }

        /// <summary>
        /// Same day/month swap as DateToMDY, but only a truly empty string returns early; a masked
        /// blank such as ' / / ' has its parts swapped.
        /// </summary>
        public string ConvertMdy(string dmy)
        {
            if (dmy == "")
            {
                return dmy;
            }
            string[] dt = dmy.Split(new char[] {'/'});
            return dt[1] + "/" + dt[0] + "/" + dt[2];
        }

        /// <summary>
        /// One method scrambles text in both directions: the text is reversed and each char c
        /// becomes (char)(155 - c), which applied twice gives c back. Encoding 'ab': reversed it is
        /// 'ba', then 98 becomes 57 and 97 becomes 58, giving '9:'; a random char is then added at
        /// each end. Decoding strips those two end chars, then reverses and maps again.
        /// </summary>
        public string EncryptString(string strString, bool decrypt)
        {
            if (strString.Length == 0)
            {
                return strString;
            }
            if (decrypt)
            {
                // Drops the two random padding chars that encoding added.
                strString = strString.Substring(1, (strString.Length - 2));
            }
            string text = ReverseString(strString);
            string text2 = "";
            foreach (char c in text)
            {
                text2 += (char) (155 - c);
            }
            if (decrypt)
            {
                return text2;
            }
            // Each padding char comes from the last two digits of a random number, so its code is
            // 0 to 99. Decoding ignores them, so the same text encodes differently on each call.
            Random random = new Random();
            string text3 = random.Next().ToString();
            string text4 = random.Next().ToString();
            text3 = text3.Substring(text3.Length - 2);
            text4 = text4.Substring(text4.Length - 2);
            string fEncrypt = ((char) Convert.ToInt32(text3)).ToString() + text2 + ((char) Convert.ToInt32(text4));
            return fEncrypt;
        }

        /// <summary>
        /// Reverses by UTF-16 code unit: 'abc' becomes 'cba'.
        /// </summary>
        public string ReverseString(string strString)
        {
            int fLength = strString.Length;
            char[] fChars = new char[fLength];
            for (int i = 0; i < fLength; i++)
            {
                fChars[i] = strString[fLength - 1 - i];
            }
            return new string(fChars);
        }

        /// <summary>
        /// Counts processes with the same name as this one, itself included, so a count above one
        /// means another copy is running; a different program with the same executable name also
        /// counts.
        /// </summary>
        public bool getPrevInstance()
        {
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                return true;
            }
            return false;
        }

        public string ExecuteDeleteQuery(
            string procedureName, SqlParameter[] sqlParameter, string InLineQuery)
        {
            string result = string.Empty;
            Random rnd = new Random();
            try
            {
                // A fresh connection for each call, closed by using even when an exception leaves
                // the block.
                using (SqlConnection db = new SqlConnection(ConnectionString()))
                {
                    using (SqlCommand cmd = new SqlCommand("", db))
                    {
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            if (string.IsNullOrEmpty(InLineQuery))
                            {
                                cmd.CommandText = procedureName;
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddRange(sqlParameter);
                            }
                            else
                            {
                                cmd.CommandText = InLineQuery;
                                cmd.CommandType = CommandType.Text;
                            }
                            cmd.CommandTimeout = sqlExecuteTiming;
                            db.Open();
                            da.DeleteCommand = cmd;
                            // ExecuteNonQuery returns the affected-row count, and that count is
                            // the result when no parameters are passed.
                            result = cmd.ExecuteNonQuery().ToString();
                            if (sqlParameter != null)
                            {
                                result = cmd.Parameters["@result"].Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                // Error 1205 marks this session as a deadlock victim: after a random wait of 1 to
                // 5 seconds the whole call is repeated recursively, with no limit on attempts.
                // Other SQL errors become 'Database Error' exceptions; these are thrown from a
                // catch block, so the catch(Exception) below does not wrap them again.
                if (sqlEx.Number == 1205)
                {
                    Thread.Sleep(rnd.Next(1000, 5000));
                    return ExecuteDeleteQuery(procedureName, sqlParameter, InLineQuery);
                }
                else
                {
                    throw new Exception("Database Error: " + sqlEx.Message, sqlEx);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Application Error: " + ex.Message, ex);
            }
            return result;
        }

        public string ExecuteInsertQuery(
            string procedureName, SqlParameter[] sqlParameter, string InLineQuery)
        {
            string result = string.Empty;
            Random rnd = new Random();
            try
            {
                using (SqlConnection db = new SqlConnection(ConnectionString()))
                {
                    using (SqlCommand cmd = new SqlCommand("", db))
                    {
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            if (string.IsNullOrEmpty(InLineQuery))
                            {
                                cmd.CommandText = procedureName;
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddRange(sqlParameter);
                            }
                            else
                            {
                                cmd.CommandText = InLineQuery;
                                cmd.CommandType = CommandType.Text;
                            }
                            cmd.CommandTimeout = sqlExecuteTiming;
                            db.Open();
                            da.InsertCommand = cmd;
                            result = cmd.ExecuteNonQuery().ToString();
                            if (sqlParameter != null)
                            {
                                result = cmd.Parameters["@result"].Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                if (sqlEx.Number == 1205)
                {
                    Thread.Sleep(rnd.Next(1000, 5000));
                    return ExecuteInsertQuery(procedureName, sqlParameter, InLineQuery);
                }
                else
                {
                    throw new Exception("Database Error: " + sqlEx.Message, sqlEx);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Application Error: " + ex.Message, ex);
            }
            return result;
        }

        /// <summary>
        /// Same flow as ExecuteDeleteQuery, with the command set as the adapter's update command
        /// before the connection opens.
        /// </summary>
        public string ExecuteUpdateQuery(
            string procedureName, SqlParameter[] sqlParameter, string InLineQuery)
        {
            string result = string.Empty;
            Random rnd = new Random();
            try
            {
                using (SqlConnection db = new SqlConnection(ConnectionString()))
                {
                    using (SqlCommand cmd = new SqlCommand("", db))
                    {
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            if (string.IsNullOrEmpty(InLineQuery))
                            {
                                cmd.CommandText = procedureName;
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddRange(sqlParameter);
                            }
                            else
                            {
                                cmd.CommandText = InLineQuery;
                                cmd.CommandType = CommandType.Text;
                            }
                            cmd.CommandTimeout = sqlExecuteTiming;
                            da.UpdateCommand = cmd;
                            db.Open();
                            result = cmd.ExecuteNonQuery().ToString();
                            if (sqlParameter != null)
                            {
                                result = cmd.Parameters["@result"].Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                if (sqlEx.Number == 1205)
                {
                    Thread.Sleep(rnd.Next(1000, 5000));
                    return ExecuteUpdateQuery(procedureName, sqlParameter, InLineQuery);
                }
                else
                {
                    throw new Exception("Database Error: " + sqlEx.Message, sqlEx);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Application Error: " + ex.Message, ex);
            }
            return result;
        }

        public void ExecuteSelectQueryWithIntValue(
            string procedureName, SqlParameter[] sqlParameter, string InLineQuery, out int datastring)
        {
            Random rnd = new Random();
            // Set before the try because an out parameter must be assigned on every path,
            // including the deadlock retry.
            datastring = 0;
            try
            {
                using (SqlConnection db = new SqlConnection(ConnectionString()))
                {
                    using (SqlCommand cmd = new SqlCommand("", db))
                    {
                        if (string.IsNullOrEmpty(InLineQuery))
                        {
                            cmd.CommandText = procedureName;
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddRange(sqlParameter);
                        }
                        else
                        {
                            cmd.CommandText = InLineQuery;
                            cmd.CommandType = CommandType.Text;
                        }
                        cmd.CommandTimeout = sqlExecuteTiming;
                        db.Open();
                        datastring = cmd.ExecuteScalar() is object value && value != DBNull.Value ? Convert.ToInt32(value) : 0;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                if (sqlEx.Number == 1205)
                {
                    Thread.Sleep(rnd.Next(1000, 5000));
                    // The retry writes straight into the caller's out variable, replacing the 0
                    // set above.
                    ExecuteSelectQueryWithIntValue(procedureName, sqlParameter, InLineQuery, out datastring);
                }
                else
                {
                    throw new Exception("Database Error: " + sqlEx.Message, sqlEx);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Application Error: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Fills a new DataTable with the first result set. The connection is not opened here,
        /// because Fill opens and closes it itself.
        /// </summary>
        public void ExecuteSelectQueryWithDataTable(
            string procedureName, SqlParameter[] sqlParameter, string InLineQuery, out DataTable dataTable)
        {
            // A fresh table is assigned before the try; on a deadlock retry the recursive call
            // replaces it through the same out variable.
            dataTable = new DataTable();
            Random rnd = new Random();
            try
            {
                using (SqlConnection db = new SqlConnection(ConnectionString()))
                {
                    using (SqlCommand cmd = new SqlCommand("", db))
                    {
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            if (string.IsNullOrEmpty(InLineQuery))
                            {
                                cmd.CommandText = procedureName;
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddRange(sqlParameter);
                            }
                            else
                            {
                                cmd.CommandText = InLineQuery;
                                cmd.CommandType = CommandType.Text;
                            }
                            cmd.CommandTimeout = sqlExecuteTiming;
                            da.SelectCommand = cmd;
                            da.Fill(dataTable);
                        }
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                if (sqlEx.Number == 1205)
                {
                    Thread.Sleep(rnd.Next(1000, 5000));
                    ExecuteSelectQueryWithDataTable(procedureName, sqlParameter, InLineQuery, out dataTable);
                }
                else
                {
                    throw new Exception("Database Error: " + sqlEx.Message, sqlEx);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Application Error: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as ExecuteSelectQueryWithDataTable, but fills a DataSet, so a procedure that
        /// returns several result sets yields one table per set, named Table, Table1 and so on.
        /// </summary>
        public void ExecuteSelectQueryWithDataSet(
            string procedureName, SqlParameter[] sqlParameter, string InLineQuery, out DataSet dataSet)
        {
            dataSet = new DataSet();
            Random rnd = new Random();
            try
            {
                using (SqlConnection db = new SqlConnection(ConnectionString()))
                {
                    using (SqlCommand cmd = new SqlCommand("", db))
                    {
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            if (string.IsNullOrEmpty(InLineQuery))
                            {
                                cmd.CommandText = procedureName;
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddRange(sqlParameter);
                            }
                            else
                            {
                                cmd.CommandText = InLineQuery;
                                cmd.CommandType = CommandType.Text;
                            }
                            cmd.CommandTimeout = sqlExecuteTiming;
                            da.SelectCommand = cmd;
                            da.Fill(dataSet);
                        }
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                if (sqlEx.Number == 1205)
                {
                    Thread.Sleep(rnd.Next(1000, 5000));
                    ExecuteSelectQueryWithDataSet(procedureName, sqlParameter, InLineQuery, out dataSet);
                }
                else
                {
                    throw new Exception("Database Error: " + sqlEx.Message, sqlEx);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Application Error: " + ex.Message, ex);
            }
        }

        public string ExecuteScalarQuery(
            string procedureName, SqlParameter[] sqlParameter, string InLineQuery)
        {
            string result = string.Empty;
            Random rnd = new Random();
            try
            {
                using (SqlConnection db = new SqlConnection(ConnectionString()))
                {
                    using (SqlCommand cmd = new SqlCommand("", db))
                    {
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            if (string.IsNullOrEmpty(InLineQuery))
                            {
                                cmd.CommandText = procedureName;
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddRange(sqlParameter);
                            }
                            else
                            {
                                cmd.CommandText = InLineQuery;
                                cmd.CommandType = CommandType.Text;
                            }
                            cmd.CommandTimeout = sqlExecuteTiming;
                            da.SelectCommand = cmd;
                            db.Open();
                            object err = cmd.ExecuteScalar();
                            if (err == null)
                            {
                                result = "";
                            }
                            else
                            {
                                result = err.ToString();
                            }
                            if (sqlParameter != null)
                            {
                                result = cmd.Parameters["@result"].Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                if (sqlEx.Number == 1205)
                {
                    Thread.Sleep(rnd.Next(1000, 5000));
                    return ExecuteScalarQuery(procedureName, sqlParameter, InLineQuery);
                }
                else
                {
                    throw new Exception("Database Error: " + sqlEx.Message, sqlEx);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Application Error: " + ex.Message, ex);
            }
            return result;
        }

        /// <summary>
        /// Builds the SQL Server connection string from the 'ipAddress' value under a settings key
        /// in HKEY_LOCAL_MACHINE. If the key is missing, key is null, the exception is caught and
        /// the method returns empty; a missing value gives an empty server name. In both cases the
        /// failure only shows later, when the connection is opened.
        /// </summary>
        public string ConnectionString()
        {
            string ConnStr = "";
            try
            {
                Microsoft.Win32.RegistryKey key =
                    Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\MelsaTix\settings");
                string IPAddress = key.GetValue("ipAddress") == null ? "" : key.GetValue("ipAddress").ToString();
                ConnStr = "server=" + IPAddress + ";Initial Catalog=ETradeServer; User ID=<db-user>;Password=<db-password>";
            }
            catch (Exception)
            {
                ConnStr = "";
            }
            return ConnStr;
        }

        /// <summary>
        /// Builds a string table with one column per name in CommaSeperateRow and one row per item
        /// in CommaSeperateCol, writing each item into the 'symbol' column. ColumnName returns the
        /// raw names, but the column names in dt have spaces and dots removed, so 'Last Price.'
        /// becomes 'LastPrice' in dt.
        /// </summary>
        public void GenerateDatatable(string CommaSeperateCol, string CommaSeperateRow, out string[] ColumnName,
            out DataTable dt)
        {
            DataTable dtable = new DataTable();
            // Makes 'Exchange' the first column: 'Symbol,Exchange,Open' becomes
            // 'Exchange,Symbol,Open', and a list without it gains it at the front.
            CommaSeperateRow = "Exchange," + CommaSeperateRow.Replace("Exchange,", "");
            string[] Stocks = CommaSeperateCol.Split(',');
            string[] Columns = CommaSeperateRow.Split(',');
            try
            {
                foreach (var item in Columns)
                {
                    dtable.Columns.Add(new DataColumn(item.Replace(" ", "").Replace(".", ""), typeof(string)));
                }
                foreach (var item in Stocks)
                {
                    DataRow _row = dtable.NewRow();
                    // Needs a column named 'symbol', matched without regard to case when
                    // unambiguous. If it is absent, or two names collide after stripping, the
                    // exception is swallowed and dt keeps whatever was built before the failure.
                    _row["symbol"] = item;
                    dtable.Rows.Add(_row);
                }
            }
            catch (Exception)
            {
            }
            dt = dtable;
            ColumnName = Columns;
        }

        /// <summary>
        /// Appends a line to log\&lt;prefix&gt;_&lt;ddMMyyyy&gt;.txt under the current directory,
        /// one file per prefix per day, stamped with a 12-hour hh:mm:ss time. A fixed substring is
        /// removed from the text first, and every exception is swallowed, so logging never
        /// interrupts the caller.
        /// </summary>
        public void GenerateLog(string Logtxt, string fileprefix)
        {
            try
            {
                Logtxt = DateTime.Now.ToString("hh:mm:ss ") + Logtxt.Replace("MelsaTix", "");
                if (!Directory.Exists("log"))
                {
                    Directory.CreateDirectory("log");
                }
                File.AppendAllText("log//" + fileprefix + "_" + DateTime.Now.ToString("ddMMyyyy") + ".txt",
                    Logtxt + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Dispose pattern with nothing to release: the first call sets disposedValue and later
        /// calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Returns the address of the first Ethernet interface that is up, as uppercase hex digits
        /// without separators, and stops there; wireless and other interface types are skipped. No
        /// match, or any exception, gives an empty string.
        /// </summary>
        public static string GetMACAddress()
        {
            try
            {
                string macAddresses = "";
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet &&
                        nic.OperationalStatus == OperationalStatus.Up)
                    {
                        macAddresses += nic.GetPhysicalAddress().ToString();
                        break;
                    }
                }

                return macAddresses;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
