using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Globalization;
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Stakeout.Applications;

    internal sealed partial class HeXml17FileExport
    {
        /// <summary>
        /// Constructor: the LandXML 1.2 root is made by the base class; the HeXML 1.7 root that
        /// holds the vendor extensions starts empty and is added to the items on export.
        /// </summary>
        /// <param name="landXml">Receives the new LandXml root.</param>
        public HeXml17FileExport(ref object landXml)
            : base(ref landXml)
        {
            rawHexagonLandXml = new HexagonLandXML();
            // the vendor element lists and lookups the pieces fill while exporting
            hexagonXmlPoints = new(); hexagonXmlSurveys = new(); hexagonXmlParcels = new(); hexagonXmlPlanFeatures = new();
            cameraCalibrations = new(); chipWindows = new(); images = new(); interiorOrientations = new(); panoramas = new();
            processedHexagonAlignments = new(); scans = new();
        }

        /// <summary>
        /// Texts of the warnings this export logs.
        /// </summary>
        private static class Messages
        {
            internal const string UnsupportedConversionType = "Unsupported conversion type {0}.";
        }

        private static class CultureInfos
        {
            internal static readonly CultureInfo UsCulture = CultureInfo.GetCultureInfo("en-US");
        }

        /// <summary>
        /// An application carries a date-time only when it has been set.
        /// </summary>
        private static bool HasApplicationTime(IStakeoutApplication stakeoutApplication)
        {
            return stakeoutApplication != null && stakeoutApplication.DateTime != default(DateTime);
        }

        private static DateTime GetApplicationTime(IStakeoutApplication stakeoutApplication)
        {
            return stakeoutApplication.DateTime;
        }

        /// <summary>
        /// A distance in the export's linear unit.
        /// </summary>
        private double GetLinearValueInDefaultUnit(double value)
        {
            return value.ToDistanceInUnit(LinearUnit);
        }

        /// <summary>
        /// The stroke colour of the feature's style, as Conversion writes colours.
        /// </summary>
#if OTHER_DOMAIN_VERSION // whole FormatColor(IFeature): its result needs statements guarded for missing domain members
        private string FormatColor(IFeature feature)
        {
#if OTHER_DOMAIN_VERSION // needs GetFeatureStyle (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
            return Conversion.ToString(GetFeatureStyle(feature).StrokeColor);
#endif
        }
#endif

        /// <summary>
        /// The transformation set kinds written as a coordinate system type.
        /// </summary>
        private static CoordinateSystemType ToTransformationSetKindType(Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind kind)
        {
            switch (kind)
            {
                case Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind.OneStep: return CoordinateSystemType.Item1step;
                case Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind.TwoStep: return CoordinateSystemType.Item2step;
                default: return CoordinateSystemType.classic;
            }
        }
    }
}
