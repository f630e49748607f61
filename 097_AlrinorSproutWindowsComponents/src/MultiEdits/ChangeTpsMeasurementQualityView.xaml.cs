/*
 * Code-behind whose constructor only calls InitializeComponent to build the view from its XAML
 * markup.
 */
namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    /// <summary>
    /// Interaction logic for ChangeTpsMeasurementQualityView.xaml
    /// </summary>
    public partial class ChangeTpsMeasurementQualityView
    {
        public ChangeTpsMeasurementQualityView()
        {
            this.InitializeComponent();
        }
    }
}
