using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Windows.Coding;

namespace Alrinor.Sprout.Windows.Components.Coding
{
    /// <summary>
    /// The field code table is the virtual table built from the lookup table's field code tables
    /// (CreateFieldCodes); the code manager shows it read only.
    /// </summary>
    internal static class CodeTableExtensions
    {
        public static bool IsFieldCodeTable(this ICodeTable codeTable)
        {
            return codeTable is VirtualCodeTable || codeTable is VirtualCodeTableViewModel;
        }
    }
}
