/*
 * Builds the TPS calibration, image and panorama elements of the HeXML export, and maps scan enums
 * to schema enums. Each GetOrCreate method looks up a domain object in a dictionary field shared
 * across the partial class. It creates the export element only when the lookup misses and then
 * stores it, so repeated references to one domain object reuse one element. CreateTpsCalibration
 * copies whatever camera infos, chip windows and interior orientations are cached at the time it
 * runs, so those must be registered before it is called.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Helper class for exporting into the <see cref="HexagonLandXMLSurveyDocument"/>
    /// </summary>
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Returns null for a null, empty or whitespace key, so no calibration element is produced
        /// without an instrument detail key.
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibration CreateTpsCalibration(string instrumentDetailKey)
        {
            if (string.IsNullOrWhiteSpace(instrumentDetailKey))
                return null;

            HexagonLandXMLSurveyTPSCalibration tpsCalibration = new HexagonLandXMLSurveyTPSCalibration()
            {
                instDetailKey = instrumentDetailKey
            };

            // A section with no cached entries leaves its array property unset rather than
            // assigning an empty array.
            if (cameraCalibrations.Any())
            {
                tpsCalibration.CameraInfo = new HexagonLandXMLSurveyTPSCalibrationCameraInfo[cameraCalibrations.Count];
                // The array takes the dictionary's enumeration order, with ElementAt(index)
                // picking the value at each position.
                for (int index = 0; index < cameraCalibrations.Count; index++)
                    tpsCalibration.CameraInfo[index] = cameraCalibrations.Values.ElementAt(index);
            }

            if (chipWindows.Any())
            {
                tpsCalibration.ChipWindow = new HexagonLandXMLSurveyTPSCalibrationChipWindow[chipWindows.Count];
                for (int index = 0; index < chipWindows.Count; index++)
                    tpsCalibration.ChipWindow[index] = chipWindows.Values.ElementAt(index);
            }

            if (interiorOrientations.Any())
            {
                tpsCalibration.InteriorOrientation = new HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[interiorOrientations.Count];
                for (int index = 0; index < interiorOrientations.Count; index++)
                    tpsCalibration.InteriorOrientation[index] = interiorOrientations.Values.ElementAt(index);
            }
            return tpsCalibration;
        }

        /// <summary>
        /// Returns the cached element, or null when the argument is null or was never registered.
        /// That null result is what makes GetOrCreateCamerCalibration build a new element. Whether
        /// two domain objects share one element depends on the dictionary's key comparison.
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo GetCameraCalibration(ICameraCalibration cameraCalibration)
        {
            HexagonLandXMLSurveyTPSCalibrationCameraInfo   alrinorCameraCalibrationInfo;
                                                      
            if (cameraCalibration == null)
                return null;

            if(cameraCalibrations.TryGetValue(cameraCalibration, out alrinorCameraCalibrationInfo))
                return alrinorCameraCalibrationInfo;

            return null;
        }

        private HexagonLandXMLSurveyTPSCalibrationChipWindow GetChipWindow(IChipWindow chipWindow)
        {
            HexagonLandXMLSurveyTPSCalibrationChipWindow alrinorChipWindow;

            if (chipWindow == null)
                return null;

            if (chipWindows.TryGetValue(chipWindow, out alrinorChipWindow))
                return alrinorChipWindow;

            return null;
        }

        /// <summary>
        /// Returns null for null or unregistered images. GetOrCreateImage depends on that null to
        /// decide when to build one.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSImage GetImage(IImage image)
        {
            HexagonLandXMLSurveyInstrumentSetupTPSImage hexagonImage;

            if (image == null)
                return null;

            if (images.TryGetValue(image, out hexagonImage))
                return hexagonImage;

            return null;
        }

        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation GetInteriorOrientation(IInteriorOrientation interiorOrientation)
        {
            HexagonLandXMLSurveyTPSCalibrationInteriorOrientation alrinorCalibration;

            if (interiorOrientation == null)
                return null;

            if (interiorOrientations.TryGetValue(interiorOrientation, out alrinorCalibration))
                return alrinorCalibration;

            return null;
        }

        /// <summary>
        /// Callers should pass a non-null calibration: a null always misses the lookup and would
        /// then be used as the dictionary key.
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo GetOrCreateCamerCalibration(ICameraCalibration cameraCalibration)
        {
            HexagonLandXMLSurveyTPSCalibrationCameraInfo alrinorCameraCalibrationInfo = GetCameraCalibration(cameraCalibration);

            if (alrinorCameraCalibrationInfo == null)
            {
                // Add cannot collide here, because this branch runs only after the lookup has just
                // missed for the same key.
                alrinorCameraCalibrationInfo = CreateCameraCalibration(cameraCalibration);
                cameraCalibrations.Add(cameraCalibration, alrinorCameraCalibrationInfo);
            }

            return alrinorCameraCalibrationInfo;
        }

        private HexagonLandXMLSurveyTPSCalibrationChipWindow GetOrCreateChipWindow(IChipWindow chipWindow)
        {
            HexagonLandXMLSurveyTPSCalibrationChipWindow alrinorChipWindow = GetChipWindow(chipWindow);

            if (alrinorChipWindow == null)
            {
                alrinorChipWindow = CreateChipWindow(chipWindow);
                chipWindows.Add(chipWindow, alrinorChipWindow);
            }

            return alrinorChipWindow;
        }

        /// <summary>
        /// Follows the same lookup-then-create pattern as the calibration helpers, but registers
        /// the element with TryAdd instead of Add.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSImage GetOrCreateImage(IImage image)
        {
            HexagonLandXMLSurveyInstrumentSetupTPSImage hexagonImage = GetImage(image);

            if (hexagonImage == null)
            {
                hexagonImage = CreateImage(image);
                // TryAdd does not throw if the key is already present. Either way, the element
                // created just above is the one returned.
                images.TryAdd(image, hexagonImage);
            }

            return hexagonImage;
        }

        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation GetOrCreateInteriorOrientation(IInteriorOrientation interiorOrientation)
        {
            HexagonLandXMLSurveyTPSCalibrationInteriorOrientation alrinorInteriorOrientation = GetInteriorOrientation(interiorOrientation);

            if (alrinorInteriorOrientation == null)
            {
                alrinorInteriorOrientation = CreateInteriorOrientation(interiorOrientation);
                interiorOrientations.Add(interiorOrientation, alrinorInteriorOrientation);
            }

            return alrinorInteriorOrientation;
        }

        /// <summary>
        /// Follows the same cache pattern for panoramas, with GetPanorama below as the lookup.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage GetOrCreatePanorama(IPanorama panorama)
        {
            HexagonLandXMLSurveyInstrumentSetupPanoramaImage hexagonPanorama = GetPanorama(panorama);

            if (hexagonPanorama == null)
            {
                hexagonPanorama = CreatePanorama(panorama);
                panoramas.Add(panorama, hexagonPanorama);
            }

            return hexagonPanorama;
        }

        /// <summary>
        /// Returns null for a null or unregistered panorama, which triggers creation in
        /// GetOrCreatePanorama.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage GetPanorama(IPanorama panorama)
        {
            HexagonLandXMLSurveyInstrumentSetupPanoramaImage hexagonPanorama;

            if (panorama == null)
                return null;

            if (panoramas.TryGetValue(panorama, out hexagonPanorama))
                return hexagonPanorama;

            return null;
        }

        /// <summary>
        /// The result is built from fixed values only: a, e and j are set to 1.0, and every other
        /// member keeps its default.
        /// </summary>
        private static Scan3DTransformationType CreateTranformationMatrix(Matrix4D transformationMatrix)
        {
            return new Scan3DTransformationType() { a = 1.0, e = 1.0, j = 1.0 };
        }

        /// <summary>
        /// Only Horizontal maps to Horizontal. Every other value, including any unnamed enum value,
        /// becomes Vertical.
        /// </summary>
        private static ScanDirectionType ToScanDirection(ScanDirection scanDirection)
        {
            if (scanDirection == ScanDirection.Horizontal)
                return ScanDirectionType.Horizontal;

            return ScanDirectionType.Vertical;
        }

        /// <summary>
        /// Only StopAndGo maps to StopNGo. Any other mode is written as Continuous.
        /// </summary>
        private static ScanModeType ToScanMode(ScanMode scanMode)
        {
            if (scanMode == ScanMode.StopAndGo)
                return ScanModeType.StopNGo;

            return ScanModeType.Continuous;
        }

        /// <summary>
        /// The rate names are translated rather than copied. For example, Fast becomes Full,
        /// Standard becomes Middle and Slow becomes Low.
        /// </summary>
        private static ScanRateType ToScanRate(ScanRate scanRate)
        {
            switch (scanRate)
            {
                case ScanRate.Fast:
                    return ScanRateType.Full;
                case ScanRate.Standard:
                    return ScanRateType.Middle;
                case ScanRate.Slow:
                    return ScanRateType.Low;
                case ScanRate.Adaptive:
                    return ScanRateType.Adaptive;
                case ScanRate.Undefined:
                    return ScanRateType.Invalid;
            }
            // Values outside the listed cases fall through to Invalid, the same result as
            // Undefined.
            return ScanRateType.Invalid;
        }
    }
}
