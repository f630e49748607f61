/*
 * Code-behind for the instrument setup change view. It only loads the content defined in XAML.
 */
namespace Alrinor.Sprout.Windows.Components.MultiEdits.Views
{
    using System.Windows.Controls;

    public partial class ChangeTpsInstrumentSetupView : UserControl
    {
        public ChangeTpsInstrumentSetupView()
        { InitializeComponent(); }
    }
}
