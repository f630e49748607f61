/*
 * Groups the infrastructure parameter and road settings screens into one settings group. The
 * constructor creates both child view models, exposes them through read-only properties and adds
 * them to Items, so activating this all-active conductor activates both.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
  /// <summary>
  /// View model of the infrastructure parameters.
  /// </summary>
  public sealed class InfrastructureViewModel : Conductor<Screen>.Collection.AllActive, ISettingGroup
  {
    internal InfrastructureViewModel()
    {
      DisplayName = Resources.Infrastructure;
      DisplayImageKey = "infrastructure.png";

      InfrastructureParameterViewModel = new InfrastructureParameterViewModel();
      InfrastructureRoadSettingsViewModel = new InfrastructureRoadSettingsViewModel();

      // Adding both to Items means the road settings screen runs OnActivate with this group, which
      // rebuilds its working copies of the settings.
      Items.Add(InfrastructureParameterViewModel);
      Items.Add(InfrastructureRoadSettingsViewModel);
    }

    public InfrastructureParameterViewModel InfrastructureParameterViewModel { get; }

    public InfrastructureRoadSettingsViewModel InfrastructureRoadSettingsViewModel { get; }
  }
}
