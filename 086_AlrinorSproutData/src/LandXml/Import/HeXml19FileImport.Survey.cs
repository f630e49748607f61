using System;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Imports every survey element into the model, then groups measurements per setup and
        /// imports application results. Traverse and levelling results are processed only after all
        /// setups and measurements exist, since they refer to them.
        /// </summary>
        private void ProcessSurvey()
        {
            HexagonLandXMLSurvey[] surveyArray;
            {
                var landXML = rawHexagonLandXml;

                surveyArray = landXML != null
                    ? landXML.Survey
                    : null;
            }

            if (surveyArray == null)
            {
                return;
            }

            foreach (var survey in surveyArray)
            {
                var tpsCorrections = survey.TPSCorrection;
                if (tpsCorrections != null)
                {
                    for (var i = 0; i < tpsCorrections.Length; i++)
                    {
                        var tpsCorrection = tpsCorrections[i];

                        TPSInstrumentDetail tpsInstrumentDetail;
                        // A correction is applied only when its serial number matches an
                        // instrument already known; corrections for unknown instruments are
                        // ignored rather than creating a new detail.
                        if (TPSInstrumentDetails.TryGetValue(tpsCorrection.instrumentDetailsID, out tpsInstrumentDetail))
                        {
                            tpsInstrumentDetail.TPSCorrection = GetAndProcessTPSCorrection(tpsCorrection);
                        }
                    }
                }

                var hexagonTPSCalibrationArray = survey.TPSCalibration;
                if (hexagonTPSCalibrationArray != null)
                {
                    HexagonLandXMLSurveyTPSCalibration[] hexagonSurveyTPSCalibrationArray = hexagonTPSCalibrationArray;

                    foreach (HexagonLandXMLSurveyTPSCalibration hexagonSurveyTPSCalibration in hexagonSurveyTPSCalibrationArray)
                    {
                        ProcessHexagonTpsCalibration(hexagonSurveyTPSCalibration);
                    }
                }

                HexagonLandXMLSurveyInstrumentSetup[] setups = survey.InstrumentSetup;
                if (setups != null)
                {
                     foreach (var instrumentSetup in setups)
                    {
                        var tpsInstrumentSetup = GetAndProcessTPSInstrumentSetup(instrumentSetup);

                        HexagonLandXMLSurveyInstrumentSetupRawObservation[] rawObservationsEquivalentToMeasurements;
                        if (null != (rawObservationsEquivalentToMeasurements = instrumentSetup.RawObservation))
                        {
                            foreach (HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation in rawObservationsEquivalentToMeasurements)
                            {
                                GetAndProcessTPSInstrumentMeasurement(hexagonRawObservation);
                            }
                        }

                        HexagonLandXMLSurveyInstrumentSetupTPSImage[] associatedImages;
                        if (null != (associatedImages = instrumentSetup.TPSImage) && associatedImages.Length > 0)
                        {
                            for (var i = 0; i < associatedImages.Length; i++)
                            {
                                var hexagonTpsImage = associatedImages[i];
                                var image = GetOrCreateImage((Data.LandXml.HeXml.V19.TPSImage)hexagonTpsImage);
                                // Images without a processed setup are still created, but get no
                                // setup metadata or camera kind.
                                if (image == null || tpsInstrumentSetup == null)
                                {
                                    continue;
                                }

#if OTHER_DOMAIN_VERSION // Image.AddToMetadata
                                image.AddToMetadata(tpsInstrumentSetup);
#endif

                                // The metadata link is kept even when the survey has no
                                // calibrations; only the camera kind depends on them.
                                if (hexagonTPSCalibrationArray == null)
                                {
                                    continue;
                                }

                                // Finds the serial number of the instrument whose setups include
                                // this one. If none matches, the key is null and no calibration is
                                // matched by serial number.
#if OTHER_DOMAIN_VERSION // TPSInstrumentDetail.InstrumentSetups
                                var currentTpsInstrumentdetails = TPSInstrumentDetails
                                    .Where(pair => pair.Value.InstrumentSetups.Contains(tpsInstrumentSetup))
                                    .Select(pair => pair.Key)
                                    .FirstOrDefault();
#endif

#if OTHER_DOMAIN_VERSION // currentTpsInstrumentdetails guarded above
                                var calibration = hexagonTPSCalibrationArray
                                    .FirstOrDefault(tpsCalibration => tpsCalibration.instrumentDetailsID == currentTpsInstrumentdetails);
#endif

                                // When there is no matching calibration or camera entry, the image
                                // keeps whatever camera kind it already had.
#if OTHER_DOMAIN_VERSION // calibration guarded above
                                var cameraInfo = calibration != null
                                    ? calibration.CameraInfo.FirstOrDefault(info => info.CameraType == hexagonTpsImage.CameraType)
                                    : null;
#endif

#if OTHER_DOMAIN_VERSION // cameraInfo guarded above
                                if (cameraInfo != null)
                                {
                                    image.CameraKind = ToCameraKind(cameraInfo.CameraType);
                                }
#endif
                            }
                        }

                        HexagonLandXMLSurveyInstrumentSetupPanoramaImage[] associatedPanorams;
                        if (null != (associatedPanorams = instrumentSetup.PanoramaImage) && associatedPanorams.Length > 0)
                        {
                            for (var i = 0; i < associatedPanorams.Length; i++)
                            {
                                var hexagonTPSPanoramaImage = associatedPanorams[i];
                                var panorama = GetOrCreatePanorama(hexagonTPSPanoramaImage);
                                // Unlike images, the panorama itself is expected to be non-null
                                // here; only its image may be missing. The setup may be null when
                                // passed to AddToMetadata.
                                if (panorama.Image != null)
                                {
#if OTHER_DOMAIN_VERSION // IImage.AddToMetadata
                                    panorama.Image.AddToMetadata(tpsInstrumentSetup);
#endif
                                }
                            }
                        }

                        HexagonLandXMLSurveyInstrumentSetupScan[] instrumentSetupScans;
                        if (null != (instrumentSetupScans = instrumentSetup.Scan))
                        {
                            for (var i = 0; i < instrumentSetupScans.Length; i++)
                            {
                                var instrumentSetupScan = instrumentSetupScans[i];
#if OTHER_DOMAIN_VERSION // CreateScan guarded
                                var scan = CreateScan(instrumentSetupScan);
#endif
                                // Scans that cannot be created are skipped; only created scans are
                                // linked to the setup and added to Scans.
#if OTHER_DOMAIN_VERSION // scan guarded above
                                if (scan != null)
                                {
#if OTHER_DOMAIN_VERSION // Scan.AddToMetadata
                                    scan.AddToMetadata(tpsInstrumentSetup);
#endif

                                    Scans.Add(scan);
                                }
#endif
                            }
                        }
                    }
                }

                var levelCorrections = survey.LevelCorrection;
                if (levelCorrections != null)
                {
                    for (var i = 0; i < levelCorrections.Length; i++)
                    {
                        var landXmllevelCorrection = levelCorrections[i];

                        LevelInstrumentDetail instrumentDetail;
                        // Only the first correction for a serial number creates a level instrument
                        // detail; later ones with the same serial number are ignored, which also
                        // keeps Add from throwing on a duplicate key.
                        if (!LevelInstrumentDetails.TryGetValue(landXmllevelCorrection.instrumentDetailsID, out instrumentDetail))
                        {
                            LevelInstrumentDetails.Add(landXmllevelCorrection.instrumentDetailsID, CreateLevelInstrumentDetail(landXmllevelCorrection));
                        }
                    }
                }

                if (survey.LevelSetups != null)
                {
                    // Setout results are created once per survey that has level setups, before any
                    // of its level lines.
                    CreateLevelSetoutResults();

                    var levelSetups = survey.LevelSetups;
                    for (var i = 0; i < levelSetups.Length; i++)
                    {
                        var levelSetup = levelSetups[i];
                        CreateLevelLineApplication(levelSetup);
                    }
                }
            }

            // Grouping happens once, after all surveys are read, so measurements from every survey
            // are included. Null measurements are dropped, and setups are compared by reference
            // rather than by equality, so two distinct setups with equal values stay in separate
            // groups.
#if OTHER_DOMAIN_VERSION // IMeasurement.Setup
            groupedMeasurements = Measurements
                .WhereNotNull()
                .GroupBy(measurement => measurement.Setup, new IdentityComparer<ISetup>())
                .ToDictionary(group => group.Key, group => group.ToList(), new IdentityComparer<ISetup>());
#endif

            // Unlike the survey array, this dereference has no null check on rawHexagonLandXml; it
            // is reached only when a survey array was found, which already required a non-null
            // document.
            var applicationResults = rawHexagonLandXml.ApplicationResults;
            if (applicationResults != null)
            {
                var traverseApplications = applicationResults.ApplicationTraverse;
                if (traverseApplications != null)
                {
                    for (var i = 0; i < traverseApplications.Length; i++)
                    {
                        var hexagonApplicationResultsApplicationTraverse = traverseApplications[i];

                        GetAndProcessTPSTraverseApplication(hexagonApplicationResultsApplicationTraverse);
                    }
                }

                if (applicationResults.Application != null)
                {
                    // Only levelling line work entries are processed from the generic
                    // applications; other application types are ignored here.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationLevellingLineWork missing
                    foreach (var hexagonApplicationResultsApplicationGeneric in applicationResults.Application.Where(generic => generic is HexagonLandXMLApplicationResultsApplicationLevellingLineWork))
                    {
                        GetAndProcessLevelLineApplication(hexagonApplicationResultsApplicationGeneric);
                    }
#endif
                }
            }

            // Gap filling runs last, over every traverse application including those just created
            // from the application results.
            foreach (var tpsTraverseApplication in TPSTraverseApplications)
            {
                VerifyAndFillGaps(tpsTraverseApplication);
            }
        }
    }
}
