using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using HeXml.V16;
    using Model;
    using Sprout.Dom;
    using Sprout.Dom.Tps;
    using Sprout.Dom.Tps.Applications;
    using Sprout.Extensions;
    using Sprout.Math.Units;

    /// <summary>
    /// This class exports LandXML 1.2 files and encapsulates the logic
    /// to generate the LandXml contents using the extended standard
    /// </summary>
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the multiple-backsight result block from the setup application. Returns null when
        /// there are no setup observations, so the caller gets no Item for that setup.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults CreateHexagonTPSSetupMultipleBacksightResults(
            Sprout.Dom.Tps.Applications.ITPSSetupApplication tpsSetupApplication)
        {
            var setupObservations = tpsSetupApplication.SetupObservations;
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults multipleBacksightResults;

            if (!setupObservations.Any())
            {
                return null;
            }

            multipleBacksightResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults();

            // A NaN scale means no scale was computed. In that case scale, scaleSpecified and
            // useScale are all left at their defaults and the attribute is not written.
            if (!double.IsNaN(tpsSetupApplication.Scale))
            {
                multipleBacksightResults.scaleSpecified = true;
                multipleBacksightResults.scale = tpsSetupApplication.Scale;
                // Bit 8 of SetupCalculationOptions marks whether the scale was applied. For
                // example, options 12 (8 + 4) gives true and options 4 gives false.
                multipleBacksightResults.useScale = ((uint)tpsSetupApplication.SetupCalculationOptions & 8u) == 8u;
            }

            // Height results are written only when a height standard deviation exists. Without
            // one, useHgtTransfer stays false and no HeightResults element is emitted.
            if (!double.IsNaN(tpsSetupApplication.SdHeight))
            {
                var sourcePosition = tpsSetupApplication.SourcePosition();
                multipleBacksightResults.useHgtTransfer = true;
                {
                    HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults r = multipleBacksightResults;
                    var heightResults = new HeightResultsType()
                    {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                        stdDevHgt = tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit)
                            .ToString(AutomationFormatter.Provider)
#endif
                    };
                    // When the source position is missing or has no height, the literal "0" is
                    // written instead of leaving the value empty.
#if OTHER_DOMAIN_VERSION
                    heightResults.Value = sourcePosition is not null && sourcePosition.HasHeight()
                        ? sourcePosition.Z.ToDistanceInUnit(LinearUnit).ToString(AutomationFormatter.Provider)
                        : "0";
#endif
                    r.HeightResults = heightResults;
                }
            }

            {
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults r = multipleBacksightResults;
                // Orientation results are always emitted. A NaN setup azimuth is written as 0 in
                // the target angular unit.
                var defaultMultipleBacksightResults = new OrientationResultsType()
                {
#if OTHER_DOMAIN_VERSION
                    Value = !double.IsNaN(tpsSetupApplication.SetupAzimuth) ? tpsSetupApplication.SetupAzimuth.ToAngleInUnit(AngularUnit) : 0d
#endif
                };
                r.OrientationResults = defaultMultipleBacksightResults;
            }

            // Station setup observations are excluded, so only the backsight observations become
            // BacksightResults.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            multipleBacksightResults.BacksightResults = setupObservations
                    .Where(o => !(o is Sprout.Dom.Tps.Applications.ITPSStationSetupObservation))
                    .Select(CreateBacksightResultsType)
                    .ToArray();
