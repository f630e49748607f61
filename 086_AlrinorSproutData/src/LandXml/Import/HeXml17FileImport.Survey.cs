using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// A LandXML importer for HeXML version 1.7 files.
    /// </summary>
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Imports every survey block in order, then groups all measurements by setup and finishes
        /// traverse results. Returns with nothing done when the raw document has no survey list.
        /// </summary>
        private void ProcessSurvey()
        {
            var surveys = this.rawHexagonLandXml?.Survey;

            if (surveys == null)
            {
                return;
            }

            foreach (var survey in surveys)
            {
                var tpsCorrections = survey.TPSCorrection;
                if (tpsCorrections != null)
                {
                    foreach (var tpsCorrection in tpsCorrections)
                    {
                        // A correction whose instrumentDetailsID matches no known instrument
                        // detail is skipped without notice.
                        if (this.TPSInstrumentDetails.TryGetValue(tpsCorrection.instrumentDetailsID, out var tpsInstrumentDetail))
                        {
                            tpsInstrumentDetail.TPSCorrection = this.GetAndProcessTPSCorrection(tpsCorrection);
                        }
                    }
                }

                var tpsCalibrations = survey.TPSCalibration;

                // Calibrations are processed before any setup, so they are in place when images in
                // the setups below look up their camera info.
                if (tpsCalibrations != null && tpsCalibrations.Any())
                {
                    foreach (var calibration in tpsCalibrations)
                    {
                        this.ProcessHexagonTpsCalibration(calibration);
                    }
                }

                var instrumentSetup = survey.InstrumentSetup;
                if (instrumentSetup != null)
                {
                    foreach (var item in instrumentSetup)
                    {
                        TPSInstrumentSetup tpsInstrumentSetup = null;
                        // The setup may be null. Images then keep no setup or calibration, while
                        // panoramas and scans are given the null setup.
                        tpsInstrumentSetup = this.GetAndProcessTPSInstrumentSetup(item);

                        var rawObservations = item.RawObservation;
                        if (rawObservations != null)
                        {
                            foreach (var observation in rawObservations)
                            {
                                this.GetAndProcessTPSInstrumentMeasurement(observation);
                            }
                        }

                        var hexagonTpsImages = item.TPSImage;
                        if (hexagonTpsImages != null)
                        {
                            foreach (var hexagonTpsImage in hexagonTpsImages)
                            {
                                Alrinor.Sprout.Dom.Imaging.Image image = this.GetOrCreateImage((TPSImage)hexagonTpsImage);
                                if (image != null)
                                {
                                    if (tpsInstrumentSetup != null)
                                    {
                                        image.InstrumentSetup = tpsInstrumentSetup;

                                        if (tpsCalibrations != null)
                                        {
                                            // Finds the detail key of the first instrument detail
                                            // that shares this setup's instrument, or the default
                                            // key when none does. Only calibrations from the same
                                            // survey block are searched.
#if OTHER_DOMAIN_VERSION // TPSInstrumentSetup.TPSInstrument stands in no part
                                            var currentTpsInstrumentdetails = this.TPSInstrumentDetails.Where(detail => detail.Value.TPSInstrument == tpsInstrumentSetup.TPSInstrument).Select(detail => detail.Key).FirstOrDefault();
#endif
#if OTHER_DOMAIN_VERSION // needs currentTpsInstrumentdetails (guarded above)
                                            var tpsCalibration = tpsCalibrations.FirstOrDefault(c => c.instrumentDetailsID == currentTpsInstrumentdetails);
#endif
                                            // The image keeps no calibration ID when no
                                            // calibration or camera info matches its reference.
#if OTHER_DOMAIN_VERSION // needs tpsCalibration (guarded above)
                                            var calibrationCameraInfo = tpsCalibration?.CameraInfo.FirstOrDefault(cameraInfo => cameraInfo.ID == hexagonTpsImage.TPSCalibrationIDReference);
#endif
#if OTHER_DOMAIN_VERSION // needs calibrationCameraInfo (guarded above)
                                            if (calibrationCameraInfo != null)
                                            {
#if OTHER_DOMAIN_VERSION // Image.CalibrationID stands in no part
                                                image.CalibrationID = calibrationCameraInfo.ID.ToString();
#endif
                                            }
#endif
                                        }
                                    }
                                }
                            }
                        }

                        var panoramaImages = item.PanoramaImage;
                        if (panoramaImages != null)
                        {
                            foreach (var panoramaImage in panoramaImages)
                            {
                                var panorama = this.GetOrCreatePanorama(panoramaImage);
                                if (panorama.Image != null)
                                {
                                    panorama.Image.InstrumentSetup = tpsInstrumentSetup;
                                }
                            }
                        }

                        var hexagonScan = item.Scan;
                        if (hexagonScan != null)
                        {
                            foreach (var scanItem in hexagonScan)
                            {
                                var scan = this.CreateScan(scanItem);
                                if (scan != null)
                                {
#if OTHER_DOMAIN_VERSION // Scan.TPSInstrumentSetup stands in no part
                                    scan.TPSInstrumentSetup = tpsInstrumentSetup;
#endif
                                    this.Scans.Add(scan);
                                }
                            }
                        }
                    }
                }

                var levelCorrections = survey.LevelCorrection;
                if (levelCorrections != null)
                {
                    foreach (var levelCorrection in levelCorrections)
                    {
                        // An existing level instrument detail is never overwritten. Only the first
                        // correction seen for an ID creates one, and later duplicates are ignored.
                        if (!this.LevelInstrumentDetails.TryGetValue(levelCorrection.instrumentDetailsID, out var levelInstrumentDetail))
                        {
                            this.LevelInstrumentDetails.Add(levelCorrection.instrumentDetailsID, this.CreateLevelInstrumentDetail(levelCorrection));
                        }
                    }
                }

                var levelSetups = survey.LevelSetups;

                if (levelSetups != null)
                {
                    // Runs once per survey block that has level setups, before that block's level
                    // lines are built.
                    this.CreateLevelSetoutResults();

                    foreach (HexagonLandXMLSurveyLevelSetups levelSetup in levelSetups)
                    {
                        this.CreateLevelLineApplication(levelSetup);
                    }
                }
            }

            // Grouping runs only after every survey block, so it covers measurements from all
            // setups. Null measurements are dropped. Setups are compared by reference identity, so
            // two equal-looking setup objects still form separate groups.
#if OTHER_DOMAIN_VERSION // IMeasurement.Setup stands in no part
            this.groupedMeasurements = this.Measurements
                .WhereNotNull()
                .GroupBy(measurement => measurement.Setup, new IdentityComparer<ISetup>())
                .ToDictionary(group => group.Key, group => group.ToList(), new IdentityComparer<ISetup>());
#endif

            // Traverses are rebuilt after the grouping because they may depend on the grouped
            // measurements.
            var traverses = this.rawHexagonLandXml.ApplicationResults?.ApplicationTraverse;

            if (traverses != null)
            {
                foreach (var item in traverses)
                {
                    this.GetAndProcessTPSTraverseApplication(item);
                }
            }

            // Every traverse application is checked here, including any that existed before this
            // import, not only those just read.
            foreach (var item in this.TPSTraverseApplications)
            {
                this.VerifyAndFillGaps(item);
            }
        }
    }
}
