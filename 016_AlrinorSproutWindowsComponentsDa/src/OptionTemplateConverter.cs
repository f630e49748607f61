using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Alrinor.Sprout.Configuration;

namespace Alrinor.Sprout.Windows.Components.Data {
    /// <summary>
    /// Selects the edit template of an AppOption, or the default template for other values.
    /// </summary>
    public class OptionTemplateConverter : IValueConverter {
        public DataTemplate DefaultTemplate { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Requires the exact type, so values of types derived from AppOption also get
            // DefaultTemplate, as does null.
            return value != null && value.GetType().Equals(typeof(AppOption))
                ? ((AppOption)value).EditTemplate
                : DefaultTemplate;
        }

        /// <summary>
        /// Works one way only. Two-way bindings that write back throw.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new InvalidOperationException();
        }
    }
}
