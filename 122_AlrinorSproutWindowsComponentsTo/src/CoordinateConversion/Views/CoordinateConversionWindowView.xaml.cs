namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateConversion.Views
{
    using System.Windows.Controls;

    /// <summary>
    ///     Interaction logic for CoordinateConversionWindowView.xaml
    /// </summary>
    public partial class CoordinateConversionWindowView : UserControl
    {
    }
}
