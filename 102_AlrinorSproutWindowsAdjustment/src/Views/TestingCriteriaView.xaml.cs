/*
 * Partial WPF view class that does nothing beyond loading the visual tree from its paired XAML at
 * construction.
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
  /// Interaction logic for TestingCriteriaView.xaml
  /// </summary>
  public partial class TestingCriteriaView 
  {
    public TestingCriteriaView()
    {
      // Loads and connects the markup.
      InitializeComponent();
    }
  }
}
