using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
  /// <summary>
  /// Represents the view of a <see cref="ComputeRotationFlyoutViewModel"/> instance.
  /// </summary>
  public partial class ComputeRotationFlyoutView : UserControl
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ComputeRotationFlyoutView"/> class.
    /// </summary>
    public ComputeRotationFlyoutView()
    {
      // Loads the rotation layout; any element or binding declared in the markup exists only after
      // this call returns.
      this.InitializeComponent();
    }

    #endregion
  }
}
