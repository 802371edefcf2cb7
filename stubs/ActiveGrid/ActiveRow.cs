// Stands in for the third-party ActiveGrid control's row and cell types: a ListViewItem and its
// subitems, disposable without effect, because the code disposes live rows and cells.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ActiveGrid
{
    public class ActiveRow : ListViewItem, IDisposable
    {
        public ActiveRow()
        {
            SubItems = new ActiveCellCollection(base.SubItems);
        }

        public new ActiveCellCollection SubItems { get; }

        /// <summary>The grid the row is in, or null.</summary>
        public ActiveGrid Grid => ListView as ActiveGrid;

        public new void Remove()
        {
            Grid?.Items.Remove(this);
        }

        /// <summary>Leaves the row as it is: rows are disposed while they are still shown.</summary>
        public void Dispose()
        {
        }

        public class ActiveCell : ListViewSubItem, IDisposable
        {
            internal readonly ActiveRow Row;
            internal DateTime FlashEnd;

            public ActiveCell(ActiveRow owner, string text) : base(owner, text)
            {
                Row = owner;
            }

            public StringAlignment HorizontalAlignment { get; set; }
            public Color TextForeColor { get; set; }
            public Color FlashForeColor { get; set; }
            public Color FlashBackColor { get; set; }
            public Font FlashFont { get; set; }
            public Font PreTextFont { get; set; }
            public Font PostTextFont { get; set; }

            /// <summary>The header of the column the cell is in, or null.</summary>
            public ActiveColumnHeader Column
            {
                get
                {
                    int index = ((ListViewItem)Row).SubItems.IndexOf(this);
                    ActiveGrid grid = Row.Grid;
                    return grid != null && index >= 0 && index < grid.Columns.Count ? grid.Columns[index] : null;
                }
            }

            /// <summary>
            /// The text as a number (0 when it is none). Setting it shows the value and, when it
            /// differs from the number shown before, flashes the cell.
            /// </summary>
            public decimal DecimalValue
            {
                get
                {
                    decimal value;
                    decimal.TryParse(Text, out value);
                    return value;
                }
                set
                {
                    decimal previous;
                    bool changed = decimal.TryParse(Text, out previous) && previous != value;
                    Text = value.ToString();
                    if (changed && Row.Grid != null)
                    {
                        Row.Grid.Flash(this);
                    }
                }
            }

            /// <summary>Leaves the cell as it is: cells are disposed while they are still shown.</summary>
            public void Dispose()
            {
            }
        }

        /// <summary>The row's cells, typed; index 0 is the row's own text, not a cell.</summary>
        public class ActiveCellCollection
        {
            private readonly ListViewSubItemCollection subItems;

            internal ActiveCellCollection(ListViewSubItemCollection subItems)
            {
                this.subItems = subItems;
            }

            public ActiveCell this[int index] => subItems[index] as ActiveCell;

            public ActiveCell this[string name]
            {
                get
                {
                    foreach (ListViewSubItem subItem in subItems)
                    {
                        if (string.Equals(subItem.Name, name, StringComparison.OrdinalIgnoreCase))
                        {
                            return subItem as ActiveCell;
                        }
                    }
                    return null;
                }
            }

            public void Add(ActiveCell cell) => subItems.Add(cell);
        }
    }
}
