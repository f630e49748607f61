/*
 * Maps a boolean-like binding value to a grid length. True gives a one-star share of the remaining
 * space. False, null or unparsable input gives Auto sizing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.Converter
{
  public class BooleanGridLengthAutoConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      bool boolValue;
      // Parsing the result of ToString lets both a bool and a string such as "True" convert.
      if (value != null && bool.TryParse(value.ToString(), out boolValue))
      {
        return boolValue? new GridLength(1, GridUnitType.Star) : GridLength.Auto;
      }

      return GridLength.Auto;
    }


    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return GridLength.Auto;
    }
  }
}
