using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;


namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// An importer for HXML 1.5 files.
    /// </summary>
    internal sealed partial class HeXml15FileImport
        : LandXml12FileImport
    {
        #region Private Methods

        /// <summary>
        /// Creates an <see cref="IExteriorOrientation"/> from a specified <see cref="HexagonLandXMLSurveyTPSCalibrationCameraInfo"/>.
        /// </summary>
        /// <param name="hexagonCameraCalibration">The specified <see cref="HexagonLandXMLSurveyTPSCalibrationCameraInfo"/>.</param>
        /// <returns>Returns the <see cref="IExteriorOrientation"/> created from the specified <see cref="HexagonLandXMLSurveyTPSCalibrationCameraInfo"/>.</returns>
        private IExteriorOrientation CreateExteriorOrientation(HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
        {
            var exteriorOrientation = new ExteriorOrientation();
            // Every value is optional: NaN marks a missing field, and a missing field leaves the
            // property at its default instead of storing NaN.
            if (!double.IsNaN(hexagonCameraCalibration.Kappa))
            {
                exteriorOrientation.Kappa = hexagonCameraCalibration.Kappa.ToRawAngle(AngularUnit);
            }

            // The perspective centre is set only when all three coordinates are present; a partial
            // point is dropped as a whole.
            if (!double.IsNaN(hexagonCameraCalibration.ProjectionCenterX) && !double.IsNaN(hexagonCameraCalibration.ProjectionCenterY))
            {
                if (!double.IsNaN(hexagonCameraCalibration.ProjectionCenterZ))
                {
#if OTHER_DOMAIN_VERSION // ExteriorOrientation.PerspectiveCenter
                    exteriorOrientation.PerspectiveCenter = new Vector3D(hexagonCameraCalibration.ProjectionCenterX.ToDistance(LinearUnit), hexagonCameraCalibration.ProjectionCenterY.ToDistance(LinearUnit), hexagonCameraCalibration.ProjectionCenterZ.ToDistance(LinearUnit));
#endif
                }
            }

            if (!double.IsNaN(hexagonCameraCalibration.Theta))
            {
                exteriorOrientation.Theta = hexagonCameraCalibration.Theta.ToRawAngle(AngularUnit);
            }
            if (!double.IsNaN(hexagonCameraCalibration.GroundPixelSize))
            {
                // GroundPixelSize is converted as an angle, not as a length, so it follows the
                // file's angular unit.
#if OTHER_DOMAIN_VERSION // ExteriorOrientation.GroundPixelSize, double.RadiansFrom
                exteriorOrientation.GroundPixelSize = hexagonCameraCalibration.GroundPixelSize.RadiansFrom(AngularUnit);
#endif
            }
            return exteriorOrientation;
        }

        /// <summary>
        /// Creates a <see cref="Image"/> from a specified <see cref="TPSImage"/>.
        /// </summary>
        /// <param name="hexagonTpsImage">The specified <see cref="TPSImage"/></param>
        /// <returns>Returns the <see cref="Image"/> created from the specified <see cref="TPSImage"/>.</returns>
        private Image CreateImage(TPSImage hexagonTpsImage)
        {
            var image = new Image();
            ProcessImage(hexagonTpsImage, ref image);
            return image;
        }

        /// <summary>
        /// Creates an <see cref="Image"/> from a specified <see cref="DocFileRef"/>.
        /// </summary>
        /// <param name="hexagonImageReference">The specified <see cref="DocFileRef"/>.</param>
        /// <returns>Returns the <see cref="Image"/> created from the specified <see cref="DocFileRef"/>.</returns>
        private Image CreateImage(DocFileRef hexagonImageReference)
        {
            Image image = new Image();
            if (hexagonImageReference == null)
            {
                return image;
            }

            if (!string.IsNullOrEmpty(hexagonImageReference.name))
            {
                image.Name = hexagonImageReference.name;
            }

            string fileFormat = "jpg";
            if (!string.IsNullOrEmpty(hexagonImageReference.fileFormat))
            {
                fileFormat = hexagonImageReference.fileFormat;
            }

            string location = "Unnamed Image";
            if (!string.IsNullOrEmpty(hexagonImageReference.location))
            {
                location = hexagonImageReference.location;
            }

            // An empty or null name is passed through unchanged, so no "_jpg" suffix is built from
            // a missing name; otherwise "Pano1" with format "jpg" becomes "Pano1_jpg" before the
            // path is formed.
            string fileName = string.IsNullOrEmpty(image.Name) ? image.Name : string.Format(CultureInfo.InvariantCulture, "{0}_{1}", image.Name, fileFormat);
            // The image file is placed beside the imported file, using the location (or "Unnamed
            // Image" when absent) and the built file name.
#if OTHER_DOMAIN_VERSION // System
            string imageFileName = Alrinor.Sprout.System.IO.Path.ChangeFileExtension(this.FilePath, location, fileName);
#endif
            // TryAdd keeps the first file name recorded for a name, so a later reference with the
            // same name does not replace it.
#if OTHER_DOMAIN_VERSION // imageFileName (guarded above)
            ImageFileNames.TryAdd(image.Name, imageFileName);
#endif
            return image;
        }

        /// <summary>
        /// Creates an <see cref="InteriorOrientation"/> from a specified <see cref="HexagonLandXMLSurveyTPSCalibrationInteriorOrientation"/>.
        /// </summary>
        /// <param name="hexagonInteriorOrientation">The specified <see cref="HexagonLandXMLSurveyTPSCalibrationInteriorOrientation"/>.</param>
        /// <returns>Returns the <see cref="InteriorOrientation"/> created from the specified <see cref="HexagonLandXMLSurveyTPSCalibrationInteriorOrientation"/>.</returns>
        private InteriorOrientation CreateInteriorOrientation(HexagonLandXMLSurveyTPSCalibrationInteriorOrientation hexagonInteriorOrientation)
        {
            var interiorOrientation = new InteriorOrientation();
            // The cross hair and the principal point are each set only when both of their
            // coordinates are present.
            if (!double.IsNaN(hexagonInteriorOrientation.CrossHairX) && !double.IsNaN(hexagonInteriorOrientation.CrossHairY))
            {
                interiorOrientation.CrossHair = new Vector2D(hexagonInteriorOrientation.CrossHairX, hexagonInteriorOrientation.CrossHairY);
            }

            if (!double.IsNaN(hexagonInteriorOrientation.PrincipalPntX))
            {
                if (!double.IsNaN(hexagonInteriorOrientation.PrincipalPntY))
                {
                    interiorOrientation.PrincipalPoint = new Vector2D(hexagonInteriorOrientation.PrincipalPntX, hexagonInteriorOrientation.PrincipalPntY);
                }
            }
            if (!double.IsNaN(hexagonInteriorOrientation.Radius))
            {
                // The radius is stored as the focal length and converted from the file's linear
                // unit to meters; the image coordinates above are taken as they stand.
#if OTHER_DOMAIN_VERSION // double.Meters
                interiorOrientation.FocalLength = hexagonInteriorOrientation.Radius.Meters(LinearUnit);
#endif
            }

            return interiorOrientation;
        }

        /// <summary>
        /// Creates a <see cref="Panorama"/> from a specified <see cref="HexagonLandXMLSurveyInstrumentSetupPanoramaImage"/>.
        /// </summary>
        /// <param name="hexagonPanorama">The specified <see cref="HexagonLandXMLSurveyInstrumentSetupPanoramaImage"/>.</param>
        /// <returns>Returns the <see cref="Panorama"/> created from the specified <see cref="HexagonLandXMLSurveyInstrumentSetupPanoramaImage"/>.</returns>
        private Panorama CreatePanorama(HexagonLandXMLSurveyInstrumentSetupPanoramaImage hexagonPanorama)
        {
            Panorama panorama = new Panorama();
            DocFileRef hexagonPanoramaFileRef = hexagonPanorama.DocFileRef;
            if (hexagonPanoramaFileRef != null)
            {
                if (!string.IsNullOrEmpty(hexagonPanoramaFileRef.name))
                {
                    panorama.Name = hexagonPanoramaFileRef.name;
                }

                string fileFormat = "jpg";
                if (!string.IsNullOrEmpty(hexagonPanoramaFileRef.fileFormat))
                {
                    fileFormat = hexagonPanoramaFileRef.fileFormat;
                }

                string location = "Unnamed Image";
                if (!string.IsNullOrEmpty(hexagonPanoramaFileRef.location))
                {
                    location = hexagonPanoramaFileRef.location;
                }

                // An empty name still counts here, so the lookup runs for it; only a missing name
                // skips attaching an image.
                if (panorama.Name != null)
                {
                    // Reuse an image already registered under this name so the panorama and its
                    // tiles share one instance.
                    Image referencedImage = GetReferencedImage(panorama.Name);
                    if (referencedImage == null)
                    {
                        string fileName = string.IsNullOrEmpty(panorama.Name) ? panorama.Name : string.Format(CultureInfo.InvariantCulture, "{0}_{1}", panorama.Name, fileFormat);
#if OTHER_DOMAIN_VERSION // System
                        string imageFileName = Alrinor.Sprout.System.IO.Path.ChangeFileExtension(FilePath, location, fileName);
#endif
                        referencedImage = new Image()
                        {
                            Name = panorama.Name
                        };
                        // The new image is keyed by the panorama's uniqueID, while its file name
                        // is keyed by the panorama name.
                        Images.TryAddChecked(hexagonPanorama.uniqueID, referencedImage);
#if OTHER_DOMAIN_VERSION // imageFileName (guarded above)
                        ImageFileNames.TryAdd(panorama.Name, imageFileName);
#endif
                    }

                    // The image is marked as an original whether it was found or just created.
                    referencedImage.ImageKind = ImageKind.Original;
                    panorama.Image = referencedImage;
                }
            }

            // Both overlaps are fixed at 2000 for every panorama; the file supplies no overlap
            // values to read here.
            panorama.HorizontalOverlap = 2000;
            panorama.VerticalOverlap = 2000;

            // With no sequences the panorama keeps a null tile list rather than an empty one.
            if (hexagonPanorama.PanoramaSequences == null)
            {
                return panorama;
            }

            HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] panoramaSequences = hexagonPanorama.PanoramaSequences;
            for (int index = 0; index < panoramaSequences.Length; index++)
            {
                HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences panoramaSequence = panoramaSequences[index];
                // Sequences whose image reference cannot be resolved are skipped, so the tile
                // count can be lower than the sequence count.
                Image tile = base.GetImage(panoramaSequence.imageRefID);
                if (tile == null)
                {
                    continue;
                }

                // The tile list is created lazily, so it stays null unless at least one tile
                // resolves.
                if (panorama.Tiles == null)
                {
                    panorama.Tiles = new List<IImage>();
                }
                // The flag is added to the shared image itself, so it applies wherever that image
                // is used.
                tile.ImageFlags = tile.ImageFlags | ImageFlags.AssignColourOnRender;
                panorama.Tiles.Add(tile);
            }

            return panorama;
        }

        /// <summary>
        /// Gets a <see cref="CameraCalibration"/> by a specified id.
        /// </summary>
        /// <param name="hexagonCameraCalibrationId">The specified id.</param>
        /// <returns>Returns the <see cref="CameraCalibration"/> by the specified id.</returns>
        private CameraCalibration GetCameraCalibration(string hexagonCameraCalibrationId)
        {
            CameraCalibration cameraCalibration;
            // The loop runs at most once: it returns on a hit and breaks on a miss, so a null or
            // empty id and an unknown id both give null.
            while (!string.IsNullOrEmpty(hexagonCameraCalibrationId))
            {
                if (!CameraCalibrations.TryGetValue(hexagonCameraCalibrationId, out cameraCalibration))
                {
                    break;
                }
                return cameraCalibration;
            }
            return null;
        }

        /// <summary>
        /// Gets an <see cref="ChipWindow"/> by a specified id.
        /// </summary>
        /// <param name="hexagonChipWindowId">The specified id.</param>
        /// <returns>Returns the <see cref="ChipWindow"/> by the specified id.</returns>
        private ChipWindow GetChipWindow(string hexagonChipWindowId)
        {
            ChipWindow chipWindow;
            if (string.IsNullOrEmpty(hexagonChipWindowId))
            {
                return null;
            }
            else
            {
                if (ChipWindows.TryGetValue(hexagonChipWindowId, out chipWindow))
                {
                    return chipWindow;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets an <see cref="InteriorOrientation"/> by a specified id.
        /// </summary>
        /// <param name="hexagonInteriorOrientationId">The specified id.</param>
        /// <returns>Returns the <see cref="InteriorOrientation"/> by the specified id.</returns>
        private InteriorOrientation GetInteriorOrientation(string hexagonInteriorOrientationId)
        {
            InteriorOrientation interiorOrientation;
            while (!string.IsNullOrEmpty(hexagonInteriorOrientationId))
            {
                if (!InteriorOrientations.TryGetValue(hexagonInteriorOrientationId, out interiorOrientation))
                {
                    break;
                }
                return interiorOrientation;
            }
            return null;
        }

        /// <summary>
        /// Gets or creates a <see cref="CameraCalibration"/> from a specified <see cref="HexagonLandXMLSurveyTPSCalibrationCameraInfo"/>.
        /// </summary>
        /// <param name="hexagonCameraCalibration">The specified <see cref="HexagonLandXMLSurveyTPSCalibrationCameraInfo"/>.</param>
        /// <returns>Returns the <see cref="CameraCalibration"/> from a specified <see cref="HexagonLandXMLSurveyTPSCalibrationCameraInfo"/>.</returns>
        private CameraCalibration GetOrCreateCamerCalibration(HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
        {
            // Calibrations without an id are not cached and yield null, so they cannot be shared
            // or looked up later.
            if (string.IsNullOrEmpty(hexagonCameraCalibration.uniqueID))
            {
                return null;
            }

            CameraCalibration cameraCalibration = this.GetCameraCalibration(hexagonCameraCalibration.uniqueID);
            if (cameraCalibration == null)
            {
                cameraCalibration = this.CreateCameraCalibration(hexagonCameraCalibration);
                // The calibration is registered right after creation so later references to the
                // same id get this instance.
                this.CameraCalibrations.AddChecked(hexagonCameraCalibration.uniqueID, cameraCalibration);
            }
            return cameraCalibration;
        }

        /// <summary>
        /// Gets or creates an <see cref="ChipWindow"/> from a specified <see cref="HexagonLandXMLSurveyTPSCalibrationChipWindow"/>.
        /// </summary>
        /// <param name="hexagonChipWindow">The specified <see cref="HexagonLandXMLSurveyTPSCalibrationChipWindow"/>.</param>
        /// <returns>Returns the <see cref="ChipWindow"/> from a specified <see cref="HexagonLandXMLSurveyTPSCalibrationChipWindow"/>.</returns>
        private ChipWindow GetOrCreateChipWindow(HexagonLandXMLSurveyTPSCalibrationChipWindow hexagonChipWindow)
        {
            ChipWindow chipWindow;
            if (string.IsNullOrEmpty(hexagonChipWindow.uniqueID))
            {
                return null;
            }
            chipWindow = this.GetChipWindow(hexagonChipWindow.uniqueID);
            if (chipWindow == null)
            {
                // The explicit conversion builds the chip window; it is cached under its id so
                // later references reuse it.
#if OTHER_DOMAIN_VERSION // CS0030
                chipWindow = (ChipWindow)hexagonChipWindow;
#endif
                ChipWindows.AddChecked(hexagonChipWindow.uniqueID, chipWindow);
            }

            return chipWindow;
        }

        /// <summary>
        /// Gets or creates an <see cref="Image"/> from a specified <see cref="TPSImage"/>.
        /// </summary>
        /// <param name="hexagonTpsImage">The specified <see cref="TPSImage"/>.</param>
        /// <returns>Returns the <see cref="Image"/> from a specified <see cref="TPSImage"/>.</returns>
        private Image GetOrCreateImage(TPSImage hexagonTpsImage)
        {
            string name;
            // Without an image reference id nothing is looked up or cached, and null is returned.
            if (string.IsNullOrEmpty(hexagonTpsImage.imageRefID))
            {
                return null;
            }
            Image image = base.GetImage(hexagonTpsImage.imageRefID);
            if (image == null)
            {
                if (hexagonTpsImage.DocFileRef != null)
                {
                    name = hexagonTpsImage.DocFileRef.name;
                }
                else
                {
                    name = null;
                }
                // When the id is unknown, an image already registered under the file name is tried
                // next, so an image created from a panorama name can be matched here.
                if (!string.IsNullOrEmpty(name))
                {
                    image = base.GetImage(name);
                }
                if (image == null)
                {
                    // Only a brand-new image is added under the reference id; an image found by
                    // name is not registered again under that id.
                    image = this.CreateImage(hexagonTpsImage);
                    this.Images.AddChecked(hexagonTpsImage.imageRefID, image);
                    return image;
                }
                // An image found by name is filled in from this element in place instead of being
                // replaced.
                this.ProcessImage(hexagonTpsImage, ref image);
                return image;
            }
            return image;
        }

        #endregion
    }
}
