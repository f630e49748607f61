namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using Alrinor.Sprout.Data.LandXml.Properties;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using HexagonLandXMLApplicationResults = HeXml.V17.HexagonLandXMLApplicationResults;
    using HexagonLandXMLApplicationResultsApplicationTraverse = HeXml.V17.HexagonLandXMLApplicationResultsApplicationTraverse;
    using HexagonLandXMLPoint = HeXml.V17.HexagonLandXMLPoint;
    using HexagonLandXMLSurvey = HeXml.V17.HexagonLandXMLSurvey;
    using HexagonLandXMLSurveyInstrumentSetup = HeXml.V17.HexagonLandXMLSurveyInstrumentSetup;
    using HexagonLandXMLSurveyInstrumentSetupPanoramaImage = HeXml.V17.HexagonLandXMLSurveyInstrumentSetupPanoramaImage;
    using HexagonLandXMLSurveyInstrumentSetupRawObservation = HeXml.V17.HexagonLandXMLSurveyInstrumentSetupRawObservation;
    using HexagonLandXMLSurveyInstrumentSetupScan = HeXml.V17.HexagonLandXMLSurveyInstrumentSetupScan;
    using HexagonLandXMLSurveyInstrumentSetupTPSImage = HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSImage;

    /// <summary>
    /// Claims LandXML version 1.7.Hex file handling.
    /// </summary>
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Creates the a XML setup.
        /// </summary>
        /// <param name="setupId">The persisted setup id.</param>
        /// <param name="instrumentDetailsKey">The given instrument details key.</param>
        /// <param name="setup">The instrument setup.</param>
        /// <param name="tpsMeasurements">The instrument setup measurements.</param>
        /// <param name="targetSetups">The target setups to use.</param>
        /// <returns>
        /// The created instance or null if the input is not valid.
        /// </returns>
        private InstrumentSetup CreateInstrumentSetup(
            string setupId,
            string instrumentDetailsKey,
            ISetup setup,
            List<TPSMeasurement> tpsMeasurements,
            Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups)
        {
            // A setup that is not a TPSInstrumentSetup, or that has no id, instrument key or
            // measurement list, is logged and yields null. The caller then skips the observation
            // group and the Hexagon extension for that setup.
            if (string.IsNullOrEmpty(setupId) ||
                string.IsNullOrEmpty(instrumentDetailsKey) ||
                setup as TPSInstrumentSetup == null ||
                tpsMeasurements == null)
            {
                Logger.Warn(Resources.LXMLExportInstrumentSetupWarning, instrumentDetailsKey, setup, tpsMeasurements);
                return null;
            }

            // The cast cannot fail because the guard above rejects every other setup type.
            var tpsInstrumentSetup = (TPSInstrumentSetup)setup;

            var xmlInstrumentSetup = new InstrumentSetup
            {
                id = setupId,
                instrumentDetailsID = instrumentDetailsKey,
                stationName = tpsInstrumentSetup.PointId(),
                instrumentHeight = tpsInstrumentSetup.InstrumentHeight.ToDistanceInUnit(LinearUnit)
            };

            // NaN marks an unknown orientation. Leaving the Specified flag false keeps the
            // serializer from writing the orientationAzimuth attribute at all.
            if (!double.IsNaN(tpsInstrumentSetup.OrientationAzimuth))
            {
                xmlInstrumentSetup.orientationAzimuthSpecified = true;
                xmlInstrumentSetup.orientationAzimuth = tpsInstrumentSetup.OrientationAzimuth.ToRawAngleInUnit(AngularUnit);
            }

            var instrumentSetupPoint = CreatePointType(tpsInstrumentSetup.TechnicalPoint);

            // When the setup has no point id of its own, the station name falls back to the name
            // of its technical point, so the station is still named.
            if (string.IsNullOrEmpty(xmlInstrumentSetup.stationName))
            {
                xmlInstrumentSetup.stationName = instrumentSetupPoint.name;
            }

            // The setup point always comes first in Items, followed by the target setups in
            // dictionary order.
            var targetSetupObjects = new List<object> { instrumentSetupPoint };

            if (targetSetups != null)
            {
                targetSetupObjects.AddRange(targetSetups.Values);
            }

            xmlInstrumentSetup.Items = targetSetupObjects.ToArray();

            // This records which exported id belongs to which setup, so traverse results can refer
            // to it later. TryAdd keeps the first mapping if a setup is exported twice.
            TpsSetupIds.TryAdd(tpsInstrumentSetup.Id(), xmlInstrumentSetup.id);

            return xmlInstrumentSetup;
        }

        /// <summary>
        /// Creates one instrument set up for each tps instrument setup.
        /// </summary>
        /// <returns>
        /// Enumeration of instrument setups.
        /// </returns>
        private IEnumerable<object> CreateInstrumentSetups(
            string instrumentDetailsKey,
            IEnumerable<TPSInstrumentSetup> tpsInstrumentSetups,
            object parent)
        {
            // When the parent is not a HexagonLandXMLSurvey this only logs a warning, and the loop
            // still runs.
            var hexagonLandXMLSurvey = parent as HexagonLandXMLSurvey;

            if (hexagonLandXMLSurvey == null)
            {
                Logger.Warn(CultureInfo.InvariantCulture, Resources.LXMLExportInstrumentSetupHexagonParentSurveyWarning, parent);
            }

            var exportedSetups = new List<object>();

            var exportedHexInstrumentSetups = new List<HexagonLandXMLSurveyInstrumentSetup>();
            // Measurements flagged as TLB startup values are left out. The rest are sorted by
            // capture time, so observations appear in the order they were measured.
            foreach (TPSInstrumentSetup tpsSetup in tpsInstrumentSetups)
            {
                // get the measurements

#if OTHER_DOMAIN_VERSION // TPSMeasurement.IsTLBStartupValue stands in no part
                List<TPSMeasurement> measurements = QueryCache
                    .SetupToMeasurement[tpsSetup]
                    .OfType<TPSMeasurement>()
                    .Where(x => !x.IsTLBStartupValue)
                    .OrderBy(x => x.CaptureTime)
                    .ToList();
#endif
                    
                // The counter advances for every setup, even one later rejected. Ids therefore
                // stay unique within the export but may have gaps.
                string instrumentSetupId = "is" + SetupId++;
                // Target setups are built before the instrument setup because both the setup's
                // Items and the observation group need the same dictionary.
#if OTHER_DOMAIN_VERSION // needs measurements (guarded above)
                Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups = CreateTargetSetups(instrumentSetupId, measurements);
#endif
                
                // create the datum object
#if OTHER_DOMAIN_VERSION // needs measurements (guarded above)
                InstrumentSetup instrumentSetup = CreateInstrumentSetup(
                    instrumentSetupId,
                    instrumentDetailsKey,
                    tpsSetup,
                    measurements,
                    targetSetups);
#endif

#if OTHER_DOMAIN_VERSION // needs instrumentSetup, observationGroup (guarded above)
                if (instrumentSetup != null)
                {
                    exportedSetups.Add(instrumentSetup);
                    // The observation group reuses the instrument setup id so both elements point
                    // to the same station.
#if OTHER_DOMAIN_VERSION // needs measurements (guarded above)
                    ObservationGroup observationGroup = CreateObservationGroup(
                        instrumentSetup.id,
                        instrumentDetailsKey,
                        tpsSetup,
                        measurements,
                        targetSetups);
#endif

                    if (observationGroup != null)
                    {
                        exportedSetups.Add(observationGroup);
                    }

                    if (tpsSetup != null)
                    {
                        var hexInstrumentSetup = new HexagonLandXMLSurveyInstrumentSetup
                        {
                            uniqueID = instrumentSetup.id,
                        };

                        // Without a setup application, neither the setup method nor the setup
                        // result is written.
                        if (tpsSetup.SetupApplication != null)
                        {
                            hexInstrumentSetup.tpsSetupMethodSpecified = true;
                            hexInstrumentSetup.tpsSetupMethod = ToTpsSetupMethod(tpsSetup.SetupApplication.SetupMethod);
                            hexInstrumentSetup.TPSSetupResult = CreateHexagonTPSSetupResult(instrumentSetup.id, tpsSetup.SetupApplication);
                        }
                        else
                        {
                            hexInstrumentSetup.TPSSetupResult = null;
                        }

                        List<ITPSMeasurement> setupMeasurements = new List<ITPSMeasurement>();

                        // Only valid setup observations have their reference measurements
                        // collected here, for exclusion from the plain raw observations below.
                        if (tpsSetup.SetupApplication != null && tpsSetup.SetupApplication.SetupObservations.Any())
                        {
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.Valid stands in no part
                            setupMeasurements.AddRange(tpsSetup.SetupApplication.SetupObservations.Where(o => o.Valid).Select(o => o.ReferenceMeasurement()));
#endif
                        }

                        // Measurements already represented by a setup observation are removed.
                        // Otherwise the same measurement would appear twice among the raw
                        // observations.
#if OTHER_DOMAIN_VERSION // needs measurements (guarded above)
                        List<TPSMeasurement> rawObservationMeasurements = measurements
                            .Where(m => !setupMeasurements.Contains(m))
                            .ToList();
#endif
                        
                        var rawObservations = new List<HexagonLandXMLSurveyInstrumentSetupRawObservation>();

                        if (setupMeasurements.Any())
                        {
                            // Setup observations are written before the remaining measurements, so
                            // the setup-related observations lead the RawObservation array.
                            rawObservations.AddRange(tpsSetup.SetupApplication.SetupObservations.Select(x => SaveCreateTps1XObservation(x)));
                        }

                        rawObservations.AddRange(rawObservationMeasurements.Select(x => CreateTps1XObservation(x)));
                        hexInstrumentSetup.RawObservation = rawObservations.ToArray();

                        var images = new List<HexagonLandXMLSurveyInstrumentSetupTPSImage>();

                        // Panoramas are derived from ScanImage, so they are filtered out here and
                        // handled in the panorama loop below.
                        images.AddRange(
                            QueryCache.SetupToImage[tpsSetup]
                                .Where(o => o is ScanImage && !(o is Panorama))
                                .Select(GetOrCreateImage)
                                .WhereNotNull());

                        var panoramas = new List<HexagonLandXMLSurveyInstrumentSetupPanoramaImage>();

                        // The tiles of each panorama are written as ordinary TPS images as well as
                        // being referenced by the panorama element.
                        foreach (Panorama panorama in QueryCache.SetupToPanorama[tpsSetup])
                        {
                            if (panorama.Tiles != null)
                            {
                                images.AddRange(panorama.Tiles.Select(GetOrCreateImage).WhereNotNull());
                            }

                            panoramas.AddIfNotNull(GetOrCreatePanorama(panorama));
                        }

                        // Arrays stay null when empty, so no empty TPSImage, PanoramaImage or Scan
                        // elements are serialized.
                        if (images.Count > 0)
                        {
                            hexInstrumentSetup.TPSImage = images.ToArray();
                        }

                        if (panoramas.Count > 0)
                        {
                            hexInstrumentSetup.PanoramaImage = panoramas.ToArray();
                        }

                        // Get Scan
                        ISet<Scan> scans = QueryCache.SetupToScan[tpsSetup];
                        if (scans.Any())
                        {
                            // Scans that CreateScan turns into null are dropped instead of
                            // producing empty entries.
                            hexInstrumentSetup.Scan = scans.Select(CreateScan).WhereNotNull().ToArray();
                        }

                        exportedHexInstrumentSetups.Add(hexInstrumentSetup);
                    }
                }
#endif
            }

            // The survey's InstrumentSetup array is replaced, not appended to, and only when at
            // least one setup was exported.
            if (hexagonLandXMLSurvey != null && exportedHexInstrumentSetups.Any())
            {
                hexagonLandXMLSurvey.InstrumentSetup = exportedHexInstrumentSetups.ToArray();
            }

            // The returned list alternates each exported InstrumentSetup with its
            // ObservationGroup, when one exists.
            return exportedSetups;
        }

        /// <summary>
        /// Creates the traverse result.
        /// </summary>
        /// <param name="tpsTraverseApplication">The given tps traverse application.</param>
        /// <param name="applicationId">The given application id.</param>
        /// <param name="startAzimuth">The given start azimuth.</param>
        /// <param name="endAzimuth">The given end azimuth.</param>
        /// <param name="endStationId">The given end station id.</param>
        /// <param name="traverseSetup">The given traverse setup.</param>
        /// <param name="endAzimuthPointId">The given end azimuth point id.</param>
        /// <param name="startAzimuthPointId">The given start azimuth point id.</param>
        /// <param name="startStationId">The given start station id.</param>
        /// <param name="context">The given data context.</param>
        /// <returns>The created instance.</returns>
        private HexagonLandXMLApplicationResultsApplicationTraverse CreateMeasurementTraverseResult(
            TPSTraverseApplication tpsTraverseApplication,
            string applicationId,
            double startAzimuth,
            double endAzimuth,
            string endStationId,
            ITPSTraverseSetup traverseSetup,
            string endAzimuthPointId,
            string startAzimuthPointId,
            string startStationId,
            DataContext context)
        {
            // The session's application information is preferred. The current application's
            // information is used only when there is no context or session.
#if OTHER_DOMAIN_VERSION // Session.ApplicationInformation stands in no part
            var applicationInformation = context?.Session?.ApplicationInformation ?? GetCurrentApplicationInformation();
#endif
            var traverseApplication = new HexagonLandXMLApplicationResultsApplicationTraverse
            {
#if OTHER_DOMAIN_VERSION // needs applicationInformation (guarded above)
                SoftwareName = applicationInformation.ProductName,
#endif
#if OTHER_DOMAIN_VERSION // needs applicationInformation (guarded above)
                ApplicationVersionNumber = applicationInformation.ApplicationVersion,
#endif
                appID = applicationId,
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.ParentSession stands in no part
                SessionNumber = CleanSessionTitle(tpsTraverseApplication.ParentSession().Title),
#endif
                Time = tpsTraverseApplication.LastModified,
                name = tpsTraverseApplication.TraverseId,
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.ParentSession stands in no part
                IdentificationUser = tpsTraverseApplication.ParentSession().OperatorName,
#endif
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.ParentSession stands in no part
                Company = tpsTraverseApplication.ParentSession().CompanyName
#endif
            };

            string setupId;
            // setupID is set only if the traverse setup was already exported by
            // CreateInstrumentSetup. Instrument setups must therefore be created before traverse
            // results, or the attribute stays empty.
#if OTHER_DOMAIN_VERSION // ITPSTraverseSetup.Setup stands in no part
            if (TpsSetupIds.TryGetValue(traverseSetup.Setup.Id(), out setupId))
            {
                traverseApplication.setupID = setupId;
            }
#endif

            ITPSTraverseResult traverseResult = tpsTraverseApplication.TraverseResult;
            // The parameter is optional. Without it, TravAdjusted, the tolerances and the angle
            // balance keep their defaults.
            ITPSTraverseParameter traverseParameter = tpsTraverseApplication.TraverseParameter as ITPSTraverseParameter;

            if (traverseParameter != null)
            {
                // Both NoAdjustment and None count as not adjusted. Any other method marks the
                // traverse as adjusted.
                traverseApplication.TravAdjusted =
                    traverseParameter.AdjustmentMethod != TPSTraverseAdjustmentMethod.NoAdjustment &&
                    traverseParameter.AdjustmentMethod != TPSTraverseAdjustmentMethod.None;
            }

            // NaN means no distance is known. The Specified flag stays false, so TravDistance is
            // omitted.
            if (!double.IsNaN(tpsTraverseApplication.TotalDistance))
            {
                traverseApplication.TravDistanceSpecified = true;
                traverseApplication.TravDistance = tpsTraverseApplication.TotalDistance.ToDistanceInUnit(LinearUnit);
            }

            // The start and end azimuths are handled independently. Either one can be omitted by
            // passing NaN.
            if (!double.IsNaN(startAzimuth))
            {
                traverseApplication.TravStartAzimuthSpecified = true;
                traverseApplication.TravStartAzimuth = startAzimuth.ToRawAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(endAzimuth))
            {
                traverseApplication.TravEndAzimuthSpecified = true;
                traverseApplication.TravEndAzimuth = endAzimuth.ToRawAngleInUnit(AngularUnit);
            }

            if (traverseParameter != null)
            {
                // The manifold-loop tolerances are converted into the file's angular and linear
                // units.
#if OTHER_DOMAIN_VERSION // ITPSTraverseParameter.AngularToleranceInManifoldLoop stands in no part
                traverseApplication.TravToleranceAngle = traverseParameter.AngularToleranceInManifoldLoop.ToRawAngleInUnit(AngularUnit);
#endif
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationTraverse.TravToleranceDistance: a HeXML element of another schema generation
                traverseApplication.TravToleranceDistance = new Distance
                {
#if OTHER_DOMAIN_VERSION // Distance.val, ITPSTraverseParameter.DistanceToleranceInManifoldLoop stand in no part
                    val = traverseParameter.DistanceToleranceInManifoldLoop.ToDistanceInUnit(LinearUnit)
#endif
                };
#endif

                traverseApplication.TravAngleBalance = Alrinor.Sprout.Data.LandXml.Conversion.ToString(traverseParameter.AngleBalanceMethod);
            }

            // Empty point and station ids are not written, so the optional attributes are left out
            // instead of being empty.
            if (!string.IsNullOrEmpty(startAzimuthPointId))
            {
                traverseApplication.TravStartAzimuthPointId = startAzimuthPointId;
            }

            if (!string.IsNullOrEmpty(endAzimuthPointId))
            {
                traverseApplication.TravEndAzimuthPointId = endAzimuthPointId;
            }

            if (!string.IsNullOrEmpty(startStationId))
            {
                traverseApplication.TravStartStationId = startStationId;
            }

            if (!string.IsNullOrEmpty(endStationId))
            {
                traverseApplication.TravEndStationId = endStationId;
            }

            // Per-setup traverse results are appended only when the application has a result.
            // traverseParameter may still be null at this point.
            if (traverseResult != null)
            {
                AddTraverseResult(traverseResult, traverseParameter, traverseApplication);
            }

            return traverseApplication;
        }
    }
}
