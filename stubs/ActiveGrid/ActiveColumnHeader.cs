// Stands in for the third-party ActiveGrid control's column header and row comparer: a header
// that keeps its sort state and stays in the grid when disposed, and a comparer by that column.
using System;
using System.Collections;
using System.Windows.Forms;

namespace ActiveGrid
{
    public class ActiveColumnHeader : ColumnHeader
    {
        internal SortOrderEnum SortOrder;

        public void Reset()
        {
            SortOrder = SortOrderEnum.Unsorted;
        }

        public void SwitchSortOrder()
        {
            SortOrder = SortOrder == SortOrderEnum.Ascending ? SortOrderEnum.Descending : SortOrderEnum.Ascending;
        }

        /// <summary>
        /// Does not take the column out of its grid (the base class would): the code disposes
        /// live headers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }
    }

    /// <summary>
    /// Orders rows by one column: numbers by value, other text alphabetically, empty cells last.
    /// The order is the one the column switches to next: ascending unless it is ascending now.
    /// </summary>
    public class ActiveGridItemComparer : IComparer
    {
        private readonly int column;
        private readonly int direction;

        public ActiveGridItemComparer(ActiveColumnHeader column)
        {
            this.column = column.Index;
            direction = column.SortOrder == SortOrderEnum.Ascending ? -1 : 1;
        }

        public int Compare(object x, object y)
        {
            string a = CellText((ListViewItem)x), b = CellText((ListViewItem)y);
            decimal da, db;
            if (a.Length == 0 || b.Length == 0)
            {
                return (a.Length == 0 ? 1 : 0) - (b.Length == 0 ? 1 : 0);
            }
            if (decimal.TryParse(a, out da) && decimal.TryParse(b, out db))
            {
                return direction * da.CompareTo(db);
            }
            return direction * string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        }

        private string CellText(ListViewItem item)
        {
            return column < item.SubItems.Count ? item.SubItems[column].Text.Trim() : "";
        }
    }
}
