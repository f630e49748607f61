using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Data.LandXml.Import {
    internal sealed partial class HeXml18FileImport : LandXml12FileImport {
        private void ProcessSurvey() {
            // With no survey section the method returns here, so grouping, traverse and level-line
            // results are also skipped.
            var survey = rawHexagonLandXml?.Survey;
            if (survey == null) {
                return;
            }
            foreach (var hexagonSurvey in survey) {
                if (hexagonSurvey.TPSCorrection != null) {
                    var tpsCorrections = hexagonSurvey.TPSCorrection;
                    foreach (var correction in tpsCorrections) {
                        // Corrections only attach to instruments already in TPSInstrumentDetails;
                        // unknown IDs are ignored. A later correction with the same ID replaces an
                        // earlier one.
                        if (TPSInstrumentDetails.TryGetValue(correction.uniqueID, out var tpsInstrumentoperatingSystemVersion)) {
                            tpsInstrumentoperatingSystemVersion.TPSCorrection = GetAndProcessTPSCorrection(correction);
                        }
                    }
                }
                var tpsCalibrations = hexagonSurvey.TPSCalibration;
                if (tpsCalibrations != null && tpsCalibrations.Any()) {
                    foreach (var calibration in tpsCalibrations) {
                        ProcessHexagonTpsCalibration(calibration);
                    }
                }
                if (hexagonSurvey.InstrumentSetup != null) {
                    var instrumentSetups = hexagonSurvey.InstrumentSetup;
                    foreach (var hexagonTpsInstrumentSetup in instrumentSetups) {
                        // Create TPS setup + measurements
                        Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup tpsInstrumentSetup = GetAndProcessTPSInstrumentSetup(hexagonTpsInstrumentSetup);
                        if (hexagonTpsInstrumentSetup.RawObservation != null) {
                            var tpsRawobservations = hexagonTpsInstrumentSetup.RawObservation;
                            foreach (var tpsRawObservation in tpsRawobservations) {
                                // Measurements are not linked to the setup here. They are tied to
                                // it later through their Setup property in the grouping below.
                                GetAndProcessTPSInstrumentMeasurement(tpsRawObservation);
                            }
                        }
                        // Create TPS images
                        if (hexagonTpsInstrumentSetup.TPSImage != null) {
                            var tpsImages = hexagonTpsInstrumentSetup.TPSImage;
                            foreach (var hexagonTpsImage in tpsImages) {
                                var currentImage = GetOrCreateImage(hexagonTpsImage);
                                // Images are linked and calibrated only when a setup was created.
                                // An image with no setup stays unlinked.
                                if (currentImage != null && tpsInstrumentSetup != null) {
                                    currentImage.InstrumentSetup = tpsInstrumentSetup;
                                    // The calibration is keyed by the dictionary key, while the
                                    // setup holds the instrument's uniqueID. So the key whose
                                    // value matches the setup is found first, and that key selects
                                    // the calibration.
                                    if (tpsCalibrations != null) {
                                        // At first we get the correct id of the current tps Instrument of the setup
#if OTHER_DOMAIN_VERSION
                                        var currentTpsInstrumentdetails = TPSInstrumentDetails
                                                                          .Where((pair => pair.Value.uniqueID == tpsInstrumentSetup.InstrumentId))
                                                                          .Select(pair => pair.Key).FirstOrDefault();
#endif
                                        // Select the right /correct camera info
#if OTHER_DOMAIN_VERSION
                                        var filteredTpsCalibrationCamera = tpsCalibrations.FirstOrDefault(a => a.uniqueID == currentTpsInstrumentdetails);
#endif
                                        // The camera entry must also match the image's camera
                                        // type. If no calibration or camera matches, the image
                                        // keeps no camera matrix.
#if OTHER_DOMAIN_VERSION
                                        var cameraInfo = filteredTpsCalibrationCamera?.CameraInfo?.FirstOrDefault(c => c.cameraType == hexagonTpsImage.cameraType);
                                        if (cameraInfo != null) {
#if OTHER_DOMAIN_VERSION
                                            currentImage.SetCameraMatrixFromCorners(cameraInfo.Calibration.cameraMatrix.ToGeometryMatrix());
#endif
                                        }
#endif
                                    }
                                }
                            }
                        }
                        if (hexagonTpsInstrumentSetup.PanoramaImage != null) {
                            var panoramaImages = hexagonTpsInstrumentSetup.PanoramaImage;
                            foreach (var hexagonTpsPanoramImage in panoramaImages) {
                                var panorama = GetOrCreatePanorama(hexagonTpsPanoramImage);
#if OTHER_DOMAIN_VERSION
                                panorama.InstrumentSetup = tpsInstrumentSetup;
#endif
                            }
                        }
                        Scan scan = default;
                        if (hexagonTpsInstrumentSetup.Scan != null) {
                            var tpsScans = hexagonTpsInstrumentSetup.Scan;
                            foreach (var tpsScan in tpsScans) {
                                scan = CreateScan(tpsScan);
                                if (scan != null) {
                                    scan.Setup = tpsInstrumentSetup;
                                    Scans.Add(scan);
                                }
                            }
                        }
                    }
                }

                if (hexagonSurvey.LevelCorrection != null) {
                    var correction = hexagonSurvey.LevelCorrection;
                    foreach (var uniquecorrection in correction) {
                        // Unlike TPS corrections, the first level correction for an ID wins and
                        // later duplicates are ignored.
                        if (!LevelInstrumentDetails.TryGetValue(uniquecorrection.uniqueID, out var correctionDetail)) {
                            LevelInstrumentDetails.Add(uniquecorrection.uniqueID, CreateLevelInstrumentDetail(uniquecorrection));
                        }
                    }
                }
                if (hexagonSurvey.LevelSetups != null) {
                    // This runs once for each survey that has level setups, before that survey's
                    // lines are created.
                    CreateLevelSetoutResults();
                    var setups = hexagonSurvey.LevelSetups;
                    foreach (var fp in setups) {
                        CreateLevelLineApplication(fp);
                    }
                }
            }

            //add all measurements to setup
#if OTHER_DOMAIN_VERSION
            this.groupedMeasurements = Measurements.WhereNotNull().GroupBy(m => m.Setup, new IdentityComparer<ISetup>()).ToDictionary(g => g.Key, g => g.ToList(), new IdentityComparer<ISetup>());
#endif

            var rawHexagonLandXmlApplicationResults = rawHexagonLandXml?.ApplicationResults;
            var traverses = rawHexagonLandXmlApplicationResults?.ApplicationTraverse;

            // A missing results section gives an empty loop instead of a null dereference.
            foreach (var traverse in traverses ?? new HexagonLandXMLApplicationResultsApplicationTraverse[] { }) {
                GetAndProcessTPSTraverseApplication(traverse);
            }

            var applicationResults = rawHexagonLandXmlApplicationResults;
            // Only generic results with codeFormat "levelline" are level lines; other generic
            // results are skipped.
            var generics = applicationResults?.ApplicationGeneric?.Where((g) => g.codeFormat == "levelline");

            foreach (var generic in generics ?? new List<HexagonLandXMLApplicationResultsApplicationGeneric>()) {
                GetAndProcessLevelLineApplication(generic);
            }

            // Gap filling runs last, after all traverse applications have been processed from the
            // results.
            if (TPSTraverseApplications != null) {
                foreach (var traverseApplications in TPSTraverseApplications) {
                    VerifyAndFillGaps(traverseApplications);
                }
            }
        }
    }
}
