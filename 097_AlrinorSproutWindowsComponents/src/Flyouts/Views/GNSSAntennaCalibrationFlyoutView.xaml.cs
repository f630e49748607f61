using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
  /// <summary>
  /// Represents the view of a <see cref="GNSSAntennaCalibrationFlyoutViewModel"/> instance.
  /// </summary>
  public partial class GNSSAntennaCalibrationFlyoutView : UserControl
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSAntennaCalibrationFlyoutView"/> class.
    /// </summary>
    public GNSSAntennaCalibrationFlyoutView()
    {
      // Loads the antenna calibration layout; nothing declared in its markup exists until this
      // call completes, so later constructor code follows it.
      this.InitializeComponent();
    }

    #endregion
  }
}
