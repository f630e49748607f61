namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
  using System.Windows.Media;

  /// <summary>
  /// View model for control containing program preferences.
  /// </summary>
  public class GeneralViewModel : PreferencesGroupBase
  {
    /// <summary>
    /// Holder for program preferences;
    /// </summary>
    private readonly ProgramPreferences preferences;

    /// <summary>
    /// Initializes a new instance of the <see cref="GeneralViewModel"/> class.
    /// </summary>
    public GeneralViewModel()
    {
    }

    /// <summary>
    /// Gets or sets a value indicating whether to check for updates on start up.
    /// </summary>
    public bool CheckForUpdatedOnStartUp { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to use the caching file schemas should be shown.
    /// </summary>
    public bool UseFileMetadataCache { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to use the MouseOver.
    /// </summary>
    public bool UseMouseOver { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to use tool tips.
    /// </summary>
    public bool UseToolTip { get; set; }

    /// <summary>
    /// Colour used for mouse-over highlighting; the view binds to it like the switches above, which
    /// hold no rules of their own.
    /// </summary>
    public Color HighlightColor { get; set; }

    /// <summary>
    /// Gets (Text for HeaderBlock)
    /// </summary>
    public override string GroupHeaderText
    {
      // Fixed header text shown above this group of preferences; it is never localised or read
      // from the stored preferences.
      get { return "General"; }
    }
  }
}
