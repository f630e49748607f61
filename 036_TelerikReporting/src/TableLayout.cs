using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    /// <summary>
    /// Holds the grid of rows, columns and cells built for one table, together with the current
    /// selection and a lookup from report items to their cells. The grid is empty until Refresh
    /// runs. Dispose only drops the table reference; it does not dispose rows, columns or cells.
    /// </summary>
    class TableLayout : IDisposable
    {
        #region Table member class

        /// <summary>
        /// Base for a grid row or column: it keeps its position, its owning layout and its size,
        /// and enumerates the cells it crosses. Setting Size through the property triggers a full
        /// table resize, while SetSizeCore only stores the value; ResizeTable uses SetSizeCore,
        /// because going through the property there would call back into ResizeTable.
        /// </summary>
        internal abstract class TableMember : IEnumerable<Cell>, IDisposable
        {
            #region Static members

            /// <summary>
            /// Lower bound for one unmerged row or column. Cell.GetMinWidth and GetMinHeight
            /// multiply it by the span, so a cell spanning three columns needs at least 30 pixels.
            /// </summary>
            internal static readonly Unit MinSize = Unit.Pixel(10);

            #endregion 

            #region Class members

            /// <summary>
            /// Position in the layout's Rows or Columns list, fixed at construction. Structural
            /// edits rebuild the whole grid through Refresh instead of renumbering existing
            /// members.
            /// </summary>
            int index;
            TableLayout tableLayout;
            Unit size;

            #endregion

            #region Properties

            internal int Index
            {
                [DebuggerStepThrough]
                get { return this.index; }
            }

            internal TableLayout TableLayout
            {
                [DebuggerStepThrough]
                get { return this.tableLayout; }
            }

            /// <summary>
            /// The setter stores the value and then calls UpdateTableSize, which recalculates every
            /// member's TableRatio from the new totals and reassigns all sizes and cell bounds.
            /// After Dispose the layout reference is null and only the field changes.
            /// </summary>
            public Unit Size
            {
                get
                {
                    return this.size;
                }
                set
                {
                    this.size = value;

                    if (tableLayout != null)
                    {
                        tableLayout.UpdateTableSize();
                    }
                }
            }

            /// <summary>
            /// Follows the ShouldSerialize/Reset naming pattern of the component model: Size is
            /// persisted only when it differs from the default width or height that DefaultItemSize
            /// gives for the report's unit of measure.
            /// </summary>
            private bool ShouldSerializeSize()
            {
                return this.Size != GetDefaultSize(this);
            }

            private void ResetSize()
            {
                this.Size = GetDefaultSize(this);
            }

            /// <summary>
            /// Share of the table's total width (for columns) or height (for rows) that this member
            /// takes, set by CalculateTableSize. ResizeTable multiplies it by the new table size;
            /// with columns of 2 cm and 3 cm the ratios are 0.4 and 0.6.
            /// </summary>
            internal float TableRatio
            {
                get;
                set;
            }

            #endregion

            #region Constructor

            /// <summary>
            /// Stores the size directly rather than through the Size property, so building members
            /// during Init does not resize the table before all rows and columns exist.
            /// </summary>
            protected TableMember(int index, TableLayout owner, Unit size)
            {
                this.index = index;
                this.tableLayout = owner;
                this.size = size;
            }

            #endregion

            #region IDisposable

            /// <summary>
            /// Only detaches the member from its layout, after which setting Size no longer resizes
            /// the table. Row overrides this to dispose its cells as well.
            /// </summary>
            public virtual void Dispose()
            {
                this.tableLayout = null;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Substitutes the member kind from MemberName ("Row" or "Column" in the shown
            /// subclasses) into the {0} placeholder of the given format string.
            /// </summary>
            internal string FormatName(string format)
            {
                return string.Format(format, this.MemberName);
            }

            /// <summary>
            /// Stores a size without recalculating the table; used while the table is being laid
            /// out so that the assignment does not start a new layout.
            /// </summary>
            internal void SetSizeCore(Unit size)
            {
                this.size = size;
            }

            /// <summary>
            /// Base minimum used when no cell demands more; Row and Column override it to take the
            /// spans of the cells they cross into account.
            /// </summary>
            internal virtual Unit GetMinSize()
            {
                return TableMember.MinSize;
            }

            internal virtual Unit GetMinSizeNotRelative()
            {
                return TableMember.MinSize;
            }

            /// <summary>
            /// Collects the report items of cells not covered by a merge, so a merged item is
            /// listed once, from its top-left cell, and only by members that contain that cell.
            /// Cells without an item add a null entry, which is not filtered out.
            /// </summary>
            public System.Collections.Generic.IList<ReportItem> GetItems()
            {
                List<ReportItem> items = new List<ReportItem>();

                foreach (Cell cell in this.GetCells())
                {
                    if (cell.MergeTarget == null)
                    {
                        items.Add(cell.ReportItem);
                    }
                }

                return items;
            }

            #endregion

            #region IEnumerable<Cell> Members

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            /// <summary>
            /// Enumerates through GetCells: a column yields one cell per row in row order, and a
            /// row yields its own cell list.
            /// </summary>
            public IEnumerator<Cell> GetEnumerator()
            {
                return this.GetCells().GetEnumerator();
            }

            #endregion

            #region Protected members

            protected abstract string MemberName
            {
                get;
            }

            /// <summary>
            /// Supplies the cells this member crosses; Row returns its own list and Column indexes
            /// every row at its own position.
            /// </summary>
            protected abstract IEnumerable<Cell> GetCells();

            #endregion

            #region Private members

            /// <summary>
            /// Default width for columns and default height for rows, taken from DefaultItemSize in
            /// the report's unit; any other subclass gets zero. It reads the owning layout, so it
            /// needs a member that is still attached.
            /// </summary>
            private static Unit GetDefaultSize(TableMember tableMember)
            {
                TableLayout tableLayout = tableMember.TableLayout;
                SizeU defaultItemSize = tableLayout.DefaultItemSize;

                if (tableMember is Column)
                {
                    return defaultItemSize.Width;
                }

                if (tableMember is Row)
                {
                    return defaultItemSize.Height;
                }

                return Unit.Zero;
            }


            #endregion
        }

        #endregion

        #region Table column

        /// <summary>
        /// A vertical slice of the grid. It owns no cells: its cells are the entries at its index
        /// in each row's list, so it relies on every row holding one cell per column.
        /// </summary>
        internal class Column : TableMember
        {
            #region Properties

            /// <summary>
            /// Lazy iterator over the private rows list that yields this column's cell from each
            /// row in order; it is evaluated when enumerated, so it reflects the rows present at
            /// that time.
            /// </summary>
            internal IEnumerable<Cell> Cells
            {
                [DebuggerStepThrough]
                get 
                {
                    for (int i = 0; i < TableLayout.rows.Count; i++)
                    {
                        yield return TableLayout.rows[i].Cells[this.Index];
                    }
                }
            }

            /// <summary>
            /// Sums the sizes of all preceding columns, giving the column's offset from the table's
            /// left edge; for a column preceded by columns of 2 cm and 3 cm, Left is 5 cm. Nothing
            /// is cached, so the cost grows with the index.
            /// </summary>
            internal Unit Left
            {
                get
                {
                    Unit left = Unit.Zero;

                    for (int i = 0; i < Index; i++)
                    {
                        left += this.TableLayout.Columns[i].Size;
                    }

                    return left;
                }
            }

            #endregion

            #region TableMember

            protected override string MemberName
            {
                get
                {
                    return "Column";
                }
            }

            #endregion 

            #region Constructor 

            internal Column( TableLayout table, int index, Unit size )
                :base( index, table, size )
            {
            }

            #endregion

            #region TableMember

            /// <summary>
            /// Same walk as Cells, but through the public Rows property; this is what GetEnumerator
            /// and GetItems use.
            /// </summary>
            protected override IEnumerable<Cell> GetCells()
            {
                for (int i = 0; i < TableLayout.Rows.Count; i++)
                {
                    yield return TableLayout.Rows[i].Cells[Index];
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Returns a string that represents the current object.
            /// </summary>
            /// <returns>A string that represents the current object.</returns>
            public override string ToString()
            {
                // The displayed number is one-based, so the column at index 0 shows as
                // TableColumn1.
                return string.Format("TableColumn{0}", this.Index + 1);
            }

            /// <summary>
            /// Smallest width this column may take when the whole table is scaled proportionally. A
            /// cell covered by a merge, or a top-left cell spanning several columns, shares the
            /// merge's minimum width in proportion to this column's part of the merged width.
            /// Example: a merge over columns of 2 cm and 3 cm has a 5 cm bounds width and a 20 px
            /// minimum, so the 2 cm column must keep 20 px × 2/5 = 8 px; the result never drops
            /// below MinSize.
            /// </summary>
            internal override Unit GetMinSize()
            {
                Unit minSize = base.GetMinSize();

                foreach (Cell cell in this.Cells)
                {
                    Cell mergeTarget = cell.MergeTarget;

                    Unit relMinSizeWdth;
                    // A covered cell reports zero from its own GetMinWidth, so the merge target's
                    // minimum is used instead, scaled by this column's share of the target's
                    // bounds.
                    if (mergeTarget != null)
                    {
                        relMinSizeWdth = mergeTarget.GetMinWidth() * (this.Size / mergeTarget.Bounds.Width);
                    }
                    else
                    {
                        relMinSizeWdth = cell.GetMinWidth();

                        // An unmerged or single-column cell needs its full minimum; only a
                        // spanning top-left cell is scaled down by its share.
                        if (cell.ColSpan > 1)
                        {
                            relMinSizeWdth *= this.Size / cell.Bounds.Width;
                        }
                    }

                    minSize = Unit.Max(minSize, relMinSizeWdth);
                }

                return minSize;
            }

            /// <summary>
            /// Minimum width when only this column shrinks and the other columns of a merge keep
            /// their sizes: the column can give up at most the merge's slack, its bounds width
            /// minus its minimum. Example: in a 5 cm merge whose minimum is 20 px, a 2 cm column
            /// may shrink to 2 cm − (5 cm − 20 px); anything below MinSize is raised to MinSize.
            /// </summary>
            internal override Unit GetMinSizeNotRelative()
            {
                Unit minSize = base.GetMinSize();

                foreach (Cell cell in this.Cells)
                {
                    Cell mergeTarget = cell.MergeTarget;

                    Unit notRelMinSizeWdth;
                    if (mergeTarget != null)
                    {
                        notRelMinSizeWdth = Size - ( mergeTarget.Bounds.Width - mergeTarget.GetMinWidth() );
                    }
                    else
                    {
                        notRelMinSizeWdth = cell.GetMinWidth();

                        if (cell.ColSpan > 1)
                        {
                            notRelMinSizeWdth = Size - (cell.Bounds.Width - notRelMinSizeWdth );
                        }
                    }

                    minSize = Unit.Max(minSize, notRelMinSizeWdth);
                }

                return minSize;
            }

            #endregion
        }

        #endregion

        #region Table row

        /// <summary>
        /// A horizontal slice of the grid that owns its cells. The constructor creates one cell per
        /// column already in the layout, so columns must be added before rows, as Init does.
        /// </summary>
        internal class Row : TableMember
        {
            #region Properties

            internal List<Cell> Cells
            {
                [DebuggerStepThrough]
                get { return this.cells; }
            }

            /// <summary>
            /// Sums the sizes of all preceding rows, giving the row's offset from the table's top
            /// edge; for a row below rows of 1 cm and 0.5 cm, Top is 1.5 cm.
            /// </summary>
            internal Unit Top
            {
                get
                {
                    Unit top = Unit.Zero;

                    for (int i = 0; i < Index; i++)
                    {
                        top += this.TableLayout.Rows[i].Size;
                    }

                    return top;
                }
            }

            #endregion

            #region TableMember

            protected override string MemberName
            {
                get
                {
                    return "Row";
                }
            }

            #endregion

            #region Fields

            /// <summary>
            /// One cell per grid column, in column order; Column and CellAt index into this list.
            /// </summary>
            List<Cell> cells = new List<Cell>();

            #endregion

            #region Constructors

            /// <summary>
            /// Creates the cells through the layout's overridable CreateCell, one for each entry in
            /// table.columns at this moment. A row built before the columns exist would get no
            /// cells, and later CellAt calls on it would throw.
            /// </summary>
            internal Row( TableLayout table, int index, Unit size )
                : base( index, table, size )
            {
                for (int i = 0; i < table.columns.Count; i++)
                {
                    cells.Add(table.CreateCell(index, i));
                }
            }

            #endregion

            #region IDisposable

            /// <summary>
            /// Disposes every owned cell, which marks them orphaned so SetSelectedCells rejects
            /// them, then empties the list and detaches from the layout.
            /// </summary>
            public override void Dispose()
            {
                for (int i = 0; i < cells.Count; i++)
                {
                    cells[i].Dispose();
                }

                cells.Clear();

                base.Dispose();
            }

            #endregion

            #region TableMember

            protected override IEnumerable<Cell> GetCells()
            {
                return this.cells;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Returns a string that represents the current object.
            /// </summary>
            /// <returns>A string that represents the current object.</returns>
            public override string ToString()
            {
                return string.Format("TableRow{0}", this.Index + 1);
            }

            /// <summary>
            /// Height counterpart of Column.GetMinSize: covered cells and cells spanning several
            /// rows share the merge's minimum height in proportion to this row's part of the merged
            /// height, and the result never drops below MinSize.
            /// </summary>
            internal override Unit GetMinSize()
            {
                Unit minSize = base.GetMinSize();
                
                foreach (Cell cell in cells)
                {
                    Cell mergeTarget = cell.MergeTarget;

                    Unit relMinSizeHt;
                    if (mergeTarget != null)
                    {
                         // The merge target's minimum height is scaled by this row's share of the
                         // target's height; e.g. a 3-row merge 3 cm tall over a 1 cm row needs 30
                         // px × 1/3 = 10 px here.
                         relMinSizeHt = mergeTarget.GetMinHeight() * ( this.Size / mergeTarget.Bounds.Height );                        
                    }
                    else
                    {
                        relMinSizeHt = cell.GetMinHeight();

                        if ( cell.RowSpan > 1 )
                        {
                            relMinSizeHt *= this.Size / cell.Bounds.Height;    
                        }
                    }
                    
                    minSize = Unit.Max(minSize, relMinSizeHt);
                }

                return minSize;
            }

            /// <summary>
            /// Minimum height when only this row shrinks inside the merges it crosses: the row can
            /// give up at most each merge's slack, its bounds height minus its minimum height.
            /// </summary>
            internal override Unit GetMinSizeNotRelative()
            {
                Unit minSize = base.GetMinSize();

                foreach (Cell cell in cells)
                {
                    Cell mergeTarget = cell.MergeTarget;

                    Unit notRelMinSizeHt;
                    if (mergeTarget != null)
                    {
                        notRelMinSizeHt = Size - (mergeTarget.Bounds.Height - mergeTarget.GetMinHeight());
                    }
                    else
                    {
                        notRelMinSizeHt = cell.GetMinHeight();

                        if (cell.RowSpan > 1)
                        {
                            notRelMinSizeHt = Size - ( cell.Bounds.Height - notRelMinSizeHt );
                        }
                    }

                    minSize = Unit.Max(minSize, notRelMinSizeHt);
                }

                return minSize;
            }

            #endregion
        }

        #endregion

        #region Cell

        /// <summary>
        /// One grid position. A merged region is represented by its top-left cell, which carries
        /// RowSpan, ColSpan, the report item and the groups; every other covered position points to
        /// it through MergeTarget. Bounds holds the computed rectangle and passes size changes on
        /// to the report item.
        /// </summary>
        internal class Cell : IDisposable
        {
            #region Fields

            private TableLayout tableLayout;
            private int rowIndex;
            private int colIndex;
            /// <summary>
            /// Spans stay at zero until Merge runs on this cell; GetMinWidth and GetMinHeight count
            /// a zero span as one through Math.Max.
            /// </summary>
            private int rowSpan;
            private int colSpan;
            /// <summary>
            /// Top-left cell of the merged region covering this one, or null when this cell is
            /// itself a top-left or unmerged cell. It is set only by Merge on the target cell and
            /// cleared by Dispose.
            /// </summary>
            private Cell mergeTarget;
            private ReportItem reportItem;
            /// <summary>
            /// Groups whose header or leaf this cell shows, set by SetCell: row-header cells get
            /// their row group, column-header cells their column group, and body cells the leaf
            /// groups of both hierarchies.
            /// </summary>
            private TableGroup rowGroup;
            private TableGroup columnGroup;
            private RectangleU bounds;
            /// <summary>
            /// Set by Dispose and exposed as IsOrphaned, so code holding a cell from a grid that
            /// was rebuilt can detect it.
            /// </summary>
            private bool disposed;

            #endregion

            #region Properties

            internal int RowIndex
            {
                [DebuggerStepThrough]
                get
                {
                    return rowIndex;
                }
            }

            internal int ColIndex
            {
                [DebuggerStepThrough]
                get
                {
                    return colIndex;
                }
            }

            internal int RowSpan
            {
                [DebuggerStepThrough]
                get
                {
                    return rowSpan;
                }
            }

            internal int ColSpan
            {
                [DebuggerStepThrough]
                get
                {
                    return colSpan;
                }
            }

            internal TableLayout TableLayout
            {
                [DebuggerStepThrough]
                get
                {
                    return tableLayout;
                }
            }

            /// <summary>
            /// Looks the row up through the owning layout, so it needs a cell that has not been
            /// disposed; the same holds for Column.
            /// </summary>
            internal TableLayout.Row Row
            {
                [DebuggerStepThrough]
                get
                {
                    return tableLayout.rows[rowIndex];
                }
            }

            internal TableLayout.Column Column
            {
                [DebuggerStepThrough]
                get
                {
                    return tableLayout.columns[colIndex];
                }
            }

            internal ReportItem ReportItem
            {
                [DebuggerStepThrough]
                get 
                {
                    return reportItem;
                }
                [DebuggerStepThrough]
                set
                {
                    reportItem = value;
                }
            }

            /// <summary>
            /// The setter ignores unchanged rectangles, so repeated layouts raise no change events.
            /// When the rectangle changes and this cell owns a report item (it is not covered by a
            /// merge), the item is resized to the rectangle and the change is reported to the
            /// designer; covered cells never touch an item.
            /// </summary>
            internal RectangleU Bounds
            {
                get { return bounds; }
                set
                {
                    if (this.bounds != value)
                    {
                        this.bounds = value;

                        if (this.mergeTarget == null && this.reportItem != null)
                        {
                            SizeU newSize = this.bounds.Size;
                            if (this.reportItem.Size != newSize)
                            {
                                using (new ChangeNotification(this.reportItem, "Size"))
                                {
                                    SizeU size = this.reportItem.Size;
                                    // Converting to the unit types of the item's current width and
                                    // height keeps, for example, an item measured in inches from
                                    // switching to the unit the layout computed in.
                                    this.reportItem.Size = new SizeU(
                                        newSize.Width.ChangeType(size.Width.Type),
                                        newSize.Height.ChangeType(size.Height.Type));
                                }
                            }
                        }
                    }
                }
            }

            internal Cell MergeTarget
            {
                [DebuggerStepThrough]
                get
                {
                    return mergeTarget;
                }
            }

            internal TableGroup RowGroup
            {
                [DebuggerStepThrough]
                get
                {
                    return rowGroup;
                }
                [DebuggerStepThrough]
                set
                {
                    rowGroup = value;
                }
            }

            internal TableGroup ColumnGroup
            {
                [DebuggerStepThrough]
                get
                {
                    return columnGroup;
                }
                [DebuggerStepThrough]
                set
                {
                    columnGroup = value;
                }
            }

            internal bool IsOrphaned
            {
                get
                {
                    return this.disposed;
                }
            }

            #endregion

            #region Constructor

            internal Cell( TableLayout tableLayout, int rowIndex, int colIndex )
            {
                this.tableLayout = tableLayout;
                this.rowIndex = rowIndex;
                this.colIndex = colIndex;
            }

            #endregion

            #region IDisposable

            /// <summary>
            /// Drops the references to the layout, merge target and report item without disposing
            /// the item itself; the disposed flag, set in finally, marks the cell as orphaned.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    this.tableLayout = null;
                    this.mergeTarget = null;
                    this.reportItem = null;
                }
                finally
                {
                    this.disposed = true;
                }
            }

            #endregion 

            #region Methods

            /// <summary>
            /// Returns a string that represents the current object.
            /// </summary>
            /// <returns>A string that represents the current object.</returns>
            public override string ToString()
            {
                return string.Format("Cell({0}, {1})", this.rowIndex, this.colIndex);
            }

            /// <summary>
            /// Records the span on this cell and points every other cell of the rows × columns
            /// block at it. The block is read through the layout indexer, so it must lie inside the
            /// grid. Example: Merge(2, 3) on cell (1, 1) marks cells in rows 1–2 and columns 1–3,
            /// except (1, 1) itself. With rows or columns of zero, no cell is marked and the spans
            /// become zero.
            /// </summary>
            internal void Merge(int rows, int columns)
            {
                this.rowSpan = rows;
                this.colSpan = columns;
                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < columns; j++)
                    {
                        Cell mergedCell = tableLayout[this.rowIndex + i, this.colIndex + j];

                        // The top-left cell must not point at itself, otherwise it would count as
                        // covered and lose its item in every check.
                        if (mergedCell != this)
                        {
                            mergedCell.mergeTarget = this;
                        }
                    }
                }
            }

            /// <summary>
            /// A covered cell reports zero, so its column's minimum comes from the merge target
            /// instead; otherwise the minimum is MinSize for each spanned column, with a zero span
            /// counted as one.
            /// </summary>
            internal virtual Unit GetMinWidth()
            {
                if ( this.mergeTarget != null )
                {
                    return Unit.Zero;
                }

                return TableMember.MinSize * Math.Max(1, this.colSpan);
            }

            /// <summary>
            /// Height counterpart of GetMinWidth: zero for covered cells, otherwise MinSize times
            /// the row span, with a zero span counted as one.
            /// </summary>
            internal virtual Unit GetMinHeight()
            {
                if ( this.mergeTarget != null )
                {
                    return Unit.Zero;
                }

                return TableMember.MinSize * Math.Max(1, this.rowSpan);
            }

            #endregion
        }

        #endregion

        #region ChangeNotification
        
        /// <summary>
        /// Scope object that brackets a property change on a sited component with the designer's
        /// component-change events: the constructor captures the old value and raises
        /// OnComponentChanging, and Dispose captures the new value and raises OnComponentChanged.
        /// Components without a site are ignored, so the same code runs outside the designer. The
        /// intended use is a using block around the assignment.
        /// </summary>
        private class ChangeNotification : IDisposable
        {
            /// <summary>
            /// Property descriptors per component type, filled on first use for each type and
            /// shared by every instance; entries are never removed.
            /// </summary>
            static IDictionary<Type, PropertyDescriptorCollection> PropertyCache =
                new Dictionary<Type, PropertyDescriptorCollection>();

            IComponent changedComponent;
            PropertyDescriptor propertyDescriptor;

            object originalValue;
            object modifiedValue;

            /// <summary>
            /// Looks up the named property descriptor. The collection's indexer returns null for an
            /// unknown name and RaiseComponentChanging then reads it, so the property name must
            /// exist on the component.
            /// </summary>
            public ChangeNotification(IComponent changedComponent, string propertyName)
            {
                if (changedComponent != null && changedComponent.Site != null)
                {
                    // all changes are to components with site, i.e. the report item is added to the report.

                    this.changedComponent = changedComponent;

                    Type componentType = changedComponent.GetType();
                    PropertyDescriptorCollection properties;
                    if (!PropertyCache.TryGetValue(componentType, out properties))
                    {
                        properties = TypeDescriptor.GetProperties(changedComponent);
                        PropertyCache.Add(componentType, properties); 
                    }

                    this.propertyDescriptor = properties[propertyName];

                    RaiseComponentChanging();
                }
            }

            /// <summary>
            /// Captures the old value only for writable properties, leaving originalValue null
            /// otherwise, then notifies IComponentChangeService if the component's site provides
            /// one, so designer listeners see the change before it happens.
            /// </summary>
            private void RaiseComponentChanging()
            {
                if (!this.propertyDescriptor.IsReadOnly)
                {
                    this.originalValue = propertyDescriptor.GetValue(this.changedComponent);
                }

                IComponentChangeService changeService =
                    (IComponentChangeService)changedComponent.Site.GetService(typeof(IComponentChangeService));

                if (changeService != null)
                {
                    changeService.OnComponentChanging(this.changedComponent, this.propertyDescriptor);
                }
            }

            /// <summary>
            /// Counterpart of RaiseComponentChanging run from Dispose: reads the new value for
            /// writable properties and passes both old and new values to OnComponentChanged.
            /// </summary>
            private void RaiseComponentChanged()
            {
                if (!this.propertyDescriptor.IsReadOnly)
                {
                    this.modifiedValue = propertyDescriptor.GetValue(this.changedComponent);
                }

                IComponentChangeService changeService =
                    (IComponentChangeService)changedComponent.Site.GetService(typeof(IComponentChangeService));

                if (changeService != null)
                {
                    changeService.OnComponentChanged(this.changedComponent, this.propertyDescriptor, this.originalValue, this.modifiedValue);
                }
            }

            #region IDisposable

            /// <summary>
            /// Raises the changed event only when the constructor accepted a sited component, then
            /// clears all state so that a second Dispose does nothing.
            /// </summary>
            public void Dispose()
            {
                if (this.changedComponent != null)
                {
                    this.RaiseComponentChanged();

                    this.changedComponent = null;
                    this.propertyDescriptor = null;
                    this.originalValue = null;
                    this.modifiedValue = null;
                }
            }

            #endregion
        }

        #endregion 

        #region BatchNotification
        
        /// <summary>
        /// Groups several ChangeNotification scopes: each AddChange raises its changing event at
        /// once, and Dispose raises all changed events in the order the changes were added.
        /// </summary>
        private class BatchNotification : IDisposable
        {
            private IList<ChangeNotification> changeNotifications;

            public BatchNotification()
            {
                this.changeNotifications = new List<ChangeNotification>();
            }

            public void AddChange(IComponent changedComponent, string propertyName)
            {
                ChangeNotification notification = new ChangeNotification( changedComponent, propertyName );

                this.changeNotifications.Add(notification);
            }

            #region IDisposable

            public void Dispose()
            {
                if (this.changeNotifications != null)
                {
                    foreach (var change in this.changeNotifications)
                    {
                        change.Dispose();
                    }

                    this.changeNotifications = null;
                }
            }

            #endregion
        }

        #endregion

        #region TableNotification
        
        /// <summary>
        /// Wraps a structural edit of a sited table by announcing changes to its ColumnGroups,
        /// RowGroups, Corner, Body and Items properties together, so the edit is reported as one
        /// unit whichever of these it actually touches. The editing commands below open one with a
        /// using block.
        /// </summary>
        private class TableNotification : IDisposable
        {
            private BatchNotification batchNotification;

            public TableNotification( Table changedTable )
            {
                if (changedTable != null && changedTable.Site != null)
                {
                    // all changes are to components with site, i.e. the report item is added to the report.

                    this.batchNotification = new BatchNotification();
                    this.batchNotification.AddChange( changedTable, "ColumnGroups");
                    this.batchNotification.AddChange( changedTable, "RowGroups");
                    this.batchNotification.AddChange( changedTable, "Corner");
                    this.batchNotification.AddChange( changedTable, "Body");
                    this.batchNotification.AddChange( changedTable, "Items");
                }
            }

            #region IDisposable Members

            public void Dispose()
            {
                if (this.batchNotification != null)
                {
                    this.batchNotification.Dispose();
                    this.batchNotification = null;
                }
            }

            #endregion
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Callback from WalkHierarchy for each group that has a header item: level is the header
        /// row or column where the item starts, index is the first grid position its leaves cover,
        /// and length is the number of leaves.
        /// </summary>
        private delegate void WallCallback(TableGroup group, int level, int index, int length);
        /// <summary>
        /// Returns how many header rows or columns a group's item occupies from the given level;
        /// WalkHierarchy adds it to the level of the group's children.
        /// </summary>
        private delegate int CalcSpanCallback(TableGroup group, int level);

        #endregion 

        #region Enum

        /// <summary>
        /// Tells CanDeleteGroup which kind of deletion is being confirmed.
        /// </summary>
        internal enum DeleteTableGroupStyle
        {
            DeleteRows,
            DeleteColumns,
            DeleteGroup,
        }

        #endregion

        #region Fields

        /// <summary>
        /// Floor for the whole table in GetMinSize, 10 × 10 pixels.
        /// </summary>
        public static readonly SizeU MinimumSize = new SizeU(Unit.Pixel(10), Unit.Pixel(10));

        Table table;
        /// <summary>
        /// Grid rows in display order: column-header rows first, then one row per body row; rebuilt
        /// by Init.
        /// </summary>
        List<TableLayout.Row> rows = new List<TableLayout.Row>();
        /// <summary>
        /// Grid columns in display order: row-header columns first, then one column per body
        /// column.
        /// </summary>
        List<TableLayout.Column> columns = new List<TableLayout.Column>();
        /// <summary>
        /// Selected cells, stored as top-left cells of their merges. Clear does not empty this
        /// list; because IsCellSelected compares positions rather than references, a selection
        /// still matches the same positions after a rebuild.
        /// </summary>
        List<Cell> selectedCells = new List<Cell>();

        /// <summary>
        /// Maps each report item placed by SetCell to its grid cell for GetCell; cleared on every
        /// Refresh.
        /// </summary>
        Dictionary<ReportItem, Cell> cells = new Dictionary<ReportItem, Cell>();
        /// <summary>
        /// Nesting depth of SuspendLayout; PerformLayout rebuilds only when it is zero.
        /// </summary>
        int layoutSuspendCount;
        /// <summary>
        /// Number of grid columns taken by row-group headers, which is also the corner's column
        /// count.
        /// </summary>
        int rowHeaderColumnCount;
        /// <summary>
        /// Number of grid rows taken by column-group headers, which is also the corner's row count.
        /// </summary>
        int columnHeaderRowCount;
        /// <summary>
        /// Body column and row counts, equal to the numbers of leaf groups in the column and row
        /// hierarchies when Init last ran.
        /// </summary>
        int bodyColumnCount;
        int bodyRowCount;
                
        #endregion

        #region Private Methods

        /// <summary>
        /// Turns a dynamic row group static through TableGroup.DeleteDynamicGroup and, when related
        /// content is to go as well, removes the body rows beneath it and then its header column.
        /// With child groups, only the children accepted by TableGroup.IsStaticHierarchy have their
        /// rows removed; without children, the group's own leaf rows are removed.
        /// </summary>
        private void DeleteRowGroup(TableGroup group, bool deleteRelated)
        {
            TableGroup.DeleteDynamicGroup(group);

            if (deleteRelated)
            {
                List<TableGroup> groups = new List<TableGroup>();

                if (group.ChildGroups.Count > 0)
                {
                    for (int i = 0; i < group.ChildGroups.Count; i++)
                    {
                        TableGroup childGroup = group.ChildGroups[i];

                        if (TableGroup.IsStaticHierarchy(childGroup))
                        {
                            groups.Add(childGroup);
                        }
                    }
                }
                else
                {
                    groups.Add(group);
                }

                for (int i = 0; i < groups.Count; i++)
                {
                    TableGroup currentGroup = groups[i];

                    int startIndex;
                    int endIndex;
                    // Leaf indices are offset by the column-header row count, so startIndex and
                    // endIndex come back as grid row numbers.
                    if (TableGroup.GetIndicesOfLeavesOfTableGroup(this.RowGroups, this.ColumnHeaderRowCount, currentGroup, out startIndex, out endIndex))
                    {
                        // Rows are deleted bottom-up so the indices still to be visited are not
                        // shifted by earlier deletions; the grid is rebuilt after each deletion
                        // because DeleteBodyRow reads grid cells.
                        for (int j = endIndex; j >= startIndex; j--)
                        {
                            // Keeps at least one body row: once only one remains, the loop stops
                            // and the rest of the group's rows stay.
                            if (1 == this.Rows.Count - this.ColumnHeaderRowCount) // -- The rows count is one (the groups' header one).
                            {
                                // -- Last row. Cannot delete.
                                break;
                            }

                            DeleteBodyRow(j, true, true);

                            // The table may have changed; update it
                            this.PerformLayout();
                        }
                    }
                }

                // The header column is removed only if no cell in it still belongs to a dynamic
                // row group; group.ColumnIndex is -1 when WalkHierarchy found no header item for
                // the group.
                if ((group.ColumnIndex >= 0) && (this.CanDeleteRowHeaderColumn(group.ColumnIndex)))
                {
                    this.DeleteRowHeaderColumn(group.ColumnIndex, false, deleteRelated);
                }
            }
        }


        /// <summary>
        /// Column counterpart of the row version above: turns the group static and, when related
        /// content is to go, removes its body columns from the right and then its header row.
        /// </summary>
        private void DeleteColumnGroup(TableGroup group, bool deleteRelated)
        {
            TableGroup.DeleteDynamicGroup(group);

            if (deleteRelated)
            {
                List<TableGroup> groups = new List<TableGroup>();

                if (group.ChildGroups.Count > 0)
                {
                    for (int i = 0; i < group.ChildGroups.Count; i++)
                    {
                        TableGroup childGroup = group.ChildGroups[i];

                        if (TableGroup.IsStaticHierarchy(childGroup))
                        {
                            groups.Add(childGroup);
                        }
                    }
                }
                else
                {
                    groups.Add(group);
                }

                for (int i = 0; i < groups.Count; i++)
                {
                    TableGroup currentGroup = groups[i];

                    int startIndex;
                    int endIndex;
                    if (TableGroup.GetIndicesOfLeavesOfTableGroup(this.ColumnGroups, this.RowHeaderColumnCount, currentGroup, out startIndex, out endIndex))
                    {
                        for (int j = endIndex; j >= startIndex; j--)
                        {
                            // Keeps at least one body column: once only one remains, the loop
                            // stops and the rest of the group's columns stay.
                            if (1 == this.Columns.Count - this.RowHeaderColumnCount)// -- The columns count is one (the groups' header one).
                            {
                                // -- Last column. Cannot delete.
                                break;
                            }

                            DeleteBodyColumn(j, true, true);

                            // The table may have changed; update it
                            this.PerformLayout();
                        }
                    }
                }

                // The header row is removed only if no cell in it still belongs to a dynamic
                // column group; group.RowIndex is -1 when the group has no header item.
                if ((group.RowIndex >= 0) && (this.CanDeleteColumnHeaderRow(group.RowIndex)))
                {
                    this.DeleteColumnHeaderRow(group.RowIndex, false, deleteRelated);
                }
            }
        }

        /// <summary>
        /// Inserts a new dynamic group inside referenceGroup, above its existing children. If the
        /// reference already has a dynamic descendant, the new group is placed directly outside
        /// that descendant. Otherwise the children are wrapped in a temporary placeholder group
        /// with a temporary TextBox header, the outer-group insertion is applied to that
        /// placeholder, and the placeholder is then removed with its children handed back to its
        /// new parent.
        /// </summary>
        internal void InsertInnerGroupCore(
            TableGroup referenceGroup, bool isColumnGroup, string groupName, IList<Grouping> groupings,
            bool addHeader, bool addFooter, bool skipNewGroupDialog)
        {
            // A detail group cannot hold child groups, so this is rejected before anything
            // changes.
            if (TableGroup.IsDetailGroup(referenceGroup))
            {
                throw new InvalidOperationException("Cannot add child group to a detail group.");
            }

            TableGroup groupingAncestor = TableGroup.FindFirstDynamicDescendant(referenceGroup.ChildGroups);
            // Needs either a dynamic descendant to wrap or a header item on the reference group;
            // without either there is no header cell to anchor the new group.
            if (groupingAncestor == null && referenceGroup.ReportItem == null)
            {
                throw new InvalidOperationException("No grouping cell.");
            }

            // NewGroup here is the overridable dialog hook, whose base version accepts unchanged.
            // Header and footer are offered only when a dynamic descendant exists, and detail data
            // only when none does; returning false cancels the whole insertion.
            if (!skipNewGroupDialog && !this.NewGroup(groupingAncestor != null, groupingAncestor == null, groupings, ref groupName, ref addHeader, ref addFooter))
            {
                return;
            }

            groupName = this.CreateUniqueGroupName(groupName);

            TableGroup insertReferenceGroup = groupingAncestor;
            IList<TableGroup> restoreChildGroups = null;

            if (groupingAncestor == null)
            {
                restoreChildGroups = new List<TableGroup>();
                // The placeholder's TextBox is created directly, not through CreateComponent, and
                // is never added to table.Items; it only gives the placeholder a header cell for
                // the insertion and is disposed at the end.
                TableGroup virtualParent = new TableGroup
                    {
                        Name = this.CreateUniqueGroupName("TMP"),
                        ReportItem = new TextBox() // temp header
                    };
                for (int index = 0; index < referenceGroup.ChildGroups.Count; index++)
                {
                    virtualParent.ChildGroups.Add(referenceGroup.ChildGroups[index]);
                }

                referenceGroup.ChildGroups.Clear();
                referenceGroup.ChildGroups.Add(virtualParent);

                groupingAncestor = virtualParent;
                restoreChildGroups.Add(virtualParent);

                insertReferenceGroup = referenceGroup;

                // No header or footer rows are added around a placeholder that is about to be
                // removed.
                addHeader = false;
                addFooter = false;
            }

            if (isColumnGroup)
            {
                // The formatting position is the header row or column where the reference group
                // itself starts, so the new header cells copy that row's or column's styles.
                this.InsertOuterDynamicColumnGroup(groupingAncestor, groupName, groupings, addHeader, addFooter, RowIndexOfColumnGroup(insertReferenceGroup));
            }
            else
            {
                this.InsertOuterDynamicRowGroup(groupingAncestor, groupName, groupings, addHeader, addFooter, ColumnIndexOfRowGroup(insertReferenceGroup));
            }

            if (restoreChildGroups != null)
            {
                for (int index = 0; index < restoreChildGroups.Count; index++)
                {
                    TableGroup virtualParent = restoreChildGroups[index];
                    // The outer insertion has wrapped the placeholder in the new dynamic group, so
                    // its Parent is now that group; its children are moved up into it, leaving
                    // reference → new group → original children.
                    TableGroup parent = virtualParent.Parent;
                    parent.ChildGroups.Remove(virtualParent);

                    for (int childGroupIndex = 0; childGroupIndex < virtualParent.ChildGroups.Count; childGroupIndex++)
                    {
                        parent.ChildGroups.Add(virtualParent.ChildGroups[childGroupIndex]);
                    }

                    // The using disposes the temporary TextBox after the placeholder's reference
                    // to it has been cleared.
                    using (virtualParent.ReportItem)
                    {
                        virtualParent.ReportItem = null;
                    }
                }
            }

            this.PerformLayout();
        }

        /// <summary>
        /// Adds a body column before the first child and/or after the last child of the new group;
        /// a group without children gets neither.
        /// </summary>
        private void AddHeaderFooterToColumnGroup(TableGroup columnGroup, bool addHeader, bool addFooter)
        {
            if (columnGroup != null && columnGroup.ChildGroups.Count > 0)
            {
                TableGroup firstGroup = columnGroup.ChildGroups[0];
                TableGroup lastGroup = columnGroup.ChildGroups[columnGroup.ChildGroups.Count - 1];

                if (addHeader)
                {
                    this.InsertBodyColumn(firstGroup, InsertPosition.Before);
                }

                if (addFooter)
                {
                    this.InsertBodyColumn(lastGroup, InsertPosition.After);
                }
            }
        }

        /// <summary>
        /// Wraps referenceGroup in a new dynamic column group whose header sits in a new row
        /// directly above the reference's header. It inserts a column-header row at the reference's
        /// row, which creates the new group through InsertRowOrColumnInHeader and rebuilds the
        /// grid, then finds the new group through the cell above the reference's leftmost leaf
        /// column, makes it dynamic with the given groupings, adds header or footer columns and
        /// selects the new header cell.
        /// </summary>
        internal void InsertOuterDynamicColumnGroup(TableGroup referenceGroup, string groupName, IList<Grouping> groupings, bool addHeader, bool addFooter, int formattingRowIndex)
        {
            int startLeafIndex;
            int endLeafIndex;
            // Leaf indices are body-relative here, so the row-header column count is added to
            // reach grid columns.
            TableGroup.GetIndicesOfLeavesOfTableGroup(this.ColumnGroups, 0, referenceGroup, out startLeafIndex, out endLeafIndex);

            int rowIndex = this.RowIndexOfColumnGroup(referenceGroup);
            // find column of leftmost leaf
            int columnIndex = this.rowHeaderColumnCount + startLeafIndex;

            this.InsertRowInColumnHeader(rowIndex, InsertPosition.Before, GroupPosition.Outside, formattingRowIndex);

            // After the rebuild the reference group sits one row lower, so the new header is one
            // row above its new position; e.g. a reference at row 1 moves to row 2 and the new
            // header occupies row 1. This relies on the rebuild having happened, so it must not
            // run while layout is suspended.
            rowIndex = this.RowIndexOfColumnGroup(referenceGroup) - 1;

            Cell cell = this.CellAt(rowIndex, columnIndex);
            TableGroup group = cell.ColumnGroup;
            // InitDynamicGroup is wrapped as a Value change of the header item so the designer is
            // told about any change it makes to that item.
            using (new ChangeNotification(group.ReportItem, "Value"))
            {
                TableGroup.InitDynamicGroup(group, groupName, groupings);
            }
            this.AddHeaderFooterToColumnGroup(group, addHeader, addFooter);

            this.SelectCellsInternal(new Cell[] { this.CellAt(rowIndex, columnIndex) });
        }

        /// <summary>
        /// Row counterpart of InsertOuterDynamicColumnGroup: inserts a header column left of the
        /// reference's header, makes the new group dynamic and selects its header cell. Unlike the
        /// column version it also writes the group name into an empty caption cell above the new
        /// header column through SetHeaderLabelText.
        /// </summary>
        internal void InsertOuterDynamicRowGroup(TableGroup referenceGroup, string groupName, IList<Grouping> groupings, bool addHeader, bool addFooter, int formattingColumnIndex)
        {
            int startLeafIndex;
            int endLeafIndex;
            TableGroup.GetIndicesOfLeavesOfTableGroup(this.RowGroups, 0, referenceGroup, out startLeafIndex, out endLeafIndex);

            int rowIndex = this.ColumnHeaderRowCount + startLeafIndex;
            int columnIndex = this.ColumnIndexOfRowGroup(referenceGroup);

            this.InsertColumnInRowHeader(columnIndex, InsertPosition.Before, GroupPosition.Outside, formattingColumnIndex);

            // After the rebuild the reference group sits one column further right, so the new
            // header is one column to the left of its new position.
            columnIndex = this.ColumnIndexOfRowGroup(referenceGroup) - 1;

            Cell cell = this.CellAt(rowIndex, columnIndex);
            TableGroup group = cell.RowGroup;
            using (new ChangeNotification(group.ReportItem, "Value"))
            {
                TableGroup.InitDynamicGroup(group, groupName, groupings);
            }
            this.SetHeaderLabelText(rowIndex, columnIndex, groupName);
            this.AddHeaderFooterToRowGroup(group, addHeader, addFooter);

            this.SelectCellsInternal(new Cell[] { this.CellAt(rowIndex, columnIndex) });
        }

        /// <summary>
        /// Adds a body row before the first child and/or after the last child of the new row group;
        /// a group without children gets neither.
        /// </summary>
        private void AddHeaderFooterToRowGroup(TableGroup rowGroup, bool addHeader, bool addFooter)
        {
            if (rowGroup != null && rowGroup.ChildGroups.Count > 0)
            {
                TableGroup firstGroup = rowGroup.ChildGroups[0];
                TableGroup lastGroup = rowGroup.ChildGroups[rowGroup.ChildGroups.Count - 1];

                if (addHeader)
                {
                    this.InsertBodyRow(firstGroup, InsertPosition.Before);
                }

                if (addFooter)
                {
                    this.InsertBodyRow(lastGroup, InsertPosition.After);
                }
            }
        }

        /// <summary>
        /// Shows the overridable NewGroup dialog unless silent, then inserts a sibling group with a
        /// unique name. Returns the new leaf index, or -1 when the dialog was cancelled.
        /// </summary>
        private int InsertAdjacentGroup(
            IList<TableGroup> hierarchy, TableGroup referenceGroup, bool isColumnGroup, InsertPosition insertPos,
            string groupName, IList<Grouping> groupings, bool silent)
        {
            bool addHeader = false;
            bool addFooter = false;

            if (!silent && !this.NewGroup(false, true, groupings, ref groupName, ref addHeader, ref addFooter))
            {
                return -1;
            }

            return InsertAdjacentGroupCore(hierarchy, referenceGroup, isColumnGroup, insertPos, this.CreateUniqueGroupName(groupName), groupings);
        }

        /// <summary>
        /// Creates a dynamic group beside referenceGroup in its parent collection, or in the root
        /// hierarchy, copying the reference's header thickness, and then mirrors the reference's
        /// chain of first children (Before) or last children (After) with static groups so the new
        /// branch reaches the leaf level. Returns the index of the branch's deepest group among all
        /// leaf groups, which is where the caller inserts the body row or column.
        /// </summary>
        private int InsertAdjacentGroupCore(
             IList<TableGroup> hierarchy, TableGroup referenceGroup, bool isColumnGroup, InsertPosition insertPos,
             string groupName, IList<Grouping> groupings)
        {
            // Layout is suspended for the whole construction and resumed in finally without a
            // rebuild; the callers add body content and then rebuild, relying on the grid still
            // matching the old structure.
            this.SuspendLayout();

            try
            {
                bool isAfter = insertPos == InsertPosition.After;

                IList<TableGroup> parentCollection = referenceGroup.Parent == null ? hierarchy : referenceGroup.Parent.ChildGroups;

                TableGroup group = this.NewGroup(referenceGroup);

                using (new ChangeNotification(group.ReportItem, "Value"))
                {
                    TableGroup.InitDynamicGroup(group, groupName, groupings);
                }
                // Copying the header thickness (height for column groups, width for row groups)
                // keeps the new header aligned with the existing header rows or columns; the other
                // dimension stays at the default item size.
                if (referenceGroup.ReportItem != null)
                {
                    using (new ChangeNotification(group.ReportItem, "Size"))
                    {
                        if (isColumnGroup)
                        {
                            group.ReportItem.Height = referenceGroup.ReportItem.Height;
                        }
                        else
                        {
                            group.ReportItem.Width = referenceGroup.ReportItem.Width;
                        }
                    }
                }

                int index = parentCollection.IndexOf(referenceGroup);
                if (isAfter)
                {
                    index++;
                }

                parentCollection.Insert(index, group);

                // Walks down the reference's edge children so the new branch is as deep as the
                // side it is inserted next to; e.g. inserting after a group whose last child has
                // one child yields new group → child → grandchild.
                while (referenceGroup.ChildGroups.Count > 0)
                {
                    referenceGroup = isAfter
                        ? referenceGroup.ChildGroups[referenceGroup.ChildGroups.Count - 1]
                        : referenceGroup.ChildGroups[0];

                    TableGroup childGroup = this.NewGroup(referenceGroup);
                    if (referenceGroup.ReportItem != null)
                    {
                        using (new ChangeNotification(childGroup.ReportItem, "Size"))
                        {
                            if (isColumnGroup)
                            {
                                childGroup.ReportItem.Height = referenceGroup.ReportItem.Height;
                            }
                            else
                            {
                                childGroup.ReportItem.Width = referenceGroup.ReportItem.Width;
                            }
                        }
                    }

                    group.ChildGroups.Add(childGroup);
                    group = childGroup;
                }

                // The deepest group created is a leaf, so its position among all leaves is the new
                // body row or column index.
                IList<TableGroup> leafGroups = TableGroup.GetLeafGroups(hierarchy);
                return leafGroups.IndexOf(group);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Uses the reference group's header item as template; a reference without a header yields
        /// a new group without one.
        /// </summary>
        private TableGroup NewGroup(TableGroup referenceGroup)
        {
            return this.NewGroup(referenceGroup.ReportItem);
        }

        /// <summary>
        /// Creates a static group with a unique name. With a reference item it also creates a
        /// TextBox through CreateComponent, sizes it to the default item size, adds it to the
        /// table's items and copies the reference's style; without one, the group has no header
        /// item and therefore no header cell.
        /// </summary>
        private TableGroup NewGroup(ReportItem referenceItem)
        {
            TableGroup group = new TableGroup();

            group.Name = this.CreateUniqueGroupName("Group");

            if (referenceItem != null)
            {
                ReportItem newItem = this.CreateComponent<TextBox>();

                using (new ChangeNotification(newItem, "Size"))
                {
                    newItem.Size = DefaultItemSize;
                }

                this.table.Items.Add(newItem);

                TableLayout.CopyStyle(referenceItem, newItem);

                group.ReportItem = newItem;
            }

            return group;
        }

        /// <summary>
        /// Picks the reference group from the selection; returns false when the selection does not
        /// resolve to one group.
        /// </summary>
        internal bool InsertOuterColumnGroup(string groupName, IList<Grouping> groupings, bool addHeader, bool addFooter, bool silent)
        {
            TableGroup referenceGroup = this.GetNewColumnGroupReferenceGroup();

            return referenceGroup != null && this.InsertOuterColumnGroup(referenceGroup, groupName, groupings, addHeader, addFooter, silent);
        }

        /// <summary>
        /// The dialog may change the name and the header and footer flags; outer groups may have
        /// header and footer but no detail data. The first selected row is read before any change
        /// so that new header cells copy its style; with no selection it is -1 and no style is
        /// copied.
        /// </summary>
        internal bool InsertOuterColumnGroup(TableGroup referenceGroup, string groupName, IList<Grouping> groupings, bool addHeader, bool addFooter, bool silent)
        {
            if (!silent && !this.NewGroup(true, false, groupings, ref groupName, ref addHeader, ref addFooter))
            {
                return false;
            }

            int formatingRowIndex = this.GetFirstSelectedRow();

            using (new TableNotification(table))
            {
                this.InsertOuterDynamicColumnGroup(referenceGroup, this.CreateUniqueGroupName(groupName), groupings, addHeader, addFooter, formatingRowIndex);
            }

            return true;
        }

        internal bool InsertInnerColumnGroup(string groupName, IList<Grouping> groupings, bool addHeader, bool addFooter, bool silent)
        {
            TableGroup referenceGroup = this.GetNewColumnGroupReferenceGroup();

            return referenceGroup != null && this.InsertInnerColumnGroup(referenceGroup, groupName, groupings, addHeader, addFooter, silent);
        }

        /// <summary>
        /// Always returns true; a dialog cancelled inside InsertInnerGroupCore simply leaves the
        /// table unchanged. The silent flag is passed on as skipNewGroupDialog.
        /// </summary>
        internal bool InsertInnerColumnGroup(TableGroup referenceGroup, string groupName, IList<Grouping> groupings, bool addHeader, bool addFooter, bool silent)
        {
            using (new TableNotification(table))
            {
                InsertInnerGroupCore(referenceGroup, true, groupName, groupings, addHeader, addFooter, silent);
            }

            return true;
        }


        internal bool InsertOuterRowGroup(string groupName, IList<Grouping> groupings, bool addHeader, bool addFooter, bool silent)
        {
            TableGroup referenceGroup = this.GetNewRowGroupReferenceGroup();

            return referenceGroup != null && this.InsertOuterRowGroup(referenceGroup, groupName, groupings, addHeader, addFooter, silent);
        }

        /// <summary>
        /// Row counterpart of the outer column insertion; the first selected column supplies the
        /// styles of the new header column's cells.
        /// </summary>
        internal bool InsertOuterRowGroup(TableGroup referenceGroup, string groupName, IList<Grouping> groupings, bool addHeader, bool addFooter, bool silent)
        {
            if (!silent && !this.NewGroup(true, false, groupings, ref groupName, ref addHeader, ref addFooter))
            {
                return false;
            }

            int formatingColumnIndex = this.GetFirstSelectedColumn();

            using (new TableNotification(table))
            {
                this.InsertOuterDynamicRowGroup(referenceGroup, this.CreateUniqueGroupName(groupName), groupings, addHeader, addFooter, formatingColumnIndex);
            }

            return true;
        }


        internal bool InsertInnerRowGroup(string groupName, IList<Grouping> groupings, bool addHeader, bool addFooter, bool silent)
        {
            TableGroup referenceGroup = this.GetNewRowGroupReferenceGroup();

            return referenceGroup != null && this.InsertInnerRowGroup(referenceGroup, groupName, groupings, addHeader, addFooter, silent);
        }

        /// <summary>
        /// Always returns true; cancellation inside InsertInnerGroupCore leaves the table
        /// unchanged.
        /// </summary>
        internal bool InsertInnerRowGroup(TableGroup referenceGroup, string groupName, IList<Grouping> groupings, bool addHeader, bool addFooter, bool silent)
        {
            using (new TableNotification(table))
            {
                InsertInnerGroupCore(referenceGroup, false, groupName, groupings, addHeader, addFooter, silent);
            }

            return true;
        }

        internal bool InsertAdjacentColumnGroup(InsertPosition insertPos, string groupName, IList<Grouping> groupings, bool silent)
        {
            TableGroup referenceGroup = this.GetNewColumnGroupReferenceGroup();

            return referenceGroup != null && this.InsertAdjacentColumnGroup(referenceGroup, insertPos, groupName, groupings, silent);
        }

        /// <summary>
        /// After the group branch is added, a body column is inserted at the new leaf index in both
        /// the body's column list and its cell container. The grid still reflects the old structure
        /// because InsertAdjacentGroupCore does not rebuild, so the style source is the old column
        /// at that position (Before) or the one to its left (After).
        /// </summary>
        internal bool InsertAdjacentColumnGroup(TableGroup referenceGroup, InsertPosition insertPos, string groupName, IList<Grouping> groupings, bool silent)
        {
            using (new TableNotification(table))
            {
                int newLeafIndex = this.InsertAdjacentGroup(this.ColumnGroups, referenceGroup, true, insertPos, groupName, groupings, silent);
                if (newLeafIndex >= 0)
                {
                    this.table.Body.Columns.Insert(newLeafIndex, new TableBodyColumn(this.DefaultItemSize.Width));
                    this.InsertColumnAt(
                        this.table.Body,
                        newLeafIndex,
                        this.bodyRowCount,
                        this.RowHeaderColumnCount + (insertPos == InsertPosition.Before ? newLeafIndex : newLeafIndex - 1),
                        this.ColumnHeaderRowCount);

                    this.PerformLayout();

                    return true;
                }
            }
            return false;
        }

        internal bool InsertAdjacentRowGroup(InsertPosition insertPos, string groupName, IList<Grouping> groupings, bool silent)
        {
            TableGroup referenceGroup = this.GetNewRowGroupReferenceGroup();

            return referenceGroup != null && this.InsertAdjacentRowGroup(referenceGroup, insertPos, groupName, groupings, silent);
        }

        /// <summary>
        /// Row counterpart of InsertAdjacentColumnGroup: inserts a body row for the new leaf,
        /// styled from the old row at that position (Before) or the row above it (After).
        /// </summary>
        internal bool InsertAdjacentRowGroup(TableGroup referenceGroup, InsertPosition insertPos, string groupName, IList<Grouping> groupings, bool silent)
        {
            using (new TableNotification(table))
            {
                int newLeafIndex = this.InsertAdjacentGroup(this.RowGroups, referenceGroup, false, insertPos, groupName, groupings, silent);
                if (newLeafIndex >= 0)
                {
                    this.table.Body.Rows.Insert(newLeafIndex, new TableBodyRow(this.DefaultItemSize.Height));
                    this.InsertRowAt(
                        this.table.Body,
                        newLeafIndex,
                        this.bodyColumnCount,
                        this.ColumnHeaderRowCount + (insertPos == InsertPosition.Before ? newLeafIndex : newLeafIndex - 1),
                        this.RowHeaderColumnCount);

                    this.PerformLayout();

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes the single dynamic column group the selection belongs to; when the selection
        /// spans several groups or none, DeleteGroup receives null and throws.
        /// </summary>
        internal bool DeleteColumnGroup(bool silent, bool deleteRelated)
        {
            TableGroup group = this.GetSingleSelectedColumnGroup();
            return this.DeleteColumnGroup(group, silent, deleteRelated);
        }

        internal bool DeleteColumnGroup(TableGroup group, bool silent, bool deleteRelated)
        {
            using (new TableNotification(table))
            {
                return this.DeleteGroup(group, true, silent, deleteRelated);
            }
        }

        internal bool DeleteRowGroup(bool silent, bool deleteRelated)
        {
            TableGroup group = this.GetSingleSelectedRowGroup();
            return this.DeleteRowGroup(group, silent, deleteRelated);
        }

        internal bool DeleteRowGroup(TableGroup group, bool silent, bool deleteRelated)
        {
            using (new TableNotification(table))
            {
                return this.DeleteGroup(group, false, silent, deleteRelated);
            }
        }

        /// <summary>
        /// Checks that the group exists and is dynamic, asks the overridable CanDeleteGroup unless
        /// silent (which may also overwrite deleteRelated), performs the deletion and rebuilds.
        /// When silent, short-circuit evaluation skips CanDeleteGroup and the caller's
        /// deleteRelated is used unchanged.
        /// </summary>
        private bool DeleteGroup(TableGroup groupToDelete, bool isColumnGroup, bool silent, bool deleteRelated)
        {
            if (groupToDelete == null)
            {
                throw new ArgumentNullException("groupToDelete", "No group to delete.");
            }

            if (!TableGroup.IsDynamicGroup(groupToDelete))
            {
                throw new ArgumentException("Cannot delete static group.");
            }

            if (silent || this.CanDeleteGroup(DeleteTableGroupStyle.DeleteGroup, out deleteRelated))
            {
                if (isColumnGroup)
                {
                    this.DeleteColumnGroup(groupToDelete, deleteRelated);
                }
                else
                {
                    this.DeleteRowGroup(groupToDelete, deleteRelated);
                }

                this.PerformLayout();

                return true;
            }

            return false;
        }

        /// <summary>
        /// An inner group needs a single selected dynamic group that is not a detail group; inner
        /// insertion throws for detail groups.
        /// </summary>
        internal bool CanAddInnerColumnGroup()
        {
            TableGroup group = this.GetSingleSelectedColumnGroup();

            return group != null && !TableGroup.IsDetailGroup(group);
        }

        internal bool CanAddInnerRowGroup()
        {
            TableGroup group = this.GetSingleSelectedRowGroup();

            return group != null && !TableGroup.IsDetailGroup(group);
        }

        /// <summary>
        /// Inserts a new static group between group and its children: the children move to the new
        /// group, which becomes group's only child and receives reportItem as its header. Example:
        /// A → [B, C] becomes A → New → [B, C].
        /// </summary>
        private TableGroup CreateNewStaticGroupUnder(TableGroup group, ReportItem reportItem)
        {
            TableGroup parentGroup = new TableGroup
            {
                Name = this.CreateUniqueGroupName("Group"),
                ReportItem = reportItem
            };

            foreach (TableGroup childGroup in group.ChildGroups)
            {
                parentGroup.ChildGroups.Add(childGroup);
            }

            group.ChildGroups.Clear();
            group.ChildGroups.Add(parentGroup);

            return parentGroup;
        }

        /// <summary>
        /// Finds an empty TextBox in the column-header area to serve as the caption above a
        /// row-header or body cell. If the cell's root row group is preceded by another root group,
        /// the candidate is in that group's last leaf row, and only when that group is entirely
        /// static; otherwise it is in the last column-header row. Returns null when no such cell
        /// exists, when a merge starting in another column covers it, or when the TextBox already
        /// has content.
        /// </summary>
        internal ReportItem GetHeaderLabelItem(int rowIndex, int columnIndex)
        {
            // header columns do not have.
            if (rowIndex < this.ColumnHeaderRowCount)
            {
                return null;
            }

            int rowOfColumnHeader = 0;

            Cell cell = this.CellAt(rowIndex, columnIndex);
            TableGroup rowGroup = cell.RowGroup;
            // Captions are decided per root row group, since each root group's rows form one block
            // of the row area.
            TableGroup rootRowGroup = TableGroup.GetRootGroup(rowGroup);
            int indexOfRootRowGroup = this.RowGroups.IndexOf(rootRowGroup);
            if (indexOfRootRowGroup > 0)
            {
                // for grouped with hierarchy...
                TableGroup precedingRootRowGroup = this.RowGroups[indexOfRootRowGroup - 1];
                // A dynamic preceding block repeats at run time, so no caption is taken from it.
                if (TableGroup.IsDynamicGroup(precedingRootRowGroup))
                {
                    return null;
                }

                if (TableGroup.CountDynamicDescendants(precedingRootRowGroup.ChildGroups) > 0)
                {
                    return null;
                }

                int firstLeafIndex;
                int lastLeafIndex;
                if (!TableGroup.GetIndicesOfLeavesOfTableGroup(this.RowGroups, 0, precedingRootRowGroup, out firstLeafIndex, out lastLeafIndex))
                {
                    return null;
                }

                // The preceding root group's last leaf row sits directly above the current block,
                // so it serves as that block's caption row.
                rowOfColumnHeader = this.ColumnHeaderRowCount + lastLeafIndex;
            }
            else
            {
                // up-left cell
                if (this.ColumnHeaderRowCount > 0 && columnIndex < this.RowHeaderColumnCount)
                {
                    // For the first root block, the last column-header row is the caption row both
                    // for row-header columns (corner cells) and for body columns.
                    rowOfColumnHeader = this.ColumnHeaderRowCount - 1;
                }
                else if (this.IsBodyCell(rowIndex, columnIndex))
                {
                    rowOfColumnHeader = this.ColumnHeaderRowCount - 1;
                }
                else
                {
                    return null;
                }
            }

            // A negative row means the table has no column-header rows.
            if (rowOfColumnHeader < 0 || columnIndex < 0)
            {
                return null;
            }

            Cell headerCell = this.CellAt(rowOfColumnHeader, columnIndex);

            // A caption covered by a merge qualifies only if the merge starts in the same column,
            // so a caption spanning several columns is used from its first column only.
            if (headerCell.MergeTarget != null)
            {
                headerCell = headerCell.MergeTarget;
                if (headerCell.ColIndex != columnIndex)
                {
                    return null;
                }
            }

            ReportItem item = headerCell.ReportItem;
            // Only placeholder text boxes are returned, so a caption the user already typed is
            // kept.
            if (IsEmptyTextBox(item))
            {
                return item;
            }

            return null;
        }

        /// <summary>
        /// Writes the text produced by Utils.SplitName from dataField into the caption found by
        /// GetHeaderLabelItem; a null or empty field, or no usable caption, leaves the table
        /// unchanged.
        /// </summary>
        internal void SetHeaderLabelText(int rowIndex, int columnIndex, string dataField)
        {
            if (string.IsNullOrEmpty(dataField))
            {
                return;
            }

            ITextBox textItem = this.GetHeaderLabelItem(rowIndex, columnIndex) as ITextBox;
            if( textItem != null )
            {
                using (new ChangeNotification(textItem, "Value"))
                {
                    textItem.Value = Utils.SplitName(dataField);
                }
            }
        }

        /// <summary>
        /// Returns name unchanged when neither hierarchy uses it, except that "Group" starts as
        /// "Group1"; on a clash it appends 1, 2, 3 and so on to the original name until a free one
        /// is found. Example: with Group1 and Group2 taken, "Group" yields Group3, and "Sales"
        /// yields Sales1 when Sales is taken.
        /// </summary>
        internal string CreateUniqueGroupName(string name)
        {
            int suffix = 1;
            string groupName = name;
            if ("Group" == name)
            {
                groupName = "Group1";
            }
            while (null != TableGroup.FindGroup(this.ColumnGroups, groupName) ||
                   null != TableGroup.FindGroup(this.RowGroups, groupName))
            {
                groupName = name + suffix++;
            }

            return groupName;
        }

        /// <summary>
        /// A TextBox counts as a placeholder when its value is empty or equals its site name or its
        /// Name; items of other types never count.
        /// </summary>
        private static bool IsEmptyTextBox(ReportItemBase item)
        {
            TextBox textBox = item as TextBox;
            if (textBox != null)
            {
                string text = textBox.Value;
                if (string.IsNullOrEmpty(text))
                {
                    return true;
                }

                if (textBox.Site != null && text == textBox.Site.Name)
                {
                    return true;
                }

                if (text == textBox.Name)
                {
                    return true;
                }

                return false;
            }
            return false;
        }

        /// <summary>
        /// Counts how many header rows (column groups) or header columns (row groups) a group's
        /// item spans, given the sorted distances from CalculateDistanceList. begin is the total
        /// header thickness of the ancestors and GetSpan counts the distances between begin and
        /// begin plus the group's own thickness. Example: distances [1, 2, 4] cm, ancestors 1 cm,
        /// group 3 cm thick: 1 is at index 0 and 4 at index 2, so the span is 2. With visibleOnly,
        /// hidden items contribute nothing.
        /// </summary>
        internal static int CalculateSpanAlongHierarchy(
            IList<Unit> distances, TableGroup group, bool isColumnGroup, bool visibleOnly)
        {
            Unit begin = Unit.Zero;
            for (TableGroup it = group.Parent; it != null; it = it.Parent)
            {
                ReportItem item = it.ReportItem;
                if (item != null)
                {
                    if (!visibleOnly || item.Visible)
                    {
                        begin += isColumnGroup ? item.Height : item.Width;
                    }
                }
            }

            Unit span = Unit.Zero;
            ReportItem groupItem = group.ReportItem;
            if (groupItem != null)
            {
                if (!visibleOnly || groupItem.Visible)
                {
                    span = isColumnGroup ? groupItem.Height : groupItem.Width;
                }
            }

            return GetSpan(distances, begin, begin + span);
        }

        /// <summary>
        /// Adds a column-header row at rowIndex, or below it for After: the column-group hierarchy
        /// is changed first so that the header distances produce the extra row, then corner cells
        /// are added for that row, and the grid is rebuilt. insertDistance is the top offset of the
        /// new row, the sum of the heights of the rows above it.
        /// </summary>
        private void InsertRowInColumnHeader(
            int rowIndex, InsertPosition insertPos, GroupPosition groupPos, int formattingRowIndex)
        {
            if (insertPos == InsertPosition.After)
            {
                rowIndex++;
            }

            Unit insertDistance = Unit.Zero;
            for (int i = 0; i < rowIndex; i++)
            {
                insertDistance += this.Rows[i].Size;
            }
            InsertRowOrColumnInHeader(this.ColumnGroups, insertPos, groupPos, insertDistance, true, Unit.Zero);
            // Corner cells copy styles from formattingRowIndex; the grid still has its old rows
            // here, so that index refers to rows before the insertion.
            InsertRowAt(this.Corner, rowIndex, this.RowHeaderColumnCount, formattingRowIndex, 0);

            PerformLayout();
        }

        /// <summary>
        /// Row-header counterpart of InsertRowInColumnHeader: changes the row-group hierarchy so
        /// the header widths produce an extra column at the given left offset, adds corner cells
        /// for it, and rebuilds.
        /// </summary>
        private void InsertColumnInRowHeader(
            int columnIndex, InsertPosition insertPos, GroupPosition groupPos, int formattingColumnIndex)
        {
            if (insertPos == InsertPosition.After)
            {
                columnIndex++;
            }

            Unit insertDistance = Unit.Zero;
            for (int i = 0; i < columnIndex; i++)
            {
                insertDistance += this.Columns[i].Size;
            }
            InsertRowOrColumnInHeader(this.RowGroups, insertPos, groupPos, insertDistance, false, Unit.Zero);
            InsertColumnAt(this.Corner, columnIndex, this.ColumnHeaderRowCount, formattingColumnIndex, 0);

            PerformLayout();
        }

        /// <summary>
        /// At distance zero the new header goes above every top-level header, so new groups are
        /// inserted at the roots; otherwise the recursive walk finds where the distance falls.
        /// </summary>
        private void InsertRowOrColumnInHeader(
            IList<TableGroup> hierarchy,
            InsertPosition insertPos, GroupPosition groupPos, Unit insertDistance, bool isColumnGroup, Unit startDistance)
        {
            if (Unit.Zero == insertDistance)
            {
                this.InsertGroupsAboveDescendandHeaders(isColumnGroup ? this.ColumnGroups : this.RowGroups,
                                                        insertPos, groupPos);
            }
            else
            {
                InsertRowOrColumnInHeaderCore(hierarchy, insertPos, groupPos, insertDistance, isColumnGroup,
                                              startDistance);
            }
        }

        /// <summary>
        /// Walks each level tracking where each group's header starts. A header ending exactly at
        /// insertDistance gets a new group inserted between it and its children, creating a new
        /// boundary; a header extending past insertDistance is thickened by the default item size
        /// so it also covers the new row or column; a header ending before it hands the search to
        /// its children with its end as their start. Groups without header items pass their start
        /// on unchanged. Example: a header from 0 to 1 cm with insertion at 1 cm gets a new group
        /// under it.
        /// </summary>
        private void InsertRowOrColumnInHeaderCore(
            IList<TableGroup> hierarchy,
            InsertPosition insertPos, GroupPosition groupPos, Unit insertDistance, bool isColumnGroup, Unit startDistance)
        {
            for (int i = 0; i < hierarchy.Count; i++)
            {
                TableGroup group = hierarchy[i];

                Unit prevEnd = startDistance;

                ReportItem item = group.ReportItem;
                if (item != null)
                {
                    Unit itemSize = isColumnGroup ? item.Height : item.Width;

                    Unit itemEnd = startDistance + itemSize;
                    if (itemEnd == insertDistance)
                    {
                        // When inserting after, the new header always goes outside, above the
                        // children; otherwise the requested group position applies.
                        this.InsertGroupsAboveDescendandHeaders(group.ChildGroups, InsertPosition.Before,
                                                                insertPos == InsertPosition.After
                                                                    ? GroupPosition.Outside
                                                                    : groupPos);
                        continue;
                    }
                    else if (itemEnd > insertDistance)
                    {
                        using (new ChangeNotification(item, "Size"))
                        {
                            if (isColumnGroup)
                            {
                                item.Height += this.DefaultItemSize.Height;
                            }
                            else
                            {
                                item.Width += this.DefaultItemSize.Width;
                            }
                        }
                        continue;
                    }

                    prevEnd = itemEnd;
                }

                this.InsertRowOrColumnInHeader(group.ChildGroups,
                                               insertPos, groupPos, insertDistance,
                                               isColumnGroup, prevEnd);
            }
        }

        /// <summary>
        /// Inserts a new static header group at every group of the collection; an empty collection
        /// gets one new group with a fresh TextBox header. For Before with Outside, the new group
        /// takes the existing group's place and adopts it as its only child. For Before with
        /// Inside, the existing group's children move under the new group, which becomes its only
        /// child, and TableGroup.SwapContent is applied to the pair. For After, the children move
        /// under the new group, placing the new header below the existing one.
        /// </summary>
        private void InsertGroupsAboveDescendandHeaders(IList<TableGroup> groups, InsertPosition insertPos, GroupPosition groupPos)
        {
            if (groups.Count == 0)
            {
                groups.Add(this.NewGroup(new TextBox()));
            }
            else
            {
                for (int i = 0; i < groups.Count; i++)
                {
                    TableGroup group = groups[i];

                    ReportItem item = group.ReportItem;
                    // A group without a header still gets a new header group; the throwaway
                    // TextBox only serves as the style source for NewGroup and is not added to the
                    // table.
                    if (item == null)
                    {
                        item = new TextBox();
                    }

                    TableGroup newGroup = this.NewGroup(item);

                    if (insertPos == InsertPosition.Before)
                    {
                        if (groupPos == GroupPosition.Outside)
                        {
                            IList<TableGroup> parentCollection = TableGroup.GetParentCollection(group);
                            int index = parentCollection.IndexOf(group);
                            parentCollection.RemoveAt(index);
                            parentCollection.Insert(index, newGroup);

                            newGroup.ChildGroups.Add(group);
                        }
                        else
                        {
                            TableGroup[] childrenGroups = new TableGroup[group.ChildGroups.Count];
                            group.ChildGroups.CopyTo(childrenGroups, 0);

                            for (int j = 0; j < childrenGroups.Length; j++)
                            {
                                TableGroup childGroup = childrenGroups[j];

                                group.ChildGroups.Remove(childGroup);
                                newGroup.ChildGroups.Add(childGroup);
                            }

                            group.ChildGroups.Add(newGroup);

                            TableGroup.SwapContent(group, newGroup);
                        }
                    }
                    else
                    {
                        TableGroup[] childrenGroups = new TableGroup[group.ChildGroups.Count];
                        group.ChildGroups.CopyTo(childrenGroups, 0);

                        for (int j = 0; j < childrenGroups.Length; j++)
                        {
                            TableGroup childGroup = childrenGroups[j];

                            group.ChildGroups.Remove(childGroup);
                            newGroup.ChildGroups.Add(childGroup);
                        }

                        group.ChildGroups.Add(newGroup);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a row at the container-relative rowIndex: cells spanning across the insertion point
        /// are stretched, cells starting at or below it move down, and each column not covered by a
        /// stretched span gets a new single-cell TextBox. containerColumnIndex shifts container
        /// columns to grid columns, and referenceRowIndex is a grid row whose cells supply styles,
        /// or -1 for none.
        /// </summary>
        private void InsertRowAt(TableCellContainer container, int rowIndex, int containerColumnCount, int referenceRowIndex, int containerColumnIndex)
        {
            var newCells = new List<TableCell>();
            for (int i = 0; i < containerColumnCount; i++)
            {
                // Finds a cell in this column that starts above the new row and reaches it, so the
                // new row falls inside its span and the column needs no new cell. Example: a cell
                // at row 1 spanning 3 rows covers insertions at rows 2 and 3.
                TableCell oldCell = container.Cells.Find(cell => cell.ColumnIndex == i && cell.RowIndex < rowIndex && rowIndex <= cell.RowIndex + cell.RowSpan - 1);
                if (oldCell == null)
                {
                    TextBox newItem = this.CreateComponent<TextBox>();
                    int columnIndex = containerColumnIndex + i;
                    using (new ChangeNotification(newItem, "Size"))
                    {
                        // The new item is as wide as its grid column and one default height tall;
                        // this reads the current grid, so grid columns must still match the
                        // container.
                        newItem.Size = new SizeU(this.columns[columnIndex].Size, this.DefaultItemSize.Height);
                    }

                    if (referenceRowIndex >= 0)
                    {
                        Cell sourceCell = this.CellAt(referenceRowIndex, columnIndex);

                        // A covered source cell has no item of its own, so the style comes from
                        // the merge's top-left cell.
                        if (sourceCell.MergeTarget != null)
                        {
                            sourceCell = sourceCell.MergeTarget;
                        }

                        if (sourceCell.ReportItem != null)
                        {
                            CopyStyle(sourceCell.ReportItem, newItem);
                        }
                    }

                    this.table.Items.Add(newItem);

                    TableCell newCell = new TableCell(container, rowIndex, i, 1, 1, newItem);
                    newCells.Add(newCell);
                }
            }

            // Indices are updated before the new cells are added so the new cells are not shifted
            // themselves. A cell starting exactly at rowIndex moves down rather than stretching.
            foreach (TableCell cell in container.Cells)
            {
                if (cell.RowIndex >= rowIndex)
                {
                    cell.RowIndex++;
                }
                else
                {
                    if (cell.RowIndex + cell.RowSpan - 1 >= rowIndex)
                    {
                        cell.RowSpan++;
                    }
                }
            }

            foreach (TableCell cell in newCells)
            {
                container.Cells.Add(cell);
            }
        }

        /// <summary>
        /// Column counterpart of InsertRowAt: cells spanning across the insertion point are
        /// widened, cells at or right of it move right, and rows not covered by a widened span get
        /// a new TextBox as tall as its grid row and one default width wide, styled from
        /// referenceColumnIndex.
        /// </summary>
        private void InsertColumnAt(TableCellContainer container, int columnIndex, int containerRowCount, int referenceColumnIndex, int containerRowIndex)
        {
            var newCells = new List<TableCell>();
            for (int i = 0; i < containerRowCount; i++)
            {
                // Finds a cell in this row that starts left of the new column and reaches it, so
                // the new column lies inside its span; e.g. a cell at column 0 spanning 2 columns
                // covers an insertion at column 1.
                TableCell oldCell = container.Cells.Find(cell => cell.RowIndex == i && cell.ColumnIndex < columnIndex && columnIndex <= cell.ColumnIndex + cell.ColumnSpan - 1);
                if (oldCell == null)
                {
                    TextBox newItem = this.CreateComponent<TextBox>();
                    int rowIndex = containerRowIndex + i;
                    using (new ChangeNotification(newItem, "Size"))
                    {
                        newItem.Size = new SizeU(this.DefaultItemSize.Width, this.rows[rowIndex].Size);
                    }

                    if (referenceColumnIndex >= 0)
                    {
                        Cell sourceCell = this.CellAt(rowIndex, referenceColumnIndex);

                        if (sourceCell.MergeTarget != null)
                        {
                            sourceCell = sourceCell.MergeTarget;
                        }

                        if (sourceCell.ReportItem != null)
                        {
                            CopyStyle(sourceCell.ReportItem, newItem);
                        }
                    }

                    this.table.Items.Add(newItem);

                    TableCell newCell = new TableCell(container, i, columnIndex, 1, 1, newItem);
                    newCells.Add(newCell);
                }
            }

            foreach (TableCell cell in container.Cells)
            {
                if (cell.ColumnIndex >= columnIndex)
                {
                    cell.ColumnIndex++;
                }
                else
                {
                    if (cell.ColumnIndex + cell.ColumnSpan - 1 >= columnIndex)
                    {
                        cell.ColumnSpan++;
                    }
                }
            }

            foreach (TableCell cell in newCells)
            {
                container.Cells.Add(cell);
            }
        }

        /// <summary>
        /// Adds a body row as a new leaf next to referenceGroup: InsertRowOrColumn adds the group
        /// branch, the body container gets cells styled from the neighbouring grid row, the body's
        /// row list gets a default-height row, and the grid is rebuilt. Returns the new row's grid
        /// index.
        /// </summary>
        private int InsertBodyRow(TableGroup referenceGroup, InsertPosition insertPos)
        {
            int bodyRowIndex = this.InsertRowOrColumn(this.RowGroups, referenceGroup, insertPos, false);

            // -- The corresponding row index of the table
            this.InsertRowAt(this.Body, bodyRowIndex, this.bodyColumnCount, this.ColumnHeaderRowCount + (insertPos == InsertPosition.Before ? bodyRowIndex : bodyRowIndex - 1), this.RowHeaderColumnCount);

            this.table.Body.Rows.Insert(bodyRowIndex, new TableBodyRow(this.DefaultItemSize.Height));

            this.PerformLayout();

            return bodyRowIndex + this.ColumnHeaderRowCount;
        }

        /// <summary>
        /// Resolves the column group at the given cell, adjusts it for the position through
        /// GetReferenceGroupForNewRowOrColumn, and inserts a body column next to it.
        /// </summary>
        private void InsertBodyColumn(int rowIndex, int columnIndex, InsertPosition insertPos, GroupPosition groupPos)
        {
            TableGroup referenceGroup = this.FindColumnGroupForCell(rowIndex, columnIndex);
            referenceGroup = this.GetReferenceGroupForNewRowOrColumn(referenceGroup, insertPos, groupPos);

            this.InsertBodyColumn(referenceGroup, insertPos);
        }

        /// <summary>
        /// Column counterpart of InsertBodyRow; returns the new column's grid index.
        /// </summary>
        private int InsertBodyColumn(TableGroup referenceGroup, InsertPosition insertPos)
        {
            int bodyColumnIndex = this.InsertRowOrColumn(
                this.ColumnGroups, referenceGroup, insertPos, true);

            this.InsertColumnAt(this.Body, bodyColumnIndex, this.bodyRowCount, this.RowHeaderColumnCount + (insertPos == InsertPosition.Before ? bodyColumnIndex : bodyColumnIndex - 1), this.ColumnHeaderRowCount);

            this.table.Body.Columns.Insert(bodyColumnIndex, new TableBodyColumn(this.DefaultItemSize.Width));

            this.PerformLayout();

            return this.RowHeaderColumnCount + bodyColumnIndex;
        }

        /// <summary>
        /// Inserts a copy of referenceGroup's branch next to it: at each level a static group is
        /// created (with a header TextBox of matching thickness when the reference level has one)
        /// and inserted at the current position, then the walk descends into the first child of the
        /// reference and into the new group's children. Returns the new deepest group's index among
        /// all leaf groups, which is the new body row or column index.
        /// </summary>
        private int InsertRowOrColumn(
            IList<TableGroup> hierarchy, TableGroup referenceGroup, InsertPosition insertPos, bool isColumnGroup)
        {
            IList<TableGroup> parentCollection = TableGroup.GetParentCollection(referenceGroup);
            int index = parentCollection.IndexOf(referenceGroup);
            if (insertPos == InsertPosition.After)
            {
                ++index;
            }

            TableGroup newGroup = null;
            while (referenceGroup != null)
            {
                newGroup = this.NewGroup(referenceGroup);
                // A new group has an item only when the reference level has one, so
                // referenceGroup.ReportItem is set whenever this branch runs.
                if (newGroup.ReportItem != null)
                {
                    using (new ChangeNotification(newGroup.ReportItem, "Size"))
                    {
                        if (isColumnGroup)
                        {
                            newGroup.ReportItem.Height = referenceGroup.ReportItem.Height;
                        }
                        else
                        {
                            newGroup.ReportItem.Width = referenceGroup.ReportItem.Width;
                        }
                    }
                }

                parentCollection.Insert(index, newGroup);

                // Below the first level every new group is inserted at position 0 of its new
                // parent, so the branch follows the reference's first-child chain whatever the
                // position.
                parentCollection = newGroup.ChildGroups;
                index = 0;
                referenceGroup =
                    referenceGroup.ChildGroups.Count > 0 ? referenceGroup.ChildGroups[0] : null;
            }

            IList<TableGroup> leafGroups = TableGroup.GetLeafGroups(hierarchy);
            int newMemberIndex = leafGroups.IndexOf(newGroup);

            return newMemberIndex;
        }

        /// <summary>
        /// Removes the body row at grid index rowIndex together with its leaf group. Dynamic row
        /// groups whose header cells start in this row are first turned static, after confirmation
        /// unless silent; declining leaves everything unchanged. The leaf's branch is removed up to
        /// the highest ancestor with no other children, and all header items in the removed branch
        /// are destroyed. Header columns left without a header boundary are removed from the
        /// corner, then the body row entry and the grid row's cells are deleted.
        /// </summary>
        private void DeleteBodyRow(int rowIndex, bool silent, bool deleteRelatedGroups)
        {
            List<TableGroup> headerGroups = new List<TableGroup>();

            for (int i = 0; i < this.RowHeaderColumnCount; i++)
            {
                Cell cell = this.CellAt(rowIndex, i);
                if (cell.MergeTarget == null && TableGroup.IsDynamicGroup(cell.RowGroup))
                {
                    headerGroups.Add(cell.RowGroup);
                }
            }

            // Only rows carrying dynamic headers need confirmation; with none, the row is removed
            // straight away.
            if (headerGroups.Count > 0)
            {
                if (!silent)
                {
                    deleteRelatedGroups = DialogResult.OK == this.ShowMessage("Delete rows and associated groups", "Delete Rows", MessageBoxButtons.OKCancel);
                }

                if (!deleteRelatedGroups)
                {
                    return;
                }
            }

            for (int i = 0; i < headerGroups.Count; i++)
            {
                TableGroup.DeleteDynamicGroup(headerGroups[i]);
            }

            IList<TableGroup> hierarchy = this.RowGroups;
            IList<TableGroup> leafGroups = TableGroup.GetLeafGroups(hierarchy);
            TableGroup deletingGroup = leafGroups[rowIndex - this.ColumnHeaderRowCount];
            IList<TableGroup> parentCollection = null;

            // Climbs while the group is its parent's only child, so removing the last leaf of a
            // single-child chain removes the whole chain; e.g. a root A whose only child B holds
            // only the leaf removes A from the root list.
            do
            {
                if (deletingGroup.Parent != null)
                {
                    parentCollection = deletingGroup.Parent.ChildGroups;
                    if (parentCollection.Count > 1)
                    {
                        break;
                    }
                    deletingGroup = deletingGroup.Parent;
                }
                else
                {
                    parentCollection = hierarchy;
                    break;
                }
            } while (deletingGroup != null);

            parentCollection.Remove(deletingGroup);
            this.DestroyComponent(deletingGroup.ReportItem);
            deletingGroup.ReportItem = null;

            // The removed branch's descendants lose their header items too, so no item is left in
            // the table without a group.
            TableGroup.Visit(deletingGroup.ChildGroups, 0, delegate(TableGroup group1, int index, int level)
            {
                this.DestroyComponent(group1.ReportItem);
                group1.ReportItem = null;
                return false;
            });

            // The number of distinct header boundaries left is the number of header columns still
            // needed; surplus corner columns are deleted from the right.
            var distances = CalculateDistanceList(hierarchy, false, false);

            for (int i = this.RowHeaderColumnCount - 1; i >= distances.Count; i--)
            {
                this.DeleteCellsAtColumn(this.Corner, i);
            }

            this.table.Body.Rows.RemoveAt(rowIndex - this.ColumnHeaderRowCount);
            // The grid has not been rebuilt yet, so the grid index still matches the cells being
            // deleted.
            this.DeleteRowAt(rowIndex);
        }

        /// <summary>
        /// Column counterpart of DeleteBodyRow: confirms if dynamic column headers start in this
        /// column, removes the leaf's single-child chain, destroys its headers, trims surplus
        /// corner rows, and deletes the body column and its cells.
        /// </summary>
        private void DeleteBodyColumn(int columnIndex, bool silent, bool deleteRelatedGroups)
        {
            List<TableGroup> headerGroups = new List<TableGroup>();

            for (int i = 0; i < this.ColumnHeaderRowCount; i++)
            {
                Cell cell = this.CellAt(i, columnIndex);
                if (cell.MergeTarget == null && TableGroup.IsDynamicGroup(cell.ColumnGroup))
                {
                    headerGroups.Add(cell.ColumnGroup);
                }
            }

            if (headerGroups.Count > 0)
            {
                if (!silent)
                {
                    deleteRelatedGroups = DialogResult.OK == this.ShowMessage("Delete columns and associated groups", "Delete Columns", MessageBoxButtons.OKCancel);
                }

                if (!deleteRelatedGroups)
                {
                    return;
                }
            }

            for (int i = 0; i < headerGroups.Count; i++)
            {
                TableGroup.DeleteDynamicGroup(headerGroups[i]);
            }

            IList<TableGroup> hierarchy = this.ColumnGroups;
            IList<TableGroup> leafGroups = TableGroup.GetLeafGroups(hierarchy);
            // The body-relative leaf index is the grid column minus the row-header columns.
            TableGroup deletingGroup = leafGroups[columnIndex - this.RowHeaderColumnCount];
            IList<TableGroup> parentCollection = null;

            do
            {
                if (deletingGroup.Parent != null)
                {
                    parentCollection = deletingGroup.Parent.ChildGroups;
                    if (parentCollection.Count > 1)
                    {
                        break;
                    }
                    deletingGroup = deletingGroup.Parent;
                }
                else
                {
                    parentCollection = hierarchy;
                    break;
                }
            } while (deletingGroup != null);

            parentCollection.Remove(deletingGroup);
            this.DestroyComponent(deletingGroup.ReportItem);
            deletingGroup.ReportItem = null;

            TableGroup.Visit(deletingGroup.ChildGroups, 0, delegate(TableGroup group1, int index, int level)
            {
                this.DestroyComponent(group1.ReportItem);
                group1.ReportItem = null;
                return false;
            });

            var distances = CalculateDistanceList(hierarchy, true, false);

            for (int i = this.ColumnHeaderRowCount - 1; i >= distances.Count; i--)
            {
                this.DeleteCellsAtRow(this.Corner, i);
            }

            this.table.Body.Columns.RemoveAt(columnIndex - this.RowHeaderColumnCount);
            this.DeleteColumnAt(columnIndex);
        }

        /// <summary>
        /// Destroys the items of this grid row's cells whose row span is at most one, so items of
        /// merges that continue beyond this row survive, then removes the row from the corner or
        /// body container, which shrinks spanning cells and moves later ones up.
        /// </summary>
        private void DeleteRowAt(int rowIndex)
        {
            Row row = this.Rows[rowIndex];
            for (int i = 0; i < row.Cells.Count; i++)
            {
                Cell cell = row.Cells[i];
                if (cell.RowSpan <= 1 && cell.ReportItem != null)
                {
                    this.DestroyComponent(cell.ReportItem);
                    cell.ReportItem = null;
                }
            }

            // Header rows map directly to corner rows; body rows are shifted by the header count
            // and checked against the body row count.
            if (rowIndex < this.ColumnHeaderRowCount)
            {
                this.DeleteCellsAtRow(this.Corner, rowIndex);
            }
            else
            {
                rowIndex -= this.ColumnHeaderRowCount;
                if (0 <= rowIndex && rowIndex < this.bodyRowCount)
                {
                    this.DeleteCellsAtRow(this.Body, rowIndex);
                }
            }
        }

        /// <summary>
        /// Column counterpart of DeleteRowAt, except that covered cells are resolved to their merge
        /// target and that item is destroyed only when the merge is a single column wide.
        /// </summary>
        private void DeleteColumnAt(int columnIndex)
        {
            Column col = this.Columns[columnIndex];
            foreach (Cell cell in col)
            {
                Cell mergedCell = cell;
                if (cell.MergeTarget != null)
                {
                    mergedCell = cell.MergeTarget;
                }

                if (mergedCell.ColSpan <= 1 && mergedCell.ReportItem != null)
                {
                    this.DestroyComponent(mergedCell.ReportItem);
                    mergedCell.ReportItem = null;
                }
            }

            if (columnIndex < this.RowHeaderColumnCount)
            {
                if (0 <= columnIndex && columnIndex < this.CornerColumnCount)
                {
                    this.DeleteCellsAtColumn(this.Corner, columnIndex);
                }
            }
            else
            {
                columnIndex -= this.RowHeaderColumnCount;
                if (0 <= columnIndex && columnIndex < this.bodyColumnCount)
                {
                    this.DeleteCellsAtColumn(this.Body, columnIndex);
                }
            }
        }

        /// <summary>
        /// Removes container row rowIndex: cells spanning it lose one row of span, single-row cells
        /// on it are removed with their items destroyed, and cells below move up. It iterates
        /// backwards so RemoveAt does not skip entries. Example: a cell at row 1 spanning 3 rows
        /// shrinks to 2 when row 2 is removed.
        /// </summary>
        private void DeleteCellsAtRow(TableCellContainer container, int rowIndex)
        {
            for (int i = container.Cells.Count - 1; i >= 0; i--)
            {
                TableCell cell = container.Cells[i];
                if (cell.RowIndex <= rowIndex)
                {
                    if (cell.RowIndex + cell.RowSpan > rowIndex)
                    {
                        if (cell.RowSpan > 1)
                        {
                            cell.RowSpan--;
                        }
                        else
                        {
                            container.Cells.RemoveAt(i);
                            this.DestroyComponent(cell.ReportItem);
                            cell.ReportItem = null;
                            cell.Dispose();
                        }
                    }
                }
                else
                {
                    cell.RowIndex--;
                }
            }
        }

        /// <summary>
        /// Column counterpart of DeleteCellsAtRow: spanning cells narrow, single-column cells on
        /// the column are removed with their items, and cells to the right move left.
        /// </summary>
        private void DeleteCellsAtColumn(TableCellContainer container, int columnIndex)
        {
            for (int i = container.Cells.Count - 1; i >= 0; i--)
            {
                TableCell cell = container.Cells[i];
                if (cell.ColumnIndex <= columnIndex)
                {
                    if (cell.ColumnIndex + cell.ColumnSpan > columnIndex)
                    {
                        if (cell.ColumnSpan > 1)
                        {
                            cell.ColumnSpan--;
                        }
                        else
                        {
                            container.Cells.RemoveAt(i);
                            this.DestroyComponent(cell.ReportItem);
                            cell.ReportItem = null;
                            cell.Dispose();
                        }
                    }
                }
                else
                {
                    cell.ColumnIndex--;
                }
            }
        }

        /// <summary>
        /// Removes a column-header row. Headers that continue into other rows only lose this row's
        /// height; headers that fit inside it have their items destroyed and, when related groups
        /// are deleted, their groups turned static and, if they have children, replaced by those
        /// children. Confirmation is asked through CanDeleteGroup only when a dynamic header lies
        /// in the row and the call is not silent.
        /// </summary>
        private void DeleteColumnHeaderRow(int rowIndex, bool silent, bool deleteRelatedGroups)
        {
            List<TableGroup> groupsToDelete = new List<TableGroup>();

            for (int i = this.RowHeaderColumnCount; i < this.Columns.Count; i++)
            {
                Cell cell = this.CellAt(rowIndex, i);
                // Only headers confined to this row count for confirmation; headers spanning more
                // rows survive the deletion.
                if (cell.MergeTarget == null && cell.RowSpan <= 1)
                {
                    TableGroup group = this.FindColumnGroupForColumnHeaderCell(rowIndex, i);
                    if (TableGroup.IsDynamicGroup(group))
                    {
                        groupsToDelete.Add(group);
                    }
                }
            }

            if (groupsToDelete.Count > 0 && !silent)
            {
                if (!this.CanDeleteGroup(DeleteTableGroupStyle.DeleteRows, out deleteRelatedGroups))
                {
                    return;
                }
            }

            List<TableGroup> childGroups = new List<TableGroup>();

            for (int i = this.RowHeaderColumnCount; i < this.Columns.Count; i++)
            {
                Cell cell = this.CellAt(rowIndex, i);
                Cell targetCell = cell.MergeTarget != null ? cell.MergeTarget : cell;

                TableGroup group = targetCell.ColumnGroup;
                if (targetCell.RowSpan > 1)
                {
                    if (group.ReportItem != null)
                    {
                        using (new ChangeNotification(group.ReportItem, "Size"))
                        {
                            // A multi-row header keeps existing and only loses the height of the
                            // deleted row.
                            group.ReportItem.Height -= this.Rows[rowIndex].Size;
                        }
                    }
                }
                else
                {
                    this.DestroyComponent(group.ReportItem);
                    group.ReportItem = null;

                    if (deleteRelatedGroups)
                    {
                        TableGroup.DeleteDynamicGroup(group);

                        // Later cells of the same merged header find the item already cleared, so
                        // it is destroyed once, and Contains keeps the group from being listed
                        // twice.
                        if (group.ChildGroups.Count > 0 && false == childGroups.Contains(group))
                        {
                            childGroups.Add(group);
                        }
                    }
                }
            }

            for (int i = 0; i < childGroups.Count; i++)
            {
                TableGroup group = childGroups[i];
                IList<TableGroup> parentCollection = null;
                if (group.Parent != null)
                {
                    parentCollection = group.Parent.ChildGroups;
                }
                else
                {
                    parentCollection = this.ColumnGroups;
                }

                // Children are inserted from the last one at the group's old index, which keeps
                // their order; the group itself leaves the hierarchy.
                int index = parentCollection.IndexOf(group);
                parentCollection.RemoveAt(index);
                for (int j = group.ChildGroups.Count - 1; j >= 0; j--)
                {
                    parentCollection.Insert(index, group.ChildGroups[j] );
                }
            }

            this.DeleteRowAt(rowIndex);
        }

        /// <summary>
        /// Row-header counterpart of DeleteColumnHeaderRow: multi-column headers lose this column's
        /// width, headers confined to it are destroyed and optionally made static and replaced by
        /// their children, and the column's cells are deleted.
        /// </summary>
        private void DeleteRowHeaderColumn(int columnIndex, bool silent, bool deleteRelatedGroups)
        {
            List<TableGroup> groupsToDelete = new List<TableGroup>();

            for (int i = this.ColumnHeaderRowCount; i < this.Rows.Count; i++)
            {
                Cell cell = this.CellAt(i, columnIndex);
                TableGroup group;
                if (cell.MergeTarget == null && cell.ColSpan <= 1)
                {
                    group = this.FindRowGroupForRowHeaderCell(i, columnIndex);
                    if (TableGroup.IsDynamicGroup(group))
                    {
                        groupsToDelete.Add(group);
                    }
                }
            }

            if (groupsToDelete.Count > 0 && !silent)
            {
                if (!this.CanDeleteGroup(DeleteTableGroupStyle.DeleteColumns, out deleteRelatedGroups))
                {
                    return;
                }
            }

            List<TableGroup> childGroups = new List<TableGroup>();

            for (int i = this.ColumnHeaderRowCount; i < this.Rows.Count; i++)
            {
                Cell cell = this.CellAt(i, columnIndex);
                Cell targetCell = cell.MergeTarget != null ? cell.MergeTarget : cell;
                TableGroup group = targetCell.RowGroup;
                if (targetCell.ColSpan > 1)
                {
                    if (group.ReportItem != null)
                    {
                        using (new ChangeNotification(group.ReportItem, "Size"))
                        {
                            group.ReportItem.Width -= this.Columns[columnIndex].Size;
                        }
                    }
                }
                else
                {
                    this.DestroyComponent(group.ReportItem);
                    group.ReportItem = null;

                    if (deleteRelatedGroups)
                    {
                        TableGroup.DeleteDynamicGroup(group);

                        if (group.ChildGroups.Count > 0 && false == childGroups.Contains(group))
                        {
                            childGroups.Add(group);
                        }
                    }
                }
            }

            for (int i = 0; i < childGroups.Count; i++)
            {
                TableGroup group = childGroups[i];
                IList<TableGroup> parentCollection = null;
                if (group.Parent != null)
                {
                    parentCollection = group.Parent.ChildGroups;
                }
                else
                {
                    parentCollection = this.RowGroups;
                }

                int index = parentCollection.IndexOf(group);
                parentCollection.RemoveAt(index);
                for (int j = group.ChildGroups.Count - 1; j >= 0; j--)
                {
                    parentCollection.Insert(index, group.ChildGroups[j] );
                }
            }

            this.DeleteColumnAt(columnIndex);
        }

        /// <summary>
        /// True when no top-left cell in the column-header part of the row belongs to a dynamic
        /// column group.
        /// </summary>
        private bool CanDeleteColumnHeaderRow(int rowIndex)
        {
            for (int i = this.RowHeaderColumnCount; i < this.Columns.Count; i++)
            {
                Cell cell = this.CellAt(rowIndex, i);
                if (cell.MergeTarget == null)
                {
                    if (TableGroup.IsDynamicGroup(cell.ColumnGroup))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// True when no top-left cell in the row-header part of the column belongs to a dynamic row
        /// group.
        /// </summary>
        private bool CanDeleteRowHeaderColumn(int columnIndex)
        {
            for (int i = this.ColumnHeaderRowCount; i < this.Rows.Count; i++)
            {
                Cell cell = this.CellAt(i, columnIndex);
                if (cell.MergeTarget == null)
                {
                    if (TableGroup.IsDynamicGroup(cell.RowGroup))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Inserts a row above the first or below the last selected row. In the column-header area
        /// it adds a header row styled from that row; in the body it takes the row group at the
        /// last selected column, adjusts it for the group position and inserts a body row. Layout
        /// is suspended so the inner PerformLayout calls do nothing, and the grid is rebuilt once
        /// at the end.
        /// </summary>
        internal void InsertRow(InsertPosition insertPos, GroupPosition groupPos)
        {
            using (new TableNotification(table))
            {
                this.SuspendLayout();

                int rowIndex = insertPos == InsertPosition.Before
                                   ? this.GetFirstSelectedRow()
                                   : this.GetLastSelectedRow();

                if (rowIndex < this.ColumnHeaderRowCount)
                {
                    this.InsertRowInColumnHeader(rowIndex, insertPos, groupPos, rowIndex);
                }
                else
                {
                    int columnIndex = this.GetLastSelectedColumn();

                    TableGroup referenceGroup = this.FindRowGroupForCell(rowIndex, columnIndex);
                    referenceGroup = this.GetReferenceGroupForNewRowOrColumn(referenceGroup, insertPos, groupPos);

                    this.InsertBodyRow(referenceGroup, insertPos);
                }

                this.ResumeLayout();
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Column counterpart of InsertRow: a header column in the row-header area, otherwise a
        /// body column placed by the column group at the last selected row.
        /// </summary>
        internal void InsertColumn(InsertPosition insertPos, GroupPosition groupPos)
        {
            using (new TableNotification(table))
            {
                this.SuspendLayout();

                int columnIndex = insertPos == InsertPosition.Before
                                      ? this.GetFirstSelectedColumn()
                                      : this.GetLastSelectedColumn();

                if (columnIndex < this.RowHeaderColumnCount)
                {
                    this.InsertColumnInRowHeader(columnIndex, insertPos, groupPos, columnIndex);
                }
                else
                {
                    this.InsertBodyColumn(this.GetLastSelectedRow(), columnIndex, insertPos, groupPos);
                }

                this.ResumeLayout();
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Deletes every column containing a selected cell, from right to left so pending indices
        /// stay valid. It throws before any change if no body column would remain. Each deletion is
        /// followed by a rebuild, since the helpers read grid cells.
        /// </summary>
        internal void DeleteColumns(bool silent, bool deleteRelatedGroups)
        {
            using (new TableNotification(table))
            {
                List<int> indices = new List<int>();
                for (int i = this.Columns.Count - 1; i >= 0; i--)
                {
                    if (this.IsColumnOrCellSelected(Columns[i]))
                    {
                        indices.Add(i);
                    }
                }

                // Example: 2 header and 3 body columns with body columns 3 and 4 selected leave 3
                // − 2 = 1, which is allowed.
                int newBodyColumnCount = this.Columns.Count - this.RowHeaderColumnCount;
                for (int i = 0; i < indices.Count; i++)
                {
                    int ind = indices[i];
                    if (ind >= this.RowHeaderColumnCount)
                    {
                        newBodyColumnCount--;
                    }
                }

                if (newBodyColumnCount <= 0)
                {
                    throw new InvalidOperationException("Table body must contain at least one column.");
                }

                for (int i = 0; i < indices.Count; i++)
                {
                    this.SuspendLayout();

                    int index = indices[i];
                    if (index < this.RowHeaderColumnCount)
                    {
                        this.DeleteRowHeaderColumn(index, silent, deleteRelatedGroups);
                    }
                    else
                    {
                        this.DeleteBodyColumn(index, silent, deleteRelatedGroups);
                    }

                    this.ResumeLayout();
                    this.PerformLayout();
                }
            }
        }

        /// <summary>
        /// Row counterpart of DeleteColumns: deletes rows with selected cells from the bottom up
        /// and refuses if no body row would remain.
        /// </summary>
        internal void DeleteRows(bool silent, bool deleteRelatedGroups)
        {
            using (new TableNotification(table))
            {
                List<int> indices = new List<int>();
                for (int i = this.Rows.Count - 1; i >= 0; i--)
                {
                    if (this.IsRowOrCellSelected(this.Rows[i]))
                    {
                        indices.Add(i);
                    }
                }

                int newBodyRowCount = this.Rows.Count - this.ColumnHeaderRowCount;
                for (int i = 0; i < indices.Count; i++)
                {
                    int ind = indices[i];
                    if (ind >= this.ColumnHeaderRowCount)
                    {
                        newBodyRowCount--;
                    }
                }

                if (newBodyRowCount <= 0)
                {
                    throw new InvalidOperationException("Table body must contain at least one row.");
                }

                for (int i = 0; i < indices.Count; i++)
                {
                    this.SuspendLayout();

                    int index = indices[i];
                    if (index < this.ColumnHeaderRowCount)
                    {
                        DeleteColumnHeaderRow(index, silent, deleteRelatedGroups);
                    }
                    else
                    {
                        DeleteBodyRow(index, silent, deleteRelatedGroups);
                    }

                    this.ResumeLayout();
                    this.PerformLayout();
                }
            }
        }

        /// <summary>
        /// In the row-header area this is allowed when the selection touches at least one dynamic
        /// row group and every such group has its header in the first selected column; elsewhere it
        /// needs a single selected dynamic column group whose first leaf column is the first
        /// selected column.
        /// </summary>
        internal bool CanInsertColumnBeforeOutsideGroup()
        {
            int columnIndex = this.GetFirstSelectedColumn();

            if (columnIndex < this.RowHeaderColumnCount)
            {
                // selects cell in RowHeaderColumn
                IList<TableGroup> selectedRowGroups = this.GetSelectedRowGroups();
                for (int i = 0; i < selectedRowGroups.Count; i++)
                {
                    if (columnIndex != selectedRowGroups[i].ColumnIndex)
                    {
                        return false;
                    }
                }

                return selectedRowGroups.Count > 0;
            }

            TableGroup group = this.GetSingleSelectedColumnGroup();
            if (group != null && columnIndex == this.GetColumnIndexOfFirstLeafGroup(group))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Row counterpart of CanInsertColumnBeforeOutsideGroup, with column-header rows in place
        /// of row-header columns.
        /// </summary>
        internal bool CanInsertRowBeforeOutsideGroup()
        {
            int rowIndex = this.GetFirstSelectedRow();

            if (rowIndex < this.ColumnHeaderRowCount)
            {
                // selects cell in ColumnHeaderRow
                IList<TableGroup> selectedColumnGroups = this.GetSelectedColumnGroups();
                for (int i = 0; i < selectedColumnGroups.Count; i++)
                {
                    if (rowIndex != selectedColumnGroups[i].RowIndex)
                    {
                        return false;
                    }
                }

                return selectedColumnGroups.Count > 0;
            }

            TableGroup group = this.GetSingleSelectedRowGroup();
            if (group != null && rowIndex == this.GetRowIndexOfFirstLeafGroup(group))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only offered outside the row-header area, for a single selected dynamic column group
        /// whose last leaf column is the last selected column.
        /// </summary>
        internal bool CanInsertColumnAfterOutsideGroup()
        {
            int columnIndex = this.GetLastSelectedColumn();

            if (columnIndex >= this.RowHeaderColumnCount)
            {
                TableGroup group = this.GetSingleSelectedColumnGroup();
                if (group != null && columnIndex == this.GetColumnIndexOfLastLeafGroup(group))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only offered outside the column-header area, for a single selected dynamic row group
        /// whose last leaf row is the last selected row.
        /// </summary>
        internal bool CanInsertRowAfterOutsideGroup()
        {
            int rowIndex = this.GetLastSelectedRow();

            if (rowIndex >= this.ColumnHeaderRowCount)
            {
                TableGroup group = this.GetSingleSelectedRowGroup();
                if (group != null && rowIndex == this.GetRowIndexOfLastLeafGroup(group))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Each of these four helpers returns -1 when the group's leaves cannot be located.
        /// </summary>
        private int GetColumnIndexOfFirstLeafGroup(TableGroup group)
        {
            int firstIndex;
            int lastIndex;
            if (this.GetColumnIndicesOfLeafMembers(group, out firstIndex, out lastIndex))
            {
                return firstIndex;
            }

            return -1;
        }

        private int GetColumnIndexOfLastLeafGroup(TableGroup group)
        {
            int firstIndex;
            int lastIndex;
            if (this.GetColumnIndicesOfLeafMembers(group, out firstIndex, out lastIndex))
            {
                return lastIndex;
            }

            return -1;
        }

        private int GetRowIndexOfFirstLeafGroup(TableGroup group)
        {
            int firstIndex;
            int lastIndex;
            if (this.GetRowIndicesOfLeafMembers(group, out firstIndex, out lastIndex))
            {
                return firstIndex;
            }

            return -1;
        }

        private int GetRowIndexOfLastLeafGroup(TableGroup group)
        {
            int firstIndex;
            int lastIndex;
            if (this.GetRowIndicesOfLeafMembers(group, out firstIndex, out lastIndex))
            {
                return lastIndex;
            }

            return -1;
        }

        /// <summary>
        /// Converts the group's leaf range into grid column indices by adding the row-header column
        /// count.
        /// </summary>
        private bool GetColumnIndicesOfLeafMembers(TableGroup group, out int firstIndex, out int lastIndex)
        {
            if (TableGroup.GetIndicesOfLeavesOfTableGroup(this.ColumnGroups, 0, group, out firstIndex, out lastIndex))
            {
                firstIndex += this.RowHeaderColumnCount;
                lastIndex += this.RowHeaderColumnCount;

                return true;
            }

            return false;
        }

        private bool GetRowIndicesOfLeafMembers(TableGroup group, out int firstIndex, out int lastIndex)
        {
            if (TableGroup.GetIndicesOfLeavesOfTableGroup(this.RowGroups, 0, group, out firstIndex, out lastIndex))
            {
                firstIndex += this.ColumnHeaderRowCount;
                lastIndex += this.ColumnHeaderRowCount;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies style through Drawing.StyleProvider.Copy and then the StyleName, each in its own
        /// change notification; does nothing when either item is null.
        /// </summary>
        private static void CopyStyle(ReportItemBase source, ReportItemBase dest)
        {
            if (source != null && dest != null)
            {
                using (new ChangeNotification(dest, "Style"))
                {
                    Drawing.StyleProvider.Copy(source, dest, false, true);
                }
                using (new ChangeNotification(dest, "StyleName"))
                {
                    dest.StyleName = source.StyleName;
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Transposes the table: column groups become row groups and vice versa, corner and body
        /// cells are added again with row and column indices and spans exchanged, body columns
        /// become rows of the same size and vice versa, and every table item has its width and
        /// height swapped.
        /// </summary>
        internal void RotateLayout()
        {
            using (new TableNotification(table))
            {
                this.SuspendLayout();

                ReportItem[] rotatedTableItems = new ReportItem[table.Items.Count];

                TableGroup[] rotatedColumnGroups = new TableGroup[table.ColumnGroups.Count];
                TableGroup[] rotatedRowGroups = new TableGroup[table.RowGroups.Count];

                TableCell[] rotatedCornerCells = new TableCell[table.Corner.Cells.Count];

                TableBodyColumn[] columnsToRotate = new TableBodyColumn[table.Body.Columns.Count];
                TableBodyRow[] rowsToRotate = new TableBodyRow[table.Body.Rows.Count];
                TableCell[] cellsToRotate = new TableCell[table.Body.Cells.Count];

                // All collections are copied to arrays before being cleared, so the re-adding
                // reads the old content.
                table.Items.CopyTo(rotatedTableItems, 0);

                table.ColumnGroups.CopyTo(rotatedColumnGroups, 0);
                table.RowGroups.CopyTo(rotatedRowGroups, 0);

                (table.Corner.Cells as ICollection<TableCell>).CopyTo(rotatedCornerCells, 0);

                table.Body.Columns.CopyTo(columnsToRotate, 0);
                table.Body.Rows.CopyTo(rowsToRotate, 0);
                table.Body.Cells.CopyTo(cellsToRotate, 0);

                table.ColumnGroups.Clear();
                table.RowGroups.Clear();

                table.Corner.Cells.Clear();

                table.Body.Columns.Clear();
                table.Body.Rows.Clear();
                table.Body.Cells.Clear();

                foreach (TableGroup currentColumnGroup in rotatedColumnGroups)
                {
                    table.RowGroups.Add(currentColumnGroup);
                }

                foreach (TableGroup currentRowGroup in rotatedRowGroups)
                {
                    table.ColumnGroups.Add(currentRowGroup);
                }

                foreach (TableCell tableCell in rotatedCornerCells)
                {
                    table.Corner.SetCellContent(
                        tableCell.ColumnIndex,
                        tableCell.RowIndex,
                        tableCell.ReportItem,
                        tableCell.ColumnSpan,
                        tableCell.RowSpan);
                }

                foreach (TableBodyColumn bodyColumn in columnsToRotate)
                {
                    TableBodyRow newBodyRow = new TableBodyRow( bodyColumn.Width );
                    table.Body.Rows.Add(newBodyRow);
                }

                foreach (TableBodyRow bodyRow in rowsToRotate)
                {
                    TableBodyColumn newBodyColumn = new TableBodyColumn( bodyRow.Height );
                    table.Body.Columns.Add(newBodyColumn);
                }

                foreach (TableCell tableCell in cellsToRotate)
                {
                    table.Body.SetCellContent(
                        tableCell.ColumnIndex,
                        tableCell.RowIndex,
                        tableCell.ReportItem,
                        tableCell.ColumnSpan,
                        tableCell.RowSpan);
                }

                // Swapping each item's size keeps header thickness consistent with the exchanged
                // hierarchies: a column header's height becomes a row header's width.
                foreach (ReportItem item in rotatedTableItems)
                {
                    using (new ChangeNotification(item, "Size"))
                    {
                        item.Size = new SizeU(item.Height, item.Width);
                    }
                }

                this.ResumeLayout();
                this.PerformLayout();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// True only before Init has run or after an empty build.
        /// </summary>
        internal bool IsEmpty
        {
            [DebuggerStepThrough]
            get
            {
                return this.rows.Count == 0 && this.columns.Count == 0;
            }
        }

        internal Table Table
        {
            [DebuggerStepThrough]
            get { return this.table; }
        }

        internal List<Row> Rows
        {
            [DebuggerStepThrough]
            get { return this.rows; }
        }

        internal List<Column> Columns
        {
            [DebuggerStepThrough]
            get { return this.columns; }
        }

        internal int RowHeaderColumnCount
        {
            [DebuggerStepThrough]
            get { return this.rowHeaderColumnCount; }
        }

        internal int ColumnHeaderRowCount
        {
            [DebuggerStepThrough]
            get { return this.columnHeaderRowCount; }
        }

        /// <summary>
        /// The corner is where column-header rows meet row-header columns, so its dimensions are
        /// those two counts.
        /// </summary>
        internal int CornerRowCount
        {
            [DebuggerStepThrough]
            get { return this.columnHeaderRowCount; }
        }

        internal int CornerColumnCount
        {
            [DebuggerStepThrough]
            get { return this.rowHeaderColumnCount; }
        }

        internal Cell this[int rowIndex, int columnIndex]
        {
            [DebuggerStepThrough]
            get { return this.CellAt(rowIndex, columnIndex); }
        }

        /// <summary>
        /// Yields every grid position row by row, including cells covered by merges.
        /// </summary>
        internal IEnumerable<Cell> Cells
        {
            get
            {
                for (int rowIndex = 0; rowIndex < this.Rows.Count; rowIndex++)
                {
                    for (int columnIndex = 0; columnIndex < this.Columns.Count; columnIndex++)
                    {
                        yield return this.CellAt(rowIndex, columnIndex);
                    }
                }
            }
        }

        private IList<TableGroup> RowGroups
        {
            [DebuggerStepThrough]
            get { return this.table.RowGroups; }
        }

        private IList<TableGroup> ColumnGroups
        {
            [DebuggerStepThrough]
            get { return this.table.ColumnGroups; }
        }

        private TableBody Body
        {
            [DebuggerStepThrough]
            get { return this.table.Body; }
        }

        private TableCellContainer Corner
        {
            [DebuggerStepThrough]
            get { return this.table.Corner; }
        }

        /// <summary>
        /// Default size of a new item in the report's unit: 20 × 10 mm, 2 × 1 cm, 100 × 50 px, or 2
        /// × 1 in converted to any other unit; a table not placed in a report uses centimetres.
        /// </summary>
        private SizeU DefaultItemSize
        {
            [DebuggerStepThrough]
            get
            {
                UnitType unitType = UnitType.Cm;
                Report report = this.table.Report;
                if (report != null)
                {
                    unitType = report.UnitOfMeasure;
                }

                switch (unitType)
                {
                    case UnitType.Mm:
                        return new SizeU(Unit.Mm(20), Unit.Mm(10));
                    case UnitType.Cm:
                        return new SizeU(Unit.Cm(2), Unit.Cm(1));
                    case UnitType.Pixel:
                        return new SizeU(Unit.Pixel(100), Unit.Pixel(50));
                    default:
                        return new SizeU(Unit.Inch(2).ChangeType(unitType), Unit.Inch(1).ChangeType(unitType));
                }
            }
        }

        #endregion
        
        #region protected methods

        /// <summary>
        /// Factory hooks for subclasses to supply their own cell, row and column types; CreateCell
        /// is called from the Row constructor before the row is added to the list.
        /// </summary>
        protected virtual Cell CreateCell(int rowIndex, int colIndex)
        {
            return new Cell(this, rowIndex, colIndex);
        }

        protected virtual Row CreateRow(int index, Unit size)
        {
            return new Row(this, index, size);
        }

        protected virtual Column CreateColumn(int index, Unit size)
        {
            return new Column(this, index, size);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The grid stays empty until Refresh is called.
        /// </summary>
        public TableLayout(Table table)
        {
            this.table = table;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            this.table = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the grid from scratch: every Cell, Row and Column object obtained before the
        /// call is disposed, and the item-to-cell lookup is recomputed.
        /// </summary>
        internal void Refresh()
        {
            this.Clear();
            this.Init();
        }

        /// <summary>
        /// Selection hook used after edits; subclasses may override it to react when the layout
        /// itself changes the selection.
        /// </summary>
        protected virtual void SelectCellsInternal(IList<Cell> list)
        {
            this.SetSelectedCells(list);
        }

        /// <summary>
        /// Creates items through the parameterless constructor; overridable so subclasses can
        /// create components another way.
        /// </summary>
        protected virtual TComponent CreateComponent<TComponent>() 
        {
            TComponent item = (TComponent)Activator.CreateInstance(typeof(TComponent));
            return item;
        }

        /// <summary>
        /// Builds a name from the component's type name with a lower-case first letter plus the
        /// lowest positive number not used by a table item, e.g. textBox1, then textBox2.
        /// </summary>
        private string CreateUniqueName(object component)
        {
            string name = component.GetType().Name;
            name = char.ToLower(name[0]) + name.Substring(1);
            int index = 1;
            while (this.table.Items.Find(name + index, false).Length > 0)
            {
                ++index;
            }
            return name + index;
        }

        /// <summary>
        /// Disposes a non-null component; overridable so subclasses can remove components another
        /// way.
        /// </summary>
        protected virtual void DestroyComponent(IComponent component)
        {
            if (component != null)
            {
                component.Dispose();
            }
        }

        protected virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        /// <summary>
        /// Base version confirms every deletion and always deletes related rows and columns too.
        /// </summary>
        protected virtual bool CanDeleteGroup(DeleteTableGroupStyle deleteGroupStyle, out bool deleteRelated)
        {
            deleteRelated = true;
            return true;
        }

        /// <summary>
        /// Base version accepts the new group with the values passed in.
        /// </summary>
        protected virtual bool NewGroup(bool allowHeaderFooter, bool allowDetailData, IList<Grouping> groupings, ref string groupName, ref bool addHeader, ref bool addFooter)
        {
            return true;
        }

        /// <summary>
        /// Disposes the rows (and with them every cell) and the columns, then empties the lists and
        /// the item-to-cell map; the selection list is kept.
        /// </summary>
        private void Clear()
        {
            for (int i = 0; i < this.rows.Count; i++)
            {
                this.rows[i].Dispose();
            }
            for (int i = 0; i < this.columns.Count; i++)
            {
                this.columns[i].Dispose();
            }
            this.rows.Clear();
            this.columns.Clear();
            this.cells.Clear();
        }

        /// <summary>
        /// Builds the grid. Body row and column sizes are reconciled with the leaf counts, header
        /// row heights and header column widths come from the gaps between distinct header
        /// distances, columns are created before rows so each Row gets its cells, cells are filled
        /// in the order corner, column headers, row headers, body, and the table size and cell
        /// bounds are computed last.
        /// </summary>
        private void Init()
        {
            this.SuspendLayout();

            try
            {
                IList<TableGroup> rowLeafGroups = TableGroup.GetLeafGroups(this.RowGroups);
                IList<TableGroup> columnLeafGroups = TableGroup.GetLeafGroups(this.ColumnGroups);

                IList<Unit> bodyRows;
                IList<Unit> bodyColumns;

                // Returns true when the body lacked sizes; the body's row and column lists are
                // then replaced by the computed sizes.
                if (TableLayout.InitBodyRowsColumns(
                    this.Body,
                    rowLeafGroups.Count,
                    columnLeafGroups.Count,
                    this.DefaultItemSize,
                    out bodyRows, out bodyColumns))
                {
                    this.Body.Rows.Clear();
                    for (int i = 0; i < bodyRows.Count; i++)
                    {
                        this.Body.Rows.Add(new TableBodyRow(bodyRows[i]));
                    }

                    this.Body.Columns.Clear();
                    for (int i = 0; i < bodyColumns.Count; i++)
                    {
                        this.Body.Columns.Add(new TableBodyColumn(bodyColumns[i]));
                    }
                }

                // Body row and column counts equal the numbers of leaf groups in each hierarchy.
                this.bodyColumnCount = columnLeafGroups.Count;
                this.bodyRowCount = rowLeafGroups.Count;

                // Distances are sorted cumulative header depths and each gap between them becomes
                // one header row. Example: column headers 1 cm thick with children 0.5 cm thick
                // give distances [1, 1.5] cm and header rows of 1 cm and 0.5 cm.
                var columnDistances = CalculateDistanceList(this.ColumnGroups, true, false);
                var columnDistanceList = new List<Unit>();
                for (int i = 0; i < columnDistances.Count; i++)
                {
                    Unit height = (i == 0) ? columnDistances[0] : columnDistances[i] - columnDistances[i - 1];

                    columnDistanceList.Add(height);
                }

                this.columnHeaderRowCount = columnDistanceList.Count;

                var rowDistances = CalculateDistanceList(this.RowGroups, false, false);
                var rowDistanceList = new List<Unit>();
                for (int i = 0; i < rowDistances.Count; i++)
                {
                    Unit width = (i == 0) ? rowDistances[0] : rowDistances[i] - rowDistances[i - 1];

                    rowDistanceList.Add(width);
                }

                this.rowHeaderColumnCount = rowDistanceList.Count;

                for (int i = 0; i < this.rowHeaderColumnCount; i++)
                {
                    this.columns.Add(this.CreateColumn(i, rowDistanceList[i]));
                }

                for (int i = 0; i < this.bodyColumnCount; i++)
                {
                    this.columns.Add( this.CreateColumn(this.rowHeaderColumnCount + i, this.Body.Columns[i].Width));
                }

                for (int i = 0; i < this.columnHeaderRowCount; i++)
                {
                    this.rows.Add(this.CreateRow(i, columnDistanceList[i]));
                }

                for (int i = 0; i < this.bodyRowCount; i++)
                {
                    this.rows.Add(this.CreateRow(this.ColumnHeaderRowCount + i, this.Body.Rows[i].Height));
                }

                // Corner cells are copied one to one from the corner container and carry no
                // groups.
                if (this.CornerRowCount > 0 && this.CornerColumnCount > 0)
                {
                    for (int i = 0; i < this.CornerRowCount; i++)
                    {
                        for (int j = 0; j < this.CornerColumnCount; j++)
                        {
                            this.SetCell(this[i, j], this.Corner[i, j], null, null);
                        }
                    }
                }

                // Column headers start at grid column rowHeaderColumnCount and row 0; row headers
                // start at grid row columnHeaderRowCount and column 0. Each header cell is merged
                // over the rows or columns its thickness and leaves cover.
                WalkHierarchy(this.ColumnGroups, this.rowHeaderColumnCount, 0, this.AddColumnGroup, this.RowSpanOfColumnGroup);
                WalkHierarchy(this.RowGroups, this.columnHeaderRowCount, 0, this.AddRowGroup, this.ColumnSpanOfRowHeader);

                // Each body cell gets the leaf groups of its row and column, which the group and
                // total commands use to find dynamic ancestors.
                for (int i = 0; i < this.bodyRowCount; i++)
                {
                    for (int j = 0; j < this.bodyColumnCount; j++)
                    {
                        this.SetCell(this[this.columnHeaderRowCount + i, this.rowHeaderColumnCount + j], this.Body[i, j], rowLeafGroups[i], columnLeafGroups[j]);
                    }
                }

                this.UpdateTableSize();
            }
            finally
            {
                // Resumes without PerformLayout, since PerformLayout would call Refresh and start
                // another build.
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Reconciles the body's stored row heights and column widths with the leaf counts. A
        /// non-empty list of the wrong length throws ArgumentException. When both lists are filled
        /// it returns false with their sizes copied. Otherwise each missing dimension takes the
        /// largest item size among non-spanning cells in that row or column, anything still zero
        /// falls back to the default item size, and true tells Init to rewrite the body's lists.
        /// </summary>
        internal static bool InitBodyRowsColumns(
            TableBody body, int rowCount, int columnCount, SizeU defaultSize,
            out IList<Unit> bodyRows, out IList<Unit> bodyColumns)
        {
            int bodyRowsCount = body.Rows.Count;
            if (bodyRowsCount > 0 && bodyRowsCount != rowCount)
            {
                string message = string.Format("Table Body has {0} rows but {1} are expected.",
                    bodyRowsCount, rowCount);
                throw new ArgumentException(message);
            }

            int bodyColumnsCount = body.Columns.Count;
            if (bodyColumnsCount > 0 && bodyColumnsCount != columnCount)
            {
                string message = string.Format("Table Body has {0} columns but {1} are expected.",
                    bodyColumnsCount, columnCount);
                throw new ArgumentException(message);
            }

            bodyRows = new List<Unit>(rowCount);
            bodyColumns = new List<Unit>(columnCount);

            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                Unit height = Unit.Zero;

                if (bodyRowsCount > 0)
                {
                    height = body.Rows[rowIndex].Height;
                }

                bodyRows.Add(height);
            }

            for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
            {
                Unit width = Unit.Zero;

                if (bodyColumnsCount > 0)
                {
                    width = body.Columns[columnIndex].Width;
                }

                bodyColumns.Add(width);
            }

            if (bodyRowsCount > 0 && bodyColumnsCount > 0)
            {
                return false;
            }

            // Heights come from cells only when the body had no row list; cells outside the
            // expected range are ignored.
            if (false == (bodyRowsCount > 0))
            {
                foreach (var cell in body.Cells)
                {
                    if (cell.ReportItem != null && cell.RowIndex < bodyRows.Count && cell.ColumnIndex < bodyColumns.Count)
                    {
                        if (cell.RowSpan <= 1)
                        {
                            int rowIndex = cell.RowIndex;

                            Unit height = bodyRows[rowIndex];
                            if (cell.ReportItem.Height > height)
                            {
                                height = cell.ReportItem.Height;
                            }
                            bodyRows[rowIndex] = height;
                        }
                    }
                }
            }

            if (false == (bodyColumnsCount > 0))
            {
                foreach (var cell in body.Cells)
                {
                    if (cell.ReportItem != null && cell.RowIndex < bodyRows.Count && cell.ColumnIndex < bodyColumns.Count)
                    {
                        if (cell.ColumnSpan <= 1)
                        {
                            int columnIndex = cell.ColumnIndex;

                            Unit width = bodyColumns[columnIndex];
                            if (cell.ReportItem.Width > width)
                            {
                                width = cell.ReportItem.Width;
                            }
                            bodyColumns[columnIndex] = width;
                        }
                    }
                }
            }

            SizeU size = defaultSize;

            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                if (bodyRows[rowIndex] == Unit.Zero)
                {
                    bodyRows[rowIndex] = size.Height;
                }
            }

            for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
            {
                if (bodyColumns[columnIndex] == Unit.Zero)
                {
                    bodyColumns[columnIndex] = size.Width;
                }
            }

            return true;
        }

        /// <summary>
        /// Finds the header row where a column group's header starts by matching the sum of its
        /// ancestors' header heights against the running top of each header row. Example: ancestors
        /// 1 cm in total and header rows of 1 cm and 0.5 cm: row 0 starts at 0, row 1 at 1 cm, so
        /// the result is 1. When no row top matches, ColumnHeaderRowCount is returned.
        /// </summary>
        internal int RowIndexOfColumnGroup(TableGroup group)
        {
            Unit size = Unit.Zero;
            while (group.Parent != null)
            {
                group = group.Parent;
                if (group.ReportItem != null)
                {
                    size += group.ReportItem.Height;
                }
            }

            Unit sizeSum = Unit.Zero;
            for (int i = 0; i < this.ColumnHeaderRowCount; i++)
            {
                if (sizeSum == size)
                {
                    return i;
                }

                sizeSum += this.rows[i].Size;
            }
            return this.ColumnHeaderRowCount;
        }

        /// <summary>
        /// Row-group counterpart of RowIndexOfColumnGroup: matches the ancestors' total header
        /// width against the running left offset of each header column; returns the header column
        /// count when none matches.
        /// </summary>
        internal int ColumnIndexOfRowGroup(TableGroup group)
        {
            Unit size = Unit.Zero;
            while (group.Parent != null)
            {
                group = group.Parent;
                if (group.ReportItem != null)
                {
                    size += group.ReportItem.Width;
                }
            }

            Unit sizeSum = Unit.Zero;
            for (int i = 0; i < this.RowHeaderColumnCount; i++)
            {
                if (size == sizeSum)
                {
                    return i;
                }

                sizeSum += this.columns[i].Size;
            }
            return this.rowHeaderColumnCount;
        }

        /// <summary>
        /// Counts the header rows from startRowIndex that a column group's header height covers,
        /// subtracting row heights until the rest fits in the current row. Example: a 1.5 cm header
        /// starting at a 1 cm row followed by a 0.5 cm row spans 2 rows. The count stops at the
        /// last header row; a group without a header item throws.
        /// </summary>
        internal int RowSpanOfColumnGroup(TableGroup group, int startRowIndex)
        {
            if (group.ReportItem == null)
            {
                throw new ArgumentException("No header for this group!");
            }

            Unit size = group.ReportItem.Height;
            int rowIndex = startRowIndex;
            while (rowIndex < this.columnHeaderRowCount)
            {
                Unit height = this.rows[rowIndex++].Size;
                if (size <= height)
                {
                    break;
                }
                size -= height;
            }
            return rowIndex - startRowIndex;
        }

        /// <summary>
        /// Row-group counterpart of RowSpanOfColumnGroup, counting header columns covered by the
        /// header's width.
        /// </summary>
        internal int ColumnSpanOfRowHeader(TableGroup group, int startColumnIndex)
        {
            if (group.ReportItem == null)
            {
                throw new ArgumentException("No header for this group!");
            }

            Unit size = group.ReportItem.Width;
            int columnIndex = startColumnIndex;
            while (columnIndex < this.rowHeaderColumnCount)
            {
                Unit width = this.columns[columnIndex++].Size;
                if (size <= width)
                {
                    break;
                }
                size -= width;
            }
            return columnIndex - startColumnIndex;
        }

        /// <summary>
        /// Depth-first walk that assigns grid positions to groups and returns the number of leaves
        /// in the hierarchy. Each group's index is the leaf position where its subtree starts, and
        /// a header item moves its children's level down by the header's span. All positions are
        /// reset to -1 first, so groups without header items keep -1. The callback runs after the
        /// children with the group's leaf count; e.g. a group with three leaves starting at column
        /// 2 gets index 2 and length 3.
        /// </summary>
        private static int WalkHierarchy(
            IList<TableGroup> hierarchy, int startIndex, int level,
            WallCallback callback, CalcSpanCallback calcSpan)
        {
            int length = 0;
            for (int i = 0; i < hierarchy.Count; i++)
            {
                TableGroup group = hierarchy[i];
                group.RowIndex = group.ColumnIndex = group.RowSpan = group.ColumnSpan = -1;

                int index = startIndex + length;
                IList<TableGroup> childGroups = group.ChildGroups;
                if (childGroups.Count > 0)
                {
                    int newLevel = level;
                    if (group.ReportItem != null)
                    {
                        newLevel += calcSpan(group, level);
                    }
                    length += TableLayout.WalkHierarchy(childGroups, index, newLevel, callback, calcSpan);
                }
                else
                {
                    length++;
                }

                if (group.ReportItem != null)
                {
                    callback(group, level, index, startIndex + length - index);
                }
            }
            return length;
        }

        /// <summary>
        /// Collects the cumulative header depth at the end of every header item (height for column
        /// groups, width for row groups), sorts the values and drops duplicates; the count of the
        /// result is the number of header rows or columns. Accumulation starts at zero in the
        /// report's unit, or in centimetres when the hierarchy is empty or outside a report.
        /// </summary>
        internal static List<Unit> CalculateDistanceList(
            IList<TableGroup> hierarchy, bool isColumnGroup, bool visibleOnly)
        {
            List<Unit> list = new List<Unit>();

            UnitType unitType = UnitType.Cm;
            if (hierarchy.Count > 0)
            {
                Report report = hierarchy[0].Table.Report;
                if (report != null)
                {
                    unitType = report.UnitOfMeasure;
                }
            }
            TableLayout.CollectDistances(hierarchy, isColumnGroup, visibleOnly, new Unit(0, unitType), list);

            list.Sort();
            return TableLayout.RemoveDuplicates(list);
        }

        /// <summary>
        /// Compares each value with the last one kept, so it only removes duplicates from sorted
        /// input.
        /// </summary>
        internal static List<Unit> RemoveDuplicates(IList<Unit> sortedList)
        {
            List<Unit> list = new List<Unit>();
            Unit prev = Unit.Empty;
            for (int i = 0; i < sortedList.Count; i++)
            {
                Unit curr = sortedList[i];
                if (prev != curr)
                {
                    list.Add(curr);
                    prev = curr;
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the number of distance entries between min and max: the index of max minus the
        /// index of min, with a zero min counted as index -1 because zero is never in the list.
        /// Example: distances [1, 2, 4], min 0, max 2 gives 1 − (−1) = 2. A value not found gets
        /// the list length as its index.
        /// </summary>
        internal static int GetSpan(IList<Unit> distances, Unit min, Unit max)
        {
            int first = -1;
            if (min != Unit.Zero)
            {
                first = 0;
                for (; first < distances.Count; first++)
                {
                    if (distances[first] == min)
                    {
                        break;
                    }
                }
            }

            int last = 0;
            for (; last < distances.Count; last++)
            {
                if (distances[last] == max)
                {
                    break;
                }
            }

            return last - first;
        }

        /// <summary>
        /// Adds the end distance of each counted header and recurses with it; groups without items,
        /// or hidden ones when visibleOnly, pass their start distance on to their children.
        /// </summary>
        private static void CollectDistances(
            IList<TableGroup> hierarchy, bool isColumnGroup, bool visibleOnly, Unit distance, ICollection<Unit> list)
        {
            for (int i = 0; i < hierarchy.Count; i++)
            {
                TableGroup group = hierarchy[i];

                Unit newDistance = distance;

                ReportItem item = group.ReportItem;
                if (item != null)
                {
                    if (!visibleOnly || item.Visible)
                    {
                        Unit size = isColumnGroup ? item.Height : item.Width;
                        newDistance += size;
                        list.Add(newDistance);
                    }
                }

                CollectDistances(group.ChildGroups, isColumnGroup, visibleOnly, newDistance, list);
            }
        }

        /// <summary>
        /// The table size computed here is the sum of the current member sizes, so applying the
        /// ratios leaves every member at its size and only the body lists and cell bounds are
        /// refreshed.
        /// </summary>
        private void UpdateTableSize()
        {
            SizeU tableSize = this.CalculateTableSize();
            this.ResizeTable(tableSize);
        }

        /// <summary>
        /// Ratios are derived from the current sizes before the table's Size is set to their sum.
        /// </summary>
        private SizeU CalculateTableSize()
        {
            SizeU tableSize = this.CalculateSize();

            for (int i = 0; i < this.columns.Count; i++)
            {
                Column col = this.columns[i];
                col.TableRatio = col.Size / tableSize.Width;
            }

            for (int i = 0; i < this.rows.Count; i++)
            {
                Row row = this.rows[i];
                row.TableRatio = row.Size / tableSize.Height;
            }

            this.table.Size = tableSize;

            return tableSize;
        }

        private SizeU CalculateSize()
        {
            SizeU size = SizeU.Empty;

            for (int i = 0; i < this.rows.Count; i++)
            {
                size.Height += this.rows[i].Size;
            }

            for (int i = 0; i < this.columns.Count; i++)
            {
                size.Width += this.columns[i].Size;
            }

            return size;
        }

        /// <summary>
        /// Scales every column and row to the given size by its TableRatio, copies body sizes into
        /// the table's body rows and columns, then lays out cell bounds row by row: a top-left cell
        /// gets the rectangle covering its spans and a covered cell gets RectangleU.Empty. Example:
        /// ratios 0.4 and 0.6 with a width of 10 cm give columns of 4 cm and 6 cm.
        /// </summary>
        internal void ResizeTable(SizeU tableSize)
        {
            this.SuspendLayout();

            IList<TableGroup> columnLeafGroup = TableGroup.GetLeafGroups(this.table.ColumnGroups);

            Unit width = tableSize.Width;
            for (int i = 0; i < this.columns.Count; i++)
            {
                Column col = this.columns[i];

                // SetSizeCore avoids the Size setter, which would call UpdateTableSize and come
                // back here.
                col.SetSizeCore( width * col.TableRatio );

                int bodyIndex = i - this.RowHeaderColumnCount;
                if (bodyIndex >= 0)
                {
                    // Body columns follow the row-header columns, so grid index minus the header
                    // count gives the body column.
                    this.Body.Columns[bodyIndex].Width = col.Size;
                }
            }

            IList<TableGroup> rowLeafGroup = TableGroup.GetLeafGroups(this.table.RowGroups);

            Unit height = tableSize.Height;
            for (int i = 0; i < this.rows.Count; i++)
            {
                Row row = this.rows[i];

                row.SetSizeCore( height * row.TableRatio);

                int bodyIndex = i - this.ColumnHeaderRowCount;
                if (bodyIndex >= 0)
                {
                    this.Body.Rows[bodyIndex].Height = row.Size;
                }
            }

            Unit top = Unit.Zero;
            for (int i = 0; i < this.rows.Count; i++)
            {
                Unit left = Unit.Zero;

                Row row = this.rows[i];
                for (int j = 0; j < this.columns.Count; j++)
                {
                    Column col = this.columns[j];

                    Cell cell = this.CellAt(i, j);
                    RectangleU bounds = RectangleU.Empty;

                    if (cell.MergeTarget == null)
                    {
                        // Sums the sizes of the spanned columns; with a span of 2 over 4 cm and 6
                        // cm columns the cell is 10 cm wide.
                        Unit cellWidth = Unit.Empty;
                        for (int k = 0; k < cell.ColSpan; k++)
                        {
                            cellWidth += columns[j + k].Size;
                        }

                        Unit cellHeight = Unit.Empty;
                        for (int k = 0; k < cell.RowSpan; k++)
                        {
                            cellHeight += rows[i + k].Size;
                        }

                        bounds = new RectangleU(left, top, cellWidth, cellHeight);
                    }

                    // Assigning bounds resizes the cell's report item when the rectangle changed.
                    cell.Bounds = bounds;

                    left += col.Size;
                }

                top += row.Size;
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// WalkHierarchy callback for column groups: records the group's grid position and merges
        /// its header cell over the header rows given by RowSpanOfColumnGroup and the columns of
        /// its leaves. group.RowSpan is set to 1 whatever the merged row count is.
        /// </summary>
        private void AddColumnGroup(TableGroup group, int rowIndex, int colIndex, int colSpan)
        {
            group.ColumnIndex = colIndex;
            group.RowIndex = rowIndex;
            group.ColumnSpan = colSpan;
            group.RowSpan = 1;
            this.SetCell(this[rowIndex, colIndex], this.RowSpanOfColumnGroup(group, rowIndex), colSpan, group.ReportItem, null, group);
        }

        /// <summary>
        /// WalkHierarchy callback for row groups: records the position and merges the header cell
        /// over the rows of its leaves and the header columns given by ColumnSpanOfRowHeader.
        /// </summary>
        private void AddRowGroup(TableGroup group, int colIndex, int rowIndex, int rowSpan)
        {
            group.ColumnIndex = colIndex;
            group.RowIndex = rowIndex;
            group.ColumnSpan = 1;
            group.RowSpan = rowSpan;
            this.SetCell(this[rowIndex, colIndex], rowSpan, this.ColumnSpanOfRowHeader(group, colIndex), group.ReportItem, group, null);
        }

        /// <summary>
        /// Marks the cell as the top-left of a rows × columns merge, assigns item and groups, and
        /// records the item in the lookup map; a later SetCell with the same item overwrites the
        /// entry.
        /// </summary>
        private void SetCell(Cell layoutCell, int rowSpan, int colSpan, ReportItem reportItem, TableGroup rowGroup, TableGroup columnGroup)
        {
            // -- Merge to know it the underlying memeber of the table is part of a cell
            layoutCell.Merge(rowSpan, colSpan);

            // -- Indicate the underlying ReportItem object in the appropriate cell of the designer, even if the cell isn't part of a ReportItem instance
            layoutCell.ReportItem = reportItem;

            // -- Keep track of row/column group in the designer
            layoutCell.RowGroup = rowGroup;
            layoutCell.ColumnGroup = columnGroup;

            if (reportItem != null)
            {
                this.cells[reportItem] = layoutCell;
            }
        }

        // -- Sets design time properties (bounds, groups, merge target) on items from the table layout
        private void SetCell(Cell layoutCell, TableCell tableCell, TableGroup rowGroup, TableGroup columnGroup)
        {
            this.SetCell(layoutCell, tableCell.RowSpan, tableCell.ColumnSpan, tableCell.ReportItem, rowGroup, columnGroup);
        }

        /// <summary>
        /// Suspend and resume calls are meant to pair; an extra resume is ignored rather than
        /// making the count negative.
        /// </summary>
        private void SuspendLayout()
        {
            ++this.layoutSuspendCount;
        }

        private void ResumeLayout()
        {
            if (this.layoutSuspendCount > 0)
            {
                --this.layoutSuspendCount;
            }
        }

        /// <summary>
        /// Rebuilds only at depth zero, so commands that suspend layout keep working on the old
        /// grid until they resume and rebuild.
        /// </summary>
        private void PerformLayout()
        {
            if (this.layoutSuspendCount == 0)
            {
                this.Refresh();
            }
        }

        internal Cell GetCell(ReportItem reportItem)
        {
            Cell sizedCell;
            if (this.cells.TryGetValue(reportItem, out sizedCell))
            {
                return sizedCell;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The lists throw ArgumentOutOfRangeException for indices outside the grid.
        /// </summary>
        internal Cell CellAt(int rowIndex, int columnIndex)
        {
            return this.rows[rowIndex].Cells[columnIndex];
        }

        /// <summary>
        /// The grid has four regions split at ColumnHeaderRowCount and RowHeaderColumnCount: corner
        /// at top left, column headers at top right, row headers at bottom left and body at bottom
        /// right.
        /// </summary>
        internal bool IsBodyRow(int rowIndex)
        {
            return rowIndex >= this.ColumnHeaderRowCount;
        }

        internal bool IsBodyColumn(int colIndex)
        {
            return colIndex >= this.RowHeaderColumnCount;
        }

        internal bool IsColumnHeaderCell(Cell cell)
        {
            return this.IsColumnHeaderCell(cell.RowIndex, cell.ColIndex);
        }

        internal bool IsColumnHeaderCell(int rowIndex, int colIndex)
        {
            return rowIndex < this.ColumnHeaderRowCount && colIndex >= this.RowHeaderColumnCount;
        }

        internal bool IsRowHeaderCell(Cell cell)
        {
            return this.IsRowHeaderCell(cell.RowIndex, cell.ColIndex);
        }

        internal bool IsRowHeaderCell(int rowIndex, int colIndex)
        {
            return rowIndex >= this.ColumnHeaderRowCount && colIndex < this.RowHeaderColumnCount;
        }

        internal bool IsBodyCell(Cell cell)
        {
            return this.IsBodyCell(cell.RowIndex, cell.ColIndex);
        }

        internal bool IsBodyCell(int rowIndex, int colIndex)
        {
            return this.IsBodyRow(rowIndex) && this.IsBodyColumn(colIndex);
        }

        internal bool IsCornerCell(Cell cell)
        {
            return this.IsCornerCell(cell.RowIndex, cell.ColIndex);
        }

        internal bool IsCornerCell(int rowIndex, int colIndex)
        {
            return rowIndex < this.ColumnHeaderRowCount && colIndex < this.RowHeaderColumnCount;
        }

        /// <summary>
        /// Resolves covered cells to their merge target, whose group is the one that owns the
        /// merged header.
        /// </summary>
        internal TableGroup ColumnGroupAt(int rowIndex, int columnIndex)
        {
            Cell cell = this.CellAt(rowIndex, columnIndex);
            cell = cell.MergeTarget ?? cell;
            return cell.ColumnGroup;
        }

        internal TableGroup RowGroupAt(int rowIndex, int columnIndex)
        {
            Cell cell = this.CellAt(rowIndex, columnIndex);
            cell = cell.MergeTarget ?? cell;
            return cell.RowGroup;
        }

        /// <summary>
        /// Minimum table size under proportional scaling: for each non-zero column the ratio of its
        /// minimum to its size is computed, the largest ratio is applied to the total width, and
        /// the same is done for height; both results are floored by MinimumSize. Example: columns
        /// of 2 cm and 4 cm with ratios 0.1 and 0.05 give 6 cm × 0.1 = 0.6 cm.
        /// </summary>
        internal SizeU GetMinSize()
        {
            Unit minWidth = Unit.Zero;
            Unit minHeight = Unit.Zero;

            SizeU minimumSize = TableLayout.MinimumSize;

            float maxRelColWidth = 0;
            foreach (Column col in this.Columns)
            {
                if (col.Size != Unit.Zero)
                {
                    minWidth += col.Size;

                    maxRelColWidth = Math.Max( maxRelColWidth, col.GetMinSize() / col.Size);
                }
            }

            float maxRelRowHeight = 0;
            foreach (Row row in this.Rows)
            {
                if (row.Size != Unit.Zero)
                {
                    minHeight += row.Size;

                    maxRelRowHeight = Math.Max( maxRelRowHeight, row.GetMinSize() / row.Size );
                }
            }

            minWidth = Unit.Max( minimumSize.Width, minWidth * maxRelColWidth );
            minHeight = Unit.Max( minimumSize.Height, minHeight * maxRelRowHeight);

            return new SizeU( minWidth, minHeight );
        }

        #endregion 

        #region Grouping members

        /// <summary>
        /// Creates a row group grouping on dataField relative to the target cell's row group or its
        /// nearest dynamic ancestor: either as a new outer group whose header copies the
        /// reference's header column, or inside the reference through InsertInnerGroupCore without
        /// a dialog. An empty dataField throws before anything changes.
        /// </summary>
        internal void InsertRowGroup(Cell targetCell, bool parentOrChild, string groupName, string dataField)
        {
            if (string.IsNullOrEmpty(dataField))
            {
                throw new ArgumentException("Only a TextBox item with Data Field can create a new group.");
            }

            using (new TableNotification(table))
            {
                Grouping[] groupings = new Grouping[] { new Grouping(dataField) };

                TableGroup referenceGroup;

                referenceGroup = TableGroup.FindDynamicAncestorOrSelf(targetCell.RowGroup);
                if (referenceGroup == null)
                {
                    // Static group as parent/child
                    referenceGroup = targetCell.RowGroup;
                }

                if (parentOrChild)
                {
                    // Static group as parent
                    this.InsertOuterDynamicRowGroup(referenceGroup, this.CreateUniqueGroupName( groupName ), groupings, false, false, referenceGroup.ColumnIndex);
                }
                else
                {
                    // Static group as child
                    this.InsertInnerGroupCore(referenceGroup, false, groupName, groupings, false, false, true);
                }
            }
        }

        /// <summary>
        /// Column counterpart of InsertRowGroup: a new outer column group above the reference's
        /// header row, or an inner group inside the reference.
        /// </summary>
        internal void InsertColumnGroup(Cell targetCell, bool parentOrChild, string groupName, string dataField)
        {
            if (string.IsNullOrEmpty(dataField))
            {
                throw new ArgumentException("Only a TextBox item with Data Field can create a new group.");
            }

            using (new TableNotification(table))
            {
                Grouping[] groupings = new Grouping[] { new Grouping(dataField) };

                TableGroup referenceGroup;

                referenceGroup = TableGroup.FindDynamicAncestorOrSelf(targetCell.ColumnGroup);
                if (referenceGroup == null)
                {
                    // Static group as parent/child
                    referenceGroup = targetCell.ColumnGroup;
                }

                if (parentOrChild)
                {
                    // Static group as parent
                    this.InsertOuterDynamicColumnGroup(referenceGroup, this.CreateUniqueGroupName( groupName ), groupings, false, false, referenceGroup.RowIndex);
                }
                else
                {
                    // Static group as child
                    this.InsertInnerGroupCore(referenceGroup, true, groupName, groupings, false, false, true);
                }
            }
        }

        #endregion
        
        #region Commands

        /// <summary>
        /// Puts reportItem into a body or corner cell: the old item's style is copied over, the old
        /// item is destroyed and the container cell is set again with the same spans. In body cells
        /// outside any detail group, a text item bound to a field is turned into an aggregate
        /// first. Cells in other regions throw.
        /// </summary>
        private void ReplaceCellContent(Cell cell, ReportItem reportItem)
        {
            TableCellContainer container = null;
            int rowIndex = 0;
            int columnIndex = 0;

            if (this.IsBodyCell(cell))
            {
                container = this.table.Body;

                // Body containers are indexed without the header rows and columns.
                rowIndex = cell.RowIndex - this.ColumnHeaderRowCount;
                columnIndex = cell.ColIndex - this.RowHeaderColumnCount;

                if (false == IsDetailCell(cell))
                {
                    this.ApplyAggregateValue(reportItem);
                }
            }
            else if (this.IsCornerCell(cell))
            {
                container = this.table.Corner;

                rowIndex = cell.RowIndex;
                columnIndex = cell.ColIndex;
            }
            else
            {
                throw new ArgumentException("Cell must be in Body or Corner");
            }

            if (cell.ReportItem != null)
            {
                CopyStyle(cell.ReportItem, reportItem);
            }

            this.DestroyComponent(cell.ReportItem);
            cell.ReportItem = null;

            container.SetCellContent(rowIndex, columnIndex, reportItem, cell.RowSpan, cell.ColSpan);
        }

        /// <summary>
        /// A cell is a detail cell when the nearest dynamic ancestor of its row group or of its
        /// column group is a detail group.
        /// </summary>
        private static bool IsDetailCell(Cell tableCell)
        {
            return TableGroup.IsDetailGroup(TableGroup.FindDynamicAncestorOrSelf(tableCell.RowGroup)) ||
                TableGroup.IsDetailGroup(TableGroup.FindDynamicAncestorOrSelf(tableCell.ColumnGroup));
        }

        /// <summary>
        /// Only a text item whose value references a field with a known type changes: numeric
        /// fields become Sum and others Count, e.g. a field reference Amount becomes
        /// =Sum(Fields.Amount). The base GetFieldType reports int, so by default every field gets
        /// Sum.
        /// </summary>
        private void ApplyAggregateValue(ReportItem reportItem)
        {
            ITextBox textItem = reportItem as ITextBox;
            if (textItem != null)
            {
                string fieldReference = ExpressionUtils.GetFieldReference(textItem.Value);

                if( false == string.IsNullOrEmpty(fieldReference) )
                {
                    Type fieldType = this.GetFieldType(fieldReference);

                    if (null != fieldType)
                    {
                        using (new ChangeNotification(reportItem, "Value"))
                        {
                            if (ExpressionUtils.IsNumericType(fieldType))
                            {
                                textItem.Value = string.Format("=Sum(Fields.{0})", fieldReference);
                            }
                            else
                            {
                                textItem.Value = string.Format("=Count(Fields.{0})", fieldReference);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Swaps a group's header item: style and style name come from the old item, which is
        /// destroyed, and the new item takes the old item's size so the header rows and columns
        /// stay the same. A group without a header keeps the new item at its own size.
        /// </summary>
        private void ReplaceGroupHeader(TableGroup group, ReportItem reportItem)
        {
            SizeU oldGroupItemSize = SizeU.Empty;

            if (group.ReportItem != null)
            {
                CopyStyle(group.ReportItem, reportItem);

                reportItem.StyleName = group.ReportItem.StyleName;

                oldGroupItemSize = group.ReportItem.Size;

                this.DestroyComponent(group.ReportItem);
            }

            group.ReportItem = reportItem;

            if (group.ReportItem != null && oldGroupItemSize != SizeU.Empty)
            {
                using (new ChangeNotification(group.ReportItem, "Size"))
                {
                    group.ReportItem.Size = oldGroupItemSize;
                }
            }
        }

        /// <summary>
        /// With a data field, the group is first made dynamic on that field under a unique name,
        /// then its header is replaced; rowOrColumn true picks the row group.
        /// </summary>
        private void ReplaceGroup(Cell targetCell, ReportItem reportItem, bool rowOrColumn, string groupName, string dataField)
        {
            TableGroup group = rowOrColumn ? targetCell.RowGroup : targetCell.ColumnGroup;

            if (false == string.IsNullOrEmpty(dataField))
            {
                groupName = this.CreateUniqueGroupName(groupName);

                using (new ChangeNotification(group.ReportItem, "Value"))
                {
                    TableGroup.InitDynamicGroup(group, groupName, new Grouping[] { new Grouping(dataField) });
                }
            }

            this.ReplaceGroupHeader(group, reportItem);
        }

        /// <summary>
        /// Inserts a body column beside the target cell inside its group, puts the item into the
        /// new column at the first row whose leaf has a dynamic ancestor with a known row, or at
        /// the first body row otherwise, and sets a caption from the item's field. The selection is
        /// replaced first because InsertColumn works from the selection.
        /// </summary>
        internal void InsertBodyColumn(Cell targetCell, ReportItem item, InsertPosition insertPos)
        {
            using (new TableNotification(table))
            {
                // Select the target cell so that the column is inserted in its group context
                this.SelectSingleCell(targetCell.RowIndex, targetCell.ColIndex, SelectionMode.Replace);
                this.InsertColumn(insertPos, GroupPosition.Inside);


                // Find the row of the first dynamic row group
                int preferredRow = this.ColumnHeaderRowCount;
                IList<TableGroup> rowGroups = TableGroup.GetLeafGroups(this.RowGroups);

                for (int i = 0; i < rowGroups.Count; i++)
                {
                    TableGroup group = TableGroup.FindDynamicAncestorOrSelf(rowGroups[i]);

                    if (group != null && group.RowIndex >= 0)
                    {
                        preferredRow = group.RowIndex;
                        break;
                    }
                }

                // Before places the new column at the target's old index, pushing the target
                // right; After places it one to the right.
                int targetColumnIndex = targetCell.ColIndex + ((insertPos == InsertPosition.Before) ? 0 : 1);
                Cell cell = this.CellAt(preferredRow, targetColumnIndex);

                // Replace the cell content
                this.ReplaceCellContent(cell, item);

                // Set text if needed
                this.PerformLayout();
                // The grid was rebuilt before this call so SetHeaderLabelText finds the new
                // column's cells.
                this.SetHeaderLabelText(preferredRow, targetColumnIndex, TableLayout.GetDataField(item));
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Dispatches by region: header cells replace their group's header (optionally making the
        /// group dynamic), body and corner cells replace their content. The grid is then rebuilt
        /// and a caption is set from the new item's field.
        /// </summary>
        internal void ReplaceCellContent(Cell targetCell, ReportItem reportItem, string groupName, string dataField)
        {
            using (new TableNotification(table))
            {
                if (this.IsRowHeaderCell(targetCell))
                {
                    this.ReplaceGroup(targetCell, reportItem, true, groupName, dataField);
                }
                else if (this.IsColumnHeaderCell(targetCell))
                {
                    this.ReplaceGroup(targetCell, reportItem, false, groupName, dataField);
                }
                else if (this.IsBodyCell(targetCell))
                {
                    this.ReplaceCellContent(targetCell, reportItem);
                }
                else if (this.IsCornerCell(targetCell))
                {
                    this.ReplaceCellContent(targetCell, reportItem);
                }

                this.PerformLayout();
                this.SetHeaderLabelText(targetCell.RowIndex, targetCell.ColIndex, TableLayout.GetDataField(reportItem));
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Field reference from a text item's value; other items are passed an empty string.
        /// </summary>
        private static string GetDataField(ReportItem reportItem)
        {
            string value = string.Empty;
            if (reportItem is ITextBox)
            {
                value = ((ITextBox)reportItem).Value;
            }

            return ExpressionUtils.GetFieldReference(value);
        }
        #endregion

        #region Selection

        /// <summary>
        /// Covered cells count as selected when their merge target is. Matching is by row and
        /// column index, not reference, so cells kept from before a rebuild still match their
        /// positions.
        /// </summary>
        internal bool IsCellSelected(Cell cell)
        {
            if (cell.MergeTarget != null)
            {
                return this.IsCellSelected(cell.MergeTarget);
            }

            for (int i = this.selectedCells.Count - 1; i >= 0; i--)
            {
                Cell selectedCell = this.selectedCells[i];
                if (selectedCell.RowIndex == cell.RowIndex && selectedCell.ColIndex == cell.ColIndex)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Append keeps the existing selection with the new cell first; any other mode selects only
        /// the new cell.
        /// </summary>
        internal void SelectSingleCell(int rowIndex, int columnIndex, SelectionMode selectionMode)
        {
            List<Cell> list = new List<Cell>() { this.CellAt(rowIndex, columnIndex) };

            if (selectionMode == SelectionMode.Append)
            {
                list.AddRange(this.selectedCells);
            }

            this.SetSelectedCells(list);
        }

        /// <summary>
        /// Replaces the selection after resolving each cell to its merge target and dropping nulls
        /// and duplicates. Orphaned cells and cells without an item throw, and the cells accepted
        /// before that point stay selected.
        /// </summary>
        internal void SetSelectedCells(IList<Cell> list)
        {
            this.selectedCells.Clear();

            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    Cell cell = list[i];
                    if (cell != null)
                    {
                        if (cell.IsOrphaned)
                        {
                            throw new InvalidOperationException("Cannot select orphaned cells");
                        }

                        if (cell.MergeTarget != null)
                        {
                            cell = cell.MergeTarget;
                        }

                        if (cell.ReportItem == null)
                        {
                            throw new InvalidOperationException("Cannot select a cell with no report item.");
                        }

                        if (!this.selectedCells.Contains(cell))
                        {
                            this.selectedCells.Add(cell);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Yields the selected top-left cells of the current grid in row-major order.
        /// </summary>
        internal IEnumerable<Cell> GetSelectedCells()
        {
            for (int rowIndex = 0; rowIndex < this.Rows.Count; rowIndex++)
            {
                for (int colIndex = 0; colIndex < this.Columns.Count; colIndex++)
                {
                    Cell cell = this.CellAt(rowIndex, colIndex);
                    if (cell.MergeTarget == null && this.IsCellSelected(cell))
                    {
                        yield return cell;
                    }
                }
            }
        }

        /// <summary>
        /// Moves by columns first and then by rows.
        /// </summary>
        private Cell MoveToCell(Cell origin, int columnOffset, int rowOffset)
        {
            return this.MoveToCellByRows(this.MoveToCellByColumns(origin, columnOffset), rowOffset);
        }

        /// <summary>
        /// Steps one cell at a time: a rightward step jumps by the current cell's column span so a
        /// merge is left in one step, and a leftward step moves one column and lands on the merge
        /// target. It stops at the grid edge. Example: from a 2-column merge starting at column 1,
        /// one step right lands at column 3.
        /// </summary>
        private Cell MoveToCellByColumns(Cell origin, int columnOffset)
        {
            Cell current = origin;
            int sign = Math.Sign(columnOffset);

            for (int i = 0; i < Math.Abs(columnOffset); i++)
            {
                int offset = (sign > 0) ? current.ColSpan : sign;
                int newIndex = current.ColIndex + offset;
                if (newIndex < 0 || newIndex >= this.columns.Count)
                {
                    break;
                }

                current = this.CellAt(current.RowIndex, newIndex);

                if (current.MergeTarget != null)
                {
                    current = current.MergeTarget;
                }
            }

            return current;
        }

        /// <summary>
        /// Row counterpart of MoveToCellByColumns: downward steps jump by the row span, upward
        /// steps move one row, and the walk stops at the grid edge.
        /// </summary>
        private Cell MoveToCellByRows(Cell origin, int rowOffset)
        {
            Cell current = origin;
            int sign = Math.Sign(rowOffset);

            for (int i = 0; i < Math.Abs(rowOffset); i++)
            {
                int offset = (sign > 0) ? current.RowSpan : sign;
                int newIndex = current.RowIndex + offset;
                if (newIndex < 0 || newIndex >= this.rows.Count)
                {
                    break;
                }

                current = this.CellAt(newIndex, current.ColIndex);

                if (current.MergeTarget != null)
                {
                    current = current.MergeTarget;
                }
            }

            return current;
        }

        /// <summary>
        /// Moves only the first selected cell in row-major order and selects it alone; when the
        /// move stays in place, the selection is left unchanged.
        /// </summary>
        internal void MoveSelection(int cx, int cy)
        {
            if (this.selectedCells.Count > 0)
            {
                foreach (Cell cell in this.GetSelectedCells())
                {
                    Cell next = this.MoveToCell(cell, cx, cy);
                    if (next.RowIndex != cell.RowIndex || next.ColIndex != cell.ColIndex)
                    {
                        this.SelectCellsInternal(new Cell[] { next });
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Grows or shrinks a rectangular selection: a positive offset, or a range wider than one
        /// cell, moves the right or bottom edge, otherwise the left or top edge moves, so a single
        /// cell extends left or up for negative offsets. The range is clamped to the grid and every
        /// top-left cell inside it is selected. Selections that are not rectangular are left alone.
        /// </summary>
        internal void ExpandSelection(int cx, int cy)
        {
            int left;
            int right;
            int top;
            int bottom;
            if (this.GetRectangularSelectionRange(out left, out right, out top, out bottom))
            {
                if (right > left || cx > 0)
                {
                    right += cx;
                }
                else
                {
                    left += cx;
                }

                if (bottom > top || cy > 0)
                {
                    bottom += cy;
                }
                else
                {
                    top += cy;
                }

                if (left < 0)
                {
                    left = 0;
                }

                if (top < 0)
                {
                    top = 0;
                }

                if (bottom >= this.rows.Count)
                {
                    bottom = this.rows.Count - 1;
                }

                if (right >= this.columns.Count)
                {
                    right = this.columns.Count - 1;
                }

                List<Cell> list = new List<Cell>();

                for (int i = top; i <= bottom; i++)
                {
                    for (int j = left; j <= right; j++)
                    {
                        Cell cell = this.CellAt(i, j);
                        if (cell.MergeTarget == null)
                        {
                            list.Add(cell);
                        }
                    }
                }

                if (list.Count > 0)
                {
                    this.SelectCellsInternal(list);
                }
            }
        }

        /// <summary>
        /// Computes the bounding box of all selected cells including their spans, then reports
        /// whether every position inside is selected; an empty selection returns false. The bounds
        /// are written even when the result is false.
        /// </summary>
        internal bool GetRectangularSelectionRange(
            out int firstColumnIndex, out int lastColumnIndex, out int firstRowIndex, out int lastRowIndex)
        {
            firstColumnIndex = firstRowIndex = int.MaxValue;
            lastColumnIndex = lastRowIndex = -1;

            foreach (Cell cell in this.GetSelectedCells())
            {
                firstColumnIndex = Math.Min(cell.ColIndex, firstColumnIndex);
                firstRowIndex = Math.Min(cell.RowIndex, firstRowIndex);
                lastColumnIndex = Math.Max(cell.ColIndex + cell.ColSpan - 1, lastColumnIndex);
                lastRowIndex = Math.Max(cell.RowIndex + cell.RowSpan - 1, lastRowIndex);
            }

            if (lastColumnIndex == -1)
            {
                return false;
            }

            for (int i = firstRowIndex; i <= lastRowIndex; i++)
            {
                for (int j = firstColumnIndex; j <= lastColumnIndex; j++)
                {
                    Cell cell = this.CellAt(i, j);
                    if (!IsCellSelected(cell))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Index of the leftmost column containing a selected cell, or -1 with no selection; the
        /// three helpers below do the same for the rightmost column and the top and bottom rows.
        /// </summary>
        private int GetFirstSelectedColumn()
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (this.IsColumnOrCellSelected(this.Columns[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        private int GetLastSelectedColumn()
        {
            for (int i = this.Columns.Count - 1; i >= 0; i--)
            {
                if (this.IsColumnOrCellSelected(this.Columns[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        private int GetFirstSelectedRow()
        {
            for (int i = 0; i < this.Rows.Count; i++)
            {
                if (this.IsRowOrCellSelected(this.Rows[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        private int GetLastSelectedRow()
        {
            for (int i = this.Rows.Count - 1; i >= 0; i--)
            {
                if (this.IsRowOrCellSelected(this.Rows[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// True when any cell of the row, or the merge covering it, is selected.
        /// </summary>
        private bool IsRowOrCellSelected(Row row)
        {
            foreach (Cell cell in row.Cells)
            {
                if (this.IsCellSelected(cell))
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsColumnOrCellSelected(Column column)
        {
            foreach (Cell cell in column.Cells)
            {
                if (this.IsCellSelected(cell))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Selected top-left cells in the body region only, in row-major order.
        /// </summary>
        private IList<Cell> GetSelectedBodyCells()
        {
            List<Cell> cells = new List<Cell>();

            for (int rowIndex = this.ColumnHeaderRowCount; rowIndex < this.Rows.Count; rowIndex++)
            {
                for (int columnIndex = this.RowHeaderColumnCount; columnIndex < this.Columns.Count; columnIndex++)
                {
                    Cell cell = this.CellAt(rowIndex, columnIndex);
                    if (cell.MergeTarget == null && this.IsCellSelected(cell))
                    {
                        cells.Add(cell);
                    }
                }
            }

            return cells;
        }

        internal TableGroup GetSingleSelectedColumnGroup()
        {
            return this.GetSingleSelectedGroup(true);
        }

        internal TableGroup GetSingleSelectedRowGroup()
        {
            return this.GetSingleSelectedGroup(false);
        }

        /// <summary>
        /// Returns the nearest dynamic ancestor in the row or column hierarchy shared by all
        /// selected cells; null when nothing is selected, when the cells disagree, or when they
        /// share no dynamic ancestor.
        /// </summary>
        private TableGroup GetSingleSelectedGroup(bool columnGroupHierarchy)
        {
            TableGroup groupFound = null;

            bool first = true;
            for (int rowIndex = 0; rowIndex < this.Rows.Count; rowIndex++)
            {
                for (int colIndex = 0; colIndex < this.Columns.Count; colIndex++)
                {
                    if( this.IsCellSelected(this.CellAt(rowIndex, colIndex)) )
                    {
                        TableGroup tableGroup = GetFirstDynamicAncestor(this.CellAt(rowIndex, colIndex), columnGroupHierarchy);
                        
                        if( !first && groupFound != tableGroup )
                        {
                            return null;
                        }

                        first = false;
                        groupFound = tableGroup;
                    }
                }
            }

            return groupFound;
        }

        private IList<TableGroup> GetSelectedRowGroups()
        {
            return this.GetSelectedDynamicGroups(false);
        }

        private IList<TableGroup> GetSelectedColumnGroups()
        {
            return this.GetSelectedDynamicGroups(true);
        }

        /// <summary>
        /// Distinct nearest dynamic ancestors of all selected cells, in row-major order of first
        /// appearance.
        /// </summary>
        private IList<TableGroup> GetSelectedDynamicGroups( bool columnHierarchy )
        {
            List<TableGroup> groups = new List<TableGroup>();

            for (int rowIndex = 0; rowIndex < this.Rows.Count; rowIndex++)
            {
                for (int colIndex = 0; colIndex < this.Columns.Count; colIndex++)
                {
                    Cell cell = this.CellAt(rowIndex, colIndex);

                    if( this.IsCellSelected(cell) )
                    {
                        TableGroup dynamicGroup = TableLayout.GetFirstDynamicAncestor(cell, columnHierarchy);
                        if( null != dynamicGroup && false == groups.Contains(dynamicGroup) )
                        {
                            groups.Add(dynamicGroup);
                        }
                    }
                }
            }

            return groups;
        }

        /// <summary>
        /// Prefers the single selected dynamic column group; otherwise it uses the column group
        /// found for the selected cell (a header's group or a body column's leaf group). The search
        /// returns null as soon as a second cell follows one that gave a group.
        /// </summary>
        internal TableGroup GetNewColumnGroupReferenceGroup()
        {
            TableGroup referenceGroup = this.GetSingleSelectedColumnGroup();
            if (referenceGroup == null)
            {
                foreach (Cell cell in this.GetSelectedCells())
                {
                    if (referenceGroup != null)
                    {
                        return null;
                    }
                    referenceGroup = this.FindColumnGroupForCell(cell.RowIndex, cell.ColIndex);
                }
            }

            return referenceGroup;
        }

        /// <summary>
        /// Row counterpart of GetNewColumnGroupReferenceGroup.
        /// </summary>
        internal TableGroup GetNewRowGroupReferenceGroup()
        {
            TableGroup referenceGroup = this.GetSingleSelectedRowGroup();
            if (referenceGroup == null)
            {
                foreach (Cell cell in this.GetSelectedCells())
                {
                    if (referenceGroup != null)
                    {
                        return null;
                    }
                    referenceGroup = this.FindRowGroupForCell(cell.RowIndex, cell.ColIndex);
                }
            }

            return referenceGroup;
        }

        /// <summary>
        /// Merge targets carry the groups, so covered cells are resolved before the ancestor
        /// search.
        /// </summary>
        private static TableGroup GetFirstDynamicAncestor(Cell cell, bool columnGroupHierarchy)
        {
            if (cell.MergeTarget != null)
            {
                cell = cell.MergeTarget;
            }

            TableGroup group = columnGroupHierarchy ? cell.ColumnGroup : cell.RowGroup;
            return TableGroup.FindDynamicAncestorOrSelf(group);
        }

        /// <summary>
        /// Header cells give the group of their header, body cells the leaf column group of their
        /// column, and corner and row-header cells null.
        /// </summary>
        private TableGroup FindColumnGroupForCell(int rowIndex, int columnIndex)
        {
            if (this.IsColumnHeaderCell(rowIndex, columnIndex))
            {
                return this.FindColumnGroupForColumnHeaderCell(rowIndex, columnIndex);
            }

            if (this.IsBodyCell(rowIndex, columnIndex))
            {
                IList<TableGroup> leafGroups = TableGroup.GetLeafGroups(this.ColumnGroups);
                return leafGroups[columnIndex - this.RowHeaderColumnCount];
            }

            return null;
        }

        /// <summary>
        /// Header cells give the group of their header, body cells the leaf row group of their row,
        /// and corner and column-header cells null.
        /// </summary>
        private TableGroup FindRowGroupForCell(int rowIndex, int columnIndex)
        {
            if (this.IsRowHeaderCell(rowIndex, columnIndex))
            {
                return this.FindRowGroupForRowHeaderCell(rowIndex, columnIndex);
            }

            if (this.IsBodyCell(rowIndex, columnIndex))
            {
                IList<TableGroup> leafGroups = TableGroup.GetLeafGroups(this.RowGroups);
                return leafGroups[rowIndex - this.ColumnHeaderRowCount];
            }

            return null;
        }

        private TableGroup FindRowGroupForRowHeaderCell(int rowIndex, int columnIndex)
        {
            Cell cell = this.CellAt(rowIndex, columnIndex);
            if (cell.MergeTarget != null)
            {
                cell = cell.MergeTarget;
            }

            return cell.RowGroup;
        }

        private TableGroup FindColumnGroupForColumnHeaderCell(int rowIndex, int columnIndex)
        {
            Cell cell = this.CellAt(rowIndex, columnIndex);
            if (cell.MergeTarget != null)
            {
                cell = cell.MergeTarget;
            }

            return cell.ColumnGroup;
        }

        /// <summary>
        /// Picks the group next to which a new row or column branch is inserted. Starting from a
        /// dynamic group, Outside is consumed at that level, Inside descends to the edge child in
        /// the insert direction, and a dynamic leaf gets a new empty child as placeholder. The walk
        /// then climbs to the parent while the group is the parent's edge child, stopping at a
        /// dynamic parent unless Outside is still pending, in which case it passes one dynamic
        /// parent.
        /// </summary>
        private TableGroup GetReferenceGroupForNewRowOrColumn(TableGroup referenceGroup, InsertPosition insertPos, GroupPosition groupPos)
        {
            bool isOutsideGroup = groupPos == GroupPosition.Outside;
            bool isBeforeGroup = insertPos == InsertPosition.Before;

            if (TableGroup.IsDynamicGroup(referenceGroup))
            {
                if (isOutsideGroup)
                {
                    // Apply outside flag on deeper nested group
                    isOutsideGroup = false;
                }
                else if (referenceGroup.ChildGroups.Count > 0) // If we can descend into child...
                {
                    // Descend into next child in the direction of the insertion
                    referenceGroup = isBeforeGroup
                        ? referenceGroup.ChildGroups[0]
                        : referenceGroup.ChildGroups[referenceGroup.ChildGroups.Count - 1];
                }
                else
                {
                    // Create a placeholder group for new row/column
                    TableGroup childGroup = new TableGroup
                    {
                        Name = this.CreateUniqueGroupName("Group"),
                    };

                    // This changes the hierarchy before any row or column exists; the placeholder
                    // has no header item.
                    referenceGroup.ChildGroups.Add(childGroup);

                    referenceGroup = childGroup;
                }
            }

            for (; ; )
            {
                TableGroup parent = referenceGroup.Parent;

                if (parent == null)
                {
                    // Parent is the root group (nothing else to do)
                    break;
                }

                if (isBeforeGroup)
                {
                    if (parent.ChildGroups[0] != referenceGroup)
                    {
                        // This is not the first child, so inserting with this parent would place the row inside the wrong group
                        // Use "referenceGroup" as-is.
                        break;
                    }
                }
                else
                {
                    if (parent.ChildGroups[parent.ChildGroups.Count - 1] != referenceGroup)
                    {
                        // This is not the last child, so inserting with this parent would place the row inside the wrong group
                        // Use "referenceGroup" as-is.
                        break;
                    }
                }

                if (TableGroup.IsDynamicGroup(parent))
                {
                    if (!isOutsideGroup)
                    {
                        // This is a dynamic group at the edge, which would insert as wanted, so break the search
                        break;
                    }
                    isOutsideGroup = false;
                }

                // Climbing lets the new branch sit outside static wrappers whose edge child the
                // reference is, so the new row lands at the edge of the enclosing group rather
                // than inside it.
                referenceGroup = parent;
            }

            return referenceGroup;
        }

        #region SelectedCell queries

        /// <summary>
        /// Counts stored entries, so a single merged cell counts as one.
        /// </summary>
        internal bool IsSingleCellSelected()
        {
            return this.selectedCells.Count == 1;
        }

        /// <summary>
        /// Requires a fully selected rectangle before the region rules are checked.
        /// </summary>
        internal bool CanMergeSelectedCells()
        {
            int firstColumnIndex;
            int lastColumnIndex;
            int firstRowIndex;
            int lastRowIndex;
            if (!this.GetRectangularSelectionRange(out firstColumnIndex, out lastColumnIndex, out firstRowIndex, out lastRowIndex))
            {
                return false;
            }

            return this.CanMergeSelectedCells(firstColumnIndex, lastColumnIndex, firstRowIndex, lastRowIndex);
        }

        /// <summary>
        /// Counts distinct cells along the top row and the left column by stepping over spans and
        /// needs at least two. Corner merges must stay inside the corner, body merges must stay
        /// within one dynamic row ancestor and one dynamic column ancestor, and header merges
        /// follow their own rules.
        /// </summary>
        private bool CanMergeSelectedCells(int firstColumnIndex, int lastColumnIndex, int firstRowIndex, int lastRowIndex)
        {
            int numColumns = 0;
            int numRows = 0;
            int cellSpan = 0;
            for (int i = firstColumnIndex; i <= lastColumnIndex; i += Math.Max(1, cellSpan))
            {
                ++numColumns;
                cellSpan = this.CellAt(firstRowIndex, i).ColSpan;
            }

            for (int i = firstRowIndex; i <= lastRowIndex; i += Math.Max(1, cellSpan))
            {
                ++numRows;
                cellSpan = this.CellAt(i, firstColumnIndex).RowSpan;
            }

            if (numRows < 2 && numColumns < 2)
            {
                return false;
            }

            Cell leftTopCell = this.CellAt(firstRowIndex, firstColumnIndex);
            Cell rightBottomCell = this.CellAt(lastRowIndex, lastColumnIndex);

            if (this.IsCornerCell(leftTopCell))
            {
                if (!this.IsCornerCell(rightBottomCell))
                {
                    return false;
                }
                return numColumns > 1 || numRows > 1;
            }

            if (this.IsBodyCell(leftTopCell))
            {
                return this.CanMergeBodyColumnCells(firstColumnIndex, lastColumnIndex) && this.CanMergeBodyRowCells(firstRowIndex, lastRowIndex);
            }

            if (this.IsRowHeaderCell(leftTopCell))
            {
                return this.CanMergeRowHeaderCells(firstColumnIndex, lastColumnIndex, firstRowIndex, lastRowIndex);
            }

            if (this.IsColumnHeaderCell(leftTopCell))
            {
                return this.CanMergeColumnHeaderCells(firstColumnIndex, lastColumnIndex, firstRowIndex, lastRowIndex);
            }

            return false;
        }

        /// <summary>
        /// Row-header merges must stay within the row-header columns. Along one row with several
        /// header columns it is allowed when at most one cell belongs to a dynamic group and every
        /// cell but the last has exactly one child group, so the headers form a single chain. When
        /// several rows are involved, only the left column is checked: its cells must be siblings
        /// under one parent with at most one dynamic among them.
        /// </summary>
        private bool CanMergeRowHeaderCells(int left, int right, int top, int bottom)
        {
            if (right >= this.RowHeaderColumnCount)
            {
                return false;
            }

            int numRows = 0;
            int numColumns = 0;

            for (int i = left; i <= right; i += this.CellAt(top, i).ColSpan)
            {
                ++numColumns;
            }

            for (int i = top; i <= bottom; i += this.CellAt(i, left).RowSpan)
            {
                ++numRows;
            }

            Cell cell = null;
            if (1 == numRows && numColumns > 1)
            {
                TableGroup rowGroupFound = null;

                // -- merging only columns from the same group
                for (int iCol = left; iCol <= right; iCol += cell.ColSpan)
                {
                    cell = this.CellAt(top, iCol);
                    TableGroup currGroup = cell.RowGroup;
                    if (TableGroup.IsDynamicGroup(currGroup))
                    {
                        if (null != rowGroupFound)
                        {
                            return false;
                        }
                        rowGroupFound = currGroup;
                    }
                    if (iCol + cell.ColSpan - 1 < right && currGroup.ChildGroups.Count != 1)
                    {
                        return false;
                    }
                }

                return true;
            }
            else if (numColumns != 1 && numRows <= 1)
            {
                return false;
            }

            // -- merging only rows from the same group
            TableGroup tableGroup = null;
            TableGroup rowDynamicGroup = null;
            for (int i = top; i <= bottom; i += cell.RowSpan)
            {
                cell = this.CellAt(i, left);
                TableGroup currParentGroup = cell.RowGroup;
                if (null == tableGroup)
                {
                    tableGroup = currParentGroup.Parent;
                }
                else if (tableGroup != currParentGroup.Parent)
                {
                    return false;
                }

                if (TableGroup.IsDynamicGroup(currParentGroup))
                {
                    if (null != rowDynamicGroup)
                    {
                        return false;
                    }
                    rowDynamicGroup = currParentGroup;
                }
            }

            return true;
        }

        /// <summary>
        /// Column-header counterpart of CanMergeRowHeaderCells: down one column the headers must
        /// form a single chain with at most one dynamic group; across several columns the cells of
        /// the top row must be siblings under one parent with at most one dynamic among them.
        /// </summary>
        private bool CanMergeColumnHeaderCells(int left, int right, int top, int bottom)
        {
            if (bottom >= this.ColumnHeaderRowCount)
            {
                return false;
            }

            int numRows = 0;
            int numColumns = 0;

            for (int i = left; i <= right; i += this.CellAt(top, i).ColSpan)
            {
                numColumns++;
            }

            for (int i = top; i <= bottom; i += this.CellAt(i, left).RowSpan)
            {
                numRows++;
            }

            Cell cell = null;
            if (numColumns == 1 && numRows > 1)
            {
                TableGroup columnGroupFound = null;

                // -- merging only rows from the same group
                for (int iRow = top; iRow <= bottom; iRow += cell.RowSpan)
                {
                    cell = this.CellAt(iRow, left);
                    TableGroup currGroup = cell.ColumnGroup;
                    if (TableGroup.IsDynamicGroup(currGroup))
                    {
                        if (null != columnGroupFound)
                        {
                            return false;
                        }
                        columnGroupFound = currGroup;
                    }
                    if (iRow + cell.RowSpan - 1 < bottom && currGroup.ChildGroups.Count != 1)
                    {
                        return false;
                    }
                }

                return true;
            }
            else if (numRows != 1 && numColumns <= 1)
            {
                return false;
            }

            // -- merging only columns from the same group
            TableGroup tableGroup = null;
            TableGroup columnDynamicGroup = null;
            for (int i = left; i <= right; i += cell.ColSpan)
            {
                cell = this.CellAt(top, i);
                TableGroup currParentGroup = cell.ColumnGroup;
                if (null == tableGroup)
                {
                    tableGroup = currParentGroup.Parent;
                }
                else if (tableGroup != currParentGroup.Parent)
                {
                    return false;
                }

                if (TableGroup.IsDynamicGroup(currParentGroup))
                {
                    if (null != columnDynamicGroup)
                    {
                        return false;
                    }
                    columnDynamicGroup = currParentGroup;
                }
            }

            return true;
        }

        /// <summary>
        /// All body columns in the range must share the same nearest dynamic column ancestor (null
        /// counts as a value too), so a merge never crosses a dynamic group boundary.
        /// </summary>
        private bool CanMergeBodyColumnCells(int leftColumn, int rightColumn)
        {
            IList<TableGroup> columnGroups = TableGroup.GetLeafGroups(this.ColumnGroups);

            TableGroup columnGroup = TableGroup.FindDynamicAncestorOrSelf(columnGroups[leftColumn - this.RowHeaderColumnCount]);
            for (int iColumn = leftColumn + 1; iColumn <= rightColumn; iColumn++)
            {
                TableGroup parentGroupCurr = TableGroup.FindDynamicAncestorOrSelf(columnGroups[iColumn - this.RowHeaderColumnCount]);

                if (columnGroup != parentGroupCurr)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// All body rows in the range must share the same nearest dynamic row ancestor.
        /// </summary>
        private bool CanMergeBodyRowCells(int topRow, int bottomRow)
        {
            IList<TableGroup> rowGroups = TableGroup.GetLeafGroups(this.RowGroups);

            TableGroup rowGroup = TableGroup.FindDynamicAncestorOrSelf(rowGroups[topRow - this.ColumnHeaderRowCount]);
            for (int iRow = topRow + 1; iRow <= bottomRow; iRow++)
            {
                TableGroup parentGroupCurr = TableGroup.FindDynamicAncestorOrSelf(rowGroups[iRow - this.ColumnHeaderRowCount]);

                if (rowGroup != parentGroupCurr)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Merges the rectangular selection when CanMergeSelectedCells allows it: header selections
        /// restructure the groups, body and corner selections merge container cells, and the grid
        /// is rebuilt once at the end.
        /// </summary>
        internal void MergeSelectedCells()
        {
            using (new TableNotification(table))
            {
                if (!this.CanMergeSelectedCells())
                {
                    return;
                }

                this.SuspendLayout();

                int left;
                int right;
                int top;
                int bottom;
                this.GetRectangularSelectionRange(out left, out right, out top, out bottom);

                int width = right - left + 1;
                int height = bottom - top + 1;
                Cell cell = this.CellAt(top, left);

                if (this.IsRowHeaderCell(cell))
                {
                    this.MergeHeaderCells(false, left, top, width, height);
                }
                else if (this.IsColumnHeaderCell(cell))
                {
                    this.MergeHeaderCells(true, left, top, width, height);
                }
                else
                {
                    this.MergeCells(cell, height, width);
                }

                this.ResumeLayout();
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Merges along the hierarchy direction (one distinct column for column headers, one
        /// distinct row for row headers) collapse nested headers into one; other shapes combine
        /// sibling headers.
        /// </summary>
        private void MergeHeaderCells(bool isColumnHeader, int left, int top, int width, int height)
        {
            int bottom = top + height - 1;
            int right = left + width - 1;
            int numRows = 0;
            int numColumns = 0;

            for (int i = left; i <= right; i += this.CellAt(top, i).ColSpan)
            {
                numColumns++;
            }

            for (int i = top; i <= bottom; i += this.CellAt(i, left).RowSpan)
            {
                numRows++;
            }

            if (isColumnHeader ? (numColumns == 1) : (numRows == 1))
            {
                this.MergeHeaderCellsAlongHierarchy(isColumnHeader, left, top, width, height);
            }
            else
            {
                this.MergeSiblingHeaderCells(isColumnHeader, left, top, width, height);
            }
        }

        /// <summary>
        /// Collapses the chain of headers from the top (outer) group to the bottom group of the
        /// selection into one header. The kept group is the first dynamic group with a header in
        /// the chain, bottom included, or else the top group. Every other group of the chain is
        /// removed with its children promoted, its header thickness added to the kept header and
        /// its item destroyed. Surplus corner rows or columns in the merged range are then deleted.
        /// </summary>
        private void MergeHeaderCellsAlongHierarchy(bool isColumnGroup, int left, int top, int width, int height)
        {
            int right = left + width - 1;
            int bottom = top + height - 1;

            TableGroup topGroup = null;
            TableGroup bottomGroup = null;

            if (isColumnGroup)
            {
                topGroup = this.ColumnGroupAt(top, left);
                bottomGroup = this.ColumnGroupAt(bottom, left);
            }
            else
            {
                topGroup = this.RowGroupAt(top, left);
                // For row headers the chain runs left to right, so the bottom group is read from
                // the rightmost selected column.
                bottomGroup = this.RowGroupAt(top, right);
            }

            TableGroup group = topGroup;
            for (; group != bottomGroup; group = group.ChildGroups[0])
            {
                if (TableGroup.IsDynamicGroup(group) && group.ReportItem != null)
                {
                    break;
                }
            }
            if (!TableGroup.IsDynamicGroup(group) || group.ReportItem == null)
            {
                group = topGroup;
            }

            TableGroup next;
            for (TableGroup curr = topGroup; curr != null; curr = next)
            {
                next = curr.ChildGroups.Count > 0 ? curr.ChildGroups[0] : null;

                if (curr != group)
                {
                    PromoteChildrenAndRemoveGroup(curr);

                    ReportItem currItem = curr.ReportItem;
                    if (currItem != null)
                    {
                        using (new ChangeNotification(group.ReportItem, "Size"))
                        {
                            if (isColumnGroup)
                            {
                                group.ReportItem.Height += currItem.Height;
                            }
                            else
                            {
                                group.ReportItem.Width += currItem.Width;
                            }
                        }
                    }
                    this.DestroyComponent(curr.ReportItem);
                    curr.ReportItem = null;
                }

                if (curr == bottomGroup)
                {
                    break;
                }
            }

            if (isColumnGroup)
            {
                List<Unit> distances = CalculateDistanceList(this.ColumnGroups, true, false);
                // When the distinct header depths no longer match the header row count, the corner
                // rows below the top row of the merged range are deleted, bottom-up.
                if (this.ColumnHeaderRowCount != distances.Count)
                {
                    for (int i = bottom; i >= top + 1; i--)
                    {
                        this.DeleteCellsAtRow(this.Corner, i);
                    }
                }
            }
            else
            {
                List<Unit> distances = CalculateDistanceList(this.RowGroups, false, false);
                if (this.RowHeaderColumnCount != distances.Count)
                {
                    for (int i = right; i >= left + 1; i--)
                    {
                        this.DeleteCellsAtColumn(this.Corner, i);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces group in its parent collection by its children in order; inserting from the
        /// last child at the same index keeps their order. Example: [X, G, Y] with G → [a, b]
        /// becomes [X, a, b, Y].
        /// </summary>
        private static void PromoteChildrenAndRemoveGroup(TableGroup group)
        {
            IList<TableGroup> collection = TableGroup.GetParentCollection(group);
            int index = collection.IndexOf(group);
            collection.RemoveAt(index);

            for (int i = group.ChildGroups.Count - 1; i >= 0; i--)
            {
                TableGroup child = group.ChildGroups[i];
                group.ChildGroups.RemoveAt(i);
                collection.Insert(index, child);
            }
        }

        /// <summary>
        /// Combines sibling headers across the selection into one group. The kept group is the last
        /// dynamic group among them, or the first group; its own children are first moved into a
        /// temporary new group that takes its place in the list. Then, in selection order, each
        /// entry contributes its children, or itself when it has none, to the end of the kept
        /// group's children, and entries other than the kept group leave their parent collection
        /// with their header items destroyed.
        /// </summary>
        private void MergeSiblingHeaderCells(bool isColumnHeader, int left, int top, int width, int height)
        {
            int right = left + width - 1;
            int bottom = top + height - 1;
            Cell topFirstCell = this.CellAt(top, left);

            TableGroup oldGroup = isColumnHeader ? topFirstCell.ColumnGroup : topFirstCell.RowGroup;
            IList<TableGroup> collection = TableGroup.GetParentCollection(oldGroup);
            int index = collection.IndexOf(oldGroup);

            TableGroup group = null;

            List<TableGroup> groups = new List<TableGroup>();

            if (isColumnHeader)
            {
                Cell cell = null;
                for (int i = left; i <= right; i += cell.ColSpan)
                {
                    cell = this.CellAt(top, i);
                    TableGroup currGroup = cell.ColumnGroup;
                    groups.Add(currGroup);
                    if (TableGroup.IsDynamicGroup(currGroup))
                    {
                        group = currGroup;
                    }
                }
            }
            else
            {
                Cell cell = null;
                for (int i = top; i <= bottom; i += cell.RowSpan)
                {
                    cell = this.CellAt(i, left);
                    TableGroup currGroup = cell.RowGroup;
                    groups.Add(currGroup);
                    if (TableGroup.IsDynamicGroup(currGroup))
                    {
                        group = currGroup;
                    }
                }
            }

            if (group == null)
            {
                group = oldGroup;
            }

            TableGroup newGroup = new TableGroup();
            newGroup.Name = this.CreateUniqueGroupName("Group");
            for (int i = group.ChildGroups.Count - 1; i >= 0; i--)
            {
                TableGroup childGroup = group.ChildGroups[i];
                group.ChildGroups.RemoveAt(i);
                newGroup.ChildGroups.Insert(0, childGroup);
            }

            int pos = groups.IndexOf(group);
            groups[pos] = newGroup;

            for (int i = 0; i < groups.Count; i++)
            {
                TableGroup tableGroup = groups[i];
                IList<TableGroup> parent = TableGroup.GetParentCollection(tableGroup);
                if (parent != null)
                {
                    parent.Remove(tableGroup);
                    this.DestroyComponent(tableGroup.ReportItem);
                    tableGroup.ReportItem = null;
                }
                if (tableGroup.ChildGroups.Count > 0)
                {
                    int linearIndex = group.ChildGroups.Count;
                    for (int j = tableGroup.ChildGroups.Count - 1; j >= 0; j--)
                    {
                        TableGroup nestedGroup = tableGroup.ChildGroups[j];
                        tableGroup.ChildGroups.RemoveAt(j);
                        group.ChildGroups.Insert(linearIndex, nestedGroup);
                    }
                }
                else
                {
                    group.ChildGroups.Add(tableGroup);
                }
            }
        }

        /// <summary>
        /// Every selected cell must be splittable: it must span more than one row or column, and
        /// header cells must also pass CanSplitGroupHeaderCell. An empty selection returns false.
        /// </summary>
        internal bool CanSplitSelectedCells()
        {
            bool anyMergedCells = false;

            foreach (Cell cell in this.GetSelectedCells())
            {
                anyMergedCells = cell.RowSpan > 1 || cell.ColSpan > 1;

                if (anyMergedCells)
                {
                    if (this.IsRowHeaderCell(cell))
                    {
                        anyMergedCells = this.CanSplitGroupHeaderCell(cell, false);
                    }
                    else if (this.IsColumnHeaderCell(cell))
                    {
                        anyMergedCells = this.CanSplitGroupHeaderCell(cell, true);
                    }
                }

                if (false == anyMergedCells)
                {
                    return false;
                }
            }

            return anyMergedCells;
        }

        /// <summary>
        /// A header over several child groups can be split across them; otherwise it must span more
        /// than one header row (column headers) or column (row headers) so there is depth to split.
        /// </summary>
        private bool CanSplitGroupHeaderCell(Cell cell, bool isColumnHeader)
        {
            TableGroup group = isColumnHeader ? cell.ColumnGroup : cell.RowGroup;

            if (group == null)
            {
                return false;
            }

            if (group.ChildGroups.Count > 1)
            {
                return true;
            }

            return isColumnHeader ? (cell.RowSpan > 1) : (cell.ColSpan > 1);
        }

        /// <summary>
        /// Splits each selected cell when all of them can be split; header cells restructure
        /// groups, others split container cells, and the grid is rebuilt once in finally.
        /// </summary>
        internal void SplitSelectedCells()
        {
            using (new TableNotification(table))
            {
                if (this.CanSplitSelectedCells())
                {
                    this.SuspendLayout();

                    try
                    {
                        foreach (Cell cell in this.GetSelectedCells())
                        {
                            if (this.IsRowHeaderCell(cell))
                            {
                                this.SplitHeaderCell(cell, false);
                            }
                            else if (this.IsColumnHeaderCell(cell))
                            {
                                this.SplitHeaderCell(cell, true);
                            }
                            else
                            {
                                this.SplitCell(cell);
                            }
                        }
                    }
                    finally
                    {
                        this.ResumeLayout();
                        this.PerformLayout();
                    }
                }
            }
        }

        /// <summary>
        /// A header with several children is split across them; a header with one child or none is
        /// split into nested headers along its depth.
        /// </summary>
        private void SplitHeaderCell(Cell cell, bool isColumnHeader)
        {
            TableGroup group = isColumnHeader ? cell.ColumnGroup : cell.RowGroup;

            if (group.ChildGroups.Count > 1)
            {
                SplitGroupAcrossHierarchy(group, isColumnHeader, cell);
            }
            else
            {
                this.SplitGroupAlongHierarchy(group, isColumnHeader, cell);
            }
        }

        /// <summary>
        /// Splits a header over several children into one header per child. A dynamic group first
        /// hands its header to a new static group directly below it, so the grouping stays on the
        /// parent. That header keeps only the first child and is narrowed to the cell's first grid
        /// column or row; each further child moves under a new static group with a style-copied
        /// TextBox sized to the grid column or row at the same offset, inserted after it in the
        /// parent collection.
        /// </summary>
        private void SplitGroupAcrossHierarchy(TableGroup splitGroup, bool isColumnHeader, Cell cell)
        {
            int columnIndex = cell.ColIndex;
            int rowIndex = cell.RowIndex;

            Unit leftSize = this.columns[columnIndex].Size;
            Unit topSize = this.rows[rowIndex].Size;

            TableGroup group = splitGroup;
            if (TableGroup.IsDynamicGroup(splitGroup))
            {
                ReportItem item = splitGroup.ReportItem;
                splitGroup.ReportItem = null;
                group = this.CreateNewStaticGroupUnder(splitGroup, item);
            }

            IList<TableGroup> parentCollection = TableGroup.GetParentCollection(group);
            int index = parentCollection.IndexOf(group);
            var oldChildren = new List<TableGroup>(group.ChildGroups);
            for (int i = 0; i < oldChildren.Count; i++)
            {
                if (i == 0)
                {
                    using (new ChangeNotification(group.ReportItem, "Size"))
                    {
                        if (isColumnHeader)
                        {
                            group.ReportItem.Width = leftSize;
                        }
                        else
                        {
                            group.ReportItem.Height = topSize;
                        }
                    }
                    continue;
                }

                SizeU size = group.ReportItem.Size;
                if (isColumnHeader)
                {
                    size.Width = this.columns[columnIndex + i].Size;
                }
                else
                {
                    size.Height = this.rows[rowIndex + i].Size;
                }

                TableGroup newGroup = new TableGroup();
                newGroup.Name = this.CreateUniqueGroupName("Group");
                newGroup.ReportItem = this.CreateComponent<TextBox>();
                TableLayout.CopyStyle(group.ReportItem, newGroup.ReportItem);
                using (new ChangeNotification(newGroup.ReportItem, "Size"))
                {
                    newGroup.ReportItem.Size = size;
                }

                parentCollection.Insert(index + i, newGroup);
                TableGroup child = oldChildren[i];
                group.ChildGroups.Remove(child);
                newGroup.ChildGroups.Add(child);
            }
        }

        /// <summary>
        /// Splits a header spanning several header rows or columns into a chain of single-level
        /// headers: the original keeps the first row's height or column's width, and new static
        /// groups inserted below it, last one first, take the sizes of the following rows or
        /// columns and the original's style. Example: a header spanning rows 2–4 keeps row 2's
        /// height and gains nested headers sized like rows 3 and 4.
        /// </summary>
        private void SplitGroupAlongHierarchy(TableGroup splitGroup, bool isColumnHeader, Cell cell)
        {
            // Apply heights or widths of the original cell to the new one, like a spreadsheet
            int num = isColumnHeader ? cell.RowSpan : cell.ColSpan;
            for (int i = num - 1; i >= 0; i--)
            {
                ReportItem item = null;
                if (i == 0)
                {
                    item = splitGroup.ReportItem;
                }
                else
                {
                    item = this.CreateNewStaticGroupUnder(splitGroup, this.CreateComponent<TextBox>()).ReportItem;
                    CopyStyle(splitGroup.ReportItem, item);
                }

                using (new ChangeNotification(item, "Size"))
                {
                    if (isColumnHeader)
                    {
                        item.Height = this.Rows[cell.RowIndex + i].Size;
                    }
                    else
                    {
                        item.Width = this.Columns[cell.ColIndex + i].Size;
                    }
                }
            }
        }

        /// <summary>
        /// Merges a rows × columns block of the corner or body container into its top-left cell:
        /// every container cell starting inside the block is removed, items other than the
        /// top-left's are destroyed, and the top-left item is set back with the new span.
        /// </summary>
        private void MergeCells(Cell location, int rowCount, int columnCount)
        {
            bool corner = this.IsCornerCell(location);
            TableCellContainer container = corner ? this.Corner : this.Body;
            int row = corner ? location.RowIndex : location.RowIndex - this.ColumnHeaderRowCount;
            int col = corner ? location.ColIndex : location.ColIndex - this.RowHeaderColumnCount;

            // -- Find the cells to be merged from the selection
            var cells = container.Cells.FindAll(delegate(TableCell cell)
            {
                return row <= cell.RowIndex && cell.RowIndex < row + rowCount &&
                    col <= cell.ColumnIndex && cell.ColumnIndex < col + columnCount;
            }
            );

            // -- Cache the ReportItem that would survive the merge
            ReportItem reportItem = container[row, col].ReportItem;

            // -- Destroy the underlying ReportItems of the merged cells
            for (int i = cells.Count - 1; i >= 0; i--)
            {
                TableCell cell = cells[i];
                container.Cells.Remove(cell);
                if (cell.ReportItem != null && cell.ReportItem != reportItem)
                {
                    this.DestroyComponent(cell.ReportItem);
                    cell.ReportItem = null;
                }
                cell.Dispose();
            }

            // -- Apply the defined cell span 
            container.SetCellContent(row, col, reportItem, rowCount, columnCount);
        }

        /// <summary>
        /// Undoes a container merge: the spanning cell is replaced by its item at a single position
        /// with its width and height set to zero in their current units, and every other position
        /// of the former span gets a new TextBox styled like the item. The zero size is replaced
        /// once ResizeTable assigns cell bounds after the rebuild.
        /// </summary>
        private void SplitCell(Cell splitCell)
        {
            bool corner = this.IsCornerCell(splitCell);
            TableCellContainer container = corner ? this.Corner : this.Body;
            int rowIndex = corner ? splitCell.RowIndex : splitCell.RowIndex - this.ColumnHeaderRowCount;
            int columnIndex = corner ? splitCell.ColIndex : splitCell.ColIndex - this.RowHeaderColumnCount;
            TableCell cell = container[rowIndex, columnIndex];
            int rows = cell.RowSpan;
            int columns = cell.ColumnSpan;
            ReportItem item = cell.ReportItem;
            container.Cells.Remove(cell);
            cell.Dispose();

            using (new ChangeNotification(item, "Size"))
            {
                item.Size = new SizeU(new Unit( 0, item.Width.Type ), new Unit( 0, item.Height.Type ));
            }

            container.SetCellContent(rowIndex, columnIndex, item);

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    if (i > 0 || j > 0)
                    {
                        TextBox copy = this.CreateComponent<TextBox>();
                        TableLayout.CopyStyle(item, copy);
                        container.SetCellContent(rowIndex + i, columnIndex + j, copy);
                    }
                }
            }
        }

        /// <summary>
        /// For a row-header cell, a single selected cell with a dynamic row ancestor. For a body
        /// cell, the body row must have a dynamic ancestor per TableGroup.HasDynamicAncestor, all
        /// selected cells must be body cells and at least one must have an expression that can be
        /// totalled; selected cells in other rows make the result false.
        /// </summary>
        internal bool CanAddTotalRow(Cell cell)
        {
            if (this.IsRowHeaderCell(cell))
            {
                return this.IsSingleCellSelected() && null != TableGroup.FindDynamicAncestorOrSelf(cell.RowGroup);
            }

            if (this.IsBodyCell(cell))
            {
                bool valid = TableGroup.HasDynamicAncestor(this.RowGroups, cell.RowIndex - this.ColumnHeaderRowCount);

                bool atleastOneExpression = false;

                var cells = this.GetSelectedCells();
                foreach (Cell selCell in cells)
                {
                    if (false == this.IsBodyCell(selCell))
                    {
                        atleastOneExpression = false;
                        break;
                    }

                    if (selCell.RowIndex != cell.RowIndex)
                    {
                        valid = false;
                    }

                    atleastOneExpression |= this.CanAddSubtotal(selCell);
                }

                if (atleastOneExpression)
                {
                    return valid;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Column counterpart of CanAddTotalRow: the body column must have a dynamic ancestor and
        /// all selected body cells must lie in the same column.
        /// </summary>
        internal bool CanAddTotalColumn(Cell cell)
        {
            if (this.IsColumnHeaderCell(cell))
            {
                return this.IsSingleCellSelected() && null != TableGroup.FindDynamicAncestorOrSelf(cell.ColumnGroup);
            }

            if (this.IsBodyCell(cell))
            {
                bool valid = TableGroup.HasDynamicAncestor(this.ColumnGroups, cell.ColIndex - this.RowHeaderColumnCount);

                bool atleastOneExpression = false;

                var cells = this.GetSelectedCells();
                foreach (Cell selCell in cells)
                {
                    if (false == this.IsBodyCell(selCell))
                    {
                        atleastOneExpression = false;
                        break;
                    }

                    if (selCell.ColIndex != cell.ColIndex)
                    {
                        valid = false;
                    }

                    atleastOneExpression |= this.CanAddSubtotal(selCell);
                }

                if (atleastOneExpression)
                {
                    return valid;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// True for a text item whose value yields a non-empty aggregate expression.
        /// </summary>
        internal bool CanAddSubtotal(Cell cell)
        {
            ITextBox textItem = cell.ReportItem as ITextBox;
            if (null == textItem)
            {
                return false;
            }

            return false == string.IsNullOrEmpty(GetAggregateExpression(textItem.Value));
        }

        /// <summary>
        /// Non-expressions give an empty string and aggregate expressions are returned as they are;
        /// a plain field reference becomes =Sum(Fields.name) when GetFieldType reports a numeric
        /// type, and an empty string otherwise.
        /// </summary>
        internal string GetAggregateExpression(string value)
        {
            if (false == ExpressionUtils.IsExpression(value))
            {
                return string.Empty;
            }

            if (ExpressionUtils.IsAggregateExpression(value))
            {
                return value;
            }

            string fieldReference = ExpressionUtils.GetFieldReference(value);
            if (string.IsNullOrEmpty(fieldReference))
            {
                return string.Empty;
            }

            if (ExpressionUtils.IsNumericType(this.GetFieldType(fieldReference)))
            {
                return string.Format("=Sum(Fields.{0})", fieldReference);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Base version reports every field as int, so numeric handling applies unless a subclass
        /// knows the data source.
        /// </summary>
        protected virtual Type GetFieldType(string field)
        {
            return typeof(int);
        }

        /// <summary>
        /// Adds totals beside the nearest dynamic ancestor of group: AddTotalGroups builds a static
        /// copy of the group's branch labelled "Total" in the same parent collection, then body
        /// rows or columns are inserted for it and filled with aggregate expressions. Leaf indices
        /// are read before the hierarchy changes.
        /// </summary>
        internal void AddTotalForGroup(TableGroup group, InsertPosition position, bool isColumnGroup)
        {
            using (new TableNotification(table))
            {
                TableGroup referenceGroup = TableGroup.FindDynamicAncestorOrSelf(group);
                if (referenceGroup == null)
                {
                    return;
                }

                IList<TableGroup> hierarchy = isColumnGroup ? this.ColumnGroups : this.RowGroups;
                IList<TableGroup> leafGroups = TableGroup.GetLeafGroups(hierarchy);
                int startLeafIndex;
                int endLeafIndex;
                TableGroup.GetIndicesOfLeavesOfTableGroup(hierarchy, 0, referenceGroup, out startLeafIndex, out endLeafIndex);

                // -- Add total groups
                List<TableGroup> totalsLeafGroups = new List<TableGroup>();
                IList<TableGroup> parentCollection = TableGroup.GetParentCollection(referenceGroup);
                if (this.AddTotalGroups(referenceGroup, isColumnGroup, position, parentCollection, totalsLeafGroups, "Total"))
                {
                    if (isColumnGroup)
                    {
                        this.AddTotalBodyColumns(
                            referenceGroup, totalsLeafGroups, leafGroups, startLeafIndex, endLeafIndex, position);
                    }
                    else
                    {
                        this.AddTotalBodyRows(
                            referenceGroup, totalsLeafGroups, leafGroups, startLeafIndex, endLeafIndex, position);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts one body row per collected source leaf, starting at the reference group's first
        /// row (Before) or after its last (After), each styled from its source leaf's row. After a
        /// rebuild it copies content from each source row into its total row from the reference
        /// group's header column onward: static row-header cells copy their text and body cells
        /// copy only aggregate expressions.
        /// </summary>
        private void AddTotalBodyRows(
            TableGroup referenceGroup,
            IList<TableGroup> totalsLeafGroups,
            IList<TableGroup> leafGroups,
            int referenceGroupTopIndex,
            int referenceGroupBottomIndex,
            InsertPosition position)
        {
            // Add total rows
            List<int> insertedRowIndexes = new List<int>();
            for (int i = 0; i < totalsLeafGroups.Count; i++)
            {
                TableGroup totalsLeafGroup = totalsLeafGroups[i];

                int rowIndex = position == InsertPosition.Before
                                   ? Math.Max(0, referenceGroupTopIndex + i)
                                   : referenceGroupBottomIndex + 1 + i;
                int referenceRowIndex = this.ColumnHeaderRowCount + leafGroups.IndexOf(totalsLeafGroup);
                this.InsertRowAt(this.Body, rowIndex, this.bodyColumnCount, referenceRowIndex, this.RowHeaderColumnCount);

                this.Body.Rows.Insert(rowIndex, new TableBodyRow(this.DefaultItemSize.Height));

                insertedRowIndexes.Add(this.ColumnHeaderRowCount + rowIndex);
            }

            this.PerformLayout();

            // The rebuild shifted the source rows, so their positions are looked up again in the
            // new leaf list.
            leafGroups = TableGroup.GetLeafGroups(this.RowGroups);

            // -- Starting column index
            int columnDynamicIndex = this.ColumnIndexOfRowGroup(referenceGroup);

            // Copy expressions for body cells
            for (int i = 0; i < insertedRowIndexes.Count; i++)
            {
                int sourceRowIndex = this.ColumnHeaderRowCount + leafGroups.IndexOf(totalsLeafGroups[i]);
                int targetRowIndex = insertedRowIndexes[i];

                // 1.For merged subtotal floor
                for (int colIndex = columnDynamicIndex; colIndex < this.Columns.Count; colIndex++)
                {
                    Cell sourceBodyCell = this.CellAt(sourceRowIndex, colIndex);
                    if (sourceBodyCell.MergeTarget == null)
                    {
                        Cell targetBodyCell = this.CellAt(targetRowIndex, colIndex);

                        if (this.IsRowHeaderCell(sourceBodyCell) && sourceBodyCell.RowGroup != null && TableGroup.IsStaticGroup(sourceBodyCell.RowGroup))
                        {
                            this.CopyExpressionForSubtotalCell(sourceBodyCell, targetBodyCell, false);
                        }
                        else if (this.IsBodyCell(sourceBodyCell))
                        {
                            this.CopyExpressionForSubtotalCell(sourceBodyCell, targetBodyCell, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Column counterpart of AddTotalBodyRows: one body column per source leaf, styled from it,
        /// then static column-header text and aggregate body expressions copied from each source
        /// column from the reference group's header row downward.
        /// </summary>
        private void AddTotalBodyColumns(TableGroup referenceGroup,
            IList<TableGroup> totalsLeafGroups,
            IList<TableGroup> leafGroups,
            int referenceGroupTopIndex,
            int referenceGroupBottomIndex,
            InsertPosition position)
        {
            // Add total columns
            List<int> insertedColumnIndexes = new List<int>();
            for (int i = 0; i < totalsLeafGroups.Count; i++)
            {
                TableGroup totalsLeafGroup = totalsLeafGroups[i];

                int columnIndex = position == InsertPosition.Before
                                   ? Math.Max(0, referenceGroupTopIndex + i)
                                   : referenceGroupBottomIndex + 1 + i;
                int referenceColumnIndex = this.RowHeaderColumnCount + leafGroups.IndexOf(totalsLeafGroup);
                this.InsertColumnAt(this.Body, columnIndex, this.bodyRowCount, referenceColumnIndex, this.ColumnHeaderRowCount);

                this.Body.Columns.Insert(columnIndex, new TableBodyColumn(this.DefaultItemSize.Width));

                insertedColumnIndexes.Add(this.RowHeaderColumnCount + columnIndex);
            }

            this.PerformLayout();

            leafGroups = TableGroup.GetLeafGroups(this.ColumnGroups);

            // -- Starting row index
            int rowDynamicIndex = this.RowIndexOfColumnGroup(referenceGroup);

            // Copy expressions for body cells
            for (int i = 0; i < insertedColumnIndexes.Count; i++)
            {
                int sourceColumnIndex = this.RowHeaderColumnCount + leafGroups.IndexOf(totalsLeafGroups[i]);
                int targetColumnIndex = insertedColumnIndexes[i];

                // 1.For merged subtotal floor
                for (int rowIndex = rowDynamicIndex; rowIndex < this.Rows.Count; rowIndex++)
                {
                    Cell sourceBodyCell = this.CellAt(rowIndex, sourceColumnIndex);
                    if (sourceBodyCell.MergeTarget == null)
                    {
                        Cell targetBodyCell = this.CellAt(rowIndex, targetColumnIndex);

                        if (this.IsColumnHeaderCell(sourceBodyCell) && sourceBodyCell.ColumnGroup != null && TableGroup.IsStaticGroup(sourceBodyCell.ColumnGroup))
                        {
                            this.CopyExpressionForSubtotalCell(sourceBodyCell, targetBodyCell, false);
                        }
                        else if (this.IsBodyCell(sourceBodyCell))
                        {
                            this.CopyExpressionForSubtotalCell(sourceBodyCell, targetBodyCell, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recursively builds the total branch: a static group copying the reference's header style
        /// and thickness, with value as its text at the top level and empty text below, is inserted
        /// before or after the reference in parentCollection, or appended when the index is out of
        /// range. The original's leaves are collected in order into leafGroups as the rows or
        /// columns whose content the totals copy. Returns whether any leaf was collected.
        /// </summary>
        private bool AddTotalGroups(
            TableGroup referenceGroup, bool isColumnGroup, InsertPosition position, IList<TableGroup> parentCollection,
            IList<TableGroup> leafGroups, string value)
        {
            this.SuspendLayout();

            try
            {
                // Add static group
                TableGroup newGroup = this.NewGroup(referenceGroup);

                ITextBox textItem = newGroup.ReportItem as ITextBox;
                if (textItem != null)
                {
                    using (new ChangeNotification(newGroup.ReportItem, "Value"))
                    {
                        textItem.Value = value;
                    }
                }

                if (newGroup.ReportItem != null)
                {
                    using (new ChangeNotification(newGroup.ReportItem, "Size"))
                    {

                        if (isColumnGroup)
                        {
                            newGroup.ReportItem.Height = referenceGroup.ReportItem.Height;
                        }
                        else
                        {
                            newGroup.ReportItem.Width = referenceGroup.ReportItem.Width;
                        }
                    }
                }

                int index = TableGroup.GetParentCollection(referenceGroup).IndexOf(referenceGroup);
                if (position == InsertPosition.After)
                {
                    ++index;
                }

                // For child levels the index comes from the original parent and always exceeds the
                // new, shorter list, so child copies are appended in order.
                if (0 <= index && index <= parentCollection.Count)
                {
                    parentCollection.Insert(index, newGroup);
                }
                else
                {
                    parentCollection.Add(newGroup);
                }

                if (TableGroup.IsLeafGroup(referenceGroup))
                {
                    leafGroups.Add(referenceGroup);
                    return true;
                }

                bool result = false;
                bool isGroupingFooter = TableGroup.IsDynamicGroup(referenceGroup) && null != TableGroup.FindFirstDynamicDescendant(referenceGroup.ChildGroups);

                foreach (TableGroup childGroup in referenceGroup.ChildGroups)
                {
                    // Under a dynamic group that has a dynamic descendant, static-hierarchy
                    // children are skipped and get no total copy.
                    if (isGroupingFooter && TableGroup.IsStaticHierarchy(childGroup))
                    {
                        // Skip non-leaf static grouping footers
                        continue;
                    }
                    result |= this.AddTotalGroups(childGroup, isColumnGroup, InsertPosition.After, newGroup.ChildGroups, leafGroups, string.Empty);
                }

                return result;
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Adds or reuses a total row after the nearest dynamic row group of the first selected
        /// body cell. Static row-header cells from that group's header column onward copy their
        /// text, each selected body cell's aggregate is copied with the source's column span, and
        /// the group's header cell in the total row gets the text "Total".
        /// </summary>
        internal void AddTotalRowAfterBodyCell()
        {
            using (new TableNotification(table))
            {
                IList<Cell> cells = this.GetSelectedBodyCells();
                if (cells.Count == 0)
                {
                    return;
                }

                TableGroup firstGroup = TableLayout.GetFirstDynamicAncestor(cells[0], false);
                if (firstGroup == null)
                {
                    return;
                }

                // Insert total row
                int subtotalRowIndex = -1;
                // An adjacent empty static row is reused instead of inserting a new one.
                if (false == this.CanReuseSubtotalRow(firstGroup, InsertPosition.After, cells, out subtotalRowIndex))
                {
                    subtotalRowIndex = this.InsertBodyRow(firstGroup, InsertPosition.After);
                }

                // Copy expression for row group
                for (int colIndex = this.ColumnIndexOfRowGroup(firstGroup); colIndex < this.RowHeaderColumnCount; colIndex++)
                {
                    Cell sourceBodyCell = this.CellAt(cells[0].RowIndex, colIndex);
                    if (sourceBodyCell.MergeTarget == null && sourceBodyCell.RowGroup != null && TableGroup.IsStaticGroup(sourceBodyCell.RowGroup))
                    {
                        this.CopyExpressionForSubtotalCell(sourceBodyCell, this.CellAt(subtotalRowIndex, colIndex), false);
                    }
                }

                // Copy expressions for body cells
                for (int i = 0; i < cells.Count; i++)
                {
                    Cell sourceBodyCell = this.CellAt(cells[i].RowIndex, cells[i].ColIndex);
                    Cell targetBodyCell = this.CellAt(subtotalRowIndex, sourceBodyCell.ColIndex);

                    // Copy span
                    if (sourceBodyCell.ColSpan > 1 && sourceBodyCell.ColSpan != targetBodyCell.ColSpan)
                    {
                        this.MergeCells(targetBodyCell, 1, sourceBodyCell.ColSpan - targetBodyCell.ColSpan + 1);
                    }

                    // Copy expression
                    this.CopyExpressionForSubtotalCell(sourceBodyCell, targetBodyCell, true);
                }

                // Add "Total" text
                Cell targetRowGroupCell = this.CellAt(subtotalRowIndex, this.ColumnIndexOfRowGroup(firstGroup));
                if (this.IsRowHeaderCell(targetRowGroupCell))
                {
                    ITextBox textItem = targetRowGroupCell.ReportItem as ITextBox;
                    if (textItem != null)
                    {
                        using (new ChangeNotification(targetRowGroupCell.ReportItem, "Value"))
                        {
                            textItem.Value = "Total";
                        }
                    }
                }

                this.PerformLayout();
            }
        }

        /// <summary>
        /// Column counterpart of AddTotalRowAfterBodyCell, without copying spans.
        /// </summary>
        internal void AddTotalColumnAfterBodyCell()
        {
            using (new TableNotification(table))
            {
                IList<Cell> cells = this.GetSelectedBodyCells();
                if (cells.Count == 0)
                {
                    return;
                }

                TableGroup firstGroup = TableLayout.GetFirstDynamicAncestor(cells[0], true);
                if (firstGroup == null)
                {
                    return;
                }

                // Insert total column
                int subtotalColumnIndex = -1;
                if (false == this.CanReuseSubtotalColumn(firstGroup, InsertPosition.After, cells, out subtotalColumnIndex))
                {
                    subtotalColumnIndex = this.InsertBodyColumn(firstGroup, InsertPosition.After);
                }
                
                // Copy expression for column group
                for (int rowIndex = this.RowIndexOfColumnGroup(firstGroup); rowIndex < this.ColumnHeaderRowCount; rowIndex++)
                {
                    Cell sourceBodyCell = this.CellAt(rowIndex, cells[0].ColIndex);
                    if (sourceBodyCell.MergeTarget == null && sourceBodyCell.ColumnGroup != null && TableGroup.IsStaticGroup(sourceBodyCell.ColumnGroup))
                    {
                        this.CopyExpressionForSubtotalCell(sourceBodyCell, this.CellAt(rowIndex, subtotalColumnIndex), false);
                    }
                }

                // Copy expressions for body cells
                for (int i = 0; i < cells.Count; i++)
                {
                    Cell sourceBodyCell = this.CellAt(cells[i].RowIndex, cells[i].ColIndex);
                    Cell targetBodyCell = this.CellAt(sourceBodyCell.RowIndex, subtotalColumnIndex);

                    // Copy expression
                    this.CopyExpressionForSubtotalCell(sourceBodyCell, targetBodyCell, true);
                }

                // Add "Total" text
                Cell targetColumnGroupCell = this.CellAt(this.RowIndexOfColumnGroup(firstGroup), subtotalColumnIndex);
                if (this.IsColumnHeaderCell(targetColumnGroupCell))
                {
                    ITextBox textItem = targetColumnGroupCell.ReportItem as ITextBox;
                    if (textItem != null)
                    {
                        using (new ChangeNotification(targetColumnGroupCell.ReportItem, "Value"))
                        {
                            textItem.Value = "Total";
                        }
                    }
                }

                this.PerformLayout();
            }
        }

        /// <summary>
        /// Copies the value, or only its aggregate form when aggregatesOnly, together with the
        /// format from one text item to another; nothing is written when either item is not a text
        /// item or the expression is empty.
        /// </summary>
        private void CopyExpressionForSubtotalCell(Cell sourceCell, Cell targetCell, bool aggregatesOnly)
        {
            ITextBox sourceTextBox = sourceCell.ReportItem as ITextBox;
            ITextBox targetTextBox = targetCell.ReportItem as ITextBox;
            if (sourceTextBox != null && targetTextBox != null)
            {
                string expression = sourceTextBox.Value;
                if (aggregatesOnly)
                {
                    expression = this.GetAggregateExpression(expression);
                }

                if (false == string.IsNullOrEmpty(expression))
                {
                    using (new ChangeNotification(targetCell.ReportItem, "Value"))
                    {
                        targetTextBox.Value = expression;
                    }
                    using (new ChangeNotification(targetCell.ReportItem, "Format"))
                    {
                        targetTextBox.Format = sourceTextBox.Format;
                    }
                }
            }
        }

        /// <summary>
        /// Checks whether the sibling just after (or before) the group is a purely static
        /// single-branch group whose column sits right next to the group's leaves, whose header
        /// cells are unmerged text items, and whose cells in the selected rows are unmerged,
        /// single-span, empty text items; if so, its grid column index is returned for reuse.
        /// </summary>
        private bool CanReuseSubtotalColumn(TableGroup group, InsertPosition position, IList<Cell> selectedCells, out int subtotalColumnIndex)
        {
            subtotalColumnIndex = -1;

            IList<TableGroup> parentCollection = TableGroup.GetParentCollection(group);
            int index = parentCollection.IndexOf(group);
            index = position == InsertPosition.Before ? index - 1 : index + 1;

            TableGroup existingGroup = null;
            if (0 <= index && index < parentCollection.Count)
            {
                existingGroup = parentCollection[index];
            }
            if (existingGroup == null)
            {
                return false;
            }

            // -- The existing column should contain no child groups
            if (false == this.IsStaticRowColumn(existingGroup))
            {
                return false;
            }

            int firstLeafIndex;
            int lastLeafIndex;
            TableGroup.GetIndicesOfLeavesOfTableGroup(this.ColumnGroups, 0, group, out firstLeafIndex, out lastLeafIndex);

            // -- The candidate column should be adjacent to the current reference group
            int columnIndex = position == InsertPosition.Before
                             ? this.RowHeaderColumnCount + firstLeafIndex - 1
                             : this.RowHeaderColumnCount + lastLeafIndex + 1;
            if (columnIndex < 0 || columnIndex > this.Columns.Count)
            {
                return false;
            }

            // The candidate should be empty
            for (int i = this.RowIndexOfColumnGroup(existingGroup); i < this.ColumnHeaderRowCount; i++)
            {
                Cell candidateCell = this.CellAt(i, columnIndex);

                if (candidateCell.MergeTarget != null)
                {
                    return false;
                }
                else if (candidateCell.RowSpan > 1 || candidateCell.ColSpan > 1)
                {
                    return false;
                }
                else if (false == (candidateCell.ReportItem is ITextBox))
                {
                    return false;
                }
            }

            for (int i = 0; i < selectedCells.Count; i++)
            {
                // The row group should match 
                Cell cell = selectedCells[i];
                if (cell.MergeTarget == null)
                {
                    Cell targetCell = this.CellAt(cell.RowIndex, columnIndex);

                    if (targetCell.MergeTarget != null)
                    {
                        return false;
                    }

                    if (targetCell.RowSpan > 1)
                    {
                        return false;
                    }

                    if (targetCell.ColSpan > 1)
                    {
                        return false;
                    }

                    ITextBox textItem = targetCell.ReportItem as ITextBox;

                    if (null == textItem)
                    {
                        return false;
                    }

                    if (false == string.IsNullOrEmpty(textItem.Value))
                    {
                        return false;
                    }
                }
            }

            subtotalColumnIndex = columnIndex;

            return true;
        }

        /// <summary>
        /// Row counterpart of CanReuseSubtotalColumn, except that a target cell may span several
        /// columns when its span equals that of the selected cell.
        /// </summary>
        private bool CanReuseSubtotalRow(TableGroup group, InsertPosition position, IList<Cell> selectedCells, out int subtotalRowIndex)
        {
            subtotalRowIndex = -1;

            IList<TableGroup> parentCollection = TableGroup.GetParentCollection(group);
            int index = parentCollection.IndexOf(group);
            index = position == InsertPosition.Before ? index - 1 : index + 1;

            TableGroup existingGroup = null;
            if (0 <= index && index < parentCollection.Count)
            {
                existingGroup = parentCollection[index];
            }
            if (existingGroup == null)
            {
                return false;
            }

            // -- The existing row should contain no child groups
            if (false == this.IsStaticRowColumn(existingGroup))
            {
                return false;
            }

            int firstLeafIndex;
            int lastLeafIndex;
            TableGroup.GetIndicesOfLeavesOfTableGroup(this.RowGroups, 0, group, out firstLeafIndex, out lastLeafIndex);

            // -- The candidate row should be adjacent to the current reference group
            int rowIndex = position == InsertPosition.Before
                             ? this.ColumnHeaderRowCount + firstLeafIndex - 1
                             : this.ColumnHeaderRowCount + lastLeafIndex + 1;
            if (rowIndex < 0 || rowIndex > this.Rows.Count)
            {
                return false;
            }

            // The candidate row should be empty
            for (int i = this.ColumnIndexOfRowGroup(existingGroup); i < this.RowHeaderColumnCount; i++)
            {
                Cell candidateCell = this.CellAt(rowIndex, i);

                if (candidateCell.MergeTarget != null)
                {
                    return false;
                }
                else if (candidateCell.RowSpan > 1 || candidateCell.ColSpan > 1)
                {
                    return false;
                }
                else if (false == (candidateCell.ReportItem is ITextBox))
                {
                    return false;
                }
            }

            for (int i = 0; i < selectedCells.Count; i++)
            {
                // The column group should match 
                Cell cell = selectedCells[i];
                if (cell.MergeTarget == null)
                {
                    Cell targetCell = this.CellAt(rowIndex, cell.ColIndex);

                    if (targetCell.MergeTarget != null)
                    {
                        return false;
                    }

                    if (targetCell.RowSpan > 1)
                    {
                        return false;
                    }

                    if (targetCell.ColSpan > 1 && targetCell.ColSpan != cell.ColSpan)
                    {
                        return false;
                    }

                    ITextBox textItem = targetCell.ReportItem as ITextBox;

                    if (null == textItem)
                    {
                        return false;
                    }

                    if (false == string.IsNullOrEmpty(textItem.Value))
                    {
                        return false;
                    }
                }
            }

            subtotalRowIndex = rowIndex;

            return true;
        }

        /// <summary>
        /// True when the group and every group down its single-child chain is static, so the branch
        /// adds exactly one row or column with no dynamic grouping; a group with several children
        /// fails.
        /// </summary>
        private bool IsStaticRowColumn(TableGroup group)
        {
            if (TableGroup.IsDynamicGroup(group))
            {
                return false;
            }

            if (group.ChildGroups.Count > 1)
            {
                return false;
            }

            return group.ChildGroups.Count == 0 || this.IsStaticRowColumn(group.ChildGroups[0]);
        }

        #endregion
    }
}
