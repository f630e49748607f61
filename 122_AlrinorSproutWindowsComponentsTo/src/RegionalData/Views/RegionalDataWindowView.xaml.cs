/*
 * Code-behind for a WPF user control whose constructor loads its markup through
 * InitializeComponent.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.Views
{
    using System.Windows.Controls;

    public partial class RegionalDataWindowView : UserControl
    {
        public RegionalDataWindowView()
        {
            InitializeComponent();
        }
    }
}
