/*
 * Grid column for values without a unit, built on UnitAwareBaseColumn; unlike the other columns
 * here it also overrides the display element and carries a Precision setting, while its element
 * and converter overrides return null.
 */
using System;
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
	public sealed class UnitLessColumn : UnitAwareBaseColumn
	{
		public static readonly DependencyProperty PrecisionProperty;

		/// <summary>
		/// Plain auto-property that defaults to 0; it is not read or written through
		/// PrecisionProperty.
		/// </summary>
		public int Precision
		{
			get;
			set;
		}

		/// <summary>
		/// Unlike the sibling converters, both directions return the boxed integer 0 instead of
		/// null, whatever input they receive.
		/// </summary>
		internal sealed class UnitLessValueConverter : global::System.Windows.Data.IValueConverter
		{
			public object Convert(object value, Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
			{
				return 0;
			}

			public object ConvertBack(object value, Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
			{
				return 0;
			}
		}

		public override FrameworkElement CreateCellEditElement(global::Telerik.Windows.Controls.GridView.GridViewCell cell, object dataItem)
		{
			return null;
		}

		public override FrameworkElement CreateCellElement(global::Telerik.Windows.Controls.GridView.GridViewCell cell, object dataItem)
		{
			return null;
		}

		protected override global::System.Windows.Data.IValueConverter GetValueConverter()
		{
			return null;
		}
	}
}
