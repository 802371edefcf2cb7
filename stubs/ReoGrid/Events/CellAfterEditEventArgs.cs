// Stands in for the third-party ReoGrid edit event data: the edited cell and its new value.
using System;

namespace unvell.ReoGrid.Events
{
    public class CellAfterEditEventArgs : EventArgs
    {
        internal CellAfterEditEventArgs(Cell cell, object newData)
        {
            Cell = cell;
            NewData = newData;
        }

        public Cell Cell { get; }

        public object NewData { get; }
    }
}
