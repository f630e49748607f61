/*
 * Settable record describing a datum: code, name, type, scope and origin text, integer codes for
 * ellipsoid, prime meridian and area of use, plus audit fields.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgDatum
    {
        public int AreaOfUseCode { get; set; }

        public string ChangeId { get; set; }

        public string DataSource { get; set; }

        public int DatumCode { get; set; }

        public string DatumName { get; set; }

        public string DatumScope { get; set; }

        public string DatumType { get; set; }

        public bool Deprecated { get; set; }

        public int EllipsoidCode { get; set; }

        public string InformationSource { get; set; }

        public string OriginDescription { get; set; }

        public int PrimeMeridianCode { get; set; }

        /// <summary>
        /// Kept as a string, so the epoch text is stored unparsed rather than as a number or date.
        /// </summary>
        public string RealizationEpoch { get; set; }

        public string Remarks { get; set; }

        public System.DateTime RevisionDate { get; set; }
    }
}
