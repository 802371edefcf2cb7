// Stands in for the third-party ReoGrid spreadsheet control: one sheet on a DataGridView, columns
// A..Z and rows numbered from 1. Only the members frmExcel uses; formulas are kept, not computed.
using System.Windows.Forms;

namespace unvell.ReoGrid
{
    public class ReoGridControl : DataGridView
    {
        public ReoGridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersWidth = 50;
            ColumnCount = 26;
            for (int col = 0; col < ColumnCount; col++)
            {
                Columns[col].HeaderText = ((char)('A' + col)).ToString();
                Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            RowCount = 100;
            for (int row = 0; row < RowCount; row++)
            {
                Rows[row].HeaderCell.Value = (row + 1).ToString();
            }
            CurrentWorksheet = new Worksheet(this);
        }

        public Worksheet CurrentWorksheet { get; }

        public ContextMenuStrip ColumnHeaderContextMenuStrip { get; set; }

        public ContextMenuStrip LeadHeaderContextMenuStrip { get; set; }

        public ContextMenuStrip RowHeaderContextMenuStrip { get; set; }

        public ContextMenuStrip SheetTabContextMenuStrip { get; set; }

        public string Script { get; set; }

        public bool SheetTabNewButtonVisible { get; set; }

        public bool SheetTabVisible { get; set; }

        public int SheetTabWidth { get; set; }

        public bool ShowScrollEndSpacing { get; set; }
    }
}
