using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
  /// <summary>
  /// Represents the view of a <see cref="GNSSProcessingErrorFlyoutViewModel"/> instance.
  /// </summary>
  public partial class GNSSProcessingErrorFlyoutView : UserControl
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSProcessingErrorFlyoutView"/> class.
    /// </summary>
    public GNSSProcessingErrorFlyoutView()
    {
      // Loads the processing error layout; elements declared in its markup are available only
      // after this call returns.
      this.InitializeComponent();
    }
    #endregion
  }
}
