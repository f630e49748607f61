/*
 * WPF view class whose code side holds just a constructor; the matching XAML supplies everything
 * shown on screen.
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
  ///   Interaction logic for GeneralSettingsView.xaml
  /// </summary>
  public partial class GeneralSettingsView
  {
    #region constructors

    public GeneralSettingsView()
    {
      // Builds the XAML content and wires its named elements.
      this.InitializeComponent();
    } // cons

    #endregion constructors
  }
}
