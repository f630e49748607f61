using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// converts CSCS field files; the conversion hands the source and parameters to the coordinate
    /// engine's field-file writer.
    /// </summary>
    public sealed class CscsFieldFileConverter : ICscsFieldFileConverter
    {
        public void Convert(string sourceFilename, CscsFieldFileConverterParam param)
        {
            FieldFileWriter.WriteCscs(sourceFilename, param);
        }
    }
}
