/*
 * Code-behind for the level application quality view; its constructor only calls
 * InitializeComponent, which loads the layout defined in XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    /// <summary>
    /// Interaction logic for ChangeLevelApplicationQualityView.xaml
    /// </summary>
    public partial class ChangeLevelApplicationQualityView : UserControl
    {
        public ChangeLevelApplicationQualityView()
        {
            this.InitializeComponent();
        }
    }
}
