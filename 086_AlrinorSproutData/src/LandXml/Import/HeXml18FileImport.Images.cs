using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using HexagonData    = Alrinor.Sprout.Data.LandXml.HeXml.V18;
using State          = Alrinor.Sprout.Dom.Imaging;
using LandXmlV12     = Alrinor.Sprout.Data.LandXml.V12;
using SproutMath     = Alrinor.Sprout.Math;
using IO             = System.IO;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Defines a <see cref="HeXml18FileImport"/>.
    /// </summary>
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        # region Methods

        /// <summary>
        /// Creates and returns a new <see cref="State.IExteriorOrientation"/> for the given
        /// <paramref name="hexagonCameraCalibration"/>.
        /// </summary>
        /// <param name="hexagonCameraCalibration">The Hexagon calibration camera info.</param>
        private State.IExteriorOrientation CreateExteriorOrientation(HexagonData.HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
        {
            State.ExteriorOrientation exteriorOrientation = new State.ExteriorOrientation();

            // The principal point is set only when all three coordinates are present. A single NaN
            // leaves it unset, rather than holding a partial vector.
            if (!double.IsNaN(hexagonCameraCalibration.Easting)
                && !double.IsNaN(hexagonCameraCalibration.Northing)
                && !double.IsNaN(hexagonCameraCalibration.Height))
            {
                // Coordinates are converted into the import's LinearUnit; the angles below are
                // converted from the import's AngularUnit.
                exteriorOrientation.PrincipalPoint =
                    new Vector3D(hexagonCameraCalibration.Easting.ToDistance(LinearUnit),
                                    hexagonCameraCalibration.Northing.ToDistance(LinearUnit),
                                    hexagonCameraCalibration.Height.ToDistance(LinearUnit));
            }

            // Each angle is converted on its own, so a missing (NaN) angle leaves just that angle
            // at its default.
            if (!double.IsNaN(hexagonCameraCalibration.Phi))
            {
                exteriorOrientation.Phi = hexagonCameraCalibration.Phi.ToRawAngle(AngularUnit);
            }

            if (!double.IsNaN(hexagonCameraCalibration.Theta))
            {
                exteriorOrientation.Theta = hexagonCameraCalibration.Theta.ToRawAngle(AngularUnit);
            }

            if (!double.IsNaN(hexagonCameraCalibration.Kappa))
            {
                exteriorOrientation.Kappa = hexagonCameraCalibration.Kappa.ToRawAngle(AngularUnit);
            }

            return exteriorOrientation;
        }

        /// <summary>
        /// Creates and returns an <see cref="State.Image"/> for the given <paramref name="hexagonTpsImage"/>.
        /// </summary>
        /// <param name="hexagonTpsImage">The Hexagon TPS image.</param>
        private State.Image CreateImage(HexagonData.TPSImage hexagonTpsImage)
        {
            State.Image image = new State.Image();

            // The image is passed by ref, so ProcessImage may replace the instance that is
            // returned.
            ProcessImage(hexagonTpsImage, ref image);

            return image;
        }

        /// <summary>
        /// Creates and returns an <see cref="State.Image"/> for the given <paramref name="hexagonImageReference"/>.
        /// </summary>
        /// <param name="hexagonImageReference">The Hexagon image reference.</param>
        private State.Image CreateImage(LandXmlV12.DocFileRef hexagonImageReference)
        {
            State.Image image = new State.Image();

            // A null reference yields an empty image with no name and no recorded file path.
            if (hexagonImageReference != null)
            {
                if (!string.IsNullOrEmpty(hexagonImageReference.name))
                {
                    image.Name = hexagonImageReference.name;
                }

                string extension = "jpg";

                if (!string.IsNullOrEmpty(hexagonImageReference.fileFormat))
                {
                    extension = hexagonImageReference.fileFormat;
                }

                string location = "ReferencedImages";

                if (!string.IsNullOrEmpty(hexagonImageReference.location))
                {
                    location = hexagonImageReference.location;
                }

                string sourcePath = this.FilePath;
                // A name that already has an extension is used unchanged. Otherwise the format is
                // appended; for example, name "P01" with no FileRefFormat gives "P01.jpg".
                string newSourceFile = IO.Path.HasExtension(image.Name)
                    ? image.Name
                    : string.Format(CultureInfo.InvariantCulture, "{0}.{1}", image.Name, extension);
                // The path is built under the import file's FilePath and the location folder,
                // which defaults to "ReferencedImages". For example, location "ReferencedImages"
                // gives FilePath\ReferencedImages\P01.jpg.
                string newSourcePath = IO.Path.Combine(sourcePath, location, newSourceFile);

                // TryAdd keeps the first path recorded for a name, so a later reference with the
                // same name does not overwrite it. A reference without a name leaves image.Name
                // unset.
                this.ImageFileNames.TryAdd(image.Name, newSourcePath);
            }

            return image;
        }

        /// <summary>
        /// Creates and returns a new <see cref="State.InteriorOrientation"/> for the given
        /// <paramref name="hexagonInteriorOrientation"/>.
        /// </summary>
        /// <param name="hexagonInteriorOrientation">The Hexagon interior orientation.</param>
        private State.InteriorOrientation CreateInteriorOrientation(HexagonData.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation hexagonInteriorOrientation)
        {
            State.InteriorOrientation interiorOrientation = new State.InteriorOrientation();

            if (!double.IsNaN(hexagonInteriorOrientation.PrincipalPntX) 
                && !double.IsNaN(hexagonInteriorOrientation.PrincipalPntY))
            {
                // The principal point is stored as given, with no unit conversion, while the focal
                // length below is converted to LinearUnit.
                interiorOrientation.PrincipalPoint = new Vector2D(hexagonInteriorOrientation.PrincipalPntX, 
                                                                  hexagonInteriorOrientation.PrincipalPntY);
            }

            if (!double.IsNaN(hexagonInteriorOrientation.CrossHairPosX) 
                && !double.IsNaN(hexagonInteriorOrientation.CrossHairPosY))
            {
                // The cross-hair position is stored as the fiducial marks and is set only when
                // both axes are present.
#if OTHER_DOMAIN_VERSION
                interiorOrientation.FiducialMarks = new Vector2D(hexagonInteriorOrientation.CrossHairPosX, 
                    hexagonInteriorOrientation.CrossHairPosY);
#endif
            }

            if (!double.IsNaN(hexagonInteriorOrientation.FocalLength))
            {
                interiorOrientation.FocalLength = hexagonInteriorOrientation.FocalLength.ToDistance(LinearUnit);
            }

            return interiorOrientation;
        }

        /// <summary>
        /// Creates and returns a new <see cref="State.Panorama"/> for the given
        /// <paramref name="hexagonPanorama"/>.
        /// </summary>
        /// <param name="hexagonPanorama">The Hexagon panorama.</param>
        private State.Panorama CreatePanorama(HexagonData.HexagonLandXMLSurveyInstrumentSetupPanoramaImage hexagonPanorama)
        {
            var panorama = new Alrinor.Sprout.Dom.Imaging.Panorama();

            var imageInfo = string.Empty;
            var documentFileReference = hexagonPanorama.DocFileRef;

            if (documentFileReference != null)
            {
                if (!string.IsNullOrEmpty(documentFileReference.name))
                {
                    panorama.Name = documentFileReference.name;
                }

                // Get referenced image
                if (panorama.Name != null)
                {
                    var referencedImage = GetReferencedImage(panorama.Name);

                    if (referencedImage != null)
                    {
                        // A panorama's own referenced image is marked as a panorama tile, so it is
                        // flagged like its tiles even when no stitching happens.
#if OTHER_DOMAIN_VERSION
                        referencedImage.Kind = ImageKind.PanoramaTile;
#endif

                        panorama.Image = referencedImage;
                    }
                }
            }

            // Set horizontal overlap
            if (hexagonPanorama.overlapHzSpecified)
                panorama.HorizontalOverlap = (int)hexagonPanorama.overlapHz;
            else
                panorama.HorizontalOverlap = 2000;

            // Set vertical overlap
            if (hexagonPanorama.overlapVSpecified)
                panorama.VerticalOverlap = (int)hexagonPanorama.overlapV;
            else
                panorama.VerticalOverlap = 2000;

            // Set tile images
            var panoramaSequences = hexagonPanorama.PanoramaSequences;

            if (panoramaSequences == null)
            {
                return panorama;
            }

            for (int index = 0; index < panoramaSequences.Length; index++)
            {
                var orientation = panoramaSequences[index];
                // Sequence entries whose tile resolves to no image are skipped. The tile list is
                // created only when the first image resolves, so it stays null if none do.
                var image = GetImage(orientation.tile);

                if (image == null)
                {
                    continue;
                }

                if (panorama.Tiles == null)
                {
                    panorama.Tiles = new List<IImage>();
                }

                // The flag is OR-ed in, so any flags the image already carries are kept.
#if OTHER_DOMAIN_VERSION
                image.Flags |= ImageFlags.PanoramaImage;
#endif
                panorama.Tiles.Add(image);
            }

            // A panorama that already has an image from its own file reference, or that ended up
            // with no tiles, is returned as it is. Stitching runs only when there is no panorama
            // image and at least one tile was found.
            if (panorama.Image != null || panorama.Tiles == null || panorama.Tiles.Count <= 0)
            {
                return panorama;
            }

            // Create stitched image
            if (string.IsNullOrEmpty(imageInfo) && !IO.File.Exists(imageInfo))
            {
                var tileImage = panorama.Tiles.FirstOrDefault();
                string tileFileName;

                // The stitched file's base name and extension come from the first tile's recorded
                // path. If that tile's name was never recorded in ImageFileNames, no stitched
                // image is made.
                if (ImageFileNames.TryGetValue(tileImage.Name, out tileFileName))
                {
                    // For a tile recorded as "...\ReferencedImages\T1.jpg", this gives name "T1"
                    // and extension ".jpg", with the leading dot.
                    var name = IO.Path.GetFileNameWithoutExtension(tileFileName);
                    var extension = IO.Path.GetExtension(tileFileName);
                    var stitcher = new Stitcher();

                    // All three checks must hold before anything is registered: the stitcher
                    // reported success, the file it wrote exists on disk, and it set
                    // panorama.Image. If any one fails, the panorama keeps its tiles but gets no
                    // image.
#if OTHER_DOMAIN_VERSION
                    if (stitcher.TryGetAndCreateStitchedPanorama(panorama, name, extension, ref imageInfo)
                        && IO.File.Exists(imageInfo)
                        && panorama.Image != null)
                    {
                        // The stitched file is recorded as temporary so it can be told apart from
                        // the image files that the exchange file references.
                        this.TemporaryImageFileNames.Add(imageInfo);

                        // The stitched image is keyed by the panorama setup id, not by its name,
                        // so it shares the image lookup with ordinary images.
                        Images.TryAddChecked(hexagonPanorama.id, (State.Image)panorama.Image);

                        // Save complete image filename
                        if (!string.IsNullOrEmpty(panorama.Name))
                        {
                            ImageFileNames.TryAdd(panorama.Name, imageInfo);
                        }
                    }
#endif
                }
            }

            return panorama;
        }

        /// <summary>
        /// Returns the <see cref="State.CameraCalibration"/> with the given
        /// <paramref name="hexagonCameraCalibrationId"/>,
        /// otherwise <b>null</b>.
        /// </summary>
        /// <param name="hexagonCameraCalibrationId">The ID of the Hexagon camera calibration.</param>
        private State.CameraCalibration GetCameraCalibration(string hexagonCameraCalibrationId)
        {
            // Null or empty ids are answered with null before the dictionary lookup.
            if (string.IsNullOrEmpty(hexagonCameraCalibrationId))
            {
                return null;
            }

            State.CameraCalibration cameraCalibration;

            if (this.CameraCalibrations.TryGetValue(hexagonCameraCalibrationId, out cameraCalibration))
            {
                return cameraCalibration;
            }

            return null;
        }

        /// <summary>
        /// Returns the <see cref="State.ChipWindow"/> with the given
        /// <paramref name="hexagonChipWindowId"/>,
        /// otherwise <b>null</b>.
        /// </summary>
        /// <param name="hexagonChipWindowId">The ID of the Hexagon chip window.</param>
        private State.ChipWindow GetChipWindow(string hexagonChipWindowId)
        {
            if (string.IsNullOrEmpty(hexagonChipWindowId))
            {
                return null;
            }

            State.ChipWindow chipWindow;

            if (this.ChipWindows.TryGetValue(hexagonChipWindowId, out chipWindow))
            {
                return chipWindow;
            }

            return null;
        }

        /// <summary>
        /// Returns the <see cref="State.InteriorOrientation"/> with the given
        /// <paramref name="hexagonInteriorOrientationId"/>,
        /// otherwise <b>null</b>.
        /// </summary>
        /// <param name="hexagonInteriorOrientationId">The ID of the Hexagon interior orientation.</param>
        private State.InteriorOrientation GetInteriorOrientation(string hexagonInteriorOrientationId)
        {
            if (string.IsNullOrEmpty(hexagonInteriorOrientationId))
            {
                return null;
            }

            State.InteriorOrientation interiorOrientation;

            if (this.InteriorOrientations.TryGetValue(hexagonInteriorOrientationId, out interiorOrientation))
            {
                return interiorOrientation;
            }

            return null;
        }

        /// <summary>
        /// Returns the <see cref="State.CameraCalibration"/> associated any given
        /// <paramref name="hexagonCameraCalibration"/>, otherwise a new instance of <see cref="State.CameraCalibration"/>.
        /// </summary>
        /// <param name="hexagonCameraCalibration">The Hexagon calibration camera info.</param>
        private State.CameraCalibration GetOrCreateCamerCalibration(HexagonData.HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
        {
            // A calibration without an id returns null, not a new instance, and is never cached.
            if (!string.IsNullOrEmpty(hexagonCameraCalibration.id))
            {
                State.CameraCalibration cameraCalibration = GetCameraCalibration(hexagonCameraCalibration.id);

                if (cameraCalibration == null)
                {
                    // A new calibration is cached by id, so later setups that use the same id
                    // share this one instance.
                    cameraCalibration = CreateCameraCalibration(hexagonCameraCalibration);

                    this.CameraCalibrations.AddChecked(hexagonCameraCalibration.id, cameraCalibration);

                    return cameraCalibration;
                }
                else
                {
                    return cameraCalibration;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the <see cref="State.ChipWindow"/> associated any given
        /// <paramref name="hexagonChipWindow"/>, otherwise a new instance of <see cref="State.ChipWindow"/>.
        /// </summary>
        /// <param name="hexagonChipWindow">The Hexagon chip window.</param>
        private State.ChipWindow GetOrCreateChipWindow(HexagonData.HexagonLandXMLSurveyTPSCalibrationChipWindow hexagonChipWindow)
        {
            // A chip window without an id returns null and is never cached. A new window is
            // created only on the first lookup of its id.
            if (!string.IsNullOrEmpty(hexagonChipWindow.id))
            {
                State.ChipWindow chipWindow = GetChipWindow(hexagonChipWindow.id);

                if (chipWindow == null)
                {
                    chipWindow = CreateChipWindow(hexagonChipWindow);

                    this.ChipWindows.AddChecked(hexagonChipWindow.id, chipWindow);

                    return chipWindow;
                }
                else
                {
                    return chipWindow;
                }
            }
            else
            {
                return null;
            }
        }

#endregion
    }
}
