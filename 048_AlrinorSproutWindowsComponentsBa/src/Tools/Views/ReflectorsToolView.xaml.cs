/*
 * Code-behind that forwards a routed event to the view model so it can react when the view
 * appears.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.Views
{
    /// <summary>
    /// Interaction logic for ReflectorsToolView.xaml
    /// </summary>
    public partial class ReflectorsToolView : UserControl
    {
      private void ReflectorsViewLoaded(object sender, RoutedEventArgs e)
      {
        // The as cast gives null when DataContext is unset or is not a ReflectorsToolViewModel.
        var viewModel = this.DataContext as ReflectorsToolViewModel;

        // On a null view model, the null-conditional call does nothing.
        viewModel?.OnActivated();
      }
    }
}
