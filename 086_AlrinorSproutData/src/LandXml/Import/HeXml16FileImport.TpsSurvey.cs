using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Class HeXml16FileImport.  Used to import HexagonLandXML Version 16 files.
    /// </summary>
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        #region Methods

        /// <summary>
        /// Processes the TPS survey.
        /// </summary>
        private void ProcessTPSSurvey()
        {
            // Import the survey.
            HexagonLandXMLSurvey[] hexagonSurvey = this.rawHexagonLandXml?.Survey;
            // Without a survey array nothing is grouped, and no traverse results are processed or
            // gap-filled either, because the method returns before those steps.
            if (hexagonSurvey == null)
            {
                return;
            }

            // Need to import the TPSCalibrations firstly in order to process the TPSInstrumentSetup, because the TPSInstrumentSetup uses the CalibrationID.
            foreach (var survey in hexagonSurvey)
            {
                var tpsCorrections = survey.TPSCorrection;

                if (tpsCorrections != null)
                {
                    foreach (var tpsCorrection in tpsCorrections)
                    {
                        TPSInstrumentDetail tpsInstrumentDetail;

                        // A correction is attached only to instrument details that are already
                        // known. A correction whose ID has no entry is dropped without notice.
                        if (TPSInstrumentDetails.TryGetValue(tpsCorrection.instrumentDetailsID, out tpsInstrumentDetail))
                        {
                            tpsInstrumentDetail.TPSCorrection = GetAndProcessTPSCorrection(tpsCorrection);
                        }
                    }
                }

                HexagonLandXMLSurveyTPSCalibration[] tpsCalibrations = survey.TPSCalibration;

                // Within each survey, calibrations are processed before that survey's instrument
                // setups, since setup processing resolves the calibration ID.
                if (tpsCalibrations != null && tpsCalibrations.Any())
                {
                    foreach (var tpsCalibration in tpsCalibrations)
                    {
                        ProcessHexagonTpsCalibration(tpsCalibration);
                    }
                }

                var hexagonInstrumentSetups = survey.InstrumentSetup;

                if (hexagonInstrumentSetups != null)
                {
                    foreach (var hexagonInstrumentSetup in hexagonInstrumentSetups)
                    {
                        // Find the TpsInstrumentSetup.
                        var tpsInstrumentSetup = GetAndProcessTPSInstrumentSetup(hexagonInstrumentSetup);

                        var hexagonInstrumentSetupRawObservations = hexagonInstrumentSetup.RawObservation;
                        if(hexagonInstrumentSetupRawObservations != null)
                        {
                            foreach (var hexagonInstrumentSetupRawObservation in hexagonInstrumentSetupRawObservations)
                            {
                                GetAndProcessTPSInstrumentMeasurement(hexagonInstrumentSetupRawObservation);
                            }
                        }

                        var hexagonInstrumentSetupTPSImages = hexagonInstrumentSetup.TPSImage;
                        if(hexagonInstrumentSetupTPSImages != null)
                        {
                            foreach(var hexagonTpsImage in hexagonInstrumentSetupTPSImages)
                            {
                                #region Find/Create the Hexagon Tps Image

                                // Find the Image.
                                var image = GetOrCreateImage(hexagonTpsImage);
                                #endregion

                                // The image is still found or created when the setup is missing,
                                // but it is then left without a setup and without a camera kind.
                                if (image == null || tpsInstrumentSetup == null)
                                {
                                    continue;
                                }

                                image.InstrumentSetup = tpsInstrumentSetup;

                                #region Add the exterior orientation.

                                if (tpsCalibrations != null)
                                {
                                    // This takes the key of the first instrument detail that
                                    // references the same instrument object as the setup. If no
                                    // detail matches, the key is null.
#if OTHER_DOMAIN_VERSION
                                    string currentTpsInstrumentdetails = TPSInstrumentDetails
                                        .Where(instrumentDetail => instrumentDetail.Value.Instrument == tpsInstrumentSetup.Instrument)
                                        .Select(instrumentDetail => instrumentDetail.Key)
                                        .FirstOrDefault();
#endif

                                    // Search the tpsCalibrationCamera.
#if OTHER_DOMAIN_VERSION
                                    HexagonLandXMLSurveyTPSCalibrationCameraInfo tpsCalibrationCamera =
                                        tpsCalibrations.FirstOrDefault(
                                            tpsCalibration =>
                                                tpsCalibration.instrumentDetailsID == currentTpsInstrumentdetails)
                                            ?.CameraInfo?.FirstOrDefault(
                                                cameraInfo =>
                                                    cameraInfo.alias?.ToUpper() ==
                                                    hexagonTpsImage.cameraID?.ToUpper());
#endif

                                    // When no calibration camera matches, the image keeps whatever
                                    // camera kind it already has.
#if OTHER_DOMAIN_VERSION
                                    if (tpsCalibrationCamera != null)
                                    {
                                        image.CameraKind =
                                            ToCameraKind(tpsCalibrationCamera.CameraType);
                                    }
#endif
                                }

                                #endregion
                            }
                        }

                        var hexagonInstrumentSetupPanoramaImages = hexagonInstrumentSetup.PanoramaImage;
                        if (hexagonInstrumentSetupPanoramaImages != null)
                        {
                            foreach (var hexagonInstrumentSetupPanoramaImage in hexagonInstrumentSetupPanoramaImages)
                            {
                                var panorama = GetOrCreatePanorama(hexagonInstrumentSetupPanoramaImage);

                                // A panorama image is linked to the setup even when the setup is
                                // null, in which case the image's setup is set to null.
                                if (panorama.Image != null)
                                {
                                    panorama.Image.InstrumentSetup = tpsInstrumentSetup;
                                }
                            }
                        }


                        var scans = hexagonInstrumentSetup.Scan;

                        if (scans != null)
                        {
                            foreach (var hexagonScan in scans)
                            {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                                Scan scan = CreateScan(hexagonScan);
#endif

                                // Only scans that were actually created are linked to the setup
                                // and collected.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                                if (scan != null)
                                {
                                    scan.Setup = tpsInstrumentSetup;

                                    Scans.Add(scan);
                                }
#endif
                            }
                        }
                    }
                }
            }

            // Measurements are grouped only after every survey's setups and observations have been
            // read, and before the traverses are processed, because traverse processing links
            // measurements through this lookup. The identity comparer keys each group by the setup
            // instance itself, so two distinct setups that compare equal still get separate
            // groups.
#if OTHER_DOMAIN_VERSION
            groupedMeasurements = Measurements
                .WhereNotNull()
                .GroupBy(measurement => measurement.InstrumentSetup, new IdentityComparer<ISetup>())
                .ToDictionary(group => group.Key, group => group.ToList(), new IdentityComparer<ISetup>());
#endif

            // Process the std_Traverse and link the Measurements.
            HexagonLandXMLApplicationResults hexagonLandXmlApplicationResults = this.rawHexagonLandXml.ApplicationResults;
            var hexagonApplicationTraverseObjects = hexagonLandXmlApplicationResults?.ApplicationTraverse;

            if (hexagonApplicationTraverseObjects != null)
            {
                foreach (var traverse in hexagonApplicationTraverseObjects)
                {
                    GetAndProcessTPSTraverseApplication(traverse);
                }
            }

            // Gap filling runs only after all traverse applications have been processed, so each
            // traverse is checked against the complete result set.
            foreach (TPSTraverseApplication traverse in TPSTraverseApplications)
            {
                VerifyAndFillGaps(traverse);
            }
        }
        #endregion
    }
}
