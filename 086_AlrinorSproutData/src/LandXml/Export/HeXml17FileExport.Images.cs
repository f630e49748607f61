using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using D = Alrinor.Sprout.Dom;
using M = Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /*
        Internals
        */
        private HexagonLandXMLSurveyInstrumentSetupTPSImage CreateImage(IImage image)
        {
            // Builds one image record. Any missing interior orientation, chip window, inclination
            // or NaN height or width drops the whole record (null), so callers must handle null.
            HexagonLandXMLSurveyInstrumentSetupTPSImage lx_image = new HexagonLandXMLSurveyInstrumentSetupTPSImage
            {
                name = this.GetUniqueId(),
                fileRef = LandXml12FileExport.ToDocFileRef(image)
            };

            IInteriorOrientation io = image.InteriorOrientation;
            if (io == null)
            {
                return null;
            }

            // A null interior orientation record only leaves the calibration reference unset; it
            // does not drop the image.
            HexagonLandXMLSurveyTPSCalibrationInteriorOrientation or = this.GetOrCreateInteriorOrientation(io);
            if (or != null)
            {
#if OTHER_DOMAIN_VERSION // HexagonLandXMLSurveyInstrumentSetupTPSImage.calibration: a HeXML element of another schema generation
                lx_image.calibration = or.ToCalibrationInteriorOrientationRef();
#endif
            }

            // Without a camera calibration the record is still written, but with no camera info
            // and no exterior orientation.
            D.Imaging.ICameraCalibration calib = io.CameraCalibration;
#if OTHER_DOMAIN_VERSION // needs calib, position (guarded above)
            if (calib != null)
            {
                HexagonLandXMLSurveyTPSCalibrationCameraInfo info = this.GetOrCreateCamerCalibration(calib);
                if (info == null)
                {
                    return null;
                }

                // The serial number is written onto the shared camera info each time, so the last
                // image that uses that calibration sets it.
#if OTHER_DOMAIN_VERSION // IImage.Camera stands in no part
                info.serialNumber = image.Camera().SerialNumber;
#endif
                lx_image.cameraInfo = info.ToCameraInfoRef();

                // This check runs after cameraInfo is assigned, but returning null still discards
                // the record.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1929)
                if (calib.PrincipalPoint() == null)
                {
                    return null;
                }
#endif

                TPSImageExteriorOrientation ext_or = new TPSImageExteriorOrientation();
                // A missing position is written as the origin (0, 0, 0), not omitted.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1501)
                Geometry.Contracts.IPoint3 position = image.Position(false);
#endif
                if (position != null)
                {
#if OTHER_DOMAIN_VERSION // IPoint3.X stands in no part
                    ext_or.X = position.X.ToMetricUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IPoint3.Y stands in no part
                    ext_or.Y = position.Y.ToMetricUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IPoint3.Z stands in no part
                    ext_or.Z = position.Z.ToMetricUnit(this.LinearUnit);
#endif
                }
                else
                {
                    ext_or.X = 0d;
                    ext_or.Y = 0d;
                    ext_or.Z = 0d;
                }

                // NaN angles become 0 here, while horizDirectionAngle and zenithAngle below are
                // left unspecified for NaN. The same NaN therefore shows as 0 in one place and as
                // absent in the other. Kappa is always 0.
                ext_or.Phi = !double.IsNaN(image.HorizontalAngle) ? image.HorizontalAngle.ToRawAngleInUnit(this.AngularUnit) : 0d;
                ext_or.Omega = !double.IsNaN(image.VerticalAngle) ? image.VerticalAngle.ToRawAngleInUnit(this.AngularUnit) : 0d;
                ext_or.Kappa = 0d;
                lx_image.exteriorOrientation = ext_or;
            }
#endif

            D.Imaging.IChipWindow chip = image.ChipWindow;
            if (chip == null)
            {
                return null;
            }

            HexagonLandXMLSurveyTPSCalibrationChipWindow lx_chipWindow = this.GetOrCreateChipWindow(chip);
            if (lx_chipWindow != null)
            {
#if OTHER_DOMAIN_VERSION // HexagonLandXMLSurveyTPSCalibrationChipWindow.ToChipWindowCollectionRef: a HeXML element of another schema generation
                lx_image.chipWindow = lx_chipWindow.ToChipWindowCollectionRef();
#endif
            }

            D.IInclination inclination = image.Inclination;
            if (inclination == null)
            {
                return null;
            }

            // Both components must be numbers. Length is converted with the angular unit, like
            // Longitudinal.
#if OTHER_DOMAIN_VERSION // IInclination.Longitudinal, IInclination.Transversal stand in no part
            if (double.IsNaN(inclination.Longitudinal) || double.IsNaN(inclination.Transversal))
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION // IInclination.Longitudinal stands in no part
            lx_image.inclinationLongitudinal = inclination.Longitudinal.ToRawAngleInUnit(this.AngularUnit);
#endif
            lx_image.inclinationLength = inclination.Length.ToRawAngleInUnit(this.AngularUnit);

            if (double.IsNaN(image.Height))
            {
                return null;
            }

            // Invariant culture keeps the decimal separator a dot whatever the machine locale is.
            lx_image.Height = image.Height.ToString(CultureInfo.InvariantCulture);

            if (double.IsNaN(image.Width))
            {
                return null;
            }

            lx_image.Width = image.Width.ToString(CultureInfo.InvariantCulture);

            if (!double.IsNaN(image.HorizontalAngle))
            {
                lx_image.horizDirectionAngle = image.HorizontalAngle.ToRawAngleInUnit(this.AngularUnit);
                // The Specified flag must be set, or the serializer drops the angle element.
                lx_image.horizDirectionAngleSpecified = true;
            }

            if (!double.IsNaN(image.VerticalAngle))
            {
                lx_image.zenithAngle = image.VerticalAngle.ToRawAngleInUnit(this.AngularUnit);
                lx_image.zenithAngleSpecified = true;
            }

            return lx_image;
        }

        private Dictionary<IMetadataProvider, IList<Dom.Imaging.Image>> CreateImages(ICatalogOperationUnit workUnit)
        {
            // No images gives null rather than an empty dictionary.
            if (this.QueryCache.Images.Count > 0)
            {
                // Keys are compared by entity id, so owner instances with the same id share one
                // list.
                Dictionary<IMetadataProvider, IList<Dom.Imaging.Image>> metadataMappableImageDictionary =
                    new Dictionary<IMetadataProvider, IList<Dom.Imaging.Image>>(EntityIdComparer<IMetadataProvider>.Instance);

                var imagePath = System.IO.Path.Combine(this.Path, nameof(Resources.Images));
                foreach (var image in this.DataContext.GetFiltered(this.QueryCache.Images))
                {
                    // The folder is checked for each image. The Exists and Create pair only runs
                    // work when the folder is missing.
                    DirectoryInfo subfolder = new DirectoryInfo(imagePath);
                    if (!subfolder.Exists)
                    {
                        subfolder.Create();
                    }

                    // An image with several owners is added to each owner's list. A list is added
                    // only once per owner, because the same list instance is reused.
                    foreach (IMetadataProvider owner in image.Owners())
                    {
                        IList<Dom.Imaging.Image> list;
                        if (!metadataMappableImageDictionary.TryGetValue(owner, out list))
                        {
                            list = new List<Dom.Imaging.Image>();
                        }
                        list.Add(image);
                        metadataMappableImageDictionary.AddOrUpdate(owner, list);
                    }

                    var m_imageFileName = image.Name;
                    // Names without an extension get the jpg extension, so the saved file matches
                    // the expected format.
                    if (!System.IO.Path.HasExtension(image.Name))
                    {
                        m_imageFileName = string.Format(CultureInfo.InvariantCulture, Resources.FileName_ExtensionTemplate, image.Name, Resources.JpgExtension);
                    }

                    var output = System.IO.Path.Combine(imagePath, m_imageFileName);
                    // An existing file is never overwritten, so images with the same file name
                    // keep the first one saved.
                    if (!System.IO.File.Exists(output))
                    {
                        image.SaveImage(workUnit, this.DataContext.TransformationSetProvider, output);
                    }
                }
                return metadataMappableImageDictionary;
            }
            return null;
        }

        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation CreateInteriorOrientation(IInteriorOrientation interiorOrientation)
        {
            HexagonLandXMLSurveyTPSCalibrationInteriorOrientation interiorOrientation1 =
                new HexagonLandXMLSurveyTPSCalibrationInteriorOrientation()
                {
                    name = this.GetUniqueId()
                };
            M.Vector2D principalPoint = interiorOrientation.PrincipalPoint;
            // When X or Y is NaN, the point is skipped as a whole. Inside the branch both parts
            // are numbers, so the inner checks always pass.
            if (!principalPoint.IsPartialNaN)
            {
                if (!double.IsNaN(interiorOrientation.PrincipalPoint.X))
                    interiorOrientation1.x = interiorOrientation.PrincipalPoint.X;
                if (!double.IsNaN(interiorOrientation.PrincipalPoint.Y))
                    interiorOrientation1.y = interiorOrientation.PrincipalPoint.Y;
            }
#if OTHER_DOMAIN_VERSION // IInteriorOrientation.MeasurementCorrection stands in no part
            M.Vector2D measurementCorrection = interiorOrientation.MeasurementCorrection;
#endif
#if OTHER_DOMAIN_VERSION // needs measurementCorrection (guarded above)
            if (!measurementCorrection.IsPartialNaN)
            {
#if OTHER_DOMAIN_VERSION // IInteriorOrientation.MeasurementCorrection stands in no part
                if (!double.IsNaN(interiorOrientation.MeasurementCorrection.X))
                    interiorOrientation1.CrossHairPosX = interiorOrientation.MeasurementCorrection.X;
#endif
#if OTHER_DOMAIN_VERSION // IInteriorOrientation.MeasurementCorrection stands in no part
                if (!double.IsNaN(interiorOrientation.MeasurementCorrection.Y))
                    interiorOrientation1.CrossHairPosY = interiorOrientation.MeasurementCorrection.Y;
#endif
            }
#endif
            // A NaN camera constant is left unset rather than written.
#if OTHER_DOMAIN_VERSION // IInteriorOrientation.CameraConstant stands in no part
            if (!double.IsNaN(interiorOrientation.CameraConstant))
                interiorOrientation1.CameraConstant = interiorOrientation.CameraConstant.ToMetricUnit(this.LinearUnit);
#endif
            return interiorOrientation1;
        }

        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage CreatePanorama(IPanorama panorama)
        {
            HexagonLandXMLSurveyInstrumentSetupPanoramaImage instrumentSetupPanoramaImage = new HexagonLandXMLSurveyInstrumentSetupPanoramaImage();
            instrumentSetupPanoramaImage.name = this.GetUniqueId();
            // When the panorama has no image of its own, it is referenced through the panorama
            // itself.
            instrumentSetupPanoramaImage.fileRef = panorama.Image != null ? LandXml12FileExport.ToDocFileRef(panorama.Image) : LandXml12FileExport.ToDocFileRef(panorama);
#if OTHER_DOMAIN_VERSION // IPanorama.HorizontalTilesCount stands in no part
            instrumentSetupPanoramaImage.numCols = panorama.HorizontalTilesCount;
#endif
            if (System.Linq.Enumerable.Any(panorama.Tiles))
            {
                // The array is sized to all tiles, and each entry keeps its tile index. Skipped
                // thumbnails and tiles with no image leave null entries, so ids stay equal to tile
                // positions.
                instrumentSetupPanoramaImage.PanoramaSequences = new HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[panorama.Tiles.Count];
                for (int index = 0; index < panorama.Tiles.Count; ++index)
                {
                    // Tiles whose name contains "thumb" are left out of the sequences. The match
                    // is case-sensitive.
                    if(!panorama.Tiles[index].Name.Contains("thumb"))
                    {
                        HexagonLandXMLSurveyInstrumentSetupTPSImage image = this.GetImage(panorama.Tiles[index]);
                        if (image != null)
                        {
                            HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences sequencesOrientationImage = new HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences();
                            sequencesOrientationImage.id=index.ToString(CultureInfo.InvariantCulture);
                            sequencesOrientationImage.SetrlOrientationImage= image.name;
                            instrumentSetupPanoramaImage.PanoramaSequences[index] = sequencesOrientationImage;
                        }
                    }                   
                }
            }
#if OTHER_DOMAIN_VERSION // IPanorama.Order stands in no part
            instrumentSetupPanoramaImage.order = panorama.Order;
#endif
            return instrumentSetupPanoramaImage;
        }
    }
}
