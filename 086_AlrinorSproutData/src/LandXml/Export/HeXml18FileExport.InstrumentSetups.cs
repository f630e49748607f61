using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using NLog;
using NLog.Fluent;
using static System.FormattableString;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    ///     Represents a landXML written in version x, with additional CustomLandXmlProperties.
    /// </summary>
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        #region private methods

        /// <summary>
        ///     Creates a collection of hexagon traverse application results, each in a separate block/file.
        /// </summary>
        /// <returns>A collection of Hexagon LandXML Application Results Application Traverse</returns>
        private IEnumerable<HexagonLandXMLApplicationResultsApplicationTraverse> CreateHexagonTraverseApplicationResults(DataContext context)
        {
            // Results of all traverse applications are flattened into one list, in the order
            // QueryCache yields the applications.
            var hexTraverseApplicationResults = new List<HexagonLandXMLApplicationResultsApplicationTraverse>();
            foreach (var tpsTraverseApplication in QueryCache.TPSTraverseApplications)
            {
                hexTraverseApplicationResults.AddRange(CreateHexagonTraverseApplicationResults(tpsTraverseApplication, context));
            }

            return hexTraverseApplicationResults;
        }

        /// <summary>
        ///     Creates the hexagon traverse application results.
        /// </summary>
        /// <param name="tpsTraverseApplication">The TPS traverse application.</param>
        /// <returns>A collection of LandXML Application Results Application Traverse</returns>
        private IEnumerable<HexagonLandXMLApplicationResultsApplicationTraverse> CreateHexagonTraverseApplicationResults(TPSTraverseApplication tpsTraverseApplication, DataContext context)
        {
            // A missing application or one without setups yields an empty sequence, so the caller
            // can add it without checks.
            if (tpsTraverseApplication is null || tpsTraverseApplication.TraverseSetups is null)
            {
                return Enumerable.Empty<HexagonLandXMLApplicationResultsApplicationTraverse>();
            }

            // Every result of this application shares this one application number.
            var id = GetApplicationNumber(tpsTraverseApplication);

            var results = new List<HexagonLandXMLApplicationResultsApplicationTraverse>();

            // The traverse start is taken from the first setup's backsight and instrument point.
            // If these are absent, the id stays null and the azimuth stays NaN.
            var first = tpsTraverseApplication.TraverseSetups.FirstOrDefault();
            string firstBackSightPoint = null;
            string firstInstrumentSetupId = null;
            var firstOrientationAzimuth = double.NaN;
            if (first is not null)
            {
                var backsight = first.Backsight;
                if (backsight is not null)
                {
                    var target = backsight.TargetTechnicalPoint();
                    TryGetCgPointReference(ref target, out firstBackSightPoint);
                    firstOrientationAzimuth = backsight.Azimuth();
                }

                var instrumentSetup = first.InstrumentSetup;
                if (instrumentSetup is not null)
                {
                    var instrumentTechPoint = instrumentSetup.TechnicalPoint;
                    TryGetCgPointReference(ref instrumentTechPoint, out firstInstrumentSetupId);
                }
            }

            string lastInstrumentSetupId = null;
            string lastForesightPoint = null;
            var lastOrientationAzimuth = double.NaN;
            // The traverse end is taken from the last setup's instrument point and foresight. This
            // is independent of the first setup, so a single-setup traverse supplies both ends.
            var last = tpsTraverseApplication.TraverseSetups.LastOrDefault();
            if (last is not null)
            {
                var instrumentSetup = last.InstrumentSetup;
                if (instrumentSetup is not null)
                {
                    var instrumentTechPoint = instrumentSetup.TechnicalPoint;
                    TryGetCgPointReference(ref instrumentTechPoint, out lastInstrumentSetupId);
                }

                var foresight = last.Foresight;
                if (foresight is not null)
                {
                    var target = foresight.TargetTechnicalPoint();
                    TryGetCgPointReference(ref target, out lastForesightPoint);
                    lastOrientationAzimuth = foresight.Azimuth();
                }
            }

            // Only setups with a foresight produce results. A setup without one contributes
            // nothing, not even its backsight.
            foreach (var traverseSetup in tpsTraverseApplication.TraverseSetups.Where(static it => it.Foresight is not null))
            {
                // The shared per-setup result carries the traverse-wide start and end values. The
                // backsight and foresight results below are each derived from it.
                var applicationResult = CreateMeasurementTraverseResult(
                    tpsTraverseApplication,
                    id,
                    firstOrientationAzimuth,
                    lastOrientationAzimuth,
                    lastInstrumentSetupId,
                    traverseSetup,
                    lastForesightPoint,
                    firstBackSightPoint,
                    firstInstrumentSetupId,
                    context);

                var backsight = traverseSetup.Backsight;
                if (backsight is not null)
                {
                    // The backsight is added before the foresight, so each setup appears in
                    // results as a backsight/foresight pair in setup order.
                    var applicationResultBackSight = CreateMeasurementTraverseResult(backsight, nameof(ITPSTraverseSetup.Backsight), applicationResult);
                    results.Add(applicationResultBackSight);
                }

                var foresight = traverseSetup.Foresight;
                if (foresight is not null)
                {
                    var applicationResultForeSight = CreateMeasurementTraverseResult(foresight, nameof(ITPSTraverseSetup.Foresight), applicationResult);
                    results.Add(applicationResultForeSight);
                }
            }

            return results;
        }

        /// <summary>
        ///     create the instrument setup element including the station points
        /// </summary>
        /// <param name="setupId">The unique instrument setup ID.</param>
        /// <param name="instrumentDetailsKey">The instrument details key, guid of the Tps instrument configuration application to reference to.</param>
        /// <param name="setup">Setup entity.</param>
        /// <param name="tpsMeasurements">TPS measument related to this setup.</param>
        /// <param name="targetSetups">A collection of unique target setups based in pointId, orientation and con horizontal offset</param>
        /// <returns>The Instrument Setup for LandXML</returns>
        private InstrumentSetup CreateInstrumentSetup(string setupId, string instrumentDetailsKey, ISetup setup, List<TPSMeasurement> tpsMeasurements, Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups)
        {
            if (string.IsNullOrEmpty(setupId) || string.IsNullOrEmpty(instrumentDetailsKey) || setup is not TPSInstrumentSetup tpsInstrumentSetup || tpsMeasurements is null)
            {
                LandXmlFileExport.Logger.Warn("Unable to export instrument setup for TPSMeasurement {0}, instrumentDetailsKey {1}, tpsInstrumentSetup {2}, tpsMeasurements {3}", instrumentDetailsKey, setup, tpsMeasurements);
                return null;
            }

            // Returning null here makes the caller skip the setup entirely, including its
            // observation group and extensions.
            var instrumentSetup = new InstrumentSetup
            {
                id = setupId,
                instrumentDetailsID = instrumentDetailsKey,
                stationName = tpsInstrumentSetup.PointId(),
                instrumentHeight = tpsInstrumentSetup.InstrumentHeight.ToDistanceInUnit(LinearUnit)
            };

            // The orientation azimuth is written only when known. NaN leaves
            // orientationAzimuthSpecified false, so the attribute is omitted.
            if (!double.IsNaN(tpsInstrumentSetup.OrientationAzimuth))
            {
                instrumentSetup.orientationAzimuthSpecified = true;
                instrumentSetup.orientationAzimuth = tpsInstrumentSetup.OrientationAzimuth.ToRawAngleInUnit(AngularUnit);
            }

            var pointType = CreatePointType(tpsInstrumentSetup.TechnicalPoint);
            // When the setup has no point id, the station name falls back to the name of the
            // exported station point.
            if (string.IsNullOrEmpty(instrumentSetup.stationName))
            {
                instrumentSetup.stationName = pointType.name;
            }

            // The station point is always the first item, followed by the target setups in
            // dictionary order.
            var toAdd = new List<object> { pointType };

            if (targetSetups is not null)
            {
                toAdd.AddRange(targetSetups.Values);
            }

            instrumentSetup.Items = toAdd.ToArray();

            // Add the setup for future referencing
            TpsSetupIds.TryAdd(tpsInstrumentSetup.Id(), instrumentSetup.id);
            return instrumentSetup;
        }

        /// <summary>
        ///     create all instrument setup elements
        /// </summary>
        private IEnumerable<object> CreateInstrumentSetups(string instrumentDetailsKey, IEnumerable<TPSInstrumentSetup> tpsInstrumentSetups, object parent)
        {
            var survey = parent as HexagonLandXMLSurvey;
            if (survey is null)
            {
                LandXmlFileExport.Logger.Warn(CultureInfo.InvariantCulture, "Unable to create instr setup.", parent);
            }

            var instrumentSetups = new List<object>();
            var hexagonInstrSetups = new List<HexagonLandXMLSurveyInstrumentSetup>();
            foreach (var tpsInstrumentSetup in tpsInstrumentSetups)
            {
                // Only on-target measurements are exported, ordered by edit date so observations
                // keep their recording order.
#if OTHER_DOMAIN_VERSION
                var tpsMeasurements = QueryCache.SetupToMeasurement[tpsInstrumentSetup].OfType<TPSMeasurement>().Where(static it => it.MeasurementConfiguration is IOnTargetMeasurementConfiguration).OrderBy(static it => it.EditDate).ToList();
#endif

                // SetupId is incremented before the setup is validated, so a skipped setup still
                // uses up a number. With a prefix P, ids can run P1, P3 if the second setup is
                // skipped.
                var setupId = Invariant($"{InstrumentSetupIdPreFix}{SetupId++}");
                // Target setups are built once and passed to both the instrument setup and the
                // observation group, so the observations refer to the same target setup ids
                // written under the setup.
#if OTHER_DOMAIN_VERSION
                var targetSetups = CreateTargetSetups(setupId, tpsMeasurements);
#endif

#if OTHER_DOMAIN_VERSION
                var instrumentSetup = CreateInstrumentSetup(setupId, instrumentDetailsKey, tpsInstrumentSetup, tpsMeasurements, targetSetups);
                if (instrumentSetup is null)
                {
                    continue;
                }
#endif

#if OTHER_DOMAIN_VERSION
                instrumentSetups.Add(instrumentSetup);
#endif
                // The observation group is placed directly after its instrument setup in the
                // returned list.
#if OTHER_DOMAIN_VERSION
                var observationGroup = CreateObservationGroup(instrumentSetup.id, instrumentDetailsKey, tpsInstrumentSetup, tpsMeasurements, targetSetups);
                if (observationGroup is not null)
                {
                    instrumentSetups.Add(observationGroup);
                }
#endif

                if (tpsInstrumentSetup is null)
                {
                    continue;
                }

                var currentHexagonInstrumentSetup = new HexagonLandXMLSurveyInstrumentSetup
                {
#if OTHER_DOMAIN_VERSION
                    uniqueID = instrumentSetup.id
#endif
                };

                if (tpsInstrumentSetup.SetupApplication is not null)
                {
                    currentHexagonInstrumentSetup.tpsSetupMethodSpecified = true;
                    currentHexagonInstrumentSetup.tpsSetupMethod = ToTpsSetupMethod(tpsInstrumentSetup.SetupApplication.SetupMethod);
#if OTHER_DOMAIN_VERSION
                    currentHexagonInstrumentSetup.TPSSetupResult = CreateHexagonTPSSetupResult(instrumentSetup.id, tpsInstrumentSetup.SetupApplication);
#endif
                }
                else
                {
                    currentHexagonInstrumentSetup.TPSSetupResult = null;
                }

                var currentMeasurementsToDelete = new List<ITPSMeasurement>();
                // Measurements used by the setup application are removed from the plain
                // observation list. They are written once, through their setup observation
                // together with the target that observation resolves.
                if (tpsInstrumentSetup.SetupApplication is not null && tpsInstrumentSetup.SetupApplication.SetupObservations.Any())
                {
                    currentMeasurementsToDelete.AddRange(tpsInstrumentSetup.SetupApplication.SetupObservations.Where(x => x.Measurement is not null).Select(x => x.Measurement));
                }

#if OTHER_DOMAIN_VERSION
                var observations = tpsMeasurements.Where(it => !currentMeasurementsToDelete.Contains(it)).ToList();
#endif

                // Add raw observations to the xml
                var rawObservations = new List<HexagonLandXMLSurveyInstrumentSetupRawObservation>();

                if (currentMeasurementsToDelete.Any())
                {
                    // Setup observations come first in RawObservation, followed by the remaining
                    // measurements in edit-date order.
#if OTHER_DOMAIN_VERSION
                    rawObservations.AddRange(tpsInstrumentSetup.SetupApplication.SetupObservations
                        .Select(x => HexagonLandXMLSurveyInstrumentSetupRawObservation.Create(x.Measurement, x.GetMeasurementTarget(x.Measurement))));
#endif
                }

#if OTHER_DOMAIN_VERSION
                rawObservations.AddRange(observations.Select(HexagonLandXMLSurveyInstrumentSetupRawObservation.Create));
#endif

                currentHexagonInstrumentSetup.RawObservation = rawObservations.ToArray();

                var images = new List<HexagonLandXMLSurveyInstrumentSetupTPSImage>();

                // Add all images
#if OTHER_DOMAIN_VERSION
                images.AddRange(
                    QueryCache
                        .SetupToImage[tpsInstrumentSetup]
                        .Where(static tpsImage => tpsImage.Format != ImageFormat.Unknown)
                        .Select(GetOrCreateImage)
                        .WhereNotNull());
#endif

                // Add panoramas
                var panoramas = new List<HexagonLandXMLSurveyInstrumentSetupPanoramaImage>();
                foreach (var panorama in QueryCache.SetupToPanorama[tpsInstrumentSetup])
                {
                    if (panorama.Tiles is not null)
                    {
                        // Panorama tiles go into the same TPSImage list as the standalone images.
                        // The panorama element itself is added separately.
                        images.AddRange(panorama.Tiles.Select(GetOrCreateImage).WhereNotNull());
                    }

                    panoramas.AddIfNotNull(GetOrCreatePanorama(panorama));
                }

                // The image, panorama and scan arrays are set only when they have entries, so
                // empty collections produce no element.
                if (images.Count > 0)
                {
                    currentHexagonInstrumentSetup.TPSImage = images.ToArray();
                }

                if (panoramas.Count > 0)
                {
                    currentHexagonInstrumentSetup.PanoramaImage = panoramas.ToArray();
                }

                // add laser scanner model & tls measurement
                var scans = QueryCache.SetupToScan[tpsInstrumentSetup];
                if (scans.Any())
                {
                    currentHexagonInstrumentSetup.Scan = scans.Select(CreateScan).WhereNotNull().ToArray();
                }

                hexagonInstrSetups.Add(currentHexagonInstrumentSetup);
            }

            // The extension setups are attached only when the parent is a HexagonLandXMLSurvey and
            // at least one setup was built. Any existing value is replaced, not merged.
            if (survey is not null && hexagonInstrSetups.Any())
            {
                survey.InstrumentSetup = hexagonInstrSetups.ToArray();
            }

            return instrumentSetups;
        }

        #endregion
    }
}
