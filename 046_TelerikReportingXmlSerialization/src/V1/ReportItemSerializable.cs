/*
 * Wraps report items for the older format, in which each item carries its own table cell
 * placement. ReportItemSerializable<T> adds row, column and span properties backed by a
 * CellPropertiesAdapter over the item, with private ShouldSerialize methods deciding whether each
 * is written. ReportItemSerializableFactory picks a wrapper from the item's runtime type; charts
 * and table-like items get a wrapper around a Current wrapper instead.
 */
namespace Telerik.Reporting.XmlSerialization.V1
{
	using System;
	using Current;
	using Telerik.Reporting;

	internal class ReportItemSerializable<T> : Serializable<T>, ITableCell where T : ReportItem, new()
	{
		private readonly CellPropertiesAdapter cellAdapter;

		private Current.StyleSerializable style;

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

		public ReportItemSerializable(T reportItem)
			: base(reportItem)
		{
			this.cellAdapter = new CellPropertiesAdapter((ReportItem)reportItem);
        }
        
        /// <summary>
        /// Used when reading: a fresh T is created through Activator and then filled from the
        /// document.
        /// </summary>
        public ReportItemSerializable() : this(Activator.CreateInstance<T>())
		{
		}
	}

	internal static class ReportItemSerializableFactory
	{
		public static object CreateItem(ReportItem reportItem)
		{
			// Tests run in this order and the first match wins, so an item deriving from two
			// listed types is wrapped as the earlier one.
			if (reportItem is Barcode)
			{
				return new ReportItemSerializable<Barcode>((Barcode)reportItem);
			}
			else if (reportItem is Chart)
			{
				var chart = (Chart)reportItem;
				return new ChartSerializable(new Current.ChartSerializable(chart));
			}
			else if (reportItem is TextBox)
			{
				return new ReportItemSerializable<TextBox>((TextBox)reportItem);
			}
			else if (reportItem is PictureBox)
			{
				return new ReportItemSerializable<PictureBox>((PictureBox)reportItem);
			}
			else if (reportItem is Panel)
			{
				return new ReportItemSerializable<Panel>((Panel)reportItem);
			}
            else if (reportItem is Shape)
            {
                return new ReportItemSerializable<Shape>((Shape)reportItem);
            }
			else if (reportItem is SubReport)
			{
				return new ReportItemSerializable<SubReport>((SubReport)reportItem);
			}
			else if (reportItem is HtmlTextBox)
			{
				return new ReportItemSerializable<HtmlTextBox>((HtmlTextBox)reportItem);
			}
			else if (reportItem is Table)
			{
				var table = (Table)reportItem;
				// Table, Crosstab and List each get an outer TableSerializable around a
				// Current.TableSerializable of the same type.
				return new TableSerializable<Table>(new Current.TableSerializable<Table>(table));
			}
			else if (reportItem is Crosstab)
			{
				var crosstab = (Crosstab)reportItem;
				return new TableSerializable<Crosstab>(new Current.TableSerializable<Crosstab>(crosstab));
			}
			else if (reportItem is List)
			{
				var list = (List)reportItem;
				return new TableSerializable<List>(new Current.TableSerializable<List>(list));
			}

			// Any report item type not listed above, and a null item, ends here.
			throw new ArgumentException("Unknown report item.");
		}
	}
}
