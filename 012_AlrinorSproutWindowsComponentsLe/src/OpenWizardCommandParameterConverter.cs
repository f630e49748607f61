/*
 * Turns a bound value into a command parameter. An ILevelLineApplication is wrapped in a new
 * single-entry dictionary under the key "LevelLineApplication". Null and values of any other type
 * become null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Alrinor.Sprout.Dom.Level.Applications;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.Level
{
    internal sealed class OpenWizardCommandParameterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            // A non-null value of another type fails this cast and yields null, the same result as
            // a null input.
            var levelLineApplication = value as ILevelLineApplication;
            if (levelLineApplication == null)
                return null;

            return new Dictionary<string, object>
                   {
                       { "LevelLineApplication", levelLineApplication }
                   };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
