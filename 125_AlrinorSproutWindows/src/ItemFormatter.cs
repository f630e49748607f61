/*
 * Converts a value to display text: its own ToString result when its type overrides ToString,
 * otherwise only the part after the last dot.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Windows
{
    public class ItemFormatter : IValueConverter
    {
        public object Convert([CanBeNull] object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            var methodInfo = value.GetType().GetMethod("ToString", Type.EmptyTypes);
            var name = value.ToString();

            // Not overridden means object.ToString, which yields the full type name, so "A.B.Item"
            // becomes "Item".
            if (methodInfo.DeclaringType == typeof(object))
            {
                return name.Split('.').Last();
            }

            return name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
