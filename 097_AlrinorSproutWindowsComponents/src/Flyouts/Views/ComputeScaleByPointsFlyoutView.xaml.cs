using System.Windows.Controls;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Controls;

using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
  /// <summary>
  /// Represents the view of a <see cref="ComputeScaleByPointsFlyoutViewModel"/> instance.
  /// </summary>
  public partial class ComputeScaleByPointsFlyoutView : UserControl
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ComputeScaleByPointsFlyoutView"/> class.
    /// </summary>
    public ComputeScaleByPointsFlyoutView()
    {
      // Builds the scale-by-points layout from markup; code added to this constructor belongs
      // after this call, since named elements are unset before it.
      this.InitializeComponent();
    }
    #endregion
  }
}
