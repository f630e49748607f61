// Stand-in for the native coordinate engine's field-file writers (geoid and CSCS grids in the
// engine's binary format, not in the repo): writing refuses.
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    internal static class FieldFileWriter
    {
        internal static void WriteGeoid(string sourceFilename, GeoidFieldFileConverterParam param)
        {
            throw new NotSupportedException("The native coordinate engine is not available: cannot write geoid field file from " + sourceFilename);
        }

        internal static void WriteGeoid(IEnumerable<double> geoidSeparations, GeoidFieldFileConverterParam param)
        {
            throw new NotSupportedException("The native coordinate engine is not available: cannot write geoid field file");
        }

        internal static void WriteCscs(string sourceFilename, CscsFieldFileConverterParam param)
        {
            throw new NotSupportedException("The native coordinate engine is not available: cannot write CSCS field file from " + sourceFilename);
        }
    }
}
