namespace Alrinor.Sprout.Data.Rinex
{
    using System;

    /// <summary>
    /// Stands in for the RINEX writer glue (RinexExport.cs, decompiled C++/CLI over the native RINEX/PPI
    /// library, which is not in the repo): writing observations and navigation data is refused plainly.
    /// </summary>
    internal sealed class RinexExport : IDisposable
    {
        public RinexExport(DataContext context, RinexFileBase rinexFile)
        {
        }

        public ExportResult Export()
        {
            throw new NotSupportedException("RINEX export needs the native RINEX library, which is not part of this build.");
        }

        public void Dispose()
        {
        }
    }
}
