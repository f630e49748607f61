/*
 * Collects the text tokens of the SKI ASCII format as string constants: '@' record markers,
 * coordinate class labels, coordinate system names, colon-ended header labels and linear unit
 * abbreviations.
 */
namespace Alrinor.Sprout.Data.SkiAscii.Base
{
    internal static class SkiAsciiFields
    {
        /// <summary>
        /// Each record marker is '@' followed by exactly one character, and no two markers in this
        /// class share a value.
        /// </summary>
        public const string Annotations = "@4";

        public const string Attribute = "@A";

        public const string BaselineDateTime = "@*";

        public const string BaselineInformation = "@+";

        public const string BaselineVarianceCovariance = "@=";

        public const string BaselineVectorComponents = "@-";

        public const string Code = "@1";

        public const string CodeDescription = "@2";

        public const string CodeGroup = "@3";

        public const string ConvergenceAngleAndScaleFactor = "@$";

        /// <summary>
        /// Coordinate class labels are short upper-case tags and carry no '@' prefix, unlike the
        /// record markers.
        /// </summary>
        public const string CoordinateClassAdjusted = "ADJ";

        public const string CoordinateClassControl = "CTRL";

        public const string CoordinateClassEstimated = "EST";

        public const string CoordinateClassMean = "MEAN";

        public const string CoordinateClassMeasured = "MEAS";

        public const string CoordinateClassNavigated = "NAV";

        public const string CoordinateClassReference = "REF";

        public const string CoordinateClassSpp = "SPP";

        /// <summary>
        /// The system names are whole words in mixed case and match the Cartesian, Geodetic and
        /// Grid groups of CoordinateType.
        /// </summary>
        public const string CoordinateTypeCartesian = "Cartesian";

        public const string CoordinateTypeGeodetic = "Geodetic";

        public const string CoordinateTypeGrid = "Grid";

        public const string ErrorEllipse = "@E";

        public const string FreeCode = "@F";

        public const string FreeCodeDescription = "@G";

        public const string FreeCodeFieldNote = "@N";

        public const string FreeCodeInformationRecord = "@H";

        public const string FreeCodeTimestamp = "@T";

        /// <summary>
        /// Header labels keep their trailing colon, and three of them also contain inner spaces, so
        /// they must be compared as complete strings.
        /// </summary>
        public const string HeaderCoordinateType = "Coordinate type:";

        /// <summary>
        /// Unlike the other Header constants, this one is an '@' record marker rather than a
        /// colon-ended label.
        /// </summary>
        public const string HeaderKeyword = "@%";

        public const string HeaderLinearUnit = "Unit:";

        public const string HeaderProjectionSet = "Projection set:";

        public const string HeaderReferenceEllipsoid = "Reference ellipsoid:";

        /// <summary>
        /// The international foot (fti) and the US survey foot (fts) differ only in their last
        /// letter.
        /// </summary>
        public const string LinearUnitFoot = "fti";

        public const string LinearUnitMeter = "m";

        public const string LinearUnitUsSurveyFoot = "fts";

        public const string PointAndCoordinates = "@#";

        public const string ReferenceAntennaHeightAndOffset = "@:";

        public const string Reliability = "@R";

        public const string RoverAntennaHeightAndOffset = "@;";

        public const string VarianceCovariance = "@&";
    }
}
