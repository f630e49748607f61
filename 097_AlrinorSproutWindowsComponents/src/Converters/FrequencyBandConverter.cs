/*
 * Formats a frequency band for display in a multi-binding whose second value is an optional
 * satellite system. Missing, miscounted or wrongly typed input gives the dash resource.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.Converters
{
  public sealed class FrequencyBandConverter : IMultiValueConverter
   {
      public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
      {
         if (values == null)
         {
            return Properties.Resources.Dash;
         }

         // Expects exactly two values: the band first and the satellite system second.
         if (values.Length != 2)
         {
            return Properties.Resources.Dash;
         }

         if (!(values[0] is FrequencyBand))
         {
            return Properties.Resources.Dash;
         }

         FrequencyBand bands = (FrequencyBand)values[0];
         string translation = EnumTranslationProvider.GetFlagsTranslation(bands);

         // If the second binding has no satellite system, the generic flag translation of the
         // bands is shown instead.
         if (!(values[1] is SatelliteSystem))
         {
            return translation;
         }

         SatelliteSystem satelliteSystem = (SatelliteSystem)values[1];
         
         // With a known system, the band's own ToString overload formats the text for that system.
         return bands.ToString(satelliteSystem);
      }

      public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
      {
         throw new System.NotImplementedException();
      }
   }
}
