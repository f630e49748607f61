using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Dom.Coding;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Coding
{
    /// <summary>
    /// Node for a code grid; it adds nothing to the generic node type.
    /// </summary>
    internal sealed partial class CodeNodeViewModel : NodeViewModel<CodeGridViewModel>
    {
    }
}
