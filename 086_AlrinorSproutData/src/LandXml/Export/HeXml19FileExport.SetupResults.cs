using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

using BacksightResultsType = Alrinor.Sprout.Data.LandXml.HeXml.V19.BacksightResultsType;
using StationResultsType = Alrinor.Sprout.Data.LandXml.HeXml.V19.StationResultsType;
using TargetSetup = Alrinor.Sprout.Data.LandXml.V12.TargetSetup;

namespace Alrinor.Sprout.Data.LandXml.Export
{

    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {

        /// <summary>
        /// Builds resection results for Helmert, inverse Helmert and free-station setups; returns
        /// null when there are no observations. Distances use LinearUnit and angles AngularUnit,
        /// with invariant-culture strings.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults CreateHexagonTPSSetupResectionResults(ITPSSetupApplication tpsSetupApplication)
        {
            IList<ITPSSetupObservation> tpsKnownPointMeasurements = tpsSetupApplication.SetupObservations;
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults tPSSetupResectionResults = null;

            // A setup with no known-point observations yields null, so the caller gets no
            // resection block rather than an empty one.
            if (tpsKnownPointMeasurements != null && tpsKnownPointMeasurements.Any())
            {
                tPSSetupResectionResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults();

                if (!double.IsNaN(tpsSetupApplication.Scale))
                {
                    tPSSetupResectionResults.calcScale = tpsSetupApplication.Scale;
                    tPSSetupResectionResults.calcScaleSpecified = true;
                    // SetHelmertFlag is set only when a scale was computed; with a NaN scale it
                    // keeps its default and neither scale field is written.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.Parameters
                    tPSSetupResectionResults.SetHelmertFlag = (tpsSetupApplication.Parameters & ResectionParameters.SetHelmert) == ResectionParameters.SetHelmert;
#endif
                }

#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.SetupTargetPosition
                IPosition position = tpsSetupApplication.SetupTargetPosition as IPosition;
#endif

                // Unknown height or standard deviation is written as an empty string rather than
                // NaN, so the element is present but blank.
                tPSSetupResectionResults.InstrumentHeightResults = new HeightResultsType()
                {
                    stdDev = double.IsNaN(tpsSetupApplication.SdHeight)
                                 ? string.Empty
                                 : tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture),
#if OTHER_DOMAIN_VERSION // position guarded above
                    value = position != null && position.IsValid()
                                ? position.Z.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture)
                                : string.Empty
#endif
                };

                // A NaN orientation is exported as 0 in the angular unit, which cannot be told
                // apart from a real zero orientation.
                tPSSetupResectionResults.OrientationResults = new OrientationResultsType
                {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.StationOrientation
                    value = Double.IsNaN(tpsSetupApplication.StationOrientation)
                                ? 0
                                : tpsSetupApplication.StationOrientation.ToRawAngleInUnit(AngularUnit)
#endif
                };

                // Null observations are dropped, so the backsight array can be shorter than
                // SetupObservations.
                tPSSetupResectionResults.BacksightResults = tpsKnownPointMeasurements.Where(tpsKnownPointMeasurement=> tpsKnownPointMeasurement != null)
                                                                                .Select(tpsKnownPointMeasurement => CreateBacksightResultsType(tpsKnownPointMeasurement))
                                                                                .ToArray();

                // StationResults is created only if at least one residual is known; each field
                // inside is then filled only when its own value is not NaN.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.DistanceRMS, ITPSSetupApplication.ElevationRMS
                if (!double.IsNaN(tpsSetupApplication.ElevationRMS()) || !double.IsNaN(tpsSetupApplication.DistanceRMS()) || !double.IsNaN(tpsSetupApplication.SdHeight))
                {
                    tPSSetupResectionResults.StationResults = new StationResultsType();

                    if (!double.IsNaN(tpsSetupApplication.ElevationRMS()))
                    {
                        tPSSetupResectionResults.StationResults.ZResidual = tpsSetupApplication.ElevationRMS().ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                    }

                    if (!double.IsNaN(tpsSetupApplication.DistanceRMS()))
                    {
                        tPSSetupResectionResults.StationResults.objDistResidual = tpsSetupApplication.DistanceRMS().ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                    }

                    if (!double.IsNaN(tpsSetupApplication.SdHeight))
                    {
                        tPSSetupResectionResults.StationResults.sdHeight = tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                    }
                }
#endif

#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.ResectionMethod
                tPSSetupResectionResults.resectionType = ToResectionType(tpsSetupApplication.ResectionMethod);
#endif

                // Free station always overrides the resection type derived from ResectionMethod,
                // so this check must come after that assignment or Helmert would be lost.
                if (tpsSetupApplication.SetupMethod == TPSSetupMethod.FreeStation)
                {
                    tPSSetupResectionResults.resectionType = ResectionType.Helmert;

                    tPSSetupResectionResults.ApplyBasicTransfo = true;

                    tPSSetupResectionResults.FreestationHeightWeighting = tpsSetupApplication.FreeStationHeightWeightingKind.ToString();
                }
            }

