/*
 * Code-behind for a WPF view whose content, layout and base class are all declared in the matching
 * XAML file.
 */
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
  /// Interaction logic for AdvancedTerrestrialParametersView.xaml
  /// </summary>
  public partial class AdvancedTerrestrialParametersView
  {
    public AdvancedTerrestrialParametersView()
    {
      // Parses the markup and attaches its named elements.
      InitializeComponent();
    }
  }
}
