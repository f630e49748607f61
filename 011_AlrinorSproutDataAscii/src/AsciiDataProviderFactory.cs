/*
 * Builds the ASCII readers and export providers, and is exported through SproutExport so the host
 * can resolve it as IAsciiDataProviderFactory. Each Create overload passes its arguments unchanged
 * to a constructor. ExportPreview asks the shared AsciiExportModel instance for export data and
 * builds nothing itself.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Project;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;

namespace Alrinor.Sprout.Data.Ascii
{
    [SproutExport(typeof(IAsciiDataProviderFactory))]
    internal sealed class AsciiDataProviderFactory : IAsciiDataProviderFactory
    {
        #region IAsciiDataProviderFactory Members

        public IAsciiReader Create(string filename, string delimiter, bool treatConsecutiveDelimitersAsOne, int startRow)
        {
            return new AsciiReader(filename, delimiter, treatConsecutiveDelimitersAsOne, startRow);
        }

        public IAsciiReader Create(Stream stream, string delimiter, bool treatConsecutiveDelimitersAsOne, int startRow)
        {
            return new AsciiReader(stream, delimiter, treatConsecutiveDelimitersAsOne, startRow);
        }

        public IAsciiReader Create(string filename, Dictionary<string, int> fieldsWidths, bool treatConsecutiveDelimitersAsOne, int startRow)
        {
            // The reader opens the file at once and holds it until disposed. Dictionary keys are
            // sorted to decide the column order.
            return new AsciiReader(filename, fieldsWidths, treatConsecutiveDelimitersAsOne, startRow);
        }

        public IAsciiExportDataProvider Create(DataContext context, CodeLookupTable codeLookupTable, IAsciiExportTemplate template)
        {
            return new Export.AsciiExportDataProvider(context, codeLookupTable, template);
        }

        public IEnumerable<IAsciiExportData> ExportPreview(DataContext context, IAsciiExportTemplate template)
        {
            // No column definitions are given here, so the model works from the context and
            // template alone.
            return Export.AsciiExportModel.Instance.GetAsciiExportData(context, template, null /*columnDefinitions*/, true);
        }

        #endregion
    }
}
