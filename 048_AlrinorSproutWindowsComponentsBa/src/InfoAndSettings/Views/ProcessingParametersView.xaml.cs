namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ProcessingParametersView.xaml
    /// </summary>
    public partial class ProcessingParametersView : UserControl
    {
    }
}
