/*
 * Only constructs the WPF view; its visual tree is described entirely by the paired XAML.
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
  ///   Interaction logic for CoordinateSystemView.xaml
  /// </summary>
  public partial class CoordinateSystemView
  {
    public CoordinateSystemView()
    {
      // Loads that XAML into this instance.
      InitializeComponent();
    }
  }
}
