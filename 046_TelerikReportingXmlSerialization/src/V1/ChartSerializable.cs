/*
 * Adapts a current chart wrapper to the older format. It adds row, column and span properties that
 * a CellPropertiesAdapter reads from and writes to the chart. It renames the data source name to
 * DataSourceRef while hiding DataSourceName so the name is written once. It forwards child element
 * reading and writing to the wrapped Current.ChartSerializable.
 */
namespace Telerik.Reporting.XmlSerialization.V1
{
	using System.ComponentModel;
	using System.Xml;
    using Telerik.Reporting;
	using Telerik.Reporting.Xml.Obsolete;

	internal class ChartSerializable : Serializable<Current.ChartSerializable>, ITableCell, IXmlElementReader, IXmlElementWriter
	{
		private readonly CellPropertiesAdapter cellAdapter;

		public int RowIndex
		{
			get { return this.cellAdapter.RowIndex; }
			set { this.cellAdapter.RowIndex = value; }
		}

		/// <summary>
		/// Private ShouldSerialize methods are picked up by name by the component model to decide
		/// whether each cell property is written.
		/// </summary>
		private bool ShouldSerializeRowIndex()
		{
			return this.cellAdapter.ShouldSerializeRowIndex();
		}

		public int ColumnIndex
		{
			get { return this.cellAdapter.ColumnIndex; }
			set { this.cellAdapter.ColumnIndex = value; }
		}

		private bool ShouldSerializeColumnIndex()
		{
			return this.cellAdapter.ShouldSerializeColumnIndex();
		}

		public int RowSpan
		{
			get { return this.cellAdapter.RowSpan; }
			set { this.cellAdapter.RowSpan = value; }
		}

		private bool ShouldSerializeRowSpan()
		{
			return this.cellAdapter.ShouldSerializeRowSpan();
		}

		public int ColumnSpan
		{
			get { return this.cellAdapter.ColumnSpan; }
			set { this.cellAdapter.ColumnSpan = value; }
		}

		private bool ShouldSerializeColumnSpan()
		{
			return this.cellAdapter.ShouldSerializeColumnSpan();
		}

		[DefaultValue("")]
		public string DataSourceRef
		{
			get { return this.Component.DataSourceName; }
			set { this.Component.DataSourceName = value; }
		}

		public ChartSerializable(Current.ChartSerializable chartSerializable)
			: base(chartSerializable)
		{
			// The adapter works on the Chart itself, not on the wrapper it came from.
			this.cellAdapter = new CellPropertiesAdapter(chartSerializable.Component);
		}

		public ChartSerializable()
			: this(new Current.ChartSerializable())
		{
		}

		public bool ReadElement(XmlReader reader)
		{
			return ((IXmlElementReader)Component).ReadElement(reader);
		}

		public void WriteElements(XmlWriter writer)
		{
			((IXmlElementWriter)Component).WriteElements(writer);
		}

		protected override bool IsSerializableProperty(PropertyDescriptor desc)
		{
			switch (desc.Name.ToLowerInvariant())
			{
				// Lower-case comparison, so the inner wrapper's DataSourceName is never written in
				// this format.
				case "datasourcename":
					return false;
			}
			return base.IsSerializableProperty(desc);
		}
	}
}
