namespace Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels
{
  /// <summary>
  /// A group of settings shown on a backstage settings page (Info and settings, Preferences).
  /// </summary>
  public interface ISettingGroup
  {
  }
}
