namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    using System.Windows.Controls;

    public partial class CodeTableTabCodeAttributeView : UserControl
    {
    }
}
