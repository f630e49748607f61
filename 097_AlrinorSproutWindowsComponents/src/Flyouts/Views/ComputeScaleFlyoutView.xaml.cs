using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
  /// <summary>
  /// Represents the view of a <see cref="ComputeScaleViewModel"/> instance.
  /// </summary>
  public partial class ComputeScaleFlyoutView : UserControl
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ComputeScaleFlyoutView"/> class.
    /// </summary>
    public ComputeScaleFlyoutView()
    {
      // Creates the named content host; the "content" field stays null until this call has run.
      this.InitializeComponent();
    }
    #endregion
  }
}
