/*
 * Shows a bound value as right-aligned text through one shared DataSizeConverter, and switches off
 * filtering, distinct and field filters, and the filter button for the column.
 */
using System.Windows;
using System.Windows.Data;
using Alrinor.Sprout.Windows.Controls.Converters;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
	public class DataSizeColumn : ConverterBaseColumn
	{
		public DataSizeColumn()
		{
			this.IsFilterable = false;
			this.ShowDistinctFilters = false;
			this.ShowFieldFilters = false;
			this.ShowFilterButton = false;
		}

		/// <summary>
		/// Static, so every DataSizeColumn returns this same converter instance from
		/// GetValueConverter.
		/// </summary>
		private static readonly DataSizeConverter Converter = new DataSizeConverter();

		public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
		{
			return base.CreateTextBlock(cell, dataItem, HorizontalAlignment.Right, true);
		}

		protected override IValueConverter GetValueConverter()
		{
			return Converter;
		}
	}
}
