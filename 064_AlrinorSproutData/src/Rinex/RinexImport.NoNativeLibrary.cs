namespace Alrinor.Sprout.Data.Rinex
{
    using System;

    /// <summary>
    /// Stands in for the RINEX reader glue (RinexImport.cs, decompiled C++/CLI over the native RINEX/PPI
    /// library, which is not in the repo): reading observations and navigation data is refused plainly.
    /// </summary>
    internal sealed class RinexImport : IDisposable
    {
        public RinexImport(DataContext context, RinexFileBase rinexFile)
        {
        }

        public ImportResult Import()
        {
            throw new NotSupportedException("RINEX import needs the native RINEX library, which is not part of this build.");
        }

        public void Dispose()
        {
        }
    }
}
