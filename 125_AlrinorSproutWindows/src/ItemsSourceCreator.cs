/*
 * Builds a flat list from every array-typed public property of the bound object, concatenating
 * their elements; other properties are ignored and null arrays are skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Windows
{
    public class ItemsSourceCreator : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }

            var itemsSource = new List<object>();

            // Property order comes from reflection, which guarantees no particular order. Example:
            // properties int[] {1, 2} and string[] {"a"} give a three-item list of 1, 2 and "a",
            // grouped by property in whatever order reflection returns.
            foreach (PropertyInfo property in value.GetType().GetProperties())
            {
                if (property.PropertyType.IsArray)
                {
                    var array = property.GetValue(value, null) as IEnumerable;

                    if (array != null)
                    {
                        itemsSource.AddRange(array.Cast<object>());
                    }
                }
            }

            return itemsSource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
