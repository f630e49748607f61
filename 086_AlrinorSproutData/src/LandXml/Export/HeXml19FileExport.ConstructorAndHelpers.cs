using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Helpers the HeXML 1.9 export pieces call and no piece holds.
    /// </summary>
    internal sealed partial class HeXml19FileExport
    {
        /// <summary>
        /// The LandXML 1.2 root is made by the base class; the HeXML 1.9 root that holds the
        /// vendor extensions starts empty and is added to the items on export.
        /// </summary>
        /// <param name="landXml">Receives the new LandXml root.</param>
        public HeXml19FileExport(ref object landXml)
            : base(ref landXml)
        {
            rawHexagonLandXml = new HeXml.V19.HexagonLandXML();
            // the vendor element lists and lookups the pieces fill while exporting
            hexagonXmlPoints = new(); hexagonXmlSurveys = new(); hexagonXmlParcels = new(); hexagonXmlPlanFeatures = new();
            cameraCalibrations = new(); chipWindows = new(); images = new(); interiorOrientations = new(); panoramas = new();
            processedHexagonAlignments = new(); scans = new();
        }

        /// <summary>
        /// Converts an internal length into the file's linear unit.
        /// </summary>
        private double ToLocalUnit(double value, LinearUnit unit) => value.ToDistanceInUnit(unit);

        /// <summary>
        /// Converts an internal length into the file's linear unit.
        /// </summary>
        private static double ValueWithAutoUnitConverting(double value, LinearUnit unit) => value.ToDistanceInUnit(unit);

        /// <summary>
        /// Converts an internal angle into the file's angular unit.
        /// </summary>
        private static double ValueWithAutoUnitConverting(double value, AngularUnit unit) => value.ToAngleInUnit(unit);

        /// <summary>
        /// A colour as the "#AARRGGBB" text the HeXML colour attributes hold.
        /// </summary>
        private static string ToHexColor(Color color) => color.HexadecimalARGB;

        private string ConvertColorToHex(Color color) => ToHexColor(color);

        private string CreateHexagonColorValue(Color color) => ToHexColor(color);

        /// <summary>
        /// True when the position has both planar components.
        /// </summary>
        private static bool HasPlanarCoordinates(IPosition position) => !double.IsNaN(position.X) && !double.IsNaN(position.Y);

        /// <summary>
        /// True when the position has a height component.
        /// </summary>
        private static bool HasZCoordinates(IPosition position) => !double.IsNaN(position.Z);

        internal static void SetApplicationNumber(object a, object b)
        {
            ((HeXml.V19.ApplicationType)a).ApplicationNumber = (string)b;
        }

        /// <summary>
        /// The zenith angle of a measurement is its vertical angle.
        /// </summary>
        private static double GetZenithAngle(ITPSMeasurement measurement) => measurement.VerticalAngle;

        /// <summary>
        /// The HeXML value region of a code attribute; a region HeXML has no name for gives None.
        /// </summary>
        private static CodeAttributesTypeValueRegion ToValueRegion(CodeAttributeRegion region)
        {
            if (region == CodeAttributeRegion.Range)
            {
                return CodeAttributesTypeValueRegion.Range;
            }

            if (region == CodeAttributeRegion.Choicelist)
            {
                return CodeAttributesTypeValueRegion.ChoiceList;
            }

            return CodeAttributesTypeValueRegion.None;
        }

        /// <summary>
        /// Texts of the warnings and argument errors the enum writers give for a value HeXML has no
        /// name for.
        /// </summary>
        private static class StringsResource
        {
            internal const string InvalidValueForLandXmlType = "The value {0} has no LandXml equivalent.";
            internal const string AngleKind = "angleKind";
            internal const string CoordinateSystemTransformationSetKind = "transformationSetKind";
            internal const string CscsModelKind = "cscsModelKind";
            internal const string CustomizedProjectionKind = "customizedProjectionKind";
            internal const string Hemisphere = "hemisphere";
        }

        /// <summary>
        /// The application kinds whose names the result writers put in ApplicationType.
        /// </summary>
        private enum ApplicationResultType
        {
            staroadrunner,
            referenceline,
        }

        /// <summary>
        /// A whole number as invariant text, e.g. an application version number.
        /// </summary>
        private static string ToString(int value) => value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// The HeXML height kind of a reference system height kind; kinds HeXML has no name for
        /// give undefined.
        /// </summary>
        private static HeightKindType ToHeightKind(HeightKind heightKind)
        {
            switch (heightKind)
            {
                case HeightKind.Ellipsoidal:
                    return HeightKindType.ellipsoidal;
                case HeightKind.Orthometric:
                    return HeightKindType.orthometric;
                default:
                    return HeightKindType.undefined;
            }
        }

        private static HeightKindType ToRefLineHeightKind(HeightKind heightKind) => ToHeightKind(heightKind);
    }
}
