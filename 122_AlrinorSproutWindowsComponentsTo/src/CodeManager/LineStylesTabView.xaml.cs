/*
 * User control with no added logic; its XAML content is loaded in the constructor.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    using System.Windows.Controls;

    public partial class LineStylesTabView : UserControl
    {
        public LineStylesTabView()
        {
            this.InitializeComponent();
        }
    }
}
