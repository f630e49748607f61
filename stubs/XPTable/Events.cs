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

    public class CellMouseEventArgs : EventArgs
    {
        public CellMouseEventArgs(Cell cell, Table table, int row, int column)
        {
            Cell = cell;
            Table = table;
            Row = row;
            Column = column;
        }

        public Cell Cell { get; private set; }

        public Table Table { get; private set; }

        public int Row { get; private set; }

        public int Column { get; private set; }
    }

    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(Cell cell, XPTable.Editors.TextCellEditor editor)
        {
            Cell = cell;
            Editor = editor;
        }

        public Cell Cell { get; private set; }

        /// <summary>
        /// The editor is typed as TextCellEditor in this stub, whereas XPTable's argument takes any
        /// ICellEditor.
        /// </summary>
        public XPTable.Editors.TextCellEditor Editor { get; private set; }
    }

    public delegate void CellMouseEventHandler(object sender, CellMouseEventArgs e);

    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    public delegate void CellCheckBoxEventHandler(object sender, CellCheckBoxEventArgs e);
}
