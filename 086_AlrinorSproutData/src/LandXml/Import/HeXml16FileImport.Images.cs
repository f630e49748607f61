using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;


namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        #region Methods
        #region Private Methods
        /// <summary>
        /// Builds a panorama from its referenced main image and its tile sequences; only called
        /// when no panorama with this id exists yet.
        /// </summary>
        private Panorama CreatePanorama(HexagonLandXMLSurveyInstrumentSetupPanoramaImage hexagonPanorama)
        {
            Panorama panorama = new Panorama();

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            DocFileRef mainImageReference = GetImageReference(hexagonPanorama);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (mainImageReference != null && !string.IsNullOrEmpty(mainImageReference.name))
            {
                panorama.Name = mainImageReference.name;
            }
#endif

            if (panorama.Name != null)
            {
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                Image referencedImage = this.GetReferencedImage(panorama.Name);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                if (referencedImage != null)
                {
                    // The referenced image is reclassified in place, so the shared instance in
                    // Images changes too.
                    referencedImage.ImageKind = ImageKind.Panorama;
                    panorama.Image = referencedImage;
                }
#endif
            }

            if (hexagonPanorama.overlapHSpecified)
            {
#if OTHER_DOMAIN_VERSION
                panorama.OverlapH = (int)hexagonPanorama.overlapH;
#endif
            }
            else
            {
                // 2000 is used when the file gives no horizontal overlap.
#if OTHER_DOMAIN_VERSION
                panorama.OverlapH = 2000;
#endif
            }

            if (hexagonPanorama.overlapVSpecified)
            {
#if OTHER_DOMAIN_VERSION
                panorama.OverlapV = (int)hexagonPanorama.overlapV;
#endif
            }
            else
            {
                // 2000 is used when the file gives no vertical overlap.
#if OTHER_DOMAIN_VERSION
                panorama.OverlapV = 2000;
#endif
            }

            HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] sequences = hexagonPanorama.PanoramaSequences;
            if (sequences == null)
            {
                return panorama;
            }

            for (int i = 0; i < sequences.Length; i++)
            {
                var hexPanoramaSequence = sequences[i];

                // Sequences whose id does not resolve to an already imported image are skipped;
                // tiles must therefore be imported before the panorama is built.
                var tileImageName = GetImage(hexPanoramaSequence.uniqueID);
                if (tileImageName == null)
                {
                    continue;
                }

                // Tiles stays null rather than empty when no sequence resolves, which the check
                // after the loop relies on.
                if (panorama.Tiles == null)
                {
                    panorama.Tiles = new List<IImage>();
                }

                // Marks the image so it can be told apart from standalone images.
                tileImageName.ImageFlags |= ImageFlags.UsedAsTile;

                panorama.Tiles.Add(tileImageName);
            }

            // Stitching happens only when no combined image was referenced and at least one tile
            // resolved.
            if (panorama.Image != null || panorama.Tiles == null || panorama.Tiles.Count <= 0)
            {
                return panorama;
            }

            // Tiles is non-empty here, so the first tile is never null. Its file location decides
            // the folder and extension the stitched picture is written with.
            IImage firstImage = panorama.Tiles.FirstOrDefault();
            // Without a known file path for the first tile there is nowhere to stitch from, and
            // the panorama keeps its tiles but no image.
            if (!ImageFileNames.TryGetValue(firstImage.Name, out string imageFilepath))
            {
                return panorama;
            }

            string directory = Path.GetDirectoryName(imageFilepath);
            string extension = Path.GetExtension(imageFilepath);
            Stitcher stitcher = new Stitcher();
            string stitchedImagePath = string.Empty;

            // The stitcher is expected to set panorama.Image as a side effect; success alone is
            // not enough, so the result is only registered when an image and a path both came
            // back.
#if OTHER_DOMAIN_VERSION
            bool result = stitcher.TryGetAndCreateStitchedPanorama(panorama, directory, extension, ref stitchedImagePath);
#endif

#if OTHER_DOMAIN_VERSION
            if (result && !string.IsNullOrEmpty(stitchedImagePath) && panorama.Image != null)
            {
                // The stitched file is recorded as temporary so it can be removed after import;
                // its name is then mapped to that file so later lookups by name find it.
                this.TemporaryImageFileNames.Add(stitchedImagePath);
                Images.TryAddChecked(hexagonPanorama.uniqueID, (Image)panorama.Image);

                if (!string.IsNullOrEmpty(panorama.Name))
                {
                    ImageFileNames.TryAdd(panorama.Name, stitchedImagePath);
                }
            }
