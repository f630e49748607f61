/*
 * Holds the two-character tags of the datum transformation and GPS edit point fields.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Field headers of the TDS datum and GPS edit point records.
    /// </summary>
    internal static class Fields
    {
        internal const string DatumTransformationType = "TP";
        /// <summary>
        /// RA equals FieldHeader.SemiMajorRadius, so the tag alone does not say which of the two
        /// fields is meant.
        /// </summary>
        internal const string EllipsoidRadius = "RA";
        internal const string EllipsoidInverseFlattening = "IF";
        internal const string RotationAboutX = "RX";
        internal const string RotationAboutY = "RY";
        internal const string RotationAboutZ = "RZ";
        internal const string XTranslation = "TX";
        internal const string YTranslation = "TY";
        internal const string ZTranslation = "TZ";
        internal const string ScaleFactor = "SF";
        internal const string PointFIndicator = "FI";
        internal const string Setup = "SU";
    }
}
