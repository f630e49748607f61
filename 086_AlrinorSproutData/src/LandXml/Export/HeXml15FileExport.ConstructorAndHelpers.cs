namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System.Globalization;

    /// <summary>
    /// The members the other HeXml15FileExport pieces call and no piece holds: the constructor
    /// LandXmlFile.New calls, the culture the numeric texts are written in, the NaN check of the scan
    /// writers and the traverse adjustment method texts.
    /// </summary>
    internal sealed partial class HeXml15FileExport
    {
        public HeXml15FileExport(ref object landXml)
            : base(ref landXml)
        {
            // The HeXML part every Create*/Add* piece fills, added to the LandXML items on export.
            this.rawHexagonLandXml = new Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXML();
            // the vendor element lists and lookups the pieces fill while exporting
            hexagonXmlPoints = new(); hexagonXmlSurveys = new(); hexagonXmlParcels = new(); hexagonXmlPlanFeatures = new();
            cameraCalibrations = new(); chipWindows = new(); images = new(); interiorOrientations = new(); panoramas = new(); processedHexagonAlignments = new();
        }

        /// <summary>Numbers are written culture-independent.</summary>
        private static CultureInfo CultureInfo => CultureInfo.InvariantCulture;

        /// <summary>The number checks the scan writers use: a NaN value is not written.</summary>
        private static class LandXmlMath
        {
            internal static bool IsNaN(double value) => double.IsNaN(value);
        }

        /// <summary>The culture the traverse writers format counts with.</summary>
        private sealed class GenericConverter
        {
            internal static readonly GenericConverter Instance = new GenericConverter();

            internal CultureInfo InvariantCulture => CultureInfo.InvariantCulture;
        }

        /// <summary>TravHzAdjustMethod values written for the traverse adjustment methods.</summary>
        private static class Constants
        {
            internal const string PositionAndHeight = "PositionAndHeight";

            internal const string PositionOnly = "PositionOnly";
        }
    }
}

namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V15;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Tps.Applications;

    /// <summary>
    /// The model-to-file conversions the HeXml15FileExport pieces call on model values; each is the
    /// inverse of the matching HeXml15FileImport conversion.
    /// </summary>
    internal static class HeXml15ExportConversions
    {
        /// <summary>Inverse of HeXml15FileImport.ToGNSSNetworkCorrectionKind; other kinds are written as None.</summary>
        internal static GNSSNetworkType ToLandXmlRtkNetworkType(this NetworkCorrectionKind networkCorrection)
        {
            switch (networkCorrection)
            {
                case NetworkCorrectionKind.Vrs: return GNSSNetworkType.VRS;
                case NetworkCorrectionKind.FKP: return GNSSNetworkType.FKP;
                case NetworkCorrectionKind.iMAX: return GNSSNetworkType.iMAX;
                case NetworkCorrectionKind.MAC: return GNSSNetworkType.MAC;
                default: return GNSSNetworkType.None;
            }
        }

        /// <summary>Inverse of HeXml15FileImport.ToFreeStationHeightWeightingKind: manual weighting is Item1Distance2, any other equal weights.</summary>
        internal static HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod ToCalculationType(this FreeStationHeightWeightingKind heightWeighting)
        {
            return heightWeighting == FreeStationHeightWeightingKind.Manual
                ? HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2
                : HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.EqualWeight;
        }

        /// <summary>Inverse of HeXml15FileImport.ToGeodeticDatumKind: Local stays Local, European1950 stays, any other datum is WGS84.</summary>
        internal static GeodeticDatumKind ToDatumKind(this Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatum)
        {
            switch (geodeticDatum)
            {
                case Alrinor.Sprout.Dom.GeodeticDatumKind.Local: return GeodeticDatumKind.Local;
                case Alrinor.Sprout.Dom.GeodeticDatumKind.European1950: return GeodeticDatumKind.European1950;
                default: return GeodeticDatumKind.WGS84;
            }
        }
    }
}
