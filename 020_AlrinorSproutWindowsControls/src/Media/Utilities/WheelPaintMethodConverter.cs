/*
 * A WPF value converter that returns null in both directions, whatever value, target type,
 * parameter or culture it receives.
 */
using System;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Media.Utilities
{
	internal class WheelPaintMethodConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return null;
		}

		#endregion
	}
}
