namespace Alrinor.Sprout.Windows.Controls
{
    using System.Windows;

    /// <summary>
    /// Looks resources up by key in the running application's resources each time they are asked
    /// for, so a theme change is seen at once.
    /// </summary>
    public sealed class DynamicResourceProvider
    {
        public object this[object key] => Application.Current?.TryFindResource(key);

        /// <summary>
        /// Looks the value up as a resource key, as a value converter would; the other arguments are not used.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return this[value];
        }
    }
}
