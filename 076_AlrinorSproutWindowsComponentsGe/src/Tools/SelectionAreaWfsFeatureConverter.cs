/*
 * Bundles the values of a WPF multi-binding into one SelectionAreaWfsFeature object. One value
 * gives a feature view model with no corners. Three values add the south-west and north-east
 * selection positions. Any other count gives null, and converting back throws
 * NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools;
internal sealed class SelectionAreaWfsFeatureConverter : IMultiValueConverter
{
    /// <inheritdoc />
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var valueCount = values.Length;
        // A value of the wrong type becomes null through the as cast instead of throwing; for
        // example, two bound values fall to the default arm and return null.
        return valueCount switch
        {
            1 => new SelectionAreaWfsFeature(values[0] as IWebFeatureViewModel, default, default),
            3 => new SelectionAreaWfsFeature(values[0] as IWebFeatureViewModel, values[1] as IPosition, values[2] as IPosition),
            _ => default
        };
    }

    /// <inheritdoc />
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();

    /// <summary>
    /// Read-only holder whose fields are set once in the constructor; both corners are null when it
    /// is built from a single value.
    /// </summary>
    internal class SelectionAreaWfsFeature
    {
        private readonly IWebFeatureViewModel webFeatureViewModel;
        private readonly IPosition selectionSouthWest;
        private readonly IPosition selectionNorthEast;

        internal SelectionAreaWfsFeature(IWebFeatureViewModel webFeatureViewModel, IPosition selectionSouthWest, IPosition selectionNorthEast)
        {
            this.webFeatureViewModel = webFeatureViewModel;
            this.selectionSouthWest = selectionSouthWest;
            this.selectionNorthEast = selectionNorthEast;
        }

        public IWebFeatureViewModel WebFeatureViewModel => webFeatureViewModel;

        public IPosition SelectionSouthWest => selectionSouthWest;

        public IPosition SelectionNorthEast => selectionNorthEast;
    }
}