#endif

            return multipleBacksightResults;
        }

        /// <summary>
        /// Builds the resection result block, which is also used for height transfer and traverse
        /// adjustment setups. Returns null when there are no setup observations.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults CreateHexagonTPSSetupResectionResults(Sprout.Dom.Tps.Applications.ITPSSetupApplication tpsSetupApplication)
        {
            var setupObservations = tpsSetupApplication.SetupObservations;
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults resectionResults;

            if (!setupObservations.Any())
            {
                return null;
            }

            resectionResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults();

            if (!double.IsNaN(tpsSetupApplication.Scale))
            {
                resectionResults.scaleSpecified = true;
                resectionResults.scale = tpsSetupApplication.Scale;
                resectionResults.useScale = ((uint)tpsSetupApplication.SetupCalculationOptions & 8u) == 8u;
            }

            var sourcePosition = tpsSetupApplication.SourcePosition();

            {
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults r = resectionResults;
                var heightResults = new HeightResultsType();
                // Unlike the multiple-backsight block, height results are always emitted here. A
                // NaN height deviation becomes "0". This value is formatted with the invariant
                // culture, while the others use AutomationFormatter.Provider.
                heightResults.stdDevHgt = double.IsNaN(tpsSetupApplication.SdHeight)
                    ? "0"
                    : tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
#if OTHER_DOMAIN_VERSION
                heightResults.Value = sourcePosition is not null && sourcePosition.HasHeight()
                    ? sourcePosition.Z.ToDistanceInUnit(LinearUnit).ToString(AutomationFormatter.Provider)
                    : "0";
#endif
                r.HeightResults = heightResults;
            }

            {
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults r = resectionResults;
                var defaultResectionResults = new OrientationResultsType()
                {
#if OTHER_DOMAIN_VERSION
                    Value = !double.IsNaN(tpsSetupApplication.SdHorizontalAngle) ? tpsSetupApplication.SetupAzimuth.ToAngleInUnit(AngularUnit) : 0d
#endif
                };
                r.OrientationResults = defaultResectionResults;
            }

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            resectionResults.BacksightResults = setupObservations
                .Where(o => !(o is Sprout.Dom.Tps.Applications.ITPSStationSetupObservation))
                .Select(CreateBacksightResultsType)
                .ToArray();
#endif

            // StationResults is created when both horizontal deviations exist or when the height
            // deviation exists. Each individual deviation that is NaN is left unset inside it.
            if ((!double.IsNaN(tpsSetupApplication.SdNorthing) && !double.IsNaN(tpsSetupApplication.SdEasting)) ||
                !double.IsNaN(tpsSetupApplication.SdHeight))
            {
                resectionResults.StationResults = new StationResultsType();

                if (!double.IsNaN(tpsSetupApplication.SdNorthing))
                {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    resectionResults.StationResults.stdDevNorth = tpsSetupApplication.SdNorthing.ToDistanceInUnit(LinearUnit).ToString(AutomationFormatter.Provider);
#endif
                }

                if (!double.IsNaN(tpsSetupApplication.SdEasting))
                {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    resectionResults.StationResults.stdDevEast = tpsSetupApplication.SdEasting.ToDistanceInUnit(LinearUnit).ToString(AutomationFormatter.Provider);
#endif
                }

                if (!double.IsNaN(tpsSetupApplication.SdHeight))
                {
                    resectionResults.StationResults.stdDevHgt = tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }
            }

            // The adjustment type comes from the resection method by default and is overwritten
            // below for traverse adjustments.
#if OTHER_DOMAIN_VERSION
            resectionResults.AdjustmentType = tpsSetupApplication.ResectionMethod.ToResectionType();
#endif

            if (tpsSetupApplication.SetupMethod != TPSSetupMethod.TraverseAdjustment)
            {
                return resectionResults;
            }

            // For a traverse adjustment the adjustment type is always Helmert. The actual
            // adjustment method is written to the separate Adjustment field, and
            // AdjustmentSpecified is set so that field is serialized.
            resectionResults.AdjustmentType = ResectionType.Helmert;
            resectionResults.AdjustmentSpecified = true;
#if OTHER_DOMAIN_VERSION
            resectionResults.Adjustment = tpsSetupApplication.AdjustmentMethod.ToAdjustmentType();
#endif

            return resectionResults;
        }

        /// <summary>
        /// Maps a setup application to its result element keyed by uniqueID. Returns null when the
        /// key is empty, the method is known azimuth, or the method is unsupported.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResult CreateHexagonTPSSetupResult(
            string key,
            Sprout.Dom.Tps.Applications.ITPSSetupApplication tpsSetupApplication)
        {
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResult setupResult = null;

            // An empty key is reported with the duplicate-id warning, and no result is produced.
            if (string.IsNullOrEmpty(key))
            {
                LandXmlFileExport.Logger.Warn(
                    CultureInfo.InvariantCulture,
                    "TPSSetup id \"{0}\" added multiple times, duplicate instances were not added.",
                    key);
                return null;
            }

            // Create an instrument setup
            setupResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult()
            {
                uniqueID = key
            };

            var type = tpsSetupApplication.SetupMethod;
            switch (type)
            {
                // Known azimuth setups produce no setup result element.
                case TPSSetupMethod.KnownAzimuth:
                    return null;

                case TPSSetupMethod.CoordinateResection:
                case TPSSetupMethod.HeightTransfer:
                // Coordinate resection, height transfer and traverse adjustment all share the
                // resection result layout.
                case TPSSetupMethod.TraverseAdjustment:
                    setupResult.Item = CreateHexagonTPSSetupResectionResults(tpsSetupApplication);
                    break;

                case TPSSetupMethod.ResectionWithKnownBacksights:
                    setupResult.Item = CreateHexagonTPSSetupKnownBacksightResults(tpsSetupApplication);
                    break;

                case TPSSetupMethod.SingleCoordinateKnownOrientation:
                    setupResult.Item = CreateHexagonTPSSetupMultipleBacksightResults(tpsSetupApplication);
                    break;

                // The reference point method is mapped to the height transfer result builder.
                case TPSSetupMethod.ReferencePoint:
                    setupResult.Item = CreateHexagonTPSSetupHeightTransferResults(tpsSetupApplication);
                    break;

                // Any other setup method is logged and skipped, so the export continues without
                // that setup.
                default:
                    LandXmlFileExport.Logger.Warn(
                        "Setup {SetupApplication} not supported, corresponding setup skipped. Resultant output may not be fully compatible with target software.",
                        tpsSetupApplication);
                    return null;
            }

            return setupResult;
        }

        /// <summary>
        /// Collects traverse results from every cached traverse application into one flat list.
        /// </summary>
        private IEnumerable<HexagonLandXMLApplicationResultsApplicationTraverse> CreateHexagonTraverseApplicationResults(DataContext context)
        {
            var traverseResults = new List<HexagonLandXMLApplicationResultsApplicationTraverse>();
            foreach (var tpsTraverseApplication in QueryCache.TPSTraverseApplications)
            {
                // AddRange with a null argument throws, and the overload below returns null for a
                // traverse without setups.
                traverseResults.AddRange(this.CreateHexagonTraverseApplicationResults(tpsTraverseApplication, context)
                    ?? Enumerable.Empty<HexagonLandXMLApplicationResultsApplicationTraverse>());
            }

            return traverseResults;
        }

        private IEnumerable<HexagonLandXMLApplicationResultsApplicationTraverse> CreateHexagonTraverseApplicationResults(
            Sprout.Dom.Tps.Applications.TPSTraverseApplication tpsTraverseApplication,
            DataContext context)
        {
            // Returns null, not an empty sequence, for a missing traverse or missing setups.
            if (tpsTraverseApplication is null || tpsTraverseApplication.TraverseSetups is null)
            {
                return null;
            }

            string applicationid = GetApplicationNumber(tpsTraverseApplication);

            var hexagonLandXMLApplicationResultsApplicationTraverses = new List<HexagonLandXMLApplicationResultsApplicationTraverse>();

            // The first setup supplies the start target and the start azimuth from its backsight,
            // and the start instrument point.
            var fsm = tpsTraverseApplication.TraverseSetups.FirstOrDefault();

            string starttargetid = null;
            string startinstrumentid = null;

            double startAzimuth = double.NaN;
            if (!(fsm is null))
            {
                var backsight = fsm.Backsight;
                if (!(backsight is null))
                {
                    // TryGetCgPointReference takes the point by ref. The id stays null if no
                    // reference is found.
                    var technicalPoint = ((Sprout.Dom.IMeasurement)backsight).TargetTechnicalPoint();

                    this.TryGetCgPointReference(ref technicalPoint, out starttargetid);
                    startAzimuth = backsight.Azimuth();
                }

                var instrumentSetup = fsm.InstrumentSetup;
                if (!(instrumentSetup is null))
                {
                    var technicalPoint = ((Sprout.Dom.ISetup)instrumentSetup).TechnicalPoint;

                    this.TryGetCgPointReference(ref technicalPoint, out startinstrumentid);
                }
            }

            string endtargetid = null;
            string endinstrumentid = null;

            double endAzimuth = double.NaN;
            // The last setup supplies the end instrument point, and the end target and end azimuth
            // from its foresight. With a single setup, the start and end values come from the same
            // setup.
            ITPSTraverseSetup lfm = tpsTraverseApplication.TraverseSetups.LastOrDefault();
            if (!(lfm is null))
            {
                var instrumentSetup = lfm.InstrumentSetup;
                if (!(instrumentSetup is null))
                {
                    var technicalPoint = ((Sprout.Dom.ISetup)instrumentSetup).TechnicalPoint;
                    this.TryGetCgPointReference(ref technicalPoint, out endinstrumentid);
                }

                var foresight = lfm.Foresight;
                if (!(foresight is null))
                {
                    var technicalPoint = ((Sprout.Dom.IMeasurement)foresight).TargetTechnicalPoint();

                    this.TryGetCgPointReference(ref technicalPoint, out endtargetid);
                    endAzimuth = foresight.Azimuth();
                }
            }

            // Only station setups produce entries. Each one yields a traverse result that is
            // passed as the base for its backsight and foresight entries.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            foreach (var setup in tpsTraverseApplication.TraverseSetups.Where(setup => setup is ITPSStationSetup))
            {
                var xmltraverse = this.CreateMeasurementTraverseResult(
                    tpsTraverseApplication,
                    applicationid,
                    startAzimuth,
                    endAzimuth,
                    endinstrumentid,
                    setup,
                    endtargetid,
                    starttargetid,
                    startinstrumentid,
                    context);

                var backsight = setup.Backsight;
                if (backsight is not null)
                {
                    // Only the backsight and foresight entries are added to the output list. The
                    // station-level result itself is only used as a template for them.
                    var xmlptraverse = this.CreateMeasurementTraverseResult(
                        backsight,
                        "Backsight",
                        xmltraverse);
                    hexagonLandXMLApplicationResultsApplicationTraverses.Add(xmlptraverse);
                }

                var foresight = setup.Foresight;
                if (foresight is not null)
                {
                    var xmlptraverse = this.CreateMeasurementTraverseResult(
                        foresight,
                        "Foresight",
                        xmltraverse);
                    hexagonLandXMLApplicationResultsApplicationTraverses.Add(xmlptraverse);
                }
            }
#endif

            return hexagonLandXMLApplicationResultsApplicationTraverses;
        }

        /// <summary>
        /// Builds a LandXML instrument setup from a TPS instrument setup. Returns null and logs a
        /// warning when the ids or measurements are missing or the setup is not a
        /// TPSInstrumentSetup.
        /// </summary>
        private Sprout.Data.LandXml.V12.InstrumentSetup CreateInstrumentSetup(
            string setupId,
            string instrumentDetailsKey,
            Sprout.Dom.ISetup setup,
            List<Sprout.Dom.Tps.TPSMeasurement> tpsMeasurements,
            Dictionary<Tuple<string, double, double>, Sprout.Data.LandXml.V12.TargetSetup> targetSetups)
        {
            var tpsSetup = setup as Sprout.Dom.Tps.TPSInstrumentSetup;

            if (string.IsNullOrEmpty(setupId) ||
                string.IsNullOrEmpty(instrumentDetailsKey) ||
                tpsSetup is null ||
                tpsMeasurements is null)
            {
                LandXmlFileExport.Logger.Warn(
                    "Exception in creating setup ({InstrumentDetailsKey}) for {Setup} for {TPSMeasurements}.",
                    instrumentDetailsKey,
                    setup,
                    tpsMeasurements);

                return null;
            }

            var instrumentSetup = new Sprout.Data.LandXml.V12.InstrumentSetup()
            {
                id = setupId,
                instrumentDetailsID = instrumentDetailsKey,
                stationName = tpsSetup.PointId(),
                instrumentHeight = tpsSetup.InstrumentHeight.ToDistanceInUnit(LinearUnit)
            };

            if (!double.IsNaN(tpsSetup.OrientationAzimuth))
            {
                instrumentSetup.orientationAzimuthSpecified = true;
                // The orientation azimuth is written only when it is not NaN, using the raw angle
                // conversion.
                instrumentSetup.orientationAzimuth = tpsSetup.OrientationAzimuth.ToRawAngleInUnit(AngularUnit);
            }

            var pointType = this.CreatePointType(tpsSetup.TechnicalPoint);
            // If the point id is empty, the name of the created station point is used as the
            // station name.
            if (string.IsNullOrEmpty(instrumentSetup.stationName))
            {
                instrumentSetup.stationName = pointType.name;
            }

            // Items always starts with the station point, followed by all target setups in
            // dictionary order.
            var setups = new List<object>() { pointType };

            if (targetSetups != null)
            {
                setups.AddRange(targetSetups.Values);
            }

            instrumentSetup.Items = setups.ToArray();

            // TryAdd keeps the first mapping when the same TPS setup id is exported more than
            // once.
            TpsSetupIds.TryAdd(tpsSetup.Id(), instrumentSetup.id);

            return instrumentSetup;
        }
    }
}
