using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Coding
{
    /// <summary>
    /// The constructor CodingTreeBuilder calls: the node's row is the code's grid view model under its group (in the group's context).
    /// </summary>
    internal sealed partial class CodeNodeViewModel
    {
        public CodeNodeViewModel(string id, IDomainObject code, IObjectReference reference, CodeGroupGridViewModel codeGroupGridViewModel, params string[] dataTemplateKeys)
            : base(id, new CodeGridViewModel(codeGroupGridViewModel.Context, (ICode)code, reference, codeGroupGridViewModel, id), dataTemplateKeys)
        {
        }
    }
}
