/*
 * Code-behind for the interior orientation edit view. It only loads the content defined in XAML.
 */
namespace Alrinor.Sprout.Windows.Components.MultiEdits.Views
{
    using System.Windows.Controls;

    public partial class EditInteriorOrientationView : UserControl
    {
        public EditInteriorOrientationView()
        { InitializeComponent(); }
    }
}
