/*
 * Code-behind for a user control that moves an ErrorsChanged subscription to follow its data
 * context. When the context changes, the handler comes off the old wrapper's method view model and
 * goes onto the new one.
 */
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.Views {
    public partial class MethodWrapperByDistanceView : UserControl {
        #region ErrorsChanged

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Detaching from the old model stops a replaced model from still calling this view.
            if (e.OldValue is MethodWrapperBaseViewModel vm && vm.MethodViewModel != null)
            {
                vm.MethodViewModel.ErrorsChanged -= this.MethodViewModelOnErrorsChanged;
            }

            // The new context comes from DataContext, not from e.NewValue. A null or non-wrapper
            // context, or no method view model, leaves nothing subscribed.
            var methodViewModel = (this.DataContext as MethodWrapperBaseViewModel)?.MethodViewModel;
            if (methodViewModel != null)
            {
                methodViewModel.ErrorsChanged += this.MethodViewModelOnErrorsChanged;
            }
        }

        #endregion //ErrorsChanged

        public MethodWrapperByDistanceView() {
            this.InitializeComponent();
        }
    }
}
