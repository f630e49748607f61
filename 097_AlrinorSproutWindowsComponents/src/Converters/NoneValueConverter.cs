using System;
using System.Globalization;
using System.Windows.Data;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.Converters
{
   /// <summary>
   /// Default <see cref="double"/> values should be represented by a dash
   /// </summary>
   public class NoneValueConverter : IValueConverter
   {
      /// <summary>
      /// Converts a value. 
      /// </summary>
      /// <returns>
      /// A converted value. If the method returns null, the valid null value is used.
      /// </returns>
      /// <param name="value">The value produced by the binding source.</param>
      /// <param name="targetType">The type of the binding target property.</param>
      /// <param name="parameter">The converter parameter to use.</param>
      /// <param name="culture">The culture to use in the converter.</param>
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Null, an empty string and NaN all show the None resource; every other value, including
         // 0, passes through unchanged.
         if (value != null)
         {
            string sValue = value as string;
            if (sValue != null)
            {
               // Only the exact empty string counts; whitespace-only text is returned as is.
               if (sValue == string.Empty)
               {
                  return Properties.Resources.None;
               } 
            }

            if (value is double)
            {
               double doubleValue = (double)value;

               // NaN marks a missing number here; infinities and the default 0 are not replaced.
               if (double.IsNaN(doubleValue))
               {
                  return Properties.Resources.None;
               }
            }
         }
         else
         {
            return Properties.Resources.None;
         }

         return value;
      }

      /// <summary>
      /// Converts a value. 
      /// </summary>
      /// <returns>
      /// A converted value. If the method returns null, the valid null value is used.
      /// </returns>
      /// <param name="value">The value that is produced by the binding target.</param>
      /// <param name="targetType">The type to convert to.</param>
      /// <param name="parameter">The converter parameter to use.</param>
      /// <param name="culture">The culture to use in the converter.</param>
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Passes the value through unchanged, so the None text itself is returned to the source
         // if edited.
         return value;
      }
   }
}
