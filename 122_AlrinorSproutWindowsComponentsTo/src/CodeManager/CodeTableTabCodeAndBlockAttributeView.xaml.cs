/*
 * Plain user control whose content comes from XAML markup loaded by the constructor.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for CodeTableTabCodeAndBlockAttributeView.xaml
    /// </summary>
    public partial class CodeTableTabCodeAndBlockAttributeView : UserControl
    {
        public CodeTableTabCodeAndBlockAttributeView()
        {
            // Builds the control's visual tree from that markup.
            this.InitializeComponent();
        }
    }
}
