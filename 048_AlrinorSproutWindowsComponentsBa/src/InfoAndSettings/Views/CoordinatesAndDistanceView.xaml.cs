namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels;

    using Caliburn.Micro;

    /// <summary>
    /// CoordinatesAndDistanceView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CoordinatesAndDistanceView : UserControl
    {
        /// <summary>
        /// Called when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void CoordinatesAndDistanceView_Loaded(object sender, RoutedEventArgs e)
        {
            CoordinatesAndDistanceViewModel model = null;
            // Loaded can fire while the backstage page is hidden; reloading only when visible
            // keeps hidden pages from refreshing their coordinates and distances.
            if (!this.IsVisible)
            {
                return;
            }

            // Prefer the model Caliburn.Micro bound to this view, falling back to the DataContext;
            // with neither, nothing is reloaded.
            model = View.GetModel(this) as CoordinatesAndDistanceViewModel;
            if (model == null)
            {
                model = this.DataContext as CoordinatesAndDistanceViewModel;
            }

            if (model == null)
            {
                return;
            }

            model.Reload();
        }
    }
}
