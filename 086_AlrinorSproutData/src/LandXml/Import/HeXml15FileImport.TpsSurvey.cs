using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Data.LandXml.Base;
using CodeKind = Alrinor.Sprout.Dom.Coding.CodeKind;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps.Applications;


namespace Alrinor.Sprout.Data.LandXml.Import
{
  // ReSharper disable InconsistentNaming
  internal sealed partial class HeXml15FileImport : LandXml12FileImport
  {
    /// <summary>
    /// Reads every survey in the job: corrections, calibrations, then setups with their
    /// observations, images, panoramas and scans. Afterwards it groups the measurements by setup
    /// and resolves traverse applications. Does nothing if the file holds no surveys.
    /// </summary>
    private void ProcessTPSSurvey()
    {
      var rawSurveys = rawHexagonLandXml?.Survey;
      var surveys = rawSurveys;
      if (surveys == null)
      {
        return;
      }

      // Corrections and calibrations are applied before any setup of this survey is read, so the
      // setups and images below see them.
      foreach (var currentSurvey in surveys)
      {
        var hexagonCorrections = currentSurvey.TPSCorrection;
        if (hexagonCorrections != null)
        {
          foreach (var hexagonCorrection in hexagonCorrections)
          {
            // A correction whose instrumentDetailsID matches no known instrument detail is skipped
            // silently.
            if (TPSInstrumentDetails.TryGetValue(hexagonCorrection.instrumentDetailsID, out var instrumentDetail))
            {
              instrumentDetail.TPSCorrection = GetAndProcessTPSCorrection(hexagonCorrection);
            }
          }
        }

        var hexagonCalibrations = currentSurvey.TPSCalibration;

        var hexagonCalibrationsRead = hexagonCalibrations;
        if (hexagonCalibrationsRead != null && hexagonCalibrationsRead.Any())
        {
          foreach (var hexagonCalibration1 in hexagonCalibrationsRead)
          {
            ProcessHexagonTpsCalibration(hexagonCalibration1);
          }
        }

        var hexagonSetups = currentSurvey.InstrumentSetup;

        var hexagonSetupsRead = hexagonSetups;
        if (hexagonSetupsRead != null)
        {
          foreach (var hexagonSetup in hexagonSetupsRead)
          {
            var tpsInstrumentSetup = GetAndProcessTPSInstrumentSetup(hexagonSetup);

            if (hexagonSetup.RawObservation != null)
            {
              var rawObservations = hexagonSetup.RawObservation;
              if (rawObservations != null)
              {
                foreach (var rawObservation in rawObservations)
                {
                  GetAndProcessTPSInstrumentMeasurement(rawObservation);
                }
              }
            }

            if (hexagonSetup.TPSImage != null)
            {
              foreach (var hexagonTpsImage in hexagonSetup.TPSImage)
              {
                var image = GetOrCreateImage(hexagonTpsImage);

                // An image is tied to a setup and calibrated only when both exist. A missing setup
                // leaves the image unlinked.
                if (image != null && tpsInstrumentSetup != null)
                {
                  image.InstrumentSetup = tpsInstrumentSetup;
                  if (hexagonCalibrations != null)
                  {
                    // This finds the instrument detail whose correction belongs to this setup, so
                    // that the calibration of that same instrument is used. If no detail matches,
                    // the key is the default and will usually match no calibration.
#if OTHER_DOMAIN_VERSION // TPSCorrection.TPSInstrumentSetup
                    var currentTpsInstrumentdetails = TPSInstrumentDetails
                      .Where(detail => detail.Value.TPSCorrection?.TPSInstrumentSetup == tpsInstrumentSetup)
                      .Select(detail => detail.Key)
                      .FirstOrDefault();
#endif
#if OTHER_DOMAIN_VERSION // currentTpsInstrumentdetails (guarded above)
                    var hexagonCalibration = hexagonCalibrations.FirstOrDefault(calibration => calibration.instrumentDetailsID == currentTpsInstrumentdetails);
#endif
                    // The camera is chosen by the image's camera type. If no calibration or camera
                    // info matches, the image keeps its current camera.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLSurveyInstrumentSetupTPSImage.CameraType
                    var calibrationCameraInfo = hexagonCalibration?.CameraInfo.FirstOrDefault(cameraInfo => cameraInfo.CameraType == hexagonTpsImage.CameraType);
#endif
#if OTHER_DOMAIN_VERSION // calibrationCameraInfo (guarded above)
                    if (calibrationCameraInfo != null)
                    {
                      image.Camera = CreateCamera(calibrationCameraInfo.Calibration);
                    }
#endif
                  }
                }
              }
            }

            if (hexagonSetup.PanoramaImage != null)
            {
              var panoramaImages = hexagonSetup.PanoramaImage;
              if (panoramaImages != null)
              {
                foreach (var currentPanoramaImage in panoramaImages)
                {
                  var panorama = GetOrCreatePanorama(currentPanoramaImage);
                  if (panorama.Image != null)
                  {
                    // Unlike images, the panorama's image is assigned even when the setup is null.
                    panorama.Image.InstrumentSetup = tpsInstrumentSetup;
                  }
                }
              }
            }

            if (hexagonSetup.Scan != null)
            {
              var scans = hexagonSetup.Scan;
              if (scans != null)
              {
                foreach (var scan in scans)
                {
#if OTHER_DOMAIN_VERSION // CreateScan (guarded above)
                  var currentScan = CreateScan(scan);
#endif
                  // A scan that cannot be created is dropped rather than added without a setup.
#if OTHER_DOMAIN_VERSION // currentScan (guarded above)
                  if (!(currentScan is null))
                  {
                    currentScan.Setup = tpsInstrumentSetup;
                    Scans.Add(currentScan);
                  }
#endif
                }
              }
            }
          }
        }
      }

      // Group imported measurements by instrument setup
#if OTHER_DOMAIN_VERSION // IMeasurement.Setup
      groupedMeasurements = Measurements.WhereNotNull()
        .GroupBy(measurement => measurement.Setup, new IdentityComparer<ISetup>())
        .ToDictionary(m => m.Key, m => m.ToList(), new IdentityComparer<ISetup>());
#endif

      // Grouping must come before the traverse applications, which are processed against
      // measurements already grouped by setup. Reference identity keeps equal-valued setups apart.
      var appResults = rawHexagonLandXml.ApplicationResults;
      var traverses = appResults?.ApplicationTraverse;
      if (traverses != null)
      {
        foreach (var traverse in traverses)
        {
          GetAndProcessTPSTraverseApplication(traverse);
        }
      }

      // Gaps are filled only after all traverses are read, so each application can see the others.
      foreach (var application in TPSTraverseApplications)
      {
        VerifyAndFillGaps(application);
      }
    }
  }
}
