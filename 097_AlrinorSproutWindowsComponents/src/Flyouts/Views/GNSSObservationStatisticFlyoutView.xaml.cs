using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
  /// <summary>
  /// Represents the view of a <see cref="GNSSObservationStatisticViewModel"/> instance.
  /// </summary>
  public partial class GNSSObservationStatisticFlyoutView : UserControl
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSObservationStatisticFlyoutView"/> class.
    /// </summary>
    public GNSSObservationStatisticFlyoutView()
    {
      // Loads the observation statistic layout; nothing declared in its markup exists until this
      // call completes, so later constructor code follows it.
      this.InitializeComponent();
    }

    #endregion
  }
}
