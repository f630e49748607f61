namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    /// <summary>
    /// InfrastructureRoadSettingsView.xaml に対する相互作用ロジック
    /// </summary>
    public partial class InfrastructureRoadSettingsView
    {
    }
}
