using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using Alrinor.Sprout.Windows;

namespace Alrinor.Sprout.Windows.Adjustment.Views
{
  /// <summary>
  ///   Interaction logic for AdjustmentDisplaySettingsView.xaml
  /// </summary>
  public partial class AdjustmentDisplaySettingsView
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="AdjustmentDisplaySettingsView" /> class.
    /// </summary>
    public AdjustmentDisplaySettingsView()
    {
      // InitializeComponent loads the XAML markup and wires its named elements; it must run before
      // any code touches those elements, or they are still null.
      InitializeComponent();
    }
  }
}
