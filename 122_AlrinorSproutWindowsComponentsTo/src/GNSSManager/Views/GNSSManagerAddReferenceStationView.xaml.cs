/*
 * Code-behind for a WPF user control whose constructor just loads the XAML layout through
 * InitializeComponent; it adds no logic beyond that call.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using Alrinor.Sprout.Windows.Controls;


namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    /// Interaction logic for GNSSManagerAddReferenceStationView.xaml
    /// </summary>
    public partial class GNSSManagerAddReferenceStationView : UserControl
    {
        public GNSSManagerAddReferenceStationView()
        {
            this.InitializeComponent();
        }
    }
}
