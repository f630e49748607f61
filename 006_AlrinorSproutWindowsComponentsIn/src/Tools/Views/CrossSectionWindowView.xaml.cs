/*
 * Code-behind for a WPF user control whose constructor only loads the control's XAML content.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.Views
{
    public partial class CrossSectionWindowView : UserControl
    {
        public CrossSectionWindowView()
        {
            InitializeComponent();
        }
    }
}
