// The constructor that CodeTableViewModel's own Empty/FromInventory/FromProject call (missing from the file).
using Alrinor.Sprout.Dom.Coding;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels
{
    public partial class CodeTableViewModel
    {
        /// <summary>
        /// A view model of the code table (null = no code table) shown under the name; kind 0 = empty, 1 = inventory, 2 = project.
        /// </summary>
        private CodeTableViewModel(ICodeTable codeTable, string name, int kind)
        {
            this.codeTable = codeTable;
            this.name = name;
            this.kind = kind;
        }
    }
}
