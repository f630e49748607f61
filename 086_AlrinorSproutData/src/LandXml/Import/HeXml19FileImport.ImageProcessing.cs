using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        #region Methods

        /// <summary>
        /// Returns null when the record has no uniqueID, so chip windows without an identifier are
        /// never cached or shared.
        /// </summary>
        private ChipWindow GetOrCreateChipWindow(HexagonLandXMLSurveyTPSCalibrationChipWindow hexagonChipWindow)
        {
            if (string.IsNullOrEmpty(hexagonChipWindow.uniqueID))
                return null;
            // A chip window already registered under this identifier is reused, so repeated
            // records yield one shared object.
            ChipWindow chipWindow = this.GetChipWindow(hexagonChipWindow.uniqueID);
            if (chipWindow == null)
            {
                chipWindow = CreateChipWindow(hexagonChipWindow);
                this.ChipWindows.AddChecked(hexagonChipWindow.uniqueID, chipWindow);
            }
            return chipWindow;
        }

        /// <summary>
        /// Looks up by uniqueID first, then by the referenced file name; only when both miss is a
        /// new image created and registered.
        /// </summary>
        private Image GetOrCreateImage(TPSImage hexagonTpsImage)
        {
            if (!string.IsNullOrEmpty(hexagonTpsImage.uniqueID))
            {
                Image image = this.GetImage(hexagonTpsImage.uniqueID);
                if (image == null)
                {
                    DocFileRef fileReference = hexagonTpsImage.DocFileRef;
                    if (fileReference != null)
                    {
                        string str = fileReference.name;
                        if (!string.IsNullOrEmpty(str))
                            image = this.GetImage(fileReference.name);
                    }

                    if (image != null)
                    {
                        // The image found by file name is not added again under the uniqueID, so a
                        // later lookup by this uniqueID repeats the file-name search.
                        this.ProcessImage(hexagonTpsImage, ref image);
                        return image;
                    }

                    image = this.CreateImage(hexagonTpsImage);
                    this.Images.AddChecked(hexagonTpsImage.uniqueID, image);
                }

                return image;
            }

            return null;
        }

        private Image GetOrCreateImage(DocFileRef hexagonImageReference)
        {
            if (!string.IsNullOrEmpty(hexagonImageReference.name))
            {
                // Matching is on the file name alone, ignoring directories and letter case, so
                // "a\B.jpg" and "b.JPG" resolve to the same image.
                Image image = this.GetReferencedImage(Path.GetFileName(hexagonImageReference.name));
                if (image == null)
                {
                    image = this.CreateImage(hexagonImageReference);
                    // The key is the full name as written, while the lookup above compares against
                    // Image.Name, so the two need not agree.
                    this.Images.AddChecked(hexagonImageReference.name, image);
                }

                return image;
            }

            return null;
        }

        private InteriorOrientation GetOrCreateInteriorOrientation(
            HexagonLandXMLSurveyTPSCalibrationInteriorOrientation hexagonInteriorOrientation)
        {
            if (!string.IsNullOrEmpty(hexagonInteriorOrientation.uniqueID))
            {
                InteriorOrientation interiorOrientation = this.GetInteriorOrientation(hexagonInteriorOrientation.uniqueID);
                if (interiorOrientation == null)
                {
                    interiorOrientation = this.CreateInteriorOrientation(hexagonInteriorOrientation);
                    this.InteriorOrientations.AddChecked(hexagonInteriorOrientation.uniqueID, interiorOrientation);
                }

                return interiorOrientation;
            }

            return null;
        }

        private Panorama GetOrCreatePanorama(HexagonLandXMLSurveyInstrumentSetupPanoramaImage hexagonPanorama)
        {
            if (string.IsNullOrEmpty(hexagonPanorama.uniqueID))
                return null;
            Panorama panorama = this.GetPanorama(hexagonPanorama.uniqueID);
            if (panorama == null)
            {
                panorama = this.CreatePanorama(hexagonPanorama);
                this.Panoramas.AddChecked(hexagonPanorama.uniqueID, panorama);
            }

            return panorama;
        }

        private Panorama GetPanorama(string hexagonPanoramaId)
        {
            Panorama panorama;
            if (!string.IsNullOrEmpty(hexagonPanoramaId) && this.Panoramas.TryGetValue(hexagonPanoramaId, out panorama))
                return panorama;
            return null;
        }

        private Image GetReferencedImage(string imageName)
        {
            if (string.IsNullOrEmpty(imageName))
                return null;
            // Linear scan over all registered images; the first case-insensitive name match wins
            // when several share a name.
            return this.Images.Values.FirstOrDefault<Image>(i => string.Equals(imageName, i.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Camera calibrations and interior orientations are built before chip windows; images
        /// later resolve all three by identifier, so this must run before images are processed.
        /// </summary>
        private void ProcessHexagonTpsCalibration(HexagonLandXMLSurveyTPSCalibration hexagonTpsCalibration)
        {
            if (hexagonTpsCalibration.CameraInfo != null)
            {
                foreach (HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraInfo in hexagonTpsCalibration.CameraInfo)
                    this.GetOrCreateCamerCalibration(hexagonCameraInfo);
            }

            if (hexagonTpsCalibration.InteriorOrientation != null)
            {
                foreach (HexagonLandXMLSurveyTPSCalibrationInteriorOrientation hexagonInteriorOrientation in hexagonTpsCalibration.InteriorOrientation)
                    this.GetOrCreateInteriorOrientation(hexagonInteriorOrientation);
            }

            if (hexagonTpsCalibration.ChipWindow == null)
                return;
            foreach (HexagonLandXMLSurveyTPSCalibrationChipWindow hexagonChipWindow in hexagonTpsCalibration.ChipWindow)
                this.GetOrCreateChipWindow(hexagonChipWindow);
        }

        private void ProcessImage(TPSImage hexagonTpsImage, ref Image image)
        {
            if (!string.IsNullOrEmpty(hexagonTpsImage.InteriorOrient))
            {
                // An unknown identifier sets InteriorOrientation to null rather than leaving the
                // previous value.
                image.InteriorOrientation = this.GetInteriorOrientation(hexagonTpsImage.InteriorOrient);
                if (image.InteriorOrientation != null && !string.IsNullOrEmpty(hexagonTpsImage.CameraCalib))
                {
                    // The calibration is set on the shared interior orientation, so every image
                    // using it sees the last assignment.
                    image.InteriorOrientation.CameraCalibration = this.GetCameraCalibration(hexagonTpsImage.CameraCalib);
                    TPSImageExteriorOrientation orientation = hexagonTpsImage.ExteriorOrient;
                    if (image.InteriorOrientation.CameraCalibration != null
                        && orientation != null
                        && image.InteriorOrientation.CameraCalibration.ExteriorOrientation == null)
                    {
                        image.InteriorOrientation.CameraCalibration.ExteriorOrientation
                            = this.CreateExteriorOrientation(orientation);
                    }
                }
            }

#if OTHER_DOMAIN_VERSION // Image.FiducialWindow
            if (!string.IsNullOrEmpty(hexagonTpsImage.FiducialWindow))
                image.FiducialWindow = this.GetChipWindow(hexagonTpsImage.FiducialWindow);
#endif
            // Both inclination values must be present; a single NaN component leaves Inclination
            // unset.
            if (!double.IsNaN(hexagonTpsImage.InclinationCross) && !hexagonTpsImage.InclinationIndexError.IsNaN())
            {
                image.Inclination
                    = new Inclination
                          {
                              Cross = hexagonTpsImage.InclinationCross.ToRawAngle(this.AngularUnit),
                              Length = hexagonTpsImage.InclinationIndexError.ToRawAngle(this.AngularUnit)
                          };
            }

            int result1;
            // Non-numeric or empty sizes leave the current Height or Width unchanged.
            if (!string.IsNullOrEmpty(hexagonTpsImage.Height) && int.TryParse(hexagonTpsImage.Height, out result1))
                image.Height = result1;
            int result2;
            if (!string.IsNullOrEmpty(hexagonTpsImage.Width) && int.TryParse(hexagonTpsImage.Width, out result2))
                image.Width = result2;
#if OTHER_DOMAIN_VERSION // Image.HorizontalCircleIndexError
            if (hexagonTpsImage.HorizontalCircleIndexErrorSpecified)
                image.HorizontalCircleIndexError = hexagonTpsImage.HorizontalCircleIndexError.ToAngle(this.AngularUnit);
#endif
#if OTHER_DOMAIN_VERSION // Image.VerticalIndexError
            if (hexagonTpsImage.VerticalIndexErrorSpecified)
                image.VerticalIndexError = hexagonTpsImage.VerticalIndexError.ToAngle(this.AngularUnit);
#endif

            DocFileRef fileReference = hexagonTpsImage.DocFileRef;
            // Without a file reference no path is recorded in ImageFileNames.
            if (fileReference == null)
                return;
            if (!string.IsNullOrEmpty(fileReference.name))
                image.Name = fileReference.name;

            string fileType = "";
            if (!string.IsNullOrEmpty(fileReference.fileType))
                fileType = fileReference.fileType;
            // Defaults the location to "DocFileRef" when the record gives none.
            string str1 = "DocFileRef";
            if (!string.IsNullOrEmpty(fileReference.location))
                str1 = fileReference.location;
            string filePath = this.FilePath;
            string fileLocation = str1;
            string nameWithoutExtension;
            // Names without an extension are not treated as files; a descriptive key is built
            // instead, e.g. name "P1" and file type "jpg" give "Panorama:P1 in tie:jpg".
            if (Path.HasExtension(image.Name))
                nameWithoutExtension = image.Name;
            else
                nameWithoutExtension = string.Format(CultureInfo.InvariantCulture, "Panorama:{0} in tie:{1}", image.Name, fileType);
#if OTHER_DOMAIN_VERSION // HeXml19FileImport.ConstructRelativePath
            string str3 = this.ConstructRelativePath(filePath, fileLocation, nameWithoutExtension);
#endif
            // TryAdd keeps the first path recorded for a name, so a repeated image name does not
            // overwrite it.
#if OTHER_DOMAIN_VERSION // str3 guarded above
            this.ImageFileNames.TryAdd(image.Name, str3);
#endif
        }

        #endregion
    }
}
