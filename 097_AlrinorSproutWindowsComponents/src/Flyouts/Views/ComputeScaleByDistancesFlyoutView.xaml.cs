using System.Windows.Controls;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
  /// <summary>
  /// Represents the view of a <see cref="ComputeScaleByDistancesFlyoutViewModel"/> instance.
  /// </summary>
  public partial class ComputeScaleByDistancesFlyoutView : UserControl
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ComputeScaleByDistancesFlyoutView"/> class.
    /// </summary>
    public ComputeScaleByDistancesFlyoutView()
    {
      // Builds the scale-by-distances layout from markup; code added to this constructor belongs
      // after this call, since named elements are unset before it.
      this.InitializeComponent();
    }
    #endregion
  }
}
