/*
 * User control with no code-side logic; the constructor only loads its XAML content.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    using System.Windows.Controls;

    public partial class CodeTableTabView : UserControl
    {
        public CodeTableTabView()
        {
            this.InitializeComponent();
        }
    }
}
