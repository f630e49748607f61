/*
 * Wraps a code group grid view model as a tree node that carries an explicit node id.
 */
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Coding
{
    internal sealed class CodeGroupNodeViewModel : NodeViewModel<CodeGroupGridViewModel>
    {
        public CodeGroupNodeViewModel(string nodeId, CodeGroupGridViewModel valueViewModel, params string[] dataTemplateKeys) : base(nodeId, valueViewModel, dataTemplateKeys)
        {

        }

        /// <summary>
        /// Reads through Value on each access, so it follows the wrapped grid's current code table.
        /// </summary>
        public bool IsFieldCodeGroup => Value.CodeTable.IsFieldCodeTable;
    }
}
