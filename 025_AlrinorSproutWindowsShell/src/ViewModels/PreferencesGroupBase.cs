namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
  using Caliburn.Micro;

  /// <summary>
  /// View model base for a group of preferences shown in the DocumentHost.
  /// </summary>
  public abstract class PreferencesGroupBase : PropertyChangedBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="PreferencesGroupBase"/> class.
    /// </summary>
    protected PreferencesGroupBase()
    {
    }

    /// <summary>
    /// Gets (Text for HeaderBlock)
    /// </summary>
    public abstract string GroupHeaderText { get; }

    /// <summary>
    /// <para> *REF* </para>
    /// <para><see cref="Alrinor.Sprout.Model.Windows.DocumentModeInfo.Name"/></para>
    /// <para><see cref="Alrinor.Sprout.Model.Windows.IDocumentModeModel.Name"/></para>
    /// </summary>
    public string Name { get; }
  }
}
