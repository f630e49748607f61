/*
 * Holds the HeXML 1.8 import's constructor and the shared helpers its other pieces call. The
 * constructor keeps the first vendor extension element, the input file's directory and a fixed 1.8
 * version. The static helpers turn schema values into domain values: face numbers, ATR modes,
 * setup methods, ppm scales, stringable flags and file paths. They also write code attribute and
 * style properties through interface casts. Named ellipsoids, projections, datum transformations
 * and transformation sets are built through get-or-create methods backed by name-keyed
 * dictionaries, so every element of one name in an import shares one domain object, and an unnamed
 * element gives null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Transformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Helpers the numbered pieces of the HeXML 1.8 import call and no piece holds.
    /// </summary>
    internal sealed partial class HeXml18FileImport
    {
        /// <summary>
        /// Sets the state that the later steps read. ProcessCoordinateSystem depends on
        /// rawHexagonLandXml, and the image path helpers depend on FilePath, so both must be set
        /// before those steps run.
        /// </summary>
        public HeXml18FileImport(Alrinor.Sprout.Data.LandXml.V12.LandXML rawLandXml, Stream stream, string inputFile)
            : base(rawLandXml, stream, inputFile)
        {
            // Only the first vendor extension element is read; the field stays null without one.
            this.rawHexagonLandXml = this.RawLandXml.Items?.OfType<HexagonLandXML>().FirstOrDefault();
            // The directory of the input file; referenced files are looked up below it.
            this.FilePath = Path.GetDirectoryName(inputFile);
            // The version is always 1.8 here; nothing in the file is read to set it.
            this.DataSource.Version = new VersionInfo { Major = 1, Minor = 8 };
        }

        /// <summary>
        /// The invariant culture makes numbers and dates read the same on every machine locale.
        /// </summary>
        private static readonly CultureInfo Culture = CultureInfo.InvariantCulture;

        /// <summary>Distance kind text of a slope distance in the hidden point application.</summary>
        private const string SlopeDistanceKind = "slope";

        /// <summary>Height kind text of a hidden point without heights.</summary>
        private const string NoHeightKind = "none";

        /// <summary>Code value and linework texts of the code list.</summary>
        private static class XmlConstants
        {
            public const string CodeValueText = "text";
            public const string CodeValueRealValue = "real";
            public const string CodeValueIntValue = "int";
            public const string CodeValueInteger = "integer";
            public const string CodeValueBool = "bool";
            public const string CodeLineOpen = "openline";
            public const string CodeAreaOpen = "openarea";
        }

        /// <summary>Camera mode texts of the TPS calibration.</summary>
        private static class V18XmlUnit
        {
            public const string SingleObservation = "SingleObservation";
            public const string VideoMode = "VideoMode";
            public const string BatchCameraModeType = "Batch";
        }

        /// <summary>Reference line type texts.</summary>
        private static class RefLineType
        {
            public const string ReferenceFeature = "ReferenceFeature";
            public const string Arc = "Arc";
            public const string Line = "Line";
        }

        /// <summary>True when the text is missing, empty or the JSON null/empty string.</summary>
        private static bool JsonStringRepresentationIsNullOrEmpty(object value)
        {
            // Convert.ToString gives an empty string for null, so a missing value counts as empty.
            // For example, "{}" and "  " give true, and "0" gives false.
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            return string.IsNullOrWhiteSpace(text) || text == "null" || text == "\"\"" || text == "{}";
        }

        /// <summary>
        /// The three write helpers cast to ICodeAttribute, so an object that does not implement it
        /// throws InvalidCastException. The value is stored as given, with no conversion.
        /// </summary>
        private static void WriteDefaultValue(object codeAttribute, object value)
        {
            ((ICodeAttribute)codeAttribute).DefaultValue = value;
        }

        private static void WriteMinimumValue(object codeAttribute, object value)
        {
            ((ICodeAttribute)codeAttribute).RangeFrom = value;
        }

        private static void WriteMaximumValue(object codeAttribute, object value)
        {
            ((ICodeAttribute)codeAttribute).RangeTo = value;
        }

        /// <summary>
        /// Delegates to the ToDistance extension with the unit the caller passes in.
        /// </summary>
        private static double ConvertToApplicationUnit(double value, LinearUnit unit)
        {
            return value.ToDistance(unit);
        }

        /// <summary>
        /// For example, 2.5 gives 1.0000025, 0 gives exactly 1.0 and -10 gives 0.99999.
        /// </summary>
        private static double ProcessScaleComponent(double scaleComponent)
        {
            // The scale component is written in ppm.
            return 1.0 + scaleComponent / 1000000.0;
        }

        /// <summary>
        /// The cast truncates toward zero, so 1.9 maps to One, 2.0 maps to Two, and 0, 3 or -1 map
        /// to Undefined.
        /// </summary>
        private static FaceKind ConvertFaceKind(double face)
        {
            switch ((int)face)
            {
                case 1:
                    return FaceKind.One;
                case 2:
                    return FaceKind.Two;
                default:
                    return FaceKind.Undefined;
            }
        }

        /// <summary>
        /// Each of the three known schema modes maps to its domain mode; any other value gives
        /// Unknown.
        /// </summary>
        private static Alrinor.Sprout.Dom.Tps.ATRMode ConvertAngleAccuracy(Alrinor.Sprout.Data.LandXml.HeXml.V18.ATRMode atrMode)
        {
            switch (atrMode)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.ATRMode.ATRon:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.On;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.ATRMode.ATRoff:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.Off;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.ATRMode.ATRlock:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.Lock;
                default:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.Unknown;
            }
        }

        /// <summary>
        /// The match is case-sensitive on the member name, and a name TPSSetupMethod does not have
        /// gives Unknown.
        /// </summary>
        private static TPSSetupMethod ConvertAppType(HexagonLandXMLApplicationType appType)
        {
            // The schema names the setup methods as the domain does.
            return Enum.TryParse(appType.ToString(), out TPSSetupMethod method) ? method : TPSSetupMethod.Unknown;
        }

        private static StringableCode ToCodeStringableValue(double stringable)
        {
            // Any nonzero value counts as stringable, so 1 and -1 both give Stringable and only 0
            // gives NonStringable.
            return stringable != 0 ? StringableCode.Stringable : StringableCode.NonStringable;
        }

        private static object ToCodeAttributeValue(AttributeType attribute)
        {
            // Returns the choice item unconverted, so its runtime type is whatever the schema
            // class deserialized.
            return attribute.Item;
        }

        private static string GetImageFileFullName(string filePath, string location, string fileName)
        {
            var directory = filePath ?? string.Empty;
            // For example, directory "data", location "img" and file "a.jpg" give "data/img/a.jpg"
            // with the platform separator. A null directory yields a relative "img/a.jpg", and
            // Path.Combine drops the earlier parts when a later part is rooted.
            return Path.Combine(string.IsNullOrEmpty(location) ? directory : Path.Combine(directory, location), fileName);
        }

        private static string GetFile(string filePath, string location, string fileName)
        {
            // The path is kept relative to the imported file.
            return string.IsNullOrEmpty(location) ? fileName : Path.Combine(location, fileName);
        }

        private static string GetLevelMeasurementStartPointName(HexagonLandXMLSurveyLevelSetups hexagonLevelSetups)
        {
            // Only the first level setup is read. Null items, or no setup of this type, yield null
            // through the null-conditional chain.
            var first = hexagonLevelSetups.Items?.OfType<HexagonLandXMLSurveyLevelSetupsLevelSetup>().FirstOrDefault();
            return first?.CoordFile?.pntRef;
        }


        /// <summary>
        /// The cast to ICode throws for an object that does not implement it.
        /// </summary>
        private static void WriteFeatureStyle(object code, FeatureStyle featureStyle)
        {
            ((ICode)code).Style = featureStyle;
        }

        /// <summary>
        /// The overloads for free codes and code instances both only attach the data source.
        /// </summary>
        private static void SetId(FreeCode freeCode, IDataSource dataSource)
        {
            freeCode.DataSource = dataSource;
        }

        private static void SetId(CodeInstance codeInstance, IDataSource dataSource)
        {
            codeInstance.DataSource = dataSource;
        }

        private static IOnestep CreatOneStepTransformationParameters(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            // Returns an empty Onestep when the hybrid element exists; this helper copies none of
            // the element's fields.
            return hexagonHybrid3DTransformation != null ? new Onestep() : null;
        }

        private static ITwostep CreatTwoStepTransformationParameters(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            // Same rule as the one-step helper, with an empty Twostep.
            return hexagonHybrid3DTransformation != null ? new Twostep() : null;
        }

        /// <summary>Date and time format of the level line start time.</summary>
        private static class EtalonConstants
        {
            /// <summary>
            /// Uses a 24-hour clock with no fractional seconds and no zone, so other forms depend
            /// on the general-parse fallback in ToFormat.
            /// </summary>
            public const string LandXmlDateTimeFormat = "yyyy-MM-ddTHH:mm:ss";
        }

        /// <summary>
        /// The target side of a control point pair is given in the file's own system; its
        /// reference system is the one the import determined for the file.
        /// </summary>
        private ICoordinateReferenceSystem MapCoordinateSystem(string systemName)
        {
            return this.CRS;
        }

        private ITechnicalPoint GetTechnicalOrVirtualTechnicalPoint(string pointId)
        {
            // The cast gives both operands of ?? one type. A virtual point is looked up only when
            // no technical point has the id, and null comes back when neither has it.
            return (ITechnicalPoint)this.GetTechnicalPoint(pointId) ?? this.GetVirtualTechnicalPoint(pointId);
        }

        /// <summary>
        /// Transverse Mercator parameters of a HeXML 1.8 projection; a missing element yields null.
        /// </summary>
        private IProjectionParam CreateTraverseMercatorProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonTransverseMercatorProjection)
        {
            if (hexagonTransverseMercatorProjection == null)
            {
                return null;
            }

            // Distances use the file's LinearUnit and angles use LatLongAngularUnit. scale0 is
            // copied as a factor, without the ppm conversion of ProcessScaleComponent.
            return new TransverseMercator
            {
                FalseE = hexagonTransverseMercatorProjection.falseE.ToDistance(LinearUnit),
                FalseN = hexagonTransverseMercatorProjection.falseN.ToDistance(LinearUnit),
                Lambda0 = hexagonTransverseMercatorProjection.lambda0.ToLongitude(LatLongAngularUnit),
                Phi0 = hexagonTransverseMercatorProjection.phi0.ToLatitude(LatLongAngularUnit),
                Scale = hexagonTransverseMercatorProjection.scale0,
            };
        }

        private void ProcessCodeList(HexagonLandXMLCodelist hexagonCodeList)
        {
            // A code list without groups leaves the code table unchanged.
            if (hexagonCodeList.CodeGroup == null)
            {
                return;
            }

            // Groups are added in file order, and groups that CreateCodeGroup rejects are skipped.
            foreach (var codeGroup in hexagonCodeList.CodeGroup.Select(CreateCodeGroup).Where(c => c != null))
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }
        }

        private static CodeGroup CreateCodeGroup(HexagonLandXMLCodelistCodeGroup hexagonCodeGroup)
        {
            // A group without a name or without codes is dropped whole, not added empty.
            if (hexagonCodeGroup == null || string.IsNullOrEmpty(hexagonCodeGroup.codeGroupName) || hexagonCodeGroup.Code == null)
            {
                return null;
            }

            var codeGroup = new CodeGroup(hexagonCodeGroup.codeGroupName);
            // Codes for which CreateCode gives null are left out, so a group may end up with fewer
            // codes than the file lists.
            foreach (var code in hexagonCodeGroup.Code.Select(CreateCode).Where(c => c != null))
            {
                codeGroup.Codes.Add(code);
            }

            return codeGroup;
        }

        private void ProcessCoordinateSystem()
        {
            var hexagonCoordinateSystem = this.rawHexagonLandXml?.CoordinateSystem;
            // Without the extension element or its coordinate system, TransformationSet keeps its
            // previous value.
            if (hexagonCoordinateSystem != null)
            {
                this.TransformationSet = this.GetOrCreateTransformationSet(hexagonCoordinateSystem);
            }
        }

        private TransformationSet GetOrCreateTransformationSet(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            // An unnamed system gives null and is not cached, so ProcessCoordinateSystem then sets
            // TransformationSet to null.
            if (string.IsNullOrEmpty(hexagonCoordinateSystem.name))
            {
                return null;
            }

            // The cache is keyed by name only. A second system named "A" with different content
            // still gets the set built for the first "A".
            if (!this.TransformationSets.TryGetValue(hexagonCoordinateSystem.name, out var transformationSet))
            {
                transformationSet = this.CreateTransformationSet(hexagonCoordinateSystem);
                this.TransformationSets[hexagonCoordinateSystem.name] = transformationSet;
            }

            return transformationSet;
        }

        private TransformationSet CreateTransformationSet(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            var transformationSet = new TransformationSet { Name = hexagonCoordinateSystem.name };

            // Each part is optional, and a missing element leaves its property unset. The geoid
            // and CSCS models are built anew on every call instead of through a name cache.
            if (hexagonCoordinateSystem.Ellipsoid != null)
            {
                transformationSet.Ellipsoid = this.GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
            }

            if (hexagonCoordinateSystem.Projection != null)
            {
                transformationSet.Projection = this.GetOrCreateProjection(hexagonCoordinateSystem.Projection);
            }

            if (hexagonCoordinateSystem.DatumTransformation != null)
            {
                transformationSet.DatumTransformation = this.GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
            }

            if (hexagonCoordinateSystem.GeoidModel != null)
            {
                transformationSet.GeoidModel = CreateGeoidModel(hexagonCoordinateSystem.GeoidModel);
            }

            if (hexagonCoordinateSystem.CsCsModel != null)
            {
                transformationSet.CscsModel = CreateCscsModel(hexagonCoordinateSystem.CsCsModel);
            }

            return transformationSet;
        }

        private Ellipsoid GetOrCreateEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            // Follows the same get-or-create rule as transformation sets: an unnamed ellipsoid
            // gives null, and a repeated name reuses the first build.
            if (string.IsNullOrEmpty(hexagonEllipsoid?.name))
            {
                return null;
            }

            if (!this.Ellipsoids.TryGetValue(hexagonEllipsoid.name, out var ellipsoid))
            {
                ellipsoid = this.CreateEllipsoid(hexagonEllipsoid);
                this.Ellipsoids[hexagonEllipsoid.name] = ellipsoid;
            }

            return ellipsoid;
        }

        private Projection GetOrCreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            // Unnamed projections give null, and a name that was seen before returns the cached
            // projection.
            if (string.IsNullOrEmpty(hexagonProjection?.name))
            {
                return null;
            }

            if (!this.Projections.TryGetValue(hexagonProjection.name, out var projection))
            {
                projection = this.CreateProjection(hexagonProjection);
                this.Projections[hexagonProjection.name] = projection;
            }

            return projection;
        }

        private Transformation GetOrCreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            // Unnamed datum transformations give null, and a repeated name returns the
            // transformation built the first time.
            if (string.IsNullOrEmpty(hexagonDatumTransformation?.name))
            {
                return null;
            }

            if (!this.Transformations.TryGetValue(hexagonDatumTransformation.name, out var transformation))
            {
                transformation = this.CreateTransformation(hexagonDatumTransformation);
                this.Transformations[hexagonDatumTransformation.name] = transformation;
            }

            return transformation;
        }
    }

    /// <summary>
    /// Text conversions of the HeXML 1.8 import.
    /// </summary>
    internal static class HeXml18ImportTextExtensions
    {
        /// <summary>Reads the slope survey direction text (left, right, ...); unknown texts give Undefined.</summary>
        internal static Alrinor.Sprout.Dom.Stakeout.Applications.OffsetDirectionKind ToRoadDirection(this string text)
        {
            // The parse ignores case, and null or unmatched text gives Undefined. Enum.TryParse
            // also accepts numeric text, which it turns into the enum value with that number.
            return Enum.TryParse(text, true, out Alrinor.Sprout.Dom.Stakeout.Applications.OffsetDirectionKind kind)
                ? kind
                : Alrinor.Sprout.Dom.Stakeout.Applications.OffsetDirectionKind.Undefined;
        }

        /// <summary>Reads a date and time written in the given format; an unreadable text gives DateTime.MinValue.</summary>
        internal static DateTime ToFormat(this string text, string format, DateTimeKind kind)
        {
            // The exact format is tried first. Text it rejects, such as text with fractional
            // seconds, falls to the general invariant-culture parse.
            if (DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var value)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                // SpecifyKind only relabels the value; the clock time is not converted.
                return DateTime.SpecifyKind(value, kind);
            }

            // MinValue marks unreadable text, so callers must compare against it rather than
            // expect an exception.
            return DateTime.MinValue;
        }
    }
}
