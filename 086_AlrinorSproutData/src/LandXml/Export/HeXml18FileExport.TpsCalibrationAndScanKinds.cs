using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        #region Methods

        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage CreatePanorama(IPanorama panorama)
        {
            // Camera refers to the panorama's own image by Uid when one exists; otherwise the
            // stored camera key is used.
            var panoramaResult = new HexagonLandXMLSurveyInstrumentSetupPanoramaImage
                                 {
                                     ID = GetUniqueId(),
#if OTHER_DOMAIN_VERSION
                                     Camera = panorama.Image != null ? panorama.Image.Uid : panorama.CameraKey
#endif
                                 };
            if (panorama.Tiles.Any())
            {
                // The array is sized to the full tile count, so a sequence slot stays null for any
                // tile that is not valid or has no cached image entry. Sequence numbers therefore
                // match the tile's position in the list, including gaps.
                panoramaResult.PanoramaSequences = new HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[panorama.Tiles.Count];
                for (int i = 0; i < panorama.Tiles.Count; i++)
                {
                    if (panorama.Tiles[i].IsValid)
                    {
                        // This only looks up an image already cached through GetOrCreateImage and
                        // never creates one, so tile images must be cached before this panorama is
                        // built.
                        var imageTile = GetImage(panorama.Tiles[i]);
                        if (imageTile != null)
                        {
                            panoramaResult.PanoramaSequences[i] = new HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences { SequenceNum = i.ToString(), ImageRef = imageTile.ID };
                        }
                    }
                }
            }
            return panoramaResult;
        }
        /// <summary>
        /// Returns null for a null or blank instrument key. Otherwise every camera, interior
        /// orientation and chip window cached so far goes into one calibration, so all of them must
        /// be gathered before this is called.
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibration CreateTpsCalibration(string instrumentDetailKey)
        {
            if (instrumentDetailKey.IsNullOrWhiteSpace())
            {
                return null;
            }
            var result = new HexagonLandXMLSurveyTPSCalibration
                         {
                             Name = instrumentDetailKey
                         };
            // Each array is left null rather than empty when its cache holds no entries.
            if (cameraCalibrations.Any())
            {
                result.CameraInfo = new HexagonLandXMLSurveyTPSCalibrationCameraInfo[cameraCalibrations.Count];
                for (int i = 0; i < cameraCalibrations.Count; i++)
                {
                    // Entries are copied in the dictionary's enumeration order, which matches the
                    // order the cache returns its values in.
                    result.CameraInfo[i] = cameraCalibrations.Values.ElementAt(i);
                }
            }
            if (interiorOrientations.Any())
            {
                result.InteriorOrientation = new HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[interiorOrientations.Count];
                for (int i = 0; i < interiorOrientations.Count; i++)
                {
                    result.InteriorOrientation[i] = interiorOrientations.Values.ElementAt(i);
                }
            }
            if (chipWindows.Any())
            {
                result.ChipWindow = new HexagonLandXMLSurveyTPSCalibrationChipWindow[chipWindows.Count];
                for (int i = 0; i < chipWindows.Count; i++)
                {
                    result.ChipWindow[i] = chipWindows.Values.ElementAt(i);
                }
            }
            return result;
        }
        /// <summary>
        /// Lookup only: returns null for a null key or one not yet cached, and never creates an
        /// entry.
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo GetCameraCalibration(ICameraCalibration cameraCalibration)
        {
            if (cameraCalibration != null)
            {
                if (cameraCalibrations.TryGetValue(cameraCalibration, out var result))
                {
                    return result;
                }
            }
            return null;
        }
        private HexagonLandXMLSurveyTPSCalibrationChipWindow GetChipWindow(IChipWindow chipWindow)
        {
            if (chipWindow != null)
            {
                if (chipWindows.TryGetValue(chipWindow, out var result))
                {
                    return result;
                }
            }
            return null;
        }
        private HexagonLandXMLSurveyInstrumentSetupTPSImage GetImage(IImage image)
        {
            if (image != null)
            {
                if (images.TryGetValue(image, out var result))
                {
                    return result;
                }
            }
            return null;
        }
        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation GetInteriorOrientation(IInteriorOrientation interiorOrientation)
        {
            if (interiorOrientation != null)
            {
                if (interiorOrientations.TryGetValue(interiorOrientation, out var result))
                {
                    return result;
                }
            }
            return null;
        }
        /// <summary>
        /// Repeated calls with the same calibration return the same record, so shared calibrations
        /// are written once.
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo GetOrCreateCamerCalibration(ICameraCalibration cameraCalibration)
        {
            var result = GetCameraCalibration(cameraCalibration);
            if (result == null)
            {
                result = CreateCameraCalibration(cameraCalibration);
                // Add throws if the key is already present. That cannot happen here because the
                // lookup just missed.
                cameraCalibrations.Add(cameraCalibration, result);
            }
            return result;
        }
        private HexagonLandXMLSurveyTPSCalibrationChipWindow GetOrCreateChipWindow(IChipWindow chipWindow)
        {
            var result = GetChipWindow(chipWindow);
            if (result == null)
            {
                result = CreateChipWindow(chipWindow);
                chipWindows.Add(chipWindow, result);
            }
            return result;
        }
        private HexagonLandXMLSurveyInstrumentSetupTPSImage GetOrCreateImage(IImage image)
        {
            var result = GetImage(image);
            if (result == null)
            {
#if OTHER_DOMAIN_VERSION
                result = CreateImage(image);
#endif
                // Unlike the other caches, TryAdd keeps an existing entry instead of throwing if
                // the key is already present.
                images.TryAdd(image, result);
            }
            return result;
        }
        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation GetOrCreateInteriorOrientation(IInteriorOrientation interiorOrientation)
        {
            var result = GetInteriorOrientation(interiorOrientation);
            if (result == null)
            {
                result = CreateInteriorOrientation(interiorOrientation);
                interiorOrientations.Add(interiorOrientation, result);
            }
            return result;
        }
        /// <summary>
        /// A panorama reached more than once returns the record built on the first call, keeping
        /// its generated ID stable.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage GetOrCreatePanorama(IPanorama panorama)
        {
            var result = GetPanorama(panorama);
            if (result == null)
            {
                // CreatePanorama resolves tiles through the image cache, so images need to be
                // cached before this point.
                result = CreatePanorama(panorama);
                panoramas.Add(panorama, result);
            }
            return result;
        }
        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage GetPanorama(IPanorama panorama)
        {
            if (panorama != null)
            {
                if (panoramas.TryGetValue(panorama, out var result))
                {
                    return result;
                }
            }
            return null;
        }
        private static Scan3DTransformationType CreateTranformationMatrix(Matrix4D transformationMatrix)
        {
            return new Scan3DTransformationType { scaleX = 1, scaleY = 1, scaleZ = 1 };
        }
        /// <summary>
        /// Any value other than Horizontal maps to Vertical.
        /// </summary>
        private static ScanDirectionType ToScanDirection(Dom.Scanning.ScanDirection scanDirection)
        {
            return scanDirection == Dom.Scanning.ScanDirection.Horizontal ? ScanDirectionType.Horizontal : ScanDirectionType.Vertical;
        }
        /// <summary>
        /// Any value other than StopNGo maps to Continuous.
        /// </summary>
        private static ScanModeType ToScanMode(Dom.Scanning.ScanMode scanMode)
        {
            return scanMode == Dom.Scanning.ScanMode.StopAndGo ? ScanModeType.StopNGo : ScanModeType.Continuous;
        }
        private static ScanRateType ToScanRate(Dom.Scanning.ScanRate scanRate)
        {
            switch (scanRate)
            {
                case Dom.Scanning.ScanRate.Full:
                    return ScanRateType.Full;
                case Dom.Scanning.ScanRate.Middle:
                    return ScanRateType.Middle;
                case Dom.Scanning.ScanRate.Low:
                    return ScanRateType.Low;
                case Dom.Scanning.ScanRate.Adaptive:
                    return ScanRateType.Adaptive;
                // Values not listed above map to Invalid instead of throwing.
                default:
                    return ScanRateType.Invalid;
            }
        }
        #endregion Methods
    }
}
