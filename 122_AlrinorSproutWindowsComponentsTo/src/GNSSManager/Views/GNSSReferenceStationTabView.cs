/*
 * Code-behind for a WPF user control that loads its XAML content in the constructor and has a
 * mouse-button handler. The handler acts only when the sender is a MapPoint, and then reads the
 * control's DataContext as a GNSSReferenceStationTabViewModel.
 */
using System.Windows.Input;
using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels;

using System.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    /// Interaction logic for GNSSReferenceStationTabView.xaml
    /// </summary>
    public partial class GNSSReferenceStationTabView : UserControl
    {
        public GNSSReferenceStationTabView() 
        {
            InitializeComponent();
        }

        private void ItemMouseClicked(object sender, MouseButtonEventArgs e)
        {
                // Clicks raised by anything other than a MapPoint end the handler at once.
                if (!(sender is MapPoint))
                    return;

                // The as cast gives null instead of throwing when DataContext is some other type
                // or is unset.
                var context = DataContext as GNSSReferenceStationTabViewModel;
        }
    }
}