#endif

            return panorama;
        }

        private CameraCalibration GetCameraCalibration(string hexagonCameraCalibrationId)
        {
            if (string.IsNullOrEmpty(hexagonCameraCalibrationId))
            {
                return null;
            }

            this.CameraCalibrations.TryGetValue(hexagonCameraCalibrationId, out CameraCalibration cameraCalibration);

            return cameraCalibration;
        }

        private ChipWindow GetChipWindow(string hexagonChipWindowId)
        {
            if (string.IsNullOrEmpty(hexagonChipWindowId))
            {
                return null;
            }

            this.ChipWindows.TryGetValue(hexagonChipWindowId, out ChipWindow chipWindow);

            return chipWindow;
        }

        private InteriorOrientation GetInteriorOrientation(string hexagonInteriorOrientationId)
        {
            if (string.IsNullOrEmpty(hexagonInteriorOrientationId))
            {
                return null;
            }

            this.InteriorOrientations.TryGetValue(hexagonInteriorOrientationId, out InteriorOrientation interiorOrientation);

            return interiorOrientation;
        }

        /// <summary>
        /// Returns null when the calibration has no id, so nothing is cached under an empty key;
        /// otherwise reuses the calibration stored under the id or creates and stores one.
        /// </summary>
        private CameraCalibration GetOrCreateCamerCalibration(HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
        {
            if (string.IsNullOrEmpty(hexagonCameraCalibration.uniqueID))
            {
                return null;
            }

            CameraCalibration cameraCalibration = this.GetCameraCalibration(hexagonCameraCalibration.uniqueID);

            if (cameraCalibration == null)
            {
                cameraCalibration = this.CreateCameraCalibration(hexagonCameraCalibration);
                this.CameraCalibrations.AddChecked(hexagonCameraCalibration.uniqueID, cameraCalibration);
            }

            return cameraCalibration;
        }

        /// <summary>
        /// Same reuse-or-create rule as for calibrations, keyed by the chip window id.
        /// </summary>
        private ChipWindow GetOrCreateChipWindow(HexagonLandXMLSurveyTPSCalibrationChipWindow hexagonChipWindow)
        {
            if (string.IsNullOrEmpty(hexagonChipWindow.uniqueID))
            {
                return null;
            }

            ChipWindow chipWindow = this.GetChipWindow(hexagonChipWindow.uniqueID);

            if (chipWindow == null)
            {
                chipWindow = CreateChipWindow(hexagonChipWindow);
                this.ChipWindows.AddChecked(hexagonChipWindow.uniqueID, chipWindow);
            }

            return chipWindow;
        }

        /// <summary>
        /// Looks up by id first, then by file name; an image found by name is updated from this
        /// element but is not added under the new id.
        /// </summary>
        private Image GetOrCreateImage(TPSImage hexagonTpsImage)
        {
            if (string.IsNullOrEmpty(hexagonTpsImage.uniqueID))
            {
                return null;
            }

            Image image = this.GetImage(hexagonTpsImage.uniqueID);

            if (image != null)
            {
                return image;
            }

            // now look for the file
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            DocFileRef imageReference = GetImageReference(hexagonTpsImage);
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (!string.IsNullOrEmpty(imageReference?.name))
            {
                image = this.GetImage(imageReference.name);
            }
#endif

            if (image != null)
            {
                this.ProcessImage(hexagonTpsImage, ref image);
                return image;
            }

            // Reached only when neither the id nor the file name matched an existing image.
            image = this.CreateImage(hexagonTpsImage);
            this.Images.AddChecked(hexagonTpsImage.uniqueID, image);

            return image;
        }

#if OTHER_DOMAIN_VERSION // returns only through guarded statements
        private Image GetOrCreateImage(DocFileRef hexagonImageReference)
        {
            if (string.IsNullOrEmpty(hexagonImageReference.name))
            {
                return null;
            }

            // Only the part before the first backslash is used for the lookup, but the full name
            // is the key when a new image is stored below.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            Image image = this.GetReferencedImage(hexagonImageReference.name.Split(char.Parse(@"\"))[0]);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (image == null)
            {
                image = this.CreateImage(hexagonImageReference);
                this.Images.AddChecked(hexagonImageReference.name, image);
            }
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            return image;
#endif
        }
#endif

        /// <summary>
        /// Same reuse-or-create rule, keyed by the interior orientation id.
        /// </summary>
        private InteriorOrientation GetOrCreateInteriorOrientation(HexagonLandXMLSurveyTPSCalibrationInteriorOrientation hexagonInteriorOrientation)
        {
            if (string.IsNullOrEmpty(hexagonInteriorOrientation.uniqueID))
            {
                return null;
            }

            InteriorOrientation interiorOrientation = this.GetInteriorOrientation(hexagonInteriorOrientation.uniqueID);

            // see if we need to create it
            if (interiorOrientation == null)
            {
                interiorOrientation = this.CreateInteriorOrientation(hexagonInteriorOrientation);
                this.InteriorOrientations.AddChecked(hexagonInteriorOrientation.uniqueID, interiorOrientation);
            }

            return interiorOrientation;
        }

        private Panorama GetOrCreatePanorama(HexagonLandXMLSurveyInstrumentSetupPanoramaImage hexagonPanorama)
        {
            Panorama panorama;

            // not all panorama images have IDs (in this case we do not create a panorama
            // and the image will remain a simple GCO image
            if (string.IsNullOrEmpty(hexagonPanorama.uniqueID))
            {
                return null;
            }

            // look for it
            panorama = this.GetPanorama(hexagonPanorama.uniqueID);

            if (panorama == null)
            {
                panorama = this.CreatePanorama(hexagonPanorama);
                // Stored under the panorama id so a second setup with the same id reuses this
                // instance and its tiles.
                this.Panoramas.AddChecked(hexagonPanorama.uniqueID, panorama);
            }

            return panorama;
        }

        private Panorama GetPanorama(string hexagonPanoramaId)
        {
            Panorama panorama;

            if (string.IsNullOrEmpty(hexagonPanoramaId))
            {
                return null;
            }

            this.Panoramas.TryGetValue(hexagonPanoramaId, out panorama);

            return panorama;
        }

#if OTHER_DOMAIN_VERSION // returns only through guarded statements
        private Image GetReferencedImage(string imageName)
        {
            if (string.IsNullOrEmpty(imageName))
            {
                return null;
            }

            // Matches by substring, not equality, so a short name can match a longer one; the
            // first hit in dictionary order wins. When GetGcoFilePath returns null the image's own
            // name is searched instead.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            return this.Images.Values.FirstOrDefault(it => GetGcoFilePath(it.Name)?.Contains(imageName) ?? it.Name.Contains(imageName));
#endif
        }
#endif
        #endregion Private Methods
        #endregion Methods
    }
}
