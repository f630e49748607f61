/*
 * Settable record pairing a method code and a parameter code with a sort order and a sign-reversal
 * string.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgCoordOperationParamUsage
    {
        public int CoordOpMethodCode { get; set; }

        public string ParamSignReversal { get; set; }

        public int ParameterCode { get; set; }

        public int SortOrder { get; set; }
    }
}
