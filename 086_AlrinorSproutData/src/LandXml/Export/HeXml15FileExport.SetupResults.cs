using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults CreateHexagonTPSSetupResectionResults(ITPSSetupApplication tpsSetupApplication)
        {
            var setupObservations = tpsSetupApplication.SetupObservations;
            // With no setup observations at all, no resection result is produced and the caller
            // stores null as the item.
            if (setupObservations.Any() == false)
            {
                return null;
            }

            var result = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults();

            if (double.IsNaN(tpsSetupApplication.Scale) == false)
            {
                result.scaleSpecified = true;
                result.scale = tpsSetupApplication.Scale;
                // The scale-used flag is set only when a scale value exists; a NaN scale leaves
                // all three scale fields unset, whatever the options say.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.SetupOptions, TPSSetupOptions (guarded above)
                result.scaleUsed = (tpsSetupApplication.SetupOptions & TPSSetupOptions.SetupOptionScaleApplied) == TPSSetupOptions.SetupOptionScaleApplied;
#endif
            }

#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.StationPosition
            var stationPosition = tpsSetupApplication.StationPosition;
#endif
            result.Height = new HeightResultsType
            {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.SdElevation
                sd = double.IsNaN(tpsSetupApplication.SdElevation)
                    ? "NaN"
                    : tpsSetupApplication.SdElevation.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture),
#endif
#if OTHER_DOMAIN_VERSION // stationPosition (guarded above)
                height = stationPosition != null && stationPosition.HasElevation
                    ? stationPosition.Elevation.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture)
                    : "NaN",
#endif
            };

            result.Orientation = new OrientationResultsType
            {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.MeanAzimuthAdjustment
                rotation = double.IsNaN(tpsSetupApplication.MeanAzimuthAdjustment) == false
                    ? tpsSetupApplication.MeanAzimuthAdjustment.ToRawAngleInUnit(AngularUnit)
                    : 0d,
#endif
            };

            // Only active setup observations become backsight results, so a setup whose
            // observations are all inactive still produces a result with an empty backsight list.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.IsActive
            result.BacksightResults = setupObservations.Where(item => item.IsActive).Select(CreateBacksightResultsType).ToArray();
#endif

            // The station block is written when either both horizontal deviations or the height
            // deviation exist. A lone northing or easting deviation without a height deviation
            // writes no block at all.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.SdElevation
            if ((double.IsNaN(tpsSetupApplication.SdNorthing) == false && double.IsNaN(tpsSetupApplication.SdEasting) == false) ||
                double.IsNaN(tpsSetupApplication.SdElevation) == false)
            {
                result.StationResults = new StationResultsType();

                if (double.IsNaN(tpsSetupApplication.SdNorthing) == false)
                {
                    result.StationResults.sdn = tpsSetupApplication.SdNorthing.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }
                if (double.IsNaN(tpsSetupApplication.SdEasting) == false)
                {
                    result.StationResults.sde = tpsSetupApplication.SdEasting.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }
                if (double.IsNaN(tpsSetupApplication.SdElevation) == false)
                {
                    result.StationResults.sdz = tpsSetupApplication.SdElevation.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }
            }
#endif

#if OTHER_DOMAIN_VERSION // TPSSetupMethod.ToResectionType
            result.resectionType = tpsSetupApplication.SetupMethod.ToResectionType();
