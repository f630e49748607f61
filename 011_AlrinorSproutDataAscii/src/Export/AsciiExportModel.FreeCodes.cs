namespace Alrinor.Sprout.Data.Ascii.Export
{
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom.Coding;

    internal sealed partial class AsciiExportModel
    {
        /// <summary>
        /// The free codes to group by name: none unless the columns hold the free-code name.
        /// </summary>
        private static IEnumerable<FreeCode> GetFreeCodeListAndCheckRequiredConditions(AsciiExportDataProvider exportProvider, IEnumerable<FreeCode> freeCodes, IList<string> columnOrder, bool isPreview)
        {
            return columnOrder.Contains(ColumnContentKind.FreeCodeName.ToString()) ? freeCodes : Enumerable.Empty<FreeCode>();
        }
    }
}
