/*
 * Serializes tables, crosstabs and lists together with their cell layout. TableSerializable builds
 * one wrapper each for the component's Body and Corner in its constructor and exposes them as
 * content, while the data source itself is hidden and only its name is written. Each wrapper
 * creates its Cells collection on first access through CreateTableCellContainerFactory. The
 * component's state at that moment decides whether the wrapper exposes a read-only copy of
 * existing cells or an insert-only collection that fills the component.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
	using System.ComponentModel;
	using Telerik.Reporting;

	internal class TableSerializable<T> : Serializable<T> where T : Table, new()
	{
		private readonly TableBodySerializable body;
		private readonly TableCellContainerSerializable corner;

		private StyleSerializable style;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataSource
		{
			get { return this.Component.DataSource; }
			set { this.Component.DataSource = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TableBodySerializable Body
		{
			get { return this.body; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TableCellContainerSerializable Corner
		{
			get { return this.corner; }
		}

		[DefaultValue("")]
		public string DataSourceName
		{
			get { return this.Component.DataSource is IDataSource ? ((IDataSource)this.Component.DataSource).Name : ""; }
			set { this.Component.DataSource = new TempDataSource(value); }
		}

		/// <summary>
		/// Hidden from serialization and held only by this wrapper; nothing here copies it to or
		/// from the component.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ReportItemBase.ItemCollection Items { get; set; }

		public TableSerializable()
			: this(System.Activator.CreateInstance<T>())
		{
		}

        public TableSerializable(T t)
			: base(t)
		{
			this.body = new TableBodySerializable(this.Component.Body);
			this.corner = new TableCellContainerSerializable(this.Component.Corner);
		}
	}

	internal class TableCellContainerSerializable : Serializable<TableCellContainer>
	{
		private System.Collections.Generic.ICollection<TableCell> cells;

		public TableCellContainerSerializable(TableCellContainer cellContainer)
			: base(cellContainer)
		{
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public System.Collections.Generic.ICollection<TableCell> Cells
		{
			get
			{
                // For example, a corner that already holds four cells gets a four-element
                // read-only copy, while an empty corner gets a collection that writes each added
                // cell into it.
                if (this.cells == null)
                {
                    this.cells = CreateTableCellContainerFactory.CreateTableCellContainer(this.Component);
                }
                
                return this.cells;
			}
		}
	}

    internal class TableBodySerializable : Serializable<TableBody>
    {
		private System.Collections.Generic.ICollection<TableCell> cells;

        public TableBodySerializable(TableBody tableBody)
            : base(tableBody)
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public System.Collections.Generic.ICollection<TableCell> Cells
        {
            get
            {
                // Same first-access rule as the corner's Cells.
                if (this.cells == null)
                {
                    this.cells = CreateTableCellContainerFactory.CreateTableCellContainer(this.Component);
                }

                return this.cells;
            }
        }
    }
}
