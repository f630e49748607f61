/*
 * Grid column for pressure values built on UnitAwareBaseColumn; it overrides the header, the cell
 * edit element and the value converter, and each override as written returns null without reading
 * its arguments.
 */
using System;
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
	public sealed class PressureColumn : UnitAwareBaseColumn
	{
		/// <summary>
		/// Auto-property override: it holds the last value assigned and is null until set.
		/// </summary>
		public override object Header
		{
			get;
			set;
		}

		internal sealed class PressureValueConverter : global::System.Windows.Data.IValueConverter
		{
			public object Convert(object value, Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
			{
				return null;
			}

			public object ConvertBack(object value, Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
			{
				return null;
			}
		}

		public override FrameworkElement CreateCellEditElement(global::Telerik.Windows.Controls.GridView.GridViewCell cell, object dataItem)
		{
			return null;
		}

		protected override global::System.Windows.Data.IValueConverter GetValueConverter()
		{
			return null;
		}
	}
}
