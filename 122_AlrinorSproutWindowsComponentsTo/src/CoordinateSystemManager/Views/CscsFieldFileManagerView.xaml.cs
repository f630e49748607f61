/*
 * Code-behind for a user control whose constructor only loads the layout defined in its XAML
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    /// <summary>
    /// Interaction logic for CscsFieldFileManagerView.xaml
    /// </summary>
    public partial class CscsFieldFileManagerView : UserControl
    {
        public CscsFieldFileManagerView()
        {
            InitializeComponent();
        }
    }
}
