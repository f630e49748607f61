/*
 * Code-behind for a XAML view. The constructor loads the markup, and no other logic runs here.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    ///     Interaction logic for GNSSManagerRibbonView.xaml
    /// </summary>
    public partial class GNSSManagerRibbonView
    {
        public GNSSManagerRibbonView()
        {
            // Creates the XAML-declared elements and hooks up their named fields.
            InitializeComponent();
        }
    }
}
