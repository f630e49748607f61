/*
 * Wraps a code attribute grid view model as a tree node, passing the value and any template keys
 * straight to the base node.
 */
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Coding
{
    internal sealed class CodeAttributeNodeViewModel : NodeViewModel<CodeAttributeGridViewModel>
    {
        public CodeAttributeNodeViewModel(CodeAttributeGridViewModel valueViewModel, params string[] dataTemplateKeys) : base(valueViewModel, dataTemplateKeys)
        {

        }
    }
}
