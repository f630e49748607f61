namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ProjectCoordinatesDetailControl.xaml
    /// </summary>
    public partial class ProjectCoordinatesDetailControl : UserControl
    {
    }
}
