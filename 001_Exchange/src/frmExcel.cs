/*
 * Shows a ReoGrid spreadsheet whose cells are bound to live stock fields pushed over SignalR.
 * Clicking a cell while Program.ExcelColumnName and Program.ExcelCellValue are set adds a mapping
 * to the shared Program.UpdateExcelModel_List. On load, the form subscribes to "GroupStockAlert".
 * Each message updates the main form's dtOnlineData and is marshalled to UpdateData_2, which
 * writes the value into every mapped cell whose gridKey matches. Pressing Delete removes a
 * mapping, and closing the window clears all mappings whether or not the user saves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using unvell.ReoGrid.Events;
using unvell.ReoGrid;
using System.Xml;
using System.Text;
using Microsoft.AspNet.SignalR.Client;

namespace Exchange
{
    public class frmExcel : MyForm
    {
        #region Initialize

        /// <summary>
        /// Must be assigned before the form loads: Load subscribes only when it is non-null, and
        /// every catch block logs through it.
        /// </summary>
        public MainForm objMainForm;
        public frmSelectExcel objSelectExcel;
        public Worksheet sheet;

        ~frmExcel()
        {
            GC.SuppressFinalize(this);
        }

        public frmExcel()
        {
            InitializeComponent();


            // Attaches only to the worksheet that is current at construction, so edits on sheets
            // added later through the tab's new button are not recorded.
            GridExcel.CurrentWorksheet.AfterCellEdit += new EventHandler<CellAfterEditEventArgs>(Worksheet_AfterCellEdit);
        }

        private void Worksheet_AfterCellEdit(object sender, CellAfterEditEventArgs e)
        {
            // Any new value containing "=" anywhere is recorded, not only values that start with
            // it; entries are only ever added to FormulaData_List.
            if (Convert.ToString(e.NewData).Contains("="))
            {
                FormulaData objFormulaData = new FormulaData();
                objFormulaData.reoColumn = Convert.ToString(e.Cell.Column);
                objFormulaData.reoRow = Convert.ToString(e.Cell.Row);
                objFormulaData.reoValue = Convert.ToString(e.NewData);
                FormulaData_List.Add(objFormulaData);
            }
        }

        private void frmExcel_Load(object sender, EventArgs e)
        {
            try
            {
                if (objMainForm != null)
                {
                    // Payload is symbol id, header row number and value, split by the main form's
                    // delimiter; it is read into the local relay's layout (part 1 the symbol id,
                    // part 2 the column name, part 3 the value), the row number mapped to its header.
                    // The handler goes with the window, so a closed one stops no later handler.
                    IDisposable subscription = objMainForm._hub.On("GroupStockAlert", x =>
                    {
                        string[] splitResult;
                        // RemoveEmptyEntries drops empty fields, so an empty part shifts the ones
                        // after it; fewer than three parts throws here, outside the try in Load,
                        // which only guards the subscription itself.
                        splitResult = x.Split(new[] { objMainForm.Delimeter }, StringSplitOptions.RemoveEmptyEntries);
                        // Example: with delimiter "|", payload "ABC|3|101.5" and a header row
                        // RowNo 3 whose Header is "LTP", this becomes {"t","ABC","LTP","101.5"};
                        // indexing [0] throws if no header row matches.
                        splitResult = new[] { "t", splitResult[0], objMainForm.dtAllHeaders.Select("RowNo='" + splitResult[1] + "'")[0]["Header"].ToString(), splitResult[2] };
                        DataRow[] rowToCreate;
                        // Doubling single quotes escapes them inside the DataTable filter
                        // expression; the first matching row is used.
                        rowToCreate = objMainForm.dtOnlineData.Select("SymbolId='" + splitResult[1].Replace("'", "''") + "'");
                        int rowindex;
                        rowindex = objMainForm.dtOnlineData.Rows.IndexOf(rowToCreate[0]);
                        // The header text must name an existing column of dtOnlineData.
                        objMainForm.dtOnlineData.Rows[rowindex][splitResult[2]] = splitResult[3];
                        // The grid is updated only through Invoke, which runs UpdateData_2 on the
                        // UI thread and blocks until it returns; a callback already on the UI
                        // thread changes only the table.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Excel_livedata(UpdateData_2), rowindex, splitResult[2], splitResult[3], splitResult[1]);
                        }

                    });
                    FormClosed += (s, a) => subscription.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Log text swaps "Exchange" for "Client"; the same replacement appears in the
                // other catch blocks.
                objMainForm.GenerateLog(ex.ToString().Replace("Exchange", "Client"), "frmExcel");
            }

        }

        private void Grid_ChangeUICues(object sender, UICuesEventArgs e)
        {

        }

        /// <summary>
        /// Creates or overwrites "&lt;userId&gt;.xml" in the working directory, with a books root
        /// holding 100 book elements whose item values run from "Book 1" to "Book 100".
        /// </summary>
        public void WriteXML()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = ("    ");
            settings.OmitXmlDeclaration = false;
            settings.Encoding = (Encoding.UTF8);
            using (XmlWriter writer = XmlWriter.Create(objMainForm.userId + ".xml", settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("books");//parent
                for (int i = 0; i < 100; i++)
                {

                    writer.WriteStartElement("book"); //child
                    writer.WriteElementString("item", "Book " + (i + 1).ToString()); //value
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.Flush();
                writer.Close();
            }
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Reads the top-left cell of the selection; the label shows that cell's formula or
                // is cleared, and any failure also clears it.
                RangePosition s = sheet.SelectionRange;
                string formula = sheet.GetCellFormula(new CellPosition(s.Row, s.Col));
                if (!string.IsNullOrEmpty(formula))
                {
                    lblformula.Text = "Formula :- " + formula;
                }
                else
                {
                    lblformula.Text = "";
                }

            }
            catch (Exception ex)
            {
                lblformula.Text = "";
                objMainForm.GenerateLog(ex.ToString(), "Grid_MouseClick");
            }
        }
        #endregion

        #region Update Data On Grid

        /// <summary>
        /// Writes the value straight to the given row and column, without consulting the mapping
        /// list.
        /// </summary>
        public void UpdateData(string value, int col, int row, string WatchListName, string CellId)
        {
            try
            {
                GridExcel.CurrentWorksheet.SetSettings((WorksheetSettings)0x30000, true);
                // Set data to cell
                GridExcel.CurrentWorksheet.SetCellData(new CellPosition(row, col), value);
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString().Replace("Exchange", "Client"), "frmExcelUpdateData");
            }

        }

        public void UpdateData_2(int RowIndex, string ColumnName, string Value, string Symbolid)
        {
            try
            {
                // Example: Symbolid "ABC" and ColumnName "LTP" give "RowABC_LTP"; every mapping
                // with that key receives the value, so one field can feed several cells.
                string gridKey = "Row" + Symbolid + "_" + ColumnName;
                GridExcel.CurrentWorksheet.SetSettings((WorksheetSettings)0x30000, true);
                var workSheet = GridExcel.CurrentWorksheet;
                // Set data to cell
                if (Program.UpdateExcelModel_List != null)
                {
                    for (int i = 0; i < Program.UpdateExcelModel_List.Count; i++)
                    {
                        if (Program.UpdateExcelModel_List[i].gridKey == gridKey)
                        {
                            // Mappings store row and column as strings, so they are converted back
                            // to integers here.
                            workSheet.SetCellData(new CellPosition(Convert.ToInt32(Program.UpdateExcelModel_List[i].reoRow), Convert.ToInt32(Program.UpdateExcelModel_List[i].reoColumn)), Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString().Replace("Exchange", "Client"), "frmExcelUpdateData");
            }

        }
        #endregion

        #region Update Grid Model List
        private void GridExcel_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Worksheet workSheet = GridExcel.CurrentWorksheet;
                CellPosition cellposition = workSheet.FocusPos;
                // Both values must be set for a click to bind the focused cell to that field and
                // show its current value.
                if (!string.IsNullOrEmpty(Program.ExcelColumnName) && !string.IsNullOrEmpty(Program.ExcelCellValue))
                {
                    Program.UpdateExcelModel_List.Add(new Program.UpdateExcelModel(Program.ExcelColumnName, Convert.ToString(workSheet.FocusPos.Row), Convert.ToString(workSheet.FocusPos.Col), Program.Excel_Watchlist_Id));
                    if (!string.IsNullOrEmpty(Program.ExcelCellValue))
                    {
                        workSheet.SetCellData(cellposition, Program.ExcelCellValue);
                    }
                    // Clearing the value means the next click binds nothing until another field is
                    // chosen.
                    Program.ExcelCellValue = string.Empty;
                }
            }
            catch (Exception ex)
            {
                objMainForm.GenerateLog(ex.ToString().Replace("Exchange", "Client"), "frmExcelUpdateData");
            }

        }
        #endregion

        #region Save and Delete
        private void frmExcel_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult val;
            // The new TopMost form is used as the owner so the prompt appears above other windows.
            Form form = new Form
            {
                TopMost = true
            };
            // Cancel keeps the window open; Yes saves before clearing the mappings.
            val = MessageBox.Show(form, "Do you want to save Excel", Program.SoftwareName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (val == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else if (val == DialogResult.No)
            {
                // Clearing the mappings stops live updates; the next window starts with none.
                Program.UpdateExcelModel_List.Clear();
            }
            else
            {
                SaveExcelWorkSpace();
                Program.UpdateExcelModel_List.Clear();
            }
        }

        public void SaveExcelWorkSpace()
        {
        }


        private void frmExcel_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Matches the key by its enum name, so only the Delete key qualifies.
                if (Convert.ToString(e.KeyCode) == "Delete")
                {
                    Worksheet workSheet = GridExcel.CurrentWorksheet;
                    CellPosition cell = workSheet.FocusPos;
                    // Find returns the first mapping at the focused cell or null; Remove(null)
                    // returns false, so deleting an unmapped cell changes nothing, and only one of
                    // several mappings on a cell is removed.
                    Program.UpdateExcelModel_List.Remove(Program.UpdateExcelModel_List.Find(a => Convert.ToInt32(a.reoRow) == cell.Row && Convert.ToInt32(a.reoColumn) == cell.Col));
                }
            }
            catch (Exception Ex)
            {
                objMainForm.GenerateLog(Ex.ToString().Replace("Exchange", "Client"), "frmExcel");
            }

        }
        #endregion

        #region Deside
        /// <summary>
        /// One recorded formula edit: its position and text, all kept as strings.
        /// </summary>
        public class FormulaData
        {
            public string reoRow { get; set; }
            public string reoColumn { get; set; }
            public string reoValue { get; set; }

        }

        public List<FormulaData> FormulaData_List = new List<FormulaData>();
        /// <summary>
        /// Matches UpdateData_2's signature so the SignalR handler can pass it to Invoke with four
        /// arguments.
        /// </summary>
        private delegate void Excel_livedata(int RowIndex, string ColumnName, string Value, string Symbolid);

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private unvell.ReoGrid.ReoGridControl GridExcel;
        private System.Windows.Forms.Label lblformula;

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the grid below the formula label, anchored on all sides so it resizes with the
        /// window, and wires the grid click plus the form's Load, FormClosing and KeyDown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExcel));
            this.GridExcel = new unvell.ReoGrid.ReoGridControl();
            this.lblformula = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // GridExcel
            // 
            this.GridExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridExcel.BackColor = System.Drawing.Color.White;
            this.GridExcel.ColumnHeaderContextMenuStrip = null;
            this.GridExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GridExcel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GridExcel.LeadHeaderContextMenuStrip = null;
            this.GridExcel.Location = new System.Drawing.Point(0, 34);
            this.GridExcel.Name = "GridExcel";
            this.GridExcel.RowHeaderContextMenuStrip = null;
            this.GridExcel.Script = null;
            this.GridExcel.SheetTabContextMenuStrip = null;
            this.GridExcel.SheetTabNewButtonVisible = true;
            this.GridExcel.SheetTabVisible = true;
            this.GridExcel.SheetTabWidth = 60;
            this.GridExcel.ShowScrollEndSpacing = true;
            this.GridExcel.Size = new System.Drawing.Size(1106, 490);
            this.GridExcel.TabIndex = 0;
            this.GridExcel.Text = "reoGridControl1";
            this.GridExcel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GridExcel_MouseClick);
            // 
            // lblformula
            // 
            this.lblformula.AutoSize = true;
            this.lblformula.Location = new System.Drawing.Point(9, 17);
            this.lblformula.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblformula.Name = "lblformula";
            this.lblformula.Size = new System.Drawing.Size(0, 13);
            this.lblformula.TabIndex = 1;
            // 
            // frmExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1104, 524);
            this.Controls.Add(this.lblformula);
            this.Controls.Add(this.GridExcel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmExcel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExcel_FormClosing);
            this.Load += new System.EventHandler(this.frmExcel_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExcel_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
