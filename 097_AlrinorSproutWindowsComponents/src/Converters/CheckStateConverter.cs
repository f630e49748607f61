using System;
using System.Globalization;
using System.Windows.Automation;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.Converters
{
   /// <summary>
   /// Converts a <code>bool</code> into a <see cref="ToggleState"/>
   /// </summary>
   [ValueConversion(typeof(bool), typeof(ToggleState))]
   public class CheckStateConverter : IValueConverter
   {
      /// <summary>
      /// Converts a value. 
      /// </summary>
      /// <returns>
      /// A converted value. If the method returns null, the valid null value is used.
      /// </returns>
      /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // The unboxing cast throws on null or on any non-bool value, so the source must always
         // supply a bool.
         if (((bool)value) == true)
         {
            return ToggleState.On;
         }
         else
         {
            // Only true maps to On; there is no path to Indeterminate.
            return ToggleState.Off;
         }
      }

      /// <summary>
      /// Converts a value. 
      /// </summary>
      /// <returns>
      /// A converted value. If the method returns null, the valid null value is used.
      /// </returns>
      /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Indeterminate and Off both convert back to false; a non-ToggleState value throws on the
         // cast.
         if (((ToggleState)value) == ToggleState.On)
         {
            return true;
         }
         else
         {
            return false;
         }
      }
   }
}
