// Stands in for the third-party ReoGrid position types and settings flags: a cell's row and
// column (CellPosition, Cell) and the top-left of a range (RangePosition), all zero-based.
using System;

namespace unvell.ReoGrid
{
    public struct CellPosition
    {
        public CellPosition(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; }

        public int Col { get; }
    }

    public struct RangePosition
    {
        public RangePosition(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; }

        public int Col { get; }
    }

    public class Cell
    {
        internal Cell(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; }

        public int Column { get; }
    }

    /// <summary>Sheet behaviour flags; the code passes raw values, which the stand-in only keeps.</summary>
    [Flags]
    public enum WorksheetSettings
    {
        None = 0
    }
}
