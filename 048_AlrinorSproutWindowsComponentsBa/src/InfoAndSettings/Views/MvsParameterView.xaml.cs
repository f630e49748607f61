namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    /// <summary>
    /// Interaction logic for MvsParameterView.xaml
    /// </summary>
    public partial class MvsParameterView
    {
    }
}
