// Stands in for the third-party ReoGrid worksheet: cell data, the focused cell, the selection,
// formulas typed into cells (text starting with "=", kept but not computed) and the edit event.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using unvell.ReoGrid.Events;

namespace unvell.ReoGrid
{
    public class Worksheet
    {
        private readonly ReoGridControl grid;
        private readonly Dictionary<CellPosition, string> formulas = new Dictionary<CellPosition, string>();
        private WorksheetSettings settings;

        internal Worksheet(ReoGridControl grid)
        {
            this.grid = grid;
            grid.CellEndEdit += Grid_CellEndEdit;
        }

        public event EventHandler<CellAfterEditEventArgs> AfterCellEdit;

        /// <summary>Top-left cell of the selected cells.</summary>
        public RangePosition SelectionRange
        {
            get
            {
                DataGridViewCell[] cells = grid.SelectedCells.Cast<DataGridViewCell>().ToArray();
                if (cells.Length == 0)
                {
                    return new RangePosition(FocusPos.Row, FocusPos.Col);
                }
                return new RangePosition(cells.Min(c => c.RowIndex), cells.Min(c => c.ColumnIndex));
            }
        }

        public CellPosition FocusPos
        {
            get
            {
                DataGridViewCell cell = grid.CurrentCell;
                return cell == null ? new CellPosition(0, 0) : new CellPosition(cell.RowIndex, cell.ColumnIndex);
            }
        }

        /// <summary>The formula of the cell without its leading "=", or "" when it has none.</summary>
        public string GetCellFormula(CellPosition pos)
        {
            string formula;
            return formulas.TryGetValue(pos, out formula) ? formula : string.Empty;
        }

        public void SetSettings(WorksheetSettings settings, bool value)
        {
            // This stub only stores the flags and nothing reads them, whereas ReoGrid's worksheet
            // settings change how the sheet behaves.
            this.settings = value ? this.settings | settings : this.settings & ~settings;
        }

        public void SetCellData(CellPosition pos, object data)
        {
            // Text starting with "=" stays in the cell as typed; unlike ReoGrid, which evaluates
            // the formula and shows its result, this stub computes nothing.
            grid[pos.Col, pos.Row].Value = data;
            KeepFormula(pos, data);
        }

        private void KeepFormula(CellPosition pos, object data)
        {
            string text = Convert.ToString(data);
            if (text.StartsWith("="))
            {
                formulas[pos] = text.Substring(1);
            }
            else
            {
                formulas.Remove(pos);
            }
        }

        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            object data = grid[e.ColumnIndex, e.RowIndex].Value;
            KeepFormula(new CellPosition(e.RowIndex, e.ColumnIndex), data);
            AfterCellEdit?.Invoke(this, new CellAfterEditEventArgs(new Cell(e.RowIndex, e.ColumnIndex), data));
        }
    }
}