#endif

            // ResectionXYZ is always written as a Helmert resection with its height weighting,
            // replacing whatever ToResectionType gave for it; the other resection methods keep the
            // mapped type.
            if (tpsSetupApplication.SetupMethod == TPSSetupMethod.ResectionXYZ)
            {
                result.resectionType = ResectionType.Helmert;
                result.helmertHgtMethodSpecified = true;
                result.helmertHgtMethod = tpsSetupApplication.FreeStationHeightWeightingKind.ToCalculationType();
            }

            return result;
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResult CreateHexagonTPSSetupResult(string key, ITPSSetupApplication tpsSetupApplication)
        {
            // Without a setup id the result could not be linked back to its instrument setup, so
            // none is produced.
            if (string.IsNullOrEmpty(key))
            {
                LandXmlFileExport.Logger.Warn(CultureInfo.InvariantCulture, "Setup key '{Key}' is empty, setup result cannot be generated.", key);
                return null;
            }

            var hexagonLandXMLSurveyInstrumentSetupTpsSetupResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult
            {
                SetupId = key,
            };

            switch (tpsSetupApplication.SetupMethod)
            {
                // A 2D resection has no result element here and is left out on purpose, unlike
                // unknown methods, which are logged.
                case TPSSetupMethod.Resection2D:
                    return null;
                case TPSSetupMethod.KnownBacksight:
                    hexagonLandXMLSurveyInstrumentSetupTpsSetupResult.Item = CreateHexagonTPSSetupKnownBacksightResults(tpsSetupApplication);
                    return hexagonLandXMLSurveyInstrumentSetupTpsSetupResult;
                case TPSSetupMethod.HeightTransferHeightOnly:
                    hexagonLandXMLSurveyInstrumentSetupTpsSetupResult.Item = CreateHexagonTPSSetupHeightTransferResults(tpsSetupApplication);
                    return hexagonLandXMLSurveyInstrumentSetupTpsSetupResult;
                case TPSSetupMethod.Averaging:
                    hexagonLandXMLSurveyInstrumentSetupTpsSetupResult.Item = CreateHexagonTPSSetupMultipleBacksightResults(tpsSetupApplication);
                    return hexagonLandXMLSurveyInstrumentSetupTpsSetupResult;
                case TPSSetupMethod.ResectionXYZ:
                case TPSSetupMethod.ResectionXY:
                case TPSSetupMethod.ResectionH:
                    hexagonLandXMLSurveyInstrumentSetupTpsSetupResult.Item = CreateHexagonTPSSetupResectionResults(tpsSetupApplication);
                    return hexagonLandXMLSurveyInstrumentSetupTpsSetupResult;
                default:
                    LandXmlFileExport.Logger.Warn("Setup method of {SetupApplication} is not supported, setup result cannot be generated.", tpsSetupApplication);
                    return null;
            }
        }

        #region CreateHexagonTraverseApplicationResults
        private IEnumerable<HexagonLandXMLApplicationResultsApplicationTraverse> CreateHexagonTraverseApplicationResults(DataContext context)
        {
            var result = new List<HexagonLandXMLApplicationResultsApplicationTraverse>();
            // Results of all traverse applications are concatenated in cache order.
            foreach (var item in QueryCache.TPSTraverseApplications)
            {
                result.AddRange(CreateHexagonTraverseApplicationResults(item, context));
            }
            return result;
        }

        /// <summary>
        /// Every active setup yields one entry per existing leg: "BS" for the backsight and "FS"
        /// for the foresight. A setup with neither leg adds nothing, although its shared result is
        /// still built.
        /// </summary>
        private IEnumerable<HexagonLandXMLApplicationResultsApplicationTraverse> CreateHexagonTraverseApplicationResults(TPSTraverseApplication tpsTraverseApplication, DataContext context)
        {
            if (tpsTraverseApplication == null || tpsTraverseApplication.TraverseSetups == null)
            {
                return Enumerable.Empty<HexagonLandXMLApplicationResultsApplicationTraverse>();
            }
            var key = GetApplicationNumber(tpsTraverseApplication);
            var hexagonTraverses = new List<HexagonLandXMLApplicationResultsApplicationTraverse>();

            // The reference backsight name and azimuth come from the first setup, even if that
            // setup is inactive.
            var firstTpsSetup = tpsTraverseApplication.TraverseSetups.FirstOrDefault();
            string lastInstrumentSetupName = null;
            string lastInstrumentSetupId = null;
            // The azimuths stay NaN when the relevant backsight or foresight is missing, and are
            // passed on that way.
            var traverseAzimuth = double.NaN;

            if (firstTpsSetup != null)
            {
                var backsight = firstTpsSetup.Backsight;
                if (backsight != null)
                {
                    var backsightPoint = backsight.TargetTechnicalPoint();
                    TryGetCgPointReference(ref backsightPoint, out lastInstrumentSetupName);

                    traverseAzimuth = backsight.Azimuth();
                }

                var instrumentSetup = firstTpsSetup.InstrumentSetup;
                if (instrumentSetup != null)
                {
                    var instrumentSetupPoint = instrumentSetup.TechnicalPoint;
                    TryGetCgPointReference(ref instrumentSetupPoint, out lastInstrumentSetupId);
                }
            }

            string traverseName = null;
            string foresightStationName = null;
            double foresightAzimuth = double.NaN;

            // The traverse name is the station of the last setup, and the closing foresight and
            // azimuth come from its foresight. With a single setup, first and last are the same
            // setup.
            var lastTpsSetup = tpsTraverseApplication.TraverseSetups.LastOrDefault();

            if (lastTpsSetup != null)
            {
                var instrumentSetup = lastTpsSetup.InstrumentSetup;
                if (instrumentSetup != null)
                {
                    var instrumentSetupPoint = instrumentSetup.TechnicalPoint;
                    TryGetCgPointReference(ref instrumentSetupPoint, out traverseName);
                }

                var foresight = lastTpsSetup.Foresight;
                if (foresight != null)
                {
                    var foresightPoint = foresight.TargetTechnicalPoint();
                    TryGetCgPointReference(ref foresightPoint, out foresightStationName);

                    foresightAzimuth = foresight.Azimuth();
                }
            }

            // Inactive setups are skipped here but can still supply the start and end values taken
            // above.
#if OTHER_DOMAIN_VERSION // ITPSTraverseSetup.IsActive
            foreach (var tpsSetup in tpsTraverseApplication.TraverseSetups.Where(item => item.IsActive))
            {
                var hexagonTraverse = CreateMeasurementTraverseResult(tpsTraverseApplication, key,
                     traverseAzimuth, foresightAzimuth,
                     traverseName, tpsSetup,
                     foresightStationName, lastInstrumentSetupName, lastInstrumentSetupId, context);
                var backsight = tpsSetup.Backsight;

                if (backsight != null)
                {
                    var hexagonTraverseBs = CreateMeasurementTraverseResult(backsight, "BS", hexagonTraverse);
                    hexagonTraverses.Add(hexagonTraverseBs);
                }

                var foresight = tpsSetup.Foresight;
                if (foresight != null)
                {
                    var hexagonTraverseFs = CreateMeasurementTraverseResult(foresight, "FS", hexagonTraverse);
                    hexagonTraverses.Add(hexagonTraverseFs);
                }
            }
#endif
            return hexagonTraverses;
        }
        #endregion

        private V12.InstrumentSetup CreateInstrumentSetup(string setupId, string instrumentDetailsKey, ISetup setup, List<TPSMeasurement> tpsMeasurements, Dictionary<Tuple<string, double, double>, V12.TargetSetup> targetSetups)
        {
            // Any one failed check drops the whole instrument setup. An empty measurement list
            // still passes; only null is rejected.
            if (!(setup is TPSInstrumentSetup tpsInstrumentSetup) || string.IsNullOrEmpty(setupId) || string.IsNullOrEmpty(instrumentDetailsKey) || tpsMeasurements == null)
            {
                LandXmlFileExport.Logger.Warn("{Key} is empty or {Setup} is not a TPS instrument or no observation found, instrument setup cannot be generated.",
                    instrumentDetailsKey, setup, tpsMeasurements);
                return null;
            }

            var result = new V12.InstrumentSetup
            {
                id = setupId,
                instrumentDetailsID = instrumentDetailsKey,
                stationName = tpsInstrumentSetup.PointId(),
                instrumentHeight = tpsInstrumentSetup.InstrumentHeight.ToDistanceInUnit(LinearUnit),
            };
            // The orientation azimuth is written only when it is known. The instrument height is
            // always written, even when it is NaN.
            if (double.IsNaN(tpsInstrumentSetup.OrientationAzimuth) == false)
            {
                result.orientationAzimuthSpecified = true;
                result.orientationAzimuth = tpsInstrumentSetup.OrientationAzimuth.ToRawAngleInUnit(AngularUnit);
            }

            var pointType = CreatePointType(tpsInstrumentSetup.TechnicalPoint);
            // The point id of the setup takes precedence, and the name of the created point is
            // used only when that id is empty.
            if (string.IsNullOrEmpty(result.stationName))
            {
                result.stationName = pointType.name;
            }

            // The station point always comes first in Items, followed by all the given target
            // setups, not only those this setup measured.
            var items = new List<object> { pointType };
            if (targetSetups != null)
            {
                items.AddRange(targetSetups.Values);
            }

            result.Items = items.ToArray();

            // TryAdd keeps the first id registered for a setup, so a later export of the same
            // setup does not replace the mapping.
            TpsSetupIds.TryAdd(tpsInstrumentSetup.Id(), result.id);

            return result;
        }
    }
}
