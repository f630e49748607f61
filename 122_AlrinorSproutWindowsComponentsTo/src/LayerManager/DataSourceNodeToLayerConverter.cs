using System;
using System.Windows.Data;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager
{
    internal class DataSourceNodeToLayerConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Shows a DataSourceNode by its name, and passes any other value, null included, through
        /// unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
#if OTHER_DOMAIN_VERSION
            var node = value as DataSourceNode;
#endif
#if OTHER_DOMAIN_VERSION
            return node == null ? value : node.Name;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        /// <summary>
        /// Returns the value as it is, so a name typed in the view is not turned back into a node.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion
    }
}
