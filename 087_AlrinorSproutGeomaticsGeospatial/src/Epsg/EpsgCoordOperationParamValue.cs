/*
 * Settable record carrying a double parameter value and a file-reference string, tagged with
 * operation, method, parameter and unit codes.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed class EpsgCoordOperationParamValue
    {
        public int CoordOpCode { get; set; }

        public int CoordOpMethodCode { get; set; }

        public string ParamValueFileRef { get; set; }

        public int ParameterCode { get; set; }

        /// <summary>
        /// Reads 0.0 when unset, the same as a real zero.
        /// </summary>
        public double ParameterValue { get; set; }

        public int UomCode { get; set; }
    }
}
