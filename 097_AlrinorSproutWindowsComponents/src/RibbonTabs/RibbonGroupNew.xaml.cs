using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    /// <summary>
    /// Interaction logic for RibbonGroupNew.xaml
    /// </summary>
    public partial class RibbonGroupNew : UserControl
    {
        public RibbonGroupNew()
        {
            // Loads the XAML markup; this view has no code-behind logic.
            InitializeComponent();
        }
    }
}
