using System.Windows.Controls;

using Alrinor.Sprout.Dom;

using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
  using System.Windows.Controls;

  /// <summary>
  /// Represents the view of a <see cref="ComputeShiftFlyoutViewModel"/> instance.
  /// </summary>
  public partial class ComputeShiftFlyoutView : UserControl
  {
    #region Constructors

    /// <summary>
    /// Creates the shift view; the layout is loaded from its paired markup file when the control is
    /// constructed.
    /// </summary>
    public ComputeShiftFlyoutView()
    {
      // Must run first, before anything touches elements declared in the markup.
      this.InitializeComponent();
    }
    #endregion
  }
}