            return tPSSetupResectionResults;
        }

        /// <summary>
        /// Wraps the method-specific result under the given key. Returns null for an empty key, for
        /// orientation-only setups and for unknown methods, so callers must allow for null.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResult CreateHexagonTPSSetupResult(string key, ITPSSetupApplication tpsSetupApplication)
        {
            if (string.IsNullOrEmpty(key))
            {
#if OTHER_DOMAIN_VERSION // Resources.Exception_NullReference missing
                LandXmlFileExport.Logger.Warn(CultureInfo.InvariantCulture, Resources.Exception_NullReference, key);
#endif
                return null;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResult tpsSetupResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult() { key = key };
            TPSSetupMethod tpsSetupMethod = tpsSetupApplication.SetupMethod;
#if OTHER_DOMAIN_VERSION // tpsSetupMethod guarded above
            switch (tpsSetupMethod)
            {
                // Orientation-only setups produce no result element at all.
                case TPSSetupMethod.OrientationOnly:
                    return null;
                case TPSSetupMethod.KnownPointOnly:
                    tpsSetupResult.Item = CreateHexagonTPSSetupKnownBacksightResults(tpsSetupApplication);
                    break;
                case TPSSetupMethod.Helmert:
                case TPSSetupMethod.InverseHelmert:
                case TPSSetupMethod.FreeStation:
                    tpsSetupResult.Item = CreateHexagonTPSSetupResectionResults(tpsSetupApplication);
                    break;
                case TPSSetupMethod.HeightTransfer:
                    tpsSetupResult.Item = CreateHexagonTPSSetupHeightTransferResults(tpsSetupApplication);
                    break;
                case TPSSetupMethod.MultipleBacksight:
                    tpsSetupResult.Item = CreateHexagonTPSSetupMultipleBacksightResults(tpsSetupApplication);
                    break;
                case TPSSetupMethod.OrientateObject:
                    tpsSetupResult.Item = CreateHexagonTPSSetupOrientateObjectResults(tpsSetupApplication);
                    break;
                default:
                    // New setup methods fall through here and are logged and skipped rather than
                    // exported.
                    LandXmlFileExport.Logger.Warn("Unsupported TPS setup method for {0}", tpsSetupApplication);
                    return null;
            }
#endif
            return tpsSetupResult;
        }

        /// <summary>
        /// Flattens the backsight and foresight records of every traverse in the query cache into
        /// one list, in cache order.
        /// </summary>
        private IEnumerable<HexagonLandXMLApplicationResultsApplicationTraverse> CreateHexagonTraverseApplicationResults(DataContext context)
        {
            List<HexagonLandXMLApplicationResultsApplicationTraverse> results = new List<HexagonLandXMLApplicationResultsApplicationTraverse>();

#if OTHER_DOMAIN_VERSION // TPSTraverseApplications missing
            TPSTraverseApplications traverseApplications = QueryCache.TPSTraverseApplications;
#endif
#if OTHER_DOMAIN_VERSION // traverseApplications guarded above
            foreach (TPSTraverseApplication tpsTraverseApplication in traverseApplications)
            {
                results.AddRange(CreateHexagonTraverseApplicationResults(tpsTraverseApplication, context));
            }
#endif
            return results;
        }

        /// <summary>
        /// Emits a Backsight record and then a Fore record for each setup, both sharing the start
        /// and end references taken from the first and last setups.
        /// </summary>
        private IEnumerable<HexagonLandXMLApplicationResultsApplicationTraverse> CreateHexagonTraverseApplicationResults(TPSTraverseApplication tpsTraverseApplication, DataContext context)
        {
            // A traverse without setups produces no records instead of failing.
            if (tpsTraverseApplication == null || tpsTraverseApplication.TraverseSetups == null)
                return Enumerable.Empty<HexagonLandXMLApplicationResultsApplicationTraverse>();

            string applicationNumber = GetApplicationNumber(tpsTraverseApplication);
            List<HexagonLandXMLApplicationResultsApplicationTraverse> hexXmlApplTraverses =
                new List<HexagonLandXMLApplicationResultsApplicationTraverse>();

            #region LogInGeoCode for traverse
            // The start references come from the first setup's backsight target and station; each
            // stays null, or NaN for the azimuth, when the part it comes from is missing.
            ITPSTraverseSetup firstTpsTraverseSetup = tpsTraverseApplication.TraverseSetups.FirstOrDefault();
            String startCgPoint = null;
            String startStationId = null;
            double startTargetAzimuth = double.NaN;

            if (firstTpsTraverseSetup != null)
            {
                ITPSMeasurement backSight = firstTpsTraverseSetup.Backsight;
                if (backSight != null)
                {
                    Alrinor.Sprout.Dom.ITechnicalPoint technicalPoint =
                        backSight.TargetTechnicalPoint();
                    TryGetCgPointReference(ref technicalPoint, out startCgPoint);
                    startTargetAzimuth = backSight.Azimuth();
                }

                ITPSInstrumentSetup instrumentSetup = firstTpsTraverseSetup.InstrumentSetup;
                if (instrumentSetup != null)
                {
                    Alrinor.Sprout.Dom.ITechnicalPoint technicalPoint = instrumentSetup.TechnicalPoint;
                    TryGetCgPointReference(ref technicalPoint, out startStationId);
                }
            }

            String lastCgPoint = null;
            String lastStationId = null;
            double lastTargetAzimuth = double.NaN;
            // With a single setup the first and last setups are the same, so start and end
            // references come from that one station.
            ITPSTraverseSetup lastTpsTraverseSetup = tpsTraverseApplication.TraverseSetups.LastOrDefault();
            if (lastTpsTraverseSetup != null)
            {
                ITPSInstrumentSetup instrumentSetup = lastTpsTraverseSetup.InstrumentSetup;

                if (instrumentSetup != null)
                {
                    Alrinor.Sprout.Dom.ITechnicalPoint technicalPoint = instrumentSetup.TechnicalPoint;
                    TryGetCgPointReference(ref technicalPoint, out lastStationId);
                }

                ITPSMeasurement foresight = lastTpsTraverseSetup.Foresight;

                if (foresight != null)
                {
                    Alrinor.Sprout.Dom.ITechnicalPoint technicalPoint = foresight.TargetTechnicalPoint();
                    TryGetCgPointReference(ref technicalPoint, out lastCgPoint);
                    lastTargetAzimuth = foresight.Azimuth();
                }
            }
            #endregion

            // Setups without an instrument setup or technical point are skipped here, but they
            // still count as first or last setup when the start and end references above are
            // found.
            foreach (ITPSTraverseSetup traverseSetup in tpsTraverseApplication.TraverseSetups.Where(t => t.InstrumentSetup != null && t.InstrumentSetup.TechnicalPoint != null))
            {
                // This base record carries the shared traverse data; it is not added itself, only
                // used as the template for the backsight and foresight records.
                HexagonLandXMLApplicationResultsApplicationTraverse hexXmlApplTraverse = CreateMeasurementTraverseResult(tpsTraverseApplication, applicationNumber, startTargetAzimuth, lastTargetAzimuth, lastStationId, traverseSetup, lastCgPoint, startCgPoint, startStationId, context);

                ITPSMeasurement backSight = traverseSetup.Backsight;
                if (backSight != null)
                {
                    HexagonLandXMLApplicationResultsApplicationTraverse tpsBackSightTraverseResult = CreateMeasurementTraverseResult(backSight, "Backsight", hexXmlApplTraverse);
                    hexXmlApplTraverses.Add(tpsBackSightTraverseResult);
                }

                ITPSMeasurement foresight = traverseSetup.Foresight;
                if (foresight != null)
                {
                    HexagonLandXMLApplicationResultsApplicationTraverse tpsForeSightTraverseResult = CreateMeasurementTraverseResult(foresight, "Fore", hexXmlApplTraverse);
                    hexXmlApplTraverses.Add(tpsForeSightTraverseResult);
                }
            }

            return hexXmlApplTraverses;
        }

        /// <summary>
        /// Builds the instrument setup element with the station point first, followed by all target
        /// setups. Returns null when ids are empty, the setup is not a TPS instrument setup, or
        /// measurements are null.
        /// </summary>
        private InstrumentSetup CreateInstrumentSetup(string setupId, string instrumentDetailsKey, ISetup setup,
                                                      List<TPSMeasurement> tpsMeasurements,
                                                      Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups)
        {
            TPSInstrumentSetup instrumentSetup = setup as TPSInstrumentSetup;

            if (string.IsNullOrEmpty(setupId) || string.IsNullOrEmpty(instrumentDetailsKey) || instrumentSetup == null || tpsMeasurements == null)
            {
                LandXmlFileExport.Logger.Warn("Invalid input", instrumentDetailsKey, setup, tpsMeasurements);
                return null;
            }

            // Instrument height is converted to LinearUnit; the orientation azimuth is written
            // only when it is known.
            InstrumentSetup displayInstrumentSetup = new InstrumentSetup
            {
                id = setupId,
                instrumentDetailsID = instrumentDetailsKey,
                stationName = instrumentSetup.PointId(),
                instrumentHeight = instrumentSetup.InstrumentHeight.ToDistanceInUnit(LinearUnit)
            };

            if (!double.IsNaN(instrumentSetup.OrientationAzimuth))
            {
                displayInstrumentSetup.orientationAzimuthSpecified = true;
                displayInstrumentSetup.orientationAzimuth =
                    instrumentSetup.OrientationAzimuth.ToRawAngleInUnit(AngularUnit);
            }

            PointType point = CreatePointType(instrumentSetup.TechnicalPoint);

            // Some clients will not import a point name that is not also assigned as stationName for instrument setup
            if ( string.IsNullOrEmpty(displayInstrumentSetup.stationName) )
                displayInstrumentSetup.stationName = point.name;

            // The point must be the first item, with target setups appended after it.
            List<object> setupObjects = new List<object> { point };

            if (targetSetups != null)
            {
                setupObjects.AddRange(targetSetups.Values);
            }

            displayInstrumentSetup.Items = setupObjects.ToArray();
            // Records the mapping from the domain setup id to the exported id; TryAdd keeps the
            // first mapping if the same setup is exported twice.
            TpsSetupIds.TryAdd(instrumentSetup.Id(), displayInstrumentSetup.id);

            return displayInstrumentSetup;
        }
    }
}
