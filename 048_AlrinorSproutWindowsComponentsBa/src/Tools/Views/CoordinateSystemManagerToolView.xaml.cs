/*
 * Code-behind for a user control whose content is defined entirely in its XAML.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.Views
{
    /// <summary>
    /// Interaction logic for CoordinateSystemManagerToolView.xaml
    /// </summary>
    public partial class CoordinateSystemManagerToolView : UserControl
    {
        public CoordinateSystemManagerToolView()
        {
            // Loads the XAML markup and connects its named elements; the control is empty until
            // this runs.
            InitializeComponent();
        }
    }
}
