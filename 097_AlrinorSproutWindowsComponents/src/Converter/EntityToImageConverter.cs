/*
 * Turns a bound entity, or an array of entities, into a bitmap. It builds a relative URI from the
 * image path that EntityImageStringHelpers gives for the entity. Other values give null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Converter
{
    public class EntityToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is IEntity)
            {
                var entity = value as IEntity;
                var uri = new Uri(EntityImageStringHelpers.GetEntityImage(entity), UriKind.Relative);
                return new BitmapImage(uri);
            }

            // This test runs only when the IEntity test failed. An array is shown by the image of
            // its first element, entity[0].
            if (value is EntityArray)
            {
                var entity = (EntityArray) value;
                var uri = new Uri(EntityImageStringHelpers.GetEntityImage(entity[0]), UriKind.Relative);
                return new BitmapImage(uri);
            }

            return null;
        }

        /// <summary>
        /// The converter is one-way, so converting back always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
