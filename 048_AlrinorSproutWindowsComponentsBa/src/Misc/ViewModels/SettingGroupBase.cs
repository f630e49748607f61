using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels
{
  /// <summary>
  /// Base class for a setting group. This class is provided for convenience
  /// and just implements the ISettingGroup interface.
  /// </summary>
  public abstract class SettingGroupBase : Screen, ISettingGroup
  {
    /// <summary>
    /// Creates an instance of the <see cref="SettingGroupBase"/> class.
    /// </summary>
    protected SettingGroupBase()
    {
    }
  }
}
