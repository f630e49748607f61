/*
 * Holds the string names passed as the dataType argument and stored in DataItem.DataType, so
 * callers share one spelling for each kind of data.
 */
namespace Alrinor.Sprout.Service.Localization.Contracts
{
    public static class LocalizationDataType
    {
        public const string AsciiExportTemplate = "AsciiExportTemplate";

        public const string AsciiImportTemplate = "AsciiImportTemplate";

        public const string CodeTable = "CodeTable";

        public const string CoordinateSystem = "CoordinateSystem";

        public const string CoordinateType = "CoordinateType";

        /// <summary>
        /// The value is the all-capital CSCSModel, while CscsModelKind keeps mixed case; a
        /// case-sensitive comparison must use these exact strings.
        /// </summary>
        public const string CscsModel = "CSCSModel";

        public const string CscsModelKind = "CscsModelKind";

        public const string Document = "Document";

        public const string Ellipsoid = "Ellipsoid";

        public const string GeodeticDatumKind = "GeodeticDatumKind";

        public const string GeoidModel = "GeoidModel";

        public const string InterpolationMethod = "InterpolationMethod";

        public const string InterpolationType = "InterpolationType";

        public const string Projection = "Projection";

        public const string ProjectionType = "ProjectionType";

        public const string StyleSheet = "StyleSheet";

        /// <summary>
        /// The member names read Tansformation, but the string values are Transformation and
        /// TransformationSet, and only the value travels with the data.
        /// </summary>
        public const string Tansformation = "Transformation";

        public const string TansformationSet = "TransformationSet";

        public const string TrainingMaterial = "TrainingMaterial";

        public const string TransformationType = "TransformationType";
    }
}
