using System.Collections.Generic;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// The conversions hand the source and parameters to the coordinate engine's field-file writer.
    /// </summary>
    public sealed partial class GeoidFieldFileConverter
    {
        public void Convert(string sourceFilename, GeoidFieldFileConverterParam param)
        {
            FieldFileWriter.WriteGeoid(sourceFilename, param);
        }

        public void Convert(IEnumerable<double> geoidSeparations, GeoidFieldFileConverterParam param)
        {
            FieldFileWriter.WriteGeoid(geoidSeparations, param);
        }
    }
}
