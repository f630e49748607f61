/*
 * Thin WPF code-behind: construction loads the XAML markup, and no other state or behavior lives
 * on this side.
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
  ///   Interaction logic for GNSSAccuracyInformationView.xaml
  /// </summary>
  public partial class GNSSAccuracyInformationView
  {
    public GNSSAccuracyInformationView()
    {
      // Creates the child elements defined in XAML.
      InitializeComponent();
    }
  }
}
