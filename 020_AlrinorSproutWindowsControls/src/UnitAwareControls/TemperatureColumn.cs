/*
 * Grid column for temperature values built on UnitAwareBaseColumn; its edit-element and converter
 * overrides return null without reading their arguments.
 */
using System;
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
	public sealed class TemperatureColumn : UnitAwareBaseColumn
	{
		/// <summary>
		/// Auto-property override, null until assigned.
		/// </summary>
		public override object Header
		{
			get;
			set;
		}

		/// <summary>
		/// Both directions return null for any value, target type, parameter or culture.
		/// </summary>
		internal sealed class DistanceValueConverter : global::System.Windows.Data.IValueConverter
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

		/// <summary>
		/// Returns null rather than an instance of the nested converter.
		/// </summary>
		protected override global::System.Windows.Data.IValueConverter GetValueConverter()
		{
			return null;
		}
	}
}
