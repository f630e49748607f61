/*
 * Maps a boolean to a Telerik grid new-row position: true gives the configured position, false
 * gives None. Converting back gives true only when the position equals the configured one.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Converters
{
	[ValueConversion(typeof(bool), typeof(GridViewNewRowPosition))]
	public class BooleanToGridViewNewRowPositionConverter : IValueConverter
	{
		public GridViewNewRowPosition GridViewNewRowPosition { get; set; } = GridViewNewRowPosition.Bottom;

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Unboxing to bool throws if the value is null or not a boolean.
			return (bool)value ? this.GridViewNewRowPosition : GridViewNewRowPosition.None;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return (GridViewNewRowPosition)value == this.GridViewNewRowPosition;
		}
	}
}
