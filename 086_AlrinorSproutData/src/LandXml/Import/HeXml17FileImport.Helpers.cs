using System;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport
    {
        /// <summary>
        /// Camera kind names as the image entries of a HeXML 1.7 file write them.
        /// </summary>
        private static class Strings
        {
            internal const string AdvOverview = "AdvOverview";
            internal const string FastOverview = "FastOverview";
            internal const string Overview = "Overview";
            internal const string FastCam = "FastCam";
            internal const string Fastcam = "Fastcam";
        }

        /// <summary>
        /// Numbers in the file are written with the invariant culture.
        /// </summary>
        private NumberFormatInfo NumberFormatInfo => NumberFormatInfo.InvariantInfo;

        /// <summary>
        /// RefLineType values of a reference line that names an existing feature, a line and an arc.
        /// </summary>
        private string SiteFeatureType => "ReferenceFeature";

        private string LineFeatureType => "Line";

        private string ArcFeatureType => "Arc";

        /// <summary>
        /// Starts an import: the result records the data source the imported objects come from.
        /// </summary>
        private static void StartImportJob(ImportResult importResult, IDataSource dataSource)
        {
            importResult.DataSource = dataSource;
        }

        /// <summary>
        /// The LandXML GPSSetup an RTK position refers to is named by its reference.
        /// </summary>
        private static string GetLandXmlGPSSetupName(HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rtkInfo)
        {
            return rtkInfo.referenceRef;
        }

        private static CorrectionMessageFormat ToMessageFormat(GNSSRTKFormat format)
        {
            switch (format)
            {
                case GNSSRTKFormat.Alrinor4G: return CorrectionMessageFormat.ALRINOR4G;
                case GNSSRTKFormat.Alrinor: return CorrectionMessageFormat.ALRINOR;
                case GNSSRTKFormat.RTCMv3: return CorrectionMessageFormat.RTCM_V3;
                case GNSSRTKFormat.CMRCMR: return CorrectionMessageFormat.CMR;
                case GNSSRTKFormat.RTCMv212: return CorrectionMessageFormat.RTCM_V2_1_2;
                case GNSSRTKFormat.RTCMv292: return CorrectionMessageFormat.RTCM_V2_9_2;
                case GNSSRTKFormat.RTCMv21819: return CorrectionMessageFormat.RTCM_V2_18_19;
                case GNSSRTKFormat.RTCMv22021: return CorrectionMessageFormat.RTCM_V2_20_21;
                case GNSSRTKFormat.SBAS: return CorrectionMessageFormat.SBAS;
                default: return CorrectionMessageFormat.Unknown;
            }
        }

        /// <summary>
        /// The pos attribute names the intersection to choose; an unknown name leaves it undefined.
        /// </summary>
        private static CogoResultSelectionMethod GetResultSelectionMethod(string pos)
        {
            return Enum.TryParse(pos, true, out CogoResultSelectionMethod method) ? method : CogoResultSelectionMethod.Undefined;
        }

        /// <summary>
        /// Value types of code attributes as the file names them.
        /// </summary>
        private static class Converter
        {
            internal static Alrinor.Sprout.Dom.Coding.CodeAttributeType ParseAttributeType(CodeAttributesTypeValueType valueType)
            {
                switch (valueType)
                {
                    case CodeAttributesTypeValueType.Text: return Alrinor.Sprout.Dom.Coding.CodeAttributeType.Text;
                    case CodeAttributesTypeValueType.Real: return Alrinor.Sprout.Dom.Coding.CodeAttributeType.Real;
                    case CodeAttributesTypeValueType.Integer: return Alrinor.Sprout.Dom.Coding.CodeAttributeType.Int;
                    default: return Alrinor.Sprout.Dom.Coding.CodeAttributeType.Undefined;
                }
            }
        }

        /// <summary>
        /// Marks the IDs that were not read from the file but made up for an entry that carries
        /// none; objects behind such an ID are not in the file.
        /// </summary>
        private const string GeneratedObjectIdPrefix = "generated:";

        /// <summary>
        /// An empty ID or one with the generated prefix names no object of the file.
        /// </summary>
        private static bool IsGeneratedObjectID(string id)
        {
            return string.IsNullOrEmpty(id) || id.StartsWith(GeneratedObjectIdPrefix, StringComparison.Ordinal);
        }

        /// <summary>
        /// A position from easting, northing and orthometric height; the ellipsoidal height is
        /// absent.
        /// </summary>
        private IPosition CreatePosition(ICoordinateReferenceSystem coordinateReferenceSystem, double easting, bool isEastingSpecified, double northing, bool isNorthingSpecified, double orthometricHeight, bool isOrthometricHeightSpecified)
        {
            return CreatePosition(coordinateReferenceSystem, easting, isEastingSpecified, northing, isNorthingSpecified, orthometricHeight, isOrthometricHeightSpecified, double.NaN, false);
        }
    }
}
