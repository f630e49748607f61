/*
 * Presents a current-format table in the V1 layout. The table's own cell placement (row, column,
 * spans) is read from and written to its report item through CellPropertiesAdapter, so the table
 * can itself sit as a cell. DataSourceName is exposed under the name DataSourceRef, and the
 * original property is hidden. Body and corner are wrapped lazily and then cached, and the table
 * surrogate fills their cell lists.
 */
namespace Telerik.Reporting.XmlSerialization.V1
{
    using System.ComponentModel;

    using Telerik.Reporting.XmlSerialization.Current;

    internal class TableSerializable<T> : Serializable<Current.TableSerializable<T>>, ITableCell where T : Table, new()
    {
        readonly CellPropertiesAdapter cellAdapter;

        TableBodySerializable body;

        TableCellContainerSerializable corner;

        public TableSerializable(Current.TableSerializable<T> tableSerializable)
            : base(tableSerializable)
        {
            // The wrapped table's Component must be a ReportItem, otherwise this cast throws while
            // the wrapper is being built.
            this.cellAdapter = new CellPropertiesAdapter((ReportItem)tableSerializable.Component);
        }

        public TableSerializable() : this(new Current.TableSerializable<T>()) { }

        public int RowIndex
        {
            get { return this.cellAdapter.RowIndex; }            
            set { this.cellAdapter.RowIndex = value; }
        }

        /// <summary>
        /// Private ShouldSerialize methods named after a property are picked up by reflection-based
        /// property descriptors, so each one controls whether its matching property is written.
        /// </summary>
        bool ShouldSerializeRowIndex()
        {
            return this.cellAdapter.ShouldSerializeRowIndex();
        }

        public int ColumnIndex
        {
            get { return this.cellAdapter.ColumnIndex; }            
            set { this.cellAdapter.ColumnIndex = value; }
        }
        
        bool ShouldSerializeColumnIndex()
        {
            return this.cellAdapter.ShouldSerializeColumnIndex();
        }

        public int RowSpan
        {
            get { return this.cellAdapter.RowSpan; }
            set { this.cellAdapter.RowSpan = value; }
        }
        
        bool ShouldSerializeRowSpan()
        {
            return this.cellAdapter.ShouldSerializeRowSpan();
        }

        public int ColumnSpan
        {
            get { return this.cellAdapter.ColumnSpan; }
            set { this.cellAdapter.ColumnSpan = value; }
        }
        
        bool ShouldSerializeColumnSpan()
        {
            return this.cellAdapter.ShouldSerializeColumnSpan();
        }

        /// <summary>
        /// Writes straight through to the component's DataSourceName, so both names refer to one
        /// value.
        /// </summary>
        [DefaultValue("")]
        public string DataSourceRef
        {
            get { return this.Component.DataSourceName; }
            set { this.Component.DataSourceName = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableBodySerializable Body
        {
            get
            {
                // The wrapper is cached because the surrogate fills Body.Cells and later reads the
                // same instance back. A fresh wrapper would start with an empty list.
                if (this.body == null)
                {
                    this.body = new TableBodySerializable(this.Component.Body);
                }
                return this.body;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableCellContainerSerializable Corner
        {
            get
            {
                if (this.corner == null)
                {
                    this.corner = new TableCellContainerSerializable(this.Component.Corner);
                }
                return this.corner;
            }
        }

        protected override bool IsSerializableProperty(PropertyDescriptor desc)
        {
            // The name is lower-cased so the match ignores case. Without this exclusion the data
            // source would be written twice, as DataSourceName and as DataSourceRef.
            switch (desc.Name.ToLowerInvariant())
            {
                case "datasourcename":
                    return false;
            }

            return base.IsSerializableProperty(desc);
        }
    }
}
