/*
 * Partial WPF view class whose only logic is loading its XAML markup on construction.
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
  ///   Interaction logic for AdjustmentGNSSAccuracyInformationView.xaml
  /// </summary>
  public partial class AdjustmentGNSSAccuracyInformationView
  {
    public AdjustmentGNSSAccuracyInformationView()
    {
      // Until this runs, the fields for named markup elements stay null.
      InitializeComponent();
    }
  }
}
