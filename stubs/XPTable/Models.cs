// Stands in for XPTable's model classes (XPTable.Models): cells, rows, columns, their models
// and the table control, holding what the callers put in and reporting selection and
// check-box changes.
namespace XPTable.Models
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using XPTable.Editors;
    using XPTable.Events;
    using XPTable.Renderers;

    public enum ColumnAlignment
    {
        Left,
        Center,
        Right
    }

    public class Cell
    {
        public Cell()
        {
        }

        public Cell(string text)
        {
            Text = text;
        }

        public Cell(object data)
        {
            Data = data;
            Text = data == null ? null : data.ToString();
        }

        public object Data { get; set; }

        public bool Editable { get; set; } = true;

        public string Text { get; set; }

        public bool Checked { get; set; }

        public bool Enabled { get; set; } = true;

        public Font Font { get; set; }

        public object Tag { get; set; }

        public Row Row { get; internal set; }

        /// <summary>
        /// Position of the cell in its row; -1 before it is added to one.
        /// </summary>
        public int Index
        {
            get { return Row == null ? -1 : Row.Cells.IndexOf(this); }
        }
    }

    public class CellCollection : List<Cell>
    {
        private readonly Row _Owner;

        internal CellCollection(Row owner)
        {
            _Owner = owner;
        }

        public new void Add(Cell cell)
        {
            cell.Row = _Owner;
            base.Add(cell);
        }
    }

    public class Row
    {
        public Row()
        {
            Cells = new CellCollection(this);
        }

        public CellCollection Cells { get; private set; }

        public object Tag { get; set; }

        internal TableModel TableModel { get; set; }

        /// <summary>
        /// Position of the row in its table model; -1 before it is added to one.
        /// </summary>
        public int Index
        {
            get { return TableModel == null ? -1 : TableModel.Rows.IndexOf(this); }
        }
    }

    public class RowCollection : List<Row>
    {
        private readonly TableModel _Owner;

        internal RowCollection(TableModel owner)
        {
            _Owner = owner;
        }

        public new void Add(Row row)
        {
            row.TableModel = _Owner;
            base.Add(row);
        }
    }

    public class Column
    {
        public string Text { get; set; }

        public int Width { get; set; }

        public bool Editable { get; set; } = true;

        public bool Sortable { get; set; } = true;

        public ColumnAlignment Alignment { get; set; }
    }

    public class TextColumn : Column
    {
    }

    public class CheckBoxColumn : Column
    {
    }

    public class NumberColumn : Column
    {
    }

    public class ColumnModel : System.ComponentModel.Component
    {
        public List<Column> Columns { get; } = new List<Column>();
    }

    public class DataSourceColumnBinder
    {
    }

    public class TableModel : System.ComponentModel.Component
    {
        public TableModel()
        {
            Rows = new RowCollection(this);
            Selections = new Selection(this);
        }

        public RowCollection Rows { get; private set; }

        public Selection Selections { get; private set; }

        /// <summary>
        /// The selected cells of a table model, by row and column.
        /// </summary>
        public class Selection
        {
            private readonly List<Point> _Cells = new List<Point>();
            private readonly TableModel _Owner;

            internal Selection(TableModel owner)
            {
                _Owner = owner;
            }

            public Row[] SelectedItems
            {
                get
                {
                    var rows = new List<Row>();
                    foreach (int index in RowIndicies)
                        rows.Add(_Owner.Rows[index]);
                    return rows.ToArray();
                }
            }

            internal event EventHandler Changed;

            public void Clear()
            {
                _Cells.Clear();
                Changed?.Invoke(this, EventArgs.Empty);
            }

            public void AddCell(int row, int column)
            {
                _Cells.Add(new Point(column, row));
                Changed?.Invoke(this, EventArgs.Empty);
            }

            internal int[] RowIndicies
            {
                get
                {
                    var rows = new List<int>();
                    foreach (Point cell in _Cells)
                    {
                        if (!rows.Contains(cell.Y))
                            rows.Add(cell.Y);
                    }
                    return rows.ToArray();
                }
            }
        }
    }

    public class Table : Control
    {
        private TableModel _TableModel;
        private int[] _Selected = new int[0];
        private int _UpdateDepth;

        public event SelectionEventHandler SelectionChanged;

        public event CellCheckBoxEventHandler CellCheckChanged;

        public event CellMouseEventHandler CellMouseDown;

        public event CellMouseEventHandler CellClick;

        public event CellMouseEventHandler CellDoubleClick;

        public event CellEditEventHandler EditingStopped;

        public Keys CustomEditKey { get; set; }

        public bool MultiSelect { get; set; }

        public int RowCount
        {
            get { return _TableModel == null ? 0 : _TableModel.Rows.Count; }
        }

        public ColumnModel ColumnModel { get; set; }

        public TableModel TableModel
        {
            get { return _TableModel; }
            set
            {
                if (_TableModel != null)
                    _TableModel.Selections.Changed -= OnSelectionsChanged;
                _TableModel = value;
                if (_TableModel != null)
                    _TableModel.Selections.Changed += OnSelectionsChanged;
            }
        }

        public Color BorderColor { get; set; }

        public Color UnfocusedBorderColor { get; set; }

        public string DataMember { get; set; }

        public DataSourceColumnBinder DataSourceColumnBinder { get; set; }

        public DragDropRenderer DragDropRenderer { get; set; }

        public EditStartAction EditStartAction { get; set; }

        public bool FullRowSelect { get; set; }

        public string NoItemsText { get; set; }

        public int[] SelectedIndicies
        {
            get { return (int[])_Selected.Clone(); }
        }

        public Row[] SelectedItems
        {
            get
            {
                var rows = new List<Row>();
                foreach (int index in _Selected)
                    rows.Add(_TableModel.Rows[index]);
                return rows.ToArray();
            }
        }

        /// <summary>
        /// Here this only counts nesting and defers nothing, whereas XPTable's table stops painting
        /// until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            _UpdateDepth++;
        }

        public void EndUpdate()
        {
            if (_UpdateDepth > 0)
                _UpdateDepth--;
        }

        /// <summary>
        /// Orders the rows by the cells in the given column: by their data where both hold
        /// comparable data of one type (numbers in a number column), else by their text.
        /// </summary>
        public void Sort(int column)
        {
            // This stub always sorts ascending by Data or Text and ignores the ColumnModel,
            // whereas XPTable picks a comparer by column type, so a check-box column there sorts
            // by its Checked state.
            _TableModel.Rows.Sort((a, b) => CompareCells(
                column < a.Cells.Count ? a.Cells[column] : null,
                column < b.Cells.Count ? b.Cells[column] : null));
        }

        private static int CompareCells(Cell a, Cell b)
        {
            IComparable data = a == null ? null : a.Data as IComparable;
            if (data != null && b != null && b.Data != null && a.Data.GetType() == b.Data.GetType())
                return data.CompareTo(b.Data);
            return string.Compare(a == null ? null : a.Text, b == null ? null : b.Text, StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Sets the check box of a cell, as a click on it would, and tells the handlers.
        /// </summary>
        public void SetCellChecked(int row, int column, bool isChecked)
        {
            Cell cell = _TableModel.Rows[row].Cells[column];
            cell.Checked = isChecked;
            CellCheckChanged?.Invoke(this, new CellCheckBoxEventArgs(cell, column, row));
        }

        private void OnSelectionsChanged(object sender, EventArgs e)
        {
            int[] old = _Selected;
            _Selected = _TableModel.Selections.RowIndicies;
            SelectionChanged?.Invoke(this, new SelectionEventArgs(_TableModel, old, _Selected));
        }
    }
}
