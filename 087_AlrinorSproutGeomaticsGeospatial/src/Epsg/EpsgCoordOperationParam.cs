/*
 * Mutable record of one operation parameter's code, name, description and audit fields, with
 * public setters and no validation or logic.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgCoordOperationParam
    {
        public string ChangeId { get; set; }

        public string DataSource { get; set; }

        public bool Deprecated { get; set; }

        public string Description { get; set; }

        public string InformationSource { get; set; }

        public int ParameterCode { get; set; }

        public string ParameterName { get; set; }

        /// <summary>
        /// Holds DateTime.MinValue until assigned, and nothing here checks it.
        /// </summary>
        public System.DateTime RevisionDate { get; set; }
    }
}
