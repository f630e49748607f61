// Stands in for XPTable's event argument classes and handlers (XPTable.Events).
namespace XPTable.Events
{
    using System;
    using XPTable.Models;

    public class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(TableModel tableModel, int[] oldSelectedIndicies, int[] newSelectedIndicies)
        {
            TableModel = tableModel;
            OldSelectedIndicies = oldSelectedIndicies;
            NewSelectedIndicies = newSelectedIndicies;
        }

        public TableModel TableModel { get; private set; }

        public int[] OldSelectedIndicies { get; private set; }

        public int[] NewSelectedIndicies { get; private set; }
    }

    public class CellCheckBoxEventArgs : EventArgs
    {
        public CellCheckBoxEventArgs(Cell cell, int column, int row)
        {
            Cell = cell;
            Column = column;
            Row = row;
        }

        public Cell Cell { get; private set; }

        public int Column { get; private set; }

        public int Row { get; private set; }
    }

    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    public delegate void CellCheckBoxEventHandler(object sender, CellCheckBoxEventArgs e);
}
