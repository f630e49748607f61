/*
 * Code-behind for a WPF user control that builds its XAML-defined content when constructed and
 * passes initialization straight to the base control.
 */
namespace Alrinor.Sprout.Windows.Reporting
{
  #region

  using System;
  using System.Windows.Controls;

  #endregion

  /// <summary>
  /// Interaction logic for ReportManagerView.xaml
  /// </summary>
  public partial class ReportManagerView : UserControl
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ReportManagerView()
    {
      // Loads the XAML markup into this control; without this call the control has no content.
      InitializeComponent();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);
    }
  }
}
