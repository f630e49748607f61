using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Angle = Alrinor.Sprout.Math.Units.Angle;
using ImageKind = Alrinor.Sprout.Dom.Imaging.ImageKind;
using DocFileRef = Alrinor.Sprout.Data.LandXml.V12.DocFileRef;
using IImage = Alrinor.Sprout.Dom.Imaging.IImage;
using Image = Alrinor.Sprout.Dom.Imaging.Image;
using InteriorOrientation = Alrinor.Sprout.Dom.Imaging.InteriorOrientation;
using ExteriorOrientation = Alrinor.Sprout.Dom.Imaging.ExteriorOrientation;
using CameraCalibration = Alrinor.Sprout.Dom.Imaging.CameraCalibration;
using ChipWindow = Alrinor.Sprout.Dom.Imaging.ChipWindow;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        private IExteriorOrientation CreateExteriorOrientation(TPSImageExteriorOrientation hexagonExteriorOrientation)
        {
            var exteriorOrientation = new ExteriorOrientation();
            
#if OTHER_DOMAIN_VERSION // ExteriorOrientation.Omega
            if(!double.IsNaN(hexagonExteriorOrientation.Phi))
                exteriorOrientation.Omega = hexagonExteriorOrientation.Phi.ToRawAngle(AngularUnit);
#endif

            if (!double.IsNaN(hexagonExteriorOrientation.Theta))
                exteriorOrientation.Phi = hexagonExteriorOrientation.Theta.ToRawAngle(AngularUnit);

            if (!double.IsNaN(hexagonExteriorOrientation.Psi))
                exteriorOrientation.Kappa = hexagonExteriorOrientation.Psi.ToRawAngle(AngularUnit);

            if (!(double.IsNaN(hexagonExteriorOrientation.ProjectionCenterX) ||
                  double.IsNaN(hexagonExteriorOrientation.ProjectionCenterY) ||
                  double.IsNaN(hexagonExteriorOrientation.ProjectionCenterZ)))
               exteriorOrientation.PrincipalPoint = new Vector3D(
                    hexagonExteriorOrientation.ProjectionCenterX.ToDistance(LinearUnit),
                    hexagonExteriorOrientation.ProjectionCenterY.ToDistance(LinearUnit),
                    hexagonExteriorOrientation.ProjectionCenterZ.ToDistance(LinearUnit));
            
            return exteriorOrientation;
        }

        private IExteriorOrientation CreateExteriorOrientation(HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
        {
            var exteriorOrientation = new ExteriorOrientation();

            if (!(double.IsNaN(hexagonCameraCalibration.ProjectionCenterX) ||
                  double.IsNaN(hexagonCameraCalibration.ProjectionCenterY) ||
                  double.IsNaN(hexagonCameraCalibration.ProjectionCenterZ)))
                exteriorOrientation.PrincipalPoint = new Vector3D(
                     hexagonCameraCalibration.ProjectionCenterX.ToDistance(LinearUnit),
                     hexagonCameraCalibration.ProjectionCenterY.ToDistance(LinearUnit),
                     hexagonCameraCalibration.ProjectionCenterZ.ToDistance(LinearUnit));


#if OTHER_DOMAIN_VERSION // ExteriorOrientation.Omega
            if (!double.IsNaN(hexagonCameraCalibration.Phi))
                exteriorOrientation.Omega = hexagonCameraCalibration.Phi.ToRawAngle(AngularUnit);
#endif

            if (!double.IsNaN(hexagonCameraCalibration.Theta))
                exteriorOrientation.Phi = hexagonCameraCalibration.Theta.ToRawAngle(AngularUnit);

            if (!double.IsNaN(hexagonCameraCalibration.Psi))
                exteriorOrientation.Kappa = hexagonCameraCalibration.Psi.ToRawAngle(AngularUnit);

            return exteriorOrientation;
        }

        private Image CreateImage(TPSImage hexagonTpsImage)
        {
            var result = new Image();
            ProcessImage(hexagonTpsImage, ref result);
            return result;
        }

        private Image CreateImage(DocFileRef hexagonImageReference)
        {
            var newImage = new Image();

            if (hexagonImageReference != null)
            {
                if (!string.IsNullOrEmpty(hexagonImageReference.name))
                    newImage.Name = hexagonImageReference.name;

                var imageFileExtension = "jpg";
                if (!string.IsNullOrEmpty(hexagonImageReference.fileFormat))
                    imageFileExtension = hexagonImageReference.fileFormat;

                var imageDirectory = "Images";
                if (!string.IsNullOrEmpty(hexagonImageReference.location))
                    imageDirectory = hexagonImageReference.location;

                // We don't store all images in memory, just the file paths.
                var imageFilePath = Path.Combine(FilePath, imageDirectory,
                    Path.HasExtension(newImage.Name)
                        ? newImage.Name
                        : string.Format(CultureInfo.InvariantCulture, "{0}.{1}", newImage.Name, imageFileExtension));

                ImageFileNames.TryAdd(newImage.Name, imageFilePath);
            }

            return newImage;
        }

        private InteriorOrientation CreateInteriorOrientation(HexagonLandXMLSurveyTPSCalibrationInteriorOrientation hexagonInteriorOrientation)
        {
            var interiorOrientation = new InteriorOrientation();

            if (!(double.IsNaN(hexagonInteriorOrientation.CrossHairPosX) || double.IsNaN(hexagonInteriorOrientation.CrossHairPosY)))
            {
                // Crosshair Coords
                interiorOrientation.PrincipalPoint = new Vector2D(hexagonInteriorOrientation.CrossHairPosX, hexagonInteriorOrientation.CrossHairPosY);
            }

            if (!double.IsNaN(hexagonInteriorOrientation.K))
            {
                // Focal Length
                interiorOrientation.FocalLength = hexagonInteriorOrientation.K.ToDistance(LinearUnit);
            }

            if (!(double.IsNaN(hexagonInteriorOrientation.X) || double.IsNaN(hexagonInteriorOrientation.Y)))
            {
                // DistortionCenter
#if OTHER_DOMAIN_VERSION // InteriorOrientation.DistortionCenter
                interiorOrientation.DistortionCenter = new Vector2D(hexagonInteriorOrientation.X, hexagonInteriorOrientation.Y);
#endif
            }

            return interiorOrientation;
        }

        private Panorama CreatePanorama(HexagonLandXMLSurveyInstrumentSetupPanoramaImage hexagonPanorama)
        {
            var result = new Panorama();

            var reference = hexagonPanorama.DocFileRef;
            if (reference != null)
            {
#if OTHER_DOMAIN_VERSION // Panorama.ReferencedImageName
                if (!string.IsNullOrEmpty(reference.name))
                    result.ReferencedImageName = reference.name;
#endif

#if OTHER_DOMAIN_VERSION // Panorama.PanoramaImage, Panorama.ReferencedImageName
                if (result.ReferencedImageName != null)
                {
                    var pano = GetReferencedImage(result.ReferencedImageName);
                    if (pano != null)
                    {
                        pano.ImageKind = ImageKind.CameraPanoramaOriginal;
                        result.PanoramaImage = pano;
                    }
                }
#endif
            }

            if (hexagonPanorama.HorizontalOverlapSpecified)
                result.HorizontalOverlap = (int) hexagonPanorama.HorizontalOverlap;
            else
                result.HorizontalOverlap = 2000;

            if (hexagonPanorama.VerticalOverlapSpecified)
                result.VerticalOverlap = (int) hexagonPanorama.VerticalOverlap;
            else
                result.VerticalOverlap = 2000;

            var tileSequences = hexagonPanorama.PanoramaSequences;
            if (tileSequences == null) return result;

            for (int seqCounter = 0; seqCounter < tileSequences.Length; seqCounter++)
            {
                var tileSequence = tileSequences[seqCounter];
                var image = GetImage(tileSequence.imageID);
                if (image == null) continue;
                if (result.Tiles == null)
                    result.Tiles = new List<IImage>();
                var imageFlags = image.ImageFlags | ImageFlags.ProtectedDontDelete;
                image.ImageFlags = imageFlags;
                result.Tiles.Add(image);
            }

#if OTHER_DOMAIN_VERSION // Panorama.PanoramaImage
            if (result.PanoramaImage != null) return result;
#endif

            if (result.Tiles == null || result.Tiles.Count <= 0) return result;

            var firstTile = result.Tiles.FirstOrDefault();
            if (!ImageFileNames.TryGetValue(firstTile.Name, out var panoFilePath)) return result;

            var panoFileDirectory = Path.GetDirectoryName(panoFilePath);
            var panoFileExtension = Path.GetExtension(panoFilePath);
            var stitchedPanoramaPath = string.Empty;
#if OTHER_DOMAIN_VERSION // Stitcher.TryGetAndCreateStitchedPanorama
            if (!Stitcher.TryGetAndCreateStitchedPanorama(result, panoFileDirectory, panoFileExtension, ref stitchedPanoramaPath))
                return result;
#endif

#if OTHER_DOMAIN_VERSION // Panorama.PanoramaImage
            if (!File.Exists(stitchedPanoramaPath) || result.PanoramaImage == null) return result;
#endif

            TemporaryImageFileNames.Add(stitchedPanoramaPath);
#if OTHER_DOMAIN_VERSION // Panorama.PanoramaImage
            Images.TryAddChecked(hexagonPanorama.uniqueID, result.PanoramaImage);
#endif

            if (!string.IsNullOrEmpty(result.Name))
                ImageFileNames.TryAdd(result.Name, stitchedPanoramaPath);

            return result;
        }

        private CameraCalibration GetCameraCalibration(string hexagonCameraCalibrationId)
        {
            if (string.IsNullOrEmpty(hexagonCameraCalibrationId)) return null;

            return CameraCalibrations.TryGetValue(hexagonCameraCalibrationId, out var cameraCalibration)
                ? cameraCalibration
                : null;
        }

        private ChipWindow GetChipWindow(string hexagonChipWindowId)
        {
            if (string.IsNullOrEmpty(hexagonChipWindowId)) return null;

            return ChipWindows.TryGetValue(hexagonChipWindowId, out var chipWindow)
                ? chipWindow
                : null;
        }

        private InteriorOrientation GetInteriorOrientation(string hexagonInteriorOrientationId)
        {
            if (string.IsNullOrEmpty(hexagonInteriorOrientationId)) return null;

            return InteriorOrientations.TryGetValue(hexagonInteriorOrientationId, out var interiorOrientation)
                ? interiorOrientation
                : null;
        }

        private CameraCalibration GetOrCreateCamerCalibration(HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
        {
            if (string.IsNullOrEmpty(hexagonCameraCalibration.uniqueID)) return null;

            // Might already be available. Otherwise create it.
            var result = GetCameraCalibration(hexagonCameraCalibration.uniqueID);

            if (result == null)
            {
                result = CreateCameraCalibration(hexagonCameraCalibration);
                CameraCalibrations.AddChecked(hexagonCameraCalibration.uniqueID, result);
            }
            return result;
        }
    }
}
