/*
 * Adapts a current picture box wrapper to the older format by adding row, column and span
 * properties that a CellPropertiesAdapter keeps on the picture box itself. Each property has a
 * private ShouldSerialize method that defers to the adapter, which the component model finds by
 * name to decide whether the value is written.
 */
namespace Telerik.Reporting.XmlSerialization.V1
{
	using System.ComponentModel;
	using Current;
	using Telerik.Reporting;

	internal class PictureBoxSerializable : Serializable<Current.PictureBoxSerializable>, ITableCell
    {
		private readonly CellPropertiesAdapter cellAdapter;

		public int RowIndex
		{
			get { return this.cellAdapter.RowIndex; }
			set { this.cellAdapter.RowIndex = value; }
		}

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

		public PictureBoxSerializable(Current.PictureBoxSerializable pictureBoxSerializable)
			: base(pictureBoxSerializable)
        {
			// Built from the picture box, not the wrapper, so cell values land on the component
			// that the inner wrapper serializes.
			this.cellAdapter = new CellPropertiesAdapter(pictureBoxSerializable.Component);
        }

        public PictureBoxSerializable()
            : this(new Current.PictureBoxSerializable())                
        {
        }
	}
}
