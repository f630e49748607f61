using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Converters
{
   /// <summary>
   /// Value converter which converts a <see cref="ILineStyle"/> into a <see cref="LineStyleSelectorItem"/>
   /// </summary>
   /// <seealso cref="System.Windows.Data.IValueConverter" />
   [ValueConversion(typeof(ILineStyle), typeof(LineStyleSelectorItem))]
   public class LineStyleToLineStyleSelectorItemConverter : IValueConverter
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
         // A single style becomes one item; a sequence of styles becomes a sequence of items, so
         // one converter serves both a selected value and an items source.
         ILineStyle lineStyle = value as ILineStyle;

         if (lineStyle != null)
         {
            // Text and Name both take the style name; Id comes from IdNoThrow so a style without a
            // usable id still yields an item.
            LineStyleSelectorItem item = new LineStyleSelectorItem
                                         {
                                            Text = lineStyle.Name,
                                            Name = lineStyle.Name,
                                            Description = lineStyle.Description,
                                            CustomDefinition = lineStyle.Definition,
                                            Id = lineStyle.IdNoThrow()
                                         };

            return item;
         }

         // Checked after the single-style case, so a value that is both a style and a sequence of
         // styles is treated as a single style.
         IEnumerable<ILineStyle> lineStyles = value as IEnumerable<ILineStyle>;

         if (lineStyles != null)
         {
            // The projection is lazy: items are built each time the result is enumerated, and each
            // pass yields new item instances.
            return lineStyles.Select(ls => new LineStyleSelectorItem
                                           {
                                              Text = ls.Name,
                                              Name = ls.Name,
                                              Description = ls.Description,
                                              CustomDefinition = ls.Definition,
                                              Id = ls.IdNoThrow()
                                           });
         }

         // Any other input, including null, gives null rather than Binding.DoNothing or
         // UnsetValue.
         return null; //Valid null value cannot be used for actual control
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
         // One-way only; a selected item cannot be turned back into a style.
         throw new NotSupportedException();
      }
   }
}
