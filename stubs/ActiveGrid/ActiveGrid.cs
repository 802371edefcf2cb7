// Stands in for the third-party ActiveGrid control: a details-view ListView whose cells are found
// by name and flash when their value changes. Only the members the watch-list code uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ActiveGrid
{
    public class ActiveGrid : ListView
    {
        /// <summary>
        /// Every cell of the rows in the grid, by cell name. Rows register their cells when added
        /// and unregister them when removed.
        /// </summary>
        public Dictionary<string, ActiveRow.ActiveCell> _cells = new Dictionary<string, ActiveRow.ActiveCell>(StringComparer.OrdinalIgnoreCase);

        private readonly List<ActiveRow.ActiveCell> flashing = new List<ActiveRow.ActiveCell>();
        private readonly Timer flashTimer = new Timer { Interval = 50 };

        public ActiveGrid(IContainer container)
        {
            container.Add(this);
            View = View.Details;
            Items = new ActiveRowCollection(this);
            Columns = new ActiveColumnCollection(base.Columns);
            flashTimer.Tick += FlashTimer_Tick;
        }

        public bool AllowFlashing { get; set; }
        /// <summary>How long a changed cell shows the flash colours, in milliseconds.</summary>
        public int FlashDuration { get; set; }
        public Color FlashBackColor { get; set; }
        public Color FlashForeColor { get; set; }
        public Font FlashFont { get; set; }
        public Color FlashGradientStartColor { get; set; }
        public Color FlashGradientEndColor { get; set; }
        /// <summary>Back colour of every second row (BackColor is used for the others).</summary>
        public Color BackColorActiveGrid { get; set; }
        public Color AlternateRowColorActiveGrid { get; set; }
        public Color AlternatingBackColor { get; set; }
        public Color AlternatingGradientStartColor { get; set; }
        public Color AlternatingGradientEndColor { get; set; }
        public Color ForeColorNegativeValues { get; set; }
        public int GroupIndex { get; set; }

        public new ActiveRowCollection Items { get; }
        public new ActiveColumnCollection Columns { get; }

        public ActiveRow this[int index] => Items[index];

        /// <summary>The live cell with this name, or null.</summary>
        public ActiveRow.ActiveCell FindCell(string cellName)
        {
            ActiveRow.ActiveCell cell;
            return cellName != null && _cells.TryGetValue(cellName, out cell) ? cell : null;
        }

        public void RemoveRow(string rowName)
        {
            ActiveRow row = Items[rowName];
            if (row != null)
            {
                Items.Remove(row);
            }
        }

        public void RemoveColumn(string name)
        {
            ActiveColumnHeader column = Columns[name];
            if (column != null)
            {
                Columns.Remove(column);
            }
        }

        public void ShowColumn(string name, int width)
        {
            if (Columns[name] != null)
            {
                Columns[name].Width = width;
            }
        }

        /// <summary>A hidden column is a column of width 0.</summary>
        public void HideColumn(string name)
        {
            ShowColumn(name, 0);
        }

        /// <summary>Adds a column at index, or at the end when index is -1.</summary>
        public void AddColumn(string name, string text, int width, HorizontalAlignment align, int index)
        {
            ActiveColumnHeader column = new ActiveColumnHeader { Name = name, Text = text, Width = width, TextAlign = align };
            if (index < 0)
            {
                base.Columns.Add(column);
            }
            else
            {
                base.Columns.Insert(index, column);
            }
        }

        internal void Register(ActiveRow row, bool add)
        {
            foreach (ListViewItem.ListViewSubItem subItem in ((ListViewItem)row).SubItems)
            {
                ActiveRow.ActiveCell cell = subItem as ActiveRow.ActiveCell;
                if (cell == null || string.IsNullOrEmpty(cell.Name))
                {
                    continue;
                }
                if (add)
                {
                    _cells[cell.Name] = cell;
                }
                else if (FindCell(cell.Name) == cell)
                {
                    _cells.Remove(cell.Name);
                }
            }
        }

        /// <summary>
        /// Shows a changed cell in the flash colours for FlashDuration; afterwards its text keeps
        /// the colour of the move (see EndFlash).
        /// </summary>
        internal void Flash(ActiveRow.ActiveCell cell)
        {
            if (!AllowFlashing)
            {
                EndFlash(cell);
                return;
            }
            cell.FlashEnd = DateTime.Now.AddMilliseconds(FlashDuration);
            if (!flashing.Contains(cell))
            {
                flashing.Add(cell);
            }
            flashTimer.Start();
            Invalidate(cell.Row.Bounds);
        }

        /// <summary>
        /// The caller sets FlashBackColor to the up colour for a rise and to the down colour for a
        /// fall, so the text is left in that colour.
        /// </summary>
        private void EndFlash(ActiveRow.ActiveCell cell)
        {
            flashing.Remove(cell);
            if (!cell.FlashBackColor.IsEmpty)
            {
                cell.TextForeColor = cell.FlashBackColor;
            }
            if (cell.Row.ListView == this)
            {
                Invalidate(cell.Row.Bounds);
            }
        }

        private void FlashTimer_Tick(object sender, EventArgs e)
        {
            foreach (ActiveRow.ActiveCell cell in flashing.Where(c => c.FlashEnd <= DateTime.Now).ToList())
            {
                EndFlash(cell);
            }
            if (flashing.Count == 0)
            {
                flashTimer.Stop();
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            ActiveRow.ActiveCell cell = e.SubItem as ActiveRow.ActiveCell;
            bool flash = cell != null && flashing.Contains(cell);
            Color back = e.Item.Selected ? SystemColors.Highlight : e.ItemIndex % 2 == 1 ? BackColorActiveGrid : BackColor;
            Color fore = e.Item.Selected ? SystemColors.HighlightText : e.Item.ForeColor;
            Font font = e.Item.Font;
            StringAlignment align = StringAlignment.Near;
            if (cell != null)
            {
                fore = e.Item.Selected || cell.TextForeColor.IsEmpty ? fore : cell.TextForeColor;
                font = cell.Font;
                align = cell.HorizontalAlignment;
            }
            if (flash)
            {
                back = cell.FlashBackColor.IsEmpty ? FlashBackColor : cell.FlashBackColor;
                fore = cell.FlashForeColor.IsEmpty ? FlashForeColor : cell.FlashForeColor;
                font = cell.FlashFont ?? FlashFont ?? font;
            }
            Rectangle bounds = e.Bounds;
            if (e.ColumnIndex == 0)
            {
                bounds.Width = e.Header.Width;
            }
            if (bounds.Width <= 0)
            {
                // A hidden column: GDI+ would take a zero width as no limit.
                return;
            }
            using (SolidBrush backBrush = new SolidBrush(back))
            using (SolidBrush foreBrush = new SolidBrush(fore))
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Alignment = align, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            {
                e.Graphics.FillRectangle(backBrush, bounds);
                if (e.SubItem != null)
                {
                    e.Graphics.DrawString(e.SubItem.Text, font, foreBrush, bounds, format);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                flashTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>The grid's rows, typed; lookups by name give null when absent.</summary>
        public class ActiveRowCollection : IEnumerable<ActiveRow>
        {
            private readonly ActiveGrid grid;
            private readonly ListViewItemCollection items;

            internal ActiveRowCollection(ActiveGrid grid)
            {
                this.grid = grid;
                items = ((ListView)grid).Items;
            }

            public int Count => items.Count;
            public ActiveRow this[int index] => (ActiveRow)items[index];
            public ActiveRow this[string name] => items.Cast<ActiveRow>().FirstOrDefault(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));

            public void Add(ActiveRow row)
            {
                items.Add(row);
                grid.Register(row, true);
            }

            public void Insert(int index, ActiveRow row)
            {
                items.Insert(index, row);
                grid.Register(row, true);
            }

            /// <summary>Rows are keyed by name: the row of that name goes.</summary>
            public void Remove(ActiveRow row)
            {
                ActiveRow existing = items.Contains(row) ? row : this[row.Name];
                if (existing != null)
                {
                    grid.Register(existing, false);
                    items.Remove(existing);
                }
            }

            public bool Contains(ActiveRow row) => this[row.Name] != null;

            public void Clear()
            {
                items.Clear();
                grid._cells.Clear();
            }

            /// <summary>Enumerates a copy, so rows can be removed while enumerating.</summary>
            public IEnumerator<ActiveRow> GetEnumerator() => items.Cast<ActiveRow>().ToList().GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>The grid's columns, typed; lookup by name gives null when absent.</summary>
        public class ActiveColumnCollection : IEnumerable<ActiveColumnHeader>
        {
            private readonly ColumnHeaderCollection columns;

            internal ActiveColumnCollection(ColumnHeaderCollection columns)
            {
                this.columns = columns;
            }

            public int Count => columns.Count;
            public ActiveColumnHeader this[int index] => (ActiveColumnHeader)columns[index];
            public ActiveColumnHeader this[string name] => this.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));

            public void Add(ActiveColumnHeader column) => columns.Add(column);
            public void Remove(ActiveColumnHeader column) => columns.Remove(column);

            public IEnumerator<ActiveColumnHeader> GetEnumerator() => columns.Cast<ActiveColumnHeader>().GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
