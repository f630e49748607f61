/*
 * Code-behind half of a WPF view. All layout and bindings come from the paired XAML, which the
 * constructor loads.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Adjustment.Views
{
  /// <summary>
  ///   Interaction logic for AdjustmentCoordinateSystemView.xaml
  /// </summary>
  public partial class AdjustmentCoordinateSystemView
  {
    public AdjustmentCoordinateSystemView()
    {
      // Builds the element tree from XAML before use.
      InitializeComponent();
    }
  }
}
