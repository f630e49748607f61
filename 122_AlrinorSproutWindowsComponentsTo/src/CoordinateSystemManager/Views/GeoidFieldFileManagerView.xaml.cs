/*
 * Code-behind for a user control whose constructor does nothing beyond loading its XAML-defined
 * layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    /// <summary>
    /// Interaction logic for GeoidFieldFileManagerView.xaml
    /// </summary>
    public partial class GeoidFieldFileManagerView : UserControl
    {
        public GeoidFieldFileManagerView()
        {
            InitializeComponent();
        }
    }
}
