using System.ComponentModel;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.Views
{
    public partial class MethodWrapperByDistanceView
    {
        /// <summary>
        /// Re-reads the average distance from the method view model when its errors change, so the box shows the value and its
        /// error state that the validation left.
        /// </summary>
        private void MethodViewModelOnErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            this.AverageDistanceTextBox.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
        }
    }
}
