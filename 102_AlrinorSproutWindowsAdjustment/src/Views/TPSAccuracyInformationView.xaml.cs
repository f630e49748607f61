/*
 * Code-behind for a WPF view; creating an instance loads its XAML, and no further logic is kept
 * here.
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
  /// Interaction logic for TPSAccuracyInformationView.xaml
  /// </summary>
  public partial class TPSAccuracyInformationView 
  {
    public TPSAccuracyInformationView()
    {
      // Instantiates the markup-defined elements onto this object.
      InitializeComponent();
    }
  }
}
