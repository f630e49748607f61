using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Imaging;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Private // Methods

        /// <summary>
        /// Builds a panorama either from one referenced image or, failing that, by stitching its
        /// sequence images into a new image file.
        /// </summary>
        private Panorama CreatePanorama(HexagonLandXMLSurveyInstrumentSetupPanoramaImage hexagonPanorama)
        {
            Panorama panorama = new Panorama();
            string panoramaPath = string.Empty;
            DocFileRef imageReference = hexagonPanorama.DocFileRef;
            if (imageReference != null)
            {
                if (!string.IsNullOrEmpty(imageReference.name))
                {
                    panorama.Name = imageReference.name;
                }
                if (panorama.Name != null)
                {
                    Image referencedImage = GetReferencedImage(panorama.Name);
                    if (referencedImage != null)
                    {
                        // A referenced image used as a panorama is re-tagged as a 360 panorama, so
                        // the same Image instance changes kind for every holder.
#if OTHER_DOMAIN_VERSION // Image.SetMemberValue stands in no part
                        referencedImage.SetMemberValue(nameof(referencedImage.ImageKind), ImageKind.Panorama360);
#endif
                        panorama.Image = referencedImage;
                    }
                }
            }

            if (hexagonPanorama.overlapHzSpecified)
            {
                panorama.HorizontalOverlap = (int)hexagonPanorama.overlapHz;
            }
            else
            {
                // A missing horizontal overlap falls back to 2000, in the same units as the file's
                // overlapHz value.
                panorama.HorizontalOverlap = 2000;
            }

            if (hexagonPanorama.overlapVSpecified)
            {
                panorama.VerticalOverlap = (int)hexagonPanorama.overlapV;
            }
            else
            {
                // A missing vertical overlap falls back to 2000, matching the horizontal default.
                panorama.VerticalOverlap = 2000;
            }

            HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] hexagonPanoramaSequences = hexagonPanorama.PanoramaSequences;
            if (hexagonPanoramaSequences == null)
            {
                // Without sequences the panorama is returned with only its image, if any; no
                // stitching is possible.
                return panorama;
            }

            for (int sequenceIndex = 0; sequenceIndex < hexagonPanoramaSequences.Length; sequenceIndex++)
            {
                HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences hexagonPanoramaSequence = hexagonPanoramaSequences[sequenceIndex];
                Image image = GetImage(hexagonPanoramaSequence.PanoramaImage);
                if (image != null)
                {
                    // Tiles stays null until the first image is resolved, so a panorama whose
                    // sequences resolve no images keeps Tiles null rather than an empty list.
                    if (panorama.Tiles == null)
                    {
                        panorama.Tiles = new List<IImage>();
                    }
                    // The tile flag is OR-ed in, so flags already set on a shared image are kept.
#if OTHER_DOMAIN_VERSION // Image.SetMemberValue stands in no part
                    image.SetMemberValue(nameof(image.ImageFlags), image.ImageFlags | ImageFlags.UseAsTile);
#endif
                    panorama.Tiles.Add(image);
                }
            }

            // Stitching runs only when no single referenced image was found and at least one tile
            // image was collected.
            if (panorama.Image == null && panorama.Tiles != null && panorama.Tiles.Count > 0)
            {
                // panoramaPath is still empty here on every call, so this guard always passes; the
                // stitcher fills it through the ref argument.
                if (string.IsNullOrEmpty(panoramaPath))
                {
                    IImage firstTile = panorama.Tiles.FirstOrDefault();
                    // The stitched file is written next to the first tile's source file and named
                    // after it, so the first tile must have a known file path or no stitching is
                    // attempted.
                    if (ImageFileNames.TryGetValue(firstTile.Name, out string imagePath))
                    {
                        string panoramaFolder = Path.GetDirectoryName(imagePath);
                        string panoramaName = Path.GetFileNameWithoutExtension(imagePath);
                        var stitcher = new Stitcher();
#if OTHER_DOMAIN_VERSION // Stitcher.TryGetAndCreateStitchedPanorama stands in no part
                        if (stitcher.TryGetAndCreateStitchedPanorama(panorama, panoramaFolder, panoramaName, ref panoramaPath))
                        {
                            // Registration needs both a file on disk and an image set on the
                            // panorama by the stitcher; a true result alone is not enough.
                            if (File.Exists(panoramaPath) && panorama.Image != null)
                            {
                                // The stitched file is recorded as temporary because it is
                                // produced during import rather than read from the exchange file.
                                TemporaryImageFileNames.Add(panoramaPath);
                                // The stitched image is keyed by the panorama's identifier, not by
                                // a file name, and TryAddChecked leaves an existing entry in
                                // place.
                                Images.TryAddChecked(hexagonPanorama.uniqueID, (Image)panorama.Image);
                                if (!string.IsNullOrEmpty(panorama.Name))
                                {
                                    ImageFileNames.TryAdd(panorama.Name, panoramaPath);
                                }
                            }
                        }
#endif
                    }
                }
            }

            return panorama;
        }

        private CameraCalibration GetCameraCalibration(string hexagonCameraCalibrationId)
        {
            if (!string.IsNullOrEmpty(hexagonCameraCalibrationId))
            {
                if (CameraCalibrations.TryGetValue(hexagonCameraCalibrationId, out var cameraCalibration))
                {
                    return cameraCalibration;
                }
            }
            return null;
        }

        private ChipWindow GetChipWindow(string hexagonChipWindowId)
        {
            if (!string.IsNullOrEmpty(hexagonChipWindowId))
            {
                if (ChipWindows.TryGetValue(hexagonChipWindowId, out var chipWindow))
                {
                    return chipWindow;
                }
            }
            return null;
        }

        private InteriorOrientation GetInteriorOrientation(string hexagonInteriorOrientationId)
        {
            if (!string.IsNullOrEmpty(hexagonInteriorOrientationId))
            {
                if (InteriorOrientations.TryGetValue(hexagonInteriorOrientationId, out var interiorOrientation))
                {
                    return interiorOrientation;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the calibration already registered under the identifier, or creates and
        /// registers one; returns null when the identifier is empty, so nothing is registered
        /// without a key.
        /// </summary>
        private CameraCalibration GetOrCreateCamerCalibration(HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
        {
            if (!string.IsNullOrEmpty(hexagonCameraCalibration.uniqueID))
            {
                CameraCalibration cameraCalibration = GetCameraCalibration(hexagonCameraCalibration.uniqueID);
                if (cameraCalibration != null)
                {
                    return cameraCalibration;
                }
                cameraCalibration = CreateCameraCalibration(hexagonCameraCalibration);

                CameraCalibrations.AddChecked(hexagonCameraCalibration.uniqueID, cameraCalibration);

                return cameraCalibration;
            }
            return null;
        }

        private ChipWindow GetOrCreateChipWindow(HexagonLandXMLSurveyTPSCalibrationChipWindow hexagonChipWindow)
        {
            if (!string.IsNullOrEmpty(hexagonChipWindow.uniqueID))
            {
                ChipWindow chipWindow = GetChipWindow(hexagonChipWindow.uniqueID);
                if (chipWindow != null)
                {
                    return chipWindow;
                }
                chipWindow = CreateChipWindow(hexagonChipWindow);

                ChipWindows.AddChecked(hexagonChipWindow.uniqueID, chipWindow);

                return chipWindow;
            }
            return null;
        }

        /// <summary>
        /// Lookup order is by identifier, then by the referenced file name; only when both miss is
        /// a new image created and registered under the identifier.
        /// </summary>
        private Image GetOrCreateImage(TPSImage hexagonTpsImage)
        {
            if (string.IsNullOrEmpty(hexagonTpsImage.uniqueID))
            {
                return null;
            }

            Image image = GetImage(hexagonTpsImage.uniqueID);
            if (image != null)
            {
                return image;
            }

            DocFileRef imageReference = hexagonTpsImage.DocFileRef;
            if (!string.IsNullOrEmpty(imageReference?.name))
            {
                image = GetImage(imageReference.name);
                if (image != null)
                {
                    // An image found by file name is updated from this TPS record but not
                    // registered again under the record's identifier.
                    ProcessImage(hexagonTpsImage, ref image);
                    return image;
                }
            }

            Image created = CreateImage(hexagonTpsImage);
            Images.AddChecked(hexagonTpsImage.uniqueID, created);

            return created;
        }

        /// <summary>
        /// Lookup uses only the file-name part of the reference, while registration uses the full
        /// reference name as the key.
        /// </summary>
        private Image GetOrCreateImage(DocFileRef hexagonImageReference)
        {
            if (!string.IsNullOrEmpty(hexagonImageReference.name))
            {
                Image image = GetReferencedImage(Path.GetFileName(hexagonImageReference.name));
                if (image != null)
                {
                    return image;
                }

                Image created = CreateImage(hexagonImageReference);

                Images.AddChecked(hexagonImageReference.name, created);

                return created;
            }
            return null;
        }

        private InteriorOrientation GetOrCreateInteriorOrientation(HexagonLandXMLSurveyTPSCalibrationInteriorOrientation hexagonInteriorOrientation)
        {
            if (!string.IsNullOrEmpty(hexagonInteriorOrientation.uniqueID))
            {
                InteriorOrientation interiorOrientation = GetInteriorOrientation(hexagonInteriorOrientation.uniqueID);
                if (interiorOrientation != null)
                {
                    return interiorOrientation;
                }
                interiorOrientation = CreateInteriorOrientation(hexagonInteriorOrientation);

                InteriorOrientations.AddChecked(hexagonInteriorOrientation.uniqueID, interiorOrientation);

                return interiorOrientation;
            }
            return null;
        }

        /// <summary>
        /// Panoramas are created once per identifier; a later reference with the same identifier
        /// gets the first instance unchanged.
        /// </summary>
        private Panorama GetOrCreatePanorama(HexagonLandXMLSurveyInstrumentSetupPanoramaImage hexagonPanorama)
        {
            if (!string.IsNullOrEmpty(hexagonPanorama.uniqueID))
            {
                Panorama panorama = GetPanorama(hexagonPanorama.uniqueID);
                if (panorama != null)
                {
                    return panorama;
                }
                panorama = CreatePanorama(hexagonPanorama);

                Panoramas.AddChecked(hexagonPanorama.uniqueID, panorama);

                return panorama;
            }
            return null;
        }

        private Panorama GetPanorama(string hexagonPanoramaId)
        {
            if (!string.IsNullOrEmpty(hexagonPanoramaId))
            {
                if (Panoramas.TryGetValue(hexagonPanoramaId, out var panoramaId))
                {
                    return panoramaId;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches images by Name with an ordinal comparison and returns the first match, so
        /// duplicate names resolve to whichever entry enumerates first.
        /// </summary>
        private Image GetReferencedImage(string imageName)
        {
            if (!string.IsNullOrEmpty(imageName))
            {
                return Images.Values.FirstOrDefault(x =>
                {
                    return x.Name == imageName;
                });
            }
            return null;
        }
        #endregion
    }
}
