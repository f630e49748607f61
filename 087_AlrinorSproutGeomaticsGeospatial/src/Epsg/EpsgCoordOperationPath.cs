/*
 * Settable record relating a concatenated operation code, a step number and a single operation
 * code.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgCoordOperationPath
    {
        public int ConcatOperationCode { get; set; }

        public int OpPathStep { get; set; }

        public int SingleOperationCode { get; set; }
    }
}
