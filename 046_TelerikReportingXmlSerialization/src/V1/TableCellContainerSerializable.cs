/*
 * Provides the V1 wrappers for a table's corner and body and a helper that stores cell placement
 * on a report item. Each wrapper holds its own cell list, which starts empty and is not tied to
 * the component's cells, so something else must copy cells in and out. CellPropertiesAdapter keeps
 * row and column index and span as registered report properties on the item itself, so placement
 * travels with the item and is not held on the adapter.
 */
namespace Telerik.Reporting.XmlSerialization.V1
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    using Telerik.Reporting.XmlSerialization.Current;

    class TableCellContainerSerializable : Serializable<Current.TableCellContainerSerializable>
    {
        /// <summary>
        /// A V1-format list, separate from the wrapped container's cells, that the table surrogate
        /// fills.
        /// </summary>
        readonly Collection<object> cells = new Collection<object>();

        public TableCellContainerSerializable(Current.TableCellContainerSerializable component)
            : base(component)
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<object> Cells { get { return this.cells; } }
    }

    class TableBodySerializable : Serializable<Current.TableBodySerializable>
    {
        readonly Collection<object> cells = new Collection<object>();
        public TableBodySerializable(Current.TableBodySerializable tableBody) : base(tableBody)
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<object> Cells { get { return this.cells; } }
    }

    class CellPropertiesAdapter
    {
        /// <summary>
        /// Indexes default to 0 and spans default to 1, so an item that was never placed reads as a
        /// single cell at row 0, column 0.
        /// </summary>
        static readonly ReportProperty ColumnIndexProperty = ReportProperty.Register("ColumnIndex", typeof(int), 0);

        static readonly ReportProperty RowIndexProperty = ReportProperty.Register("RowIndex", typeof(int), 0);

        static readonly ReportProperty ColumnSpanProperty = ReportProperty.Register("ColumnSpan", typeof(int), 1);

        static readonly ReportProperty RowSpanProperty = ReportProperty.Register("RowSpan", typeof(int), 1);

        readonly ReportItem reportItem;

        public CellPropertiesAdapter(ReportItem reportItem)
        {
            this.reportItem = reportItem;
        }

        public int RowIndex
        {
            // The cast assumes the stored value is an int and throws if it is not.
            get { return (int)this.reportItem[RowIndexProperty]; }
            set { this.reportItem[RowIndexProperty] = value; }
        }

        public bool ShouldSerializeRowIndex()
        {
            return this.reportItem.ShouldSerializeProperty(RowIndexProperty);
        }


        public int ColumnIndex
        {
            get { return (int)this.reportItem[ColumnIndexProperty]; }            
            set { this.reportItem[ColumnIndexProperty] = value; }
        }

        public bool ShouldSerializeColumnIndex()
        {
            return this.reportItem.ShouldSerializeProperty(ColumnIndexProperty);
        }

        public int RowSpan
        {
            get { return (int)this.reportItem[RowSpanProperty]; }            
            set { this.reportItem[RowSpanProperty] = value; }
        }

        public bool ShouldSerializeRowSpan()
        {
            // A span is written only when the item marks it for serialization and it exceeds 1.
            // For example, an explicitly set RowSpan of 1 is still left out.
            return this.reportItem.ShouldSerializeProperty(RowSpanProperty) && this.RowSpan > 1;
        }


        public int ColumnSpan
        {
            get { return (int)this.reportItem[ColumnSpanProperty]; }
            set { this.reportItem[ColumnSpanProperty] = value; }
        }

        public bool ShouldSerializeColumnSpan()
        {
            return this.reportItem.ShouldSerializeProperty(ColumnSpanProperty) && this.ColumnSpan > 1;
        }
    }
}
