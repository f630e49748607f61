/*
 * Supplies the constructor and the small shared helpers of the HeXML 1.8 exporter. The constructor
 * sets up the extension root and the empty collections that the other pieces of this partial class
 * fill during export. The static helpers are pure mappings from domain enums, codes and roles to
 * the schema's enums and texts, and each falls back to a neutral value for any input it does not
 * list. The constant texts keep exported names identical to the ones the import reads. The
 * extension class writes projection parameter objects through reflection, so any parameter type
 * can be exported without a dedicated mapper.
 */
using System;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using DocFileRef = Alrinor.Sprout.Data.LandXml.V12.DocFileRef;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math.Units;
using ResidualDistributionKind = Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Helpers the numbered pieces of the HeXML 1.8 export call and no piece holds.
    /// </summary>
    internal sealed partial class HeXml18FileExport
    {
        /// <summary>
        /// The LandXML 1.2 root is made by the base class; the HeXML 1.8 root that holds the
        /// vendor extensions starts empty and is added to the items on export.
        /// </summary>
        /// <param name="landXml">Receives the new LandXml root.</param>
        public HeXml18FileExport(ref object landXml)
            : base(ref landXml)
        {
            // The extension root exists from construction on, so nothing that reads it later meets
            // null.
            rawHexagonLandXml = new HexagonLandXML();
            // the vendor element lists and lookups the pieces fill while exporting
            hexagonXmlPoints = new(); hexagonXmlSurveys = new(); hexagonXmlParcels = new(); hexagonXmlPlanFeatures = new();
            // Target-typed new() builds each collection from its declared field type, and each one
            // starts empty on every construction.
            cameraCalibrations = new(); chipWindows = new(); images = new(); interiorOrientations = new(); panoramas = new();
            processedHexagonAlignments = new(); scans = new();
        }

        /// <summary>Texts of the warnings this export logs.</summary>
        private static class Messages
        {
            /// <summary>
            /// The text holds one {0} placeholder, so whoever formats it must pass exactly one
            /// argument.
            /// </summary>
            internal const string HeXml18FileExport_CreateHexagonApplicationRefLineMeasure_Cannot_export_ApplicationMeasure = "Cannot export the application measure of point {0}: the point has no unique id.";
            internal const string NotWriteableTPSSetApplication2 = "The TPS setup application {0} cannot be written.";
        }

        /// <summary>Texts of the exceptions this export throws.</summary>
        private static class Strings
        {
            internal const string Messages_CodeAttributeKindIsNotSupported = "The code attribute kind is not supported.";
            internal const string Messages_CodeAttributeTypeIsNotSupported = "The code attribute type is not supported.";
        }

        /// <summary>
        /// Invariant culture keeps numbers independent of the machine's culture: 1.5 is always
        /// written "1.5", never "1,5".
        /// </summary>
        private static readonly IFormatProvider Info = CultureInfo.InvariantCulture;

        private static readonly IFormatProvider VersionNumberFormatter = CultureInfo.InvariantCulture;

        private const string InstrumentSetupIdPreFix = "ISE_";

        private const string SurveyIdDefault = "Survey";

        private static class ConstantValues
        {
            /// <summary>
            /// Same invariant culture as Info, reached under another name.
            /// </summary>
            public static readonly CultureInfo CultureInfo = CultureInfo.InvariantCulture;
        }

        private static class ApplicationCultureProvider
        {
            public static readonly CultureInfo InvariantCulture = CultureInfo.InvariantCulture;
        }

        private static class HeXml18FileExtensions
        {
            /// <summary>
            /// This is the only culture here that is not invariant; GetCultureInfo returns a cached
            /// read-only instance, so sharing it is fine.
            /// </summary>
            public static readonly CultureInfo Uk = CultureInfo.GetCultureInfo("en-GB");
        }

        /// <summary>Task type texts of the road application; the import reads the same texts.</summary>
        private static class LandXml_SchemaConstants
        {
            /// <summary>
            /// HEX_CROWN_ROAD and CROWN hold the same text, so either name writes "Crown".
            /// </summary>
            public const string HEX_CROWN_ROAD = "Crown";
            public const string CROWN = "Crown";
            public const string XSLOPE = "XSlope";
            public const string XSTR = "Stringline";
            public const string SLOPE = "Slope";
            public const string RECO = "Layer";
        }

        private static class RRApplication
        {
            /// <summary>
            /// These texts equal RECO, SLOPE and XSTR, so both sets of names produce identical
            /// output.
            /// </summary>
            public const string Layer_Staking = "Layer";
            public const string Slope_Staking = "Slope";
            public const string Stringline_Staking = "Stringline";
        }

        /// <summary>Reference line type texts; the import reads the same texts.</summary>
        private static class RefLineType
        {
            public const string Arc = "Arc";
            /// <summary>
            /// Normal writes "Line", not "Normal", because the import expects that text.
            /// </summary>
            public const string Normal = "Line";
        }

        private static class VersionConstants
        {
            public const string WALL = "WALL";
            public const string SEPARATOR = ",";
        }

        private static class HexagonLandXMLStrings
        {
            public const string HexagonCs = "HexagonCs";
        }

        /// <summary>
        /// Each Add helper assigns the array and does not append to it: a second call replaces the
        /// first array, and passing null clears the element.
        /// </summary>
        private static void AddHexagonPlanFeatures(HexagonLandXML hexagonLandXml, HexagonLandXMLPlanFeature[] planFeatures)
        {
            hexagonLandXml.PlanFeature = planFeatures;
        }

        private static void AddHexagonParcels(HexagonLandXML hexagonLandXml, HexagonLandXMLParcel[] parcels)
        {
            hexagonLandXml.Parcel = parcels;
        }

        private static void AddHexagonAlignments(HexagonLandXML hexagonLandXml, HexagonLandXMLAlignments[] alignments)
        {
            hexagonLandXml.Alignments = alignments;
        }

        /// <summary>Averaged points are written with the average usage flag.</summary>
        private static bool CreateAverageUsage(PointRole pointRole)
        {
            // Only Average gives true; every other role, including Calculated, gives false.
            return pointRole == PointRole.Average;
        }

        /// <summary>The measurement subclass follows the family of the point role.</summary>
        private static SubClassType CreateSubClassType(PointRole pointRole)
        {
            // The role is classified by the prefix of its enum name, compared ordinally and
            // therefore case-sensitively.
            var name = pointRole.ToString();
            if (name.StartsWith("TPS", StringComparison.Ordinal))
                return SubClassType.TPS;
            // The GNSSCode and GNSSFloat checks must come before the plain GNSS check, because
            // "GNSS" is also a prefix of both; a GNSSFloat role would otherwise become GPSphase.
            if (name.StartsWith("GNSSCode", StringComparison.Ordinal))
                return SubClassType.GPScode;
            if (name.StartsWith("GNSSFloat", StringComparison.Ordinal))
                return SubClassType.GPSfloat;
            if (name.StartsWith("GNSS", StringComparison.Ordinal))
                return SubClassType.GPSphase;
            if (name.StartsWith("Level", StringComparison.Ordinal))
                return SubClassType.level;
            // Calculated is tested by value after the prefix checks, and any role outside every
            // family ends as none.
            if (pointRole == PointRole.Calculated)
                return SubClassType.coordGeom;
            return SubClassType.none;
        }

        /// <summary>Points without a measurement family take their subclass from the position's dimension.</summary>
        private static bool UseDimensionForSubClass(ITechnicalPoint technicalPoint)
        {
            // True exactly when CreateSubClassType finds no family; for example, Calculated maps
            // to coordGeom and so gives false.
            return CreateSubClassType(technicalPoint.PointRole) == SubClassType.none;
        }

        private static string GetSlopeType(object slopeType)
        {
            // With invariant culture, an enum value becomes its member name, whatever the
            // machine's culture.
            return Convert.ToString(slopeType, CultureInfo.InvariantCulture);
        }

        private static DocFileRef ToHexagonDocFileRef(IImage image)
        {
            return ToDocFileRef(image);
        }

        private static bool IsPointUsed(ITechnicalPoint technicalPoint)
        {
            // Every usage except Exclude counts as used.
            return technicalPoint.AveragingUsage != Alrinor.Sprout.Dom.Averaging.AveragingUsage.Exclude;
        }

        private static Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKind ToCoordSysGeoid(Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatum)
        {
            // Both spellings of the WGS 84 enum member map to WGS84, and every other datum is
            // written as Local.
            return geodeticDatum == Alrinor.Sprout.Dom.GeodeticDatumKind.Wgs84 || geodeticDatum == Alrinor.Sprout.Dom.GeodeticDatumKind.WGS84
                ? Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKind.WGS84
                : Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKind.Local;
        }

        private static HeightKindType ToCoordSysHtKind(Alrinor.Sprout.Dom.HeightKind heightKind)
        {
            // Only Ellipsoidal and Undefined are mapped explicitly; any other height kind falls
            // through to orthometric.
            switch (heightKind)
            {
                case Alrinor.Sprout.Dom.HeightKind.Ellipsoidal:
                    return HeightKindType.ellipsoidal;
                case Alrinor.Sprout.Dom.HeightKind.Undefined:
                    return HeightKindType.undefined;
                default:
                    return HeightKindType.orthometric;
            }
        }

        /// <summary>Writes the attribute values of the code instance, one entry per attribute of the code.</summary>
        private static AttributeType[] CreateHexagonCodeAttributes(ICodeInstance codeInstance, ICode code)
        {
            // A missing or empty attribute list returns null rather than an empty array, so the
            // XmlSerializer writes no attribute entries.
            if (code?.Attributes == null || code.Attributes.Count == 0)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<AttributeType>();
            foreach (var codeAttribute in code.Attributes)
            {
                // value stays null when the instance, its attribute map or the named entry is
                // missing, so the code still gets one entry per attribute, in the code's order.
                object value = null;
                codeInstance?.Attributes?.TryGetValue(codeAttribute.Name, out value);
                result.Add(new AttributeType { name = codeAttribute.Name, Item = value });
            }

            return result.ToArray();
        }

        /// <summary>The first of the approximation parameters.</summary>
        private static double CreateFourParameters(IApprox1D transformationParam)
        {
            // Only parameter A is taken; the other approximation parameters are not read here.
            return transformationParam.A;
        }

        private static HeightKindType ToCoordinateSystemKindType(Alrinor.Sprout.Dom.HeightKind heightKind)
        {
            // Gives the same mapping as ToCoordSysHtKind.
            return ToCoordSysHtKind(heightKind);
        }

        /// <summary>The key a TPS correction is listed under: its entity id.</summary>
        private static string GetTPSCorrectionXml17Id(Alrinor.Sprout.Dom.Tps.ITPSCorrection tpsCorrection)
        {
            return tpsCorrection.Id;
        }

        /// <summary>Closes the catalogue operation unit the export opened with BeginExport.</summary>
        private static void EndExport(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit)
        {
            // After disposal the unit must not be used again, so this call has to come last.
            operationUnit.Dispose();
        }

        /// <summary>The unique id of a free code: its entity id.</summary>
        private string GetUniqueId(Alrinor.Sprout.Dom.Coding.FreeCode freeCode)
        {
            return freeCode.Id;
        }

        private static bool IsInvalidDouble(double value)
        {
            // NaN and both infinities give true; finite values, even double.MaxValue, give false.
            return double.IsNaN(value) || double.IsInfinity(value);
        }

        private static double HeXmlToDistanceInUnit(double value, LinearUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(value, unit);
        }

        private static double ConvertToTargetUnit(double value, AngularUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToAngleInUnit(value, unit);
        }

        private static AttributeTypes ToHexagonAttributeKind(CodeAttributeKind attributeKind)
        {
            // Only Mandatory and Fixed have counterparts; every other kind is written as Normal.
            switch (attributeKind)
            {
                case CodeAttributeKind.Mandatory:
                    return AttributeTypes.Mandatory;
                case CodeAttributeKind.Fixed:
                    return AttributeTypes.Fixed;
                default:
                    return AttributeTypes.Normal;
            }
        }

        private static CodeAttributesTypeValueType ToHexagonValueType(CodeAttributeType attributeType)
        {
            // Three floating-point spellings collapse to Real and two integer spellings to
            // Integer; anything else, such as a date type, becomes Text.
            switch (attributeType)
            {
                case CodeAttributeType.Real:
                case CodeAttributeType.Double:
                case CodeAttributeType.Float:
                    return CodeAttributesTypeValueType.Real;
                case CodeAttributeType.Int:
                case CodeAttributeType.Integer:
                    return CodeAttributesTypeValueType.Integer;
                default:
                    return CodeAttributesTypeValueType.Text;
            }
        }

        private static object ToHexagonCodeType(CodeKind codeKind)
        {
            // The result is a string boxed as object; unlisted kinds are written as "free".
            switch (codeKind)
            {
                case CodeKind.Point:
                    return "point";
                case CodeKind.Line:
                    return "line";
                case CodeKind.Area:
                    return "area";
                default:
                    return "free";
            }
        }

        private static UseKind ToUseKindType(ControlPointUsage controlPointUsage)
        {
            // Position and HorizontalPosition both map to 2d, Height to 1d, and any unlisted usage
            // to none.
            switch (controlPointUsage)
            {
                case ControlPointUsage.Height:
                    return UseKind.Item1d;
                case ControlPointUsage.Position:
                case ControlPointUsage.HorizontalPosition:
                    return UseKind.Item2d;
                case ControlPointUsage.PositionAndHeight:
                    return UseKind.Item3d;
                default:
                    return UseKind.none;
            }
        }

        private static ResidualDistrKindType UnifyResidualDistributionKind(ResidualDistributionKind residualDistributionKind)
        {
            // Each schema value accepts two enum names for the same distribution; any other kind
            // means no residual distribution.
            switch (residualDistributionKind)
            {
                case ResidualDistributionKind.Distance:
                case ResidualDistributionKind.DistributionWith1Distance:
                    return ResidualDistrKindType.distributionwith1distance;
                case ResidualDistributionKind.SquareDistance:
                case ResidualDistributionKind.DistributionWith1Distance2:
                    return ResidualDistrKindType.distributionwith1distance2;
                case ResidualDistributionKind.SquareRootDistancePow3:
                case ResidualDistributionKind.DistributionWith1Distance32:
                    return ResidualDistrKindType.distributionwith1distance32;
                case ResidualDistributionKind.MultiQuadratic:
                case ResidualDistributionKind.MultiquadraticDistribution:
                    return ResidualDistrKindType.multiquadraticdistribution;
                default:
                    return ResidualDistrKindType.nodistribution;
            }
        }

        private static bool IsGeoidCorrectionKey(string key)
        {
            // The match is a case-insensitive substring: "GeoidModel" and "EGM_GEOID" give true,
            // "geo" gives false, and null gives false.
            return key != null && key.IndexOf("geoid", StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }

    /// <summary>
    /// Projection parameter conversions of the HeXML 1.8 export.
    /// </summary>
    internal static class HeXml18ExportExtensions
    {
        /// <summary>Writes each readable public property of the parameter object as one element holding its invariant text.</summary>
        internal static System.Xml.XmlElement[] ToAny(this object parameters)
        {
            // The document only creates the elements and never adopts them, so the caller can
            // import them into its own tree.
            var document = new System.Xml.XmlDocument();
            var elements = new System.Collections.Generic.List<System.Xml.XmlElement>();
            foreach (var property in parameters.GetType().GetProperties())
            {
                // Write-only properties are skipped, and so are indexers, because reading an
                // indexer through GetValue without index arguments throws.
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    continue;
                var value = property.GetValue(parameters, null);
                // Only IConvertible values, such as numbers, strings, enums and DateTime, are
                // written; nulls and nested objects are skipped.
                if (value == null || !(value is IConvertible))
                    continue;
                var element = document.CreateElement(property.Name);
                // The invariant text keeps decimals stable: a scale factor of 0.9996 is written
                // "0.9996" on every machine.
                element.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
                elements.Add(element);
            }

            return elements.ToArray();
        }

        /// <summary>The UTM zone number of the parameter object; 0 when it has none.</summary>
        internal static int GetZoneArg(this object projectionParam)
        {
            // If the type has no ZoneNumber property the lookup yields null, and 0 is returned.
            var zone = projectionParam.GetType().GetProperty("ZoneNumber")?.GetValue(projectionParam, null);
            // A boxed int? that has a value unboxes as int and matches, so zone 32 returns 32; a
            // long or null value gives 0.
            return zone is int zoneNumber ? zoneNumber : 0;
        }
    }
}
