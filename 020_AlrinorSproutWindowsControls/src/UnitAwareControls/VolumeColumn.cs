/*
 * Grid column for volume values built on UnitAwareBaseColumn; it overrides the header, the cell
 * edit element and the value converter, each returning null as written.
 */
using System;
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
	public sealed class VolumeColumn : UnitAwareBaseColumn
	{
		public override object Header
		{
			get;
			set;
		}

		/// <summary>
		/// Nested converter whose two directions both return null for any input.
		/// </summary>
		internal sealed class VolumeValueConverter : global::System.Windows.Data.IValueConverter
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
