using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

#pragma warning disable CS 1591
namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds an exterior orientation in the export's linear and angular units. A NaN component
        /// is left unset rather than written.
        /// </summary>
        private TPSImageExteriorOrientation CreateExteriorOrientation(IExteriorOrientation exteriorOrientation)
		{
		    var tpsImageExteriorOrientation = new TPSImageExteriorOrientation();

#if OTHER_DOMAIN_VERSION
            var point = exteriorOrientation.ProjectionCenter;
#endif
            // When any coordinate of the projection centre is NaN, no centre coordinate is written
            // at all, so a partial point never appears.
#if OTHER_DOMAIN_VERSION
            if (!point.IsPartialNaN)
            {
                if (!double.IsNaN(point.X))
                {
                    tpsImageExteriorOrientation.ProjectionCenterX =  point.X.ToDistanceInUnit(this.LinearUnit);
                }
                if (!double.IsNaN(point.Y))
                {
                    tpsImageExteriorOrientation.ProjectionCenterY = point.Y.ToDistanceInUnit(this.LinearUnit);
                }
                if (!double.IsNaN(exteriorOrientation.PrincipalPoint.Z))
                {
                    tpsImageExteriorOrientation.ProjectionCenterZ = exteriorOrientation.PrincipalPoint.Z.ToDistanceInUnit(this.LinearUnit);
                }
            }
#endif
            if (!double.IsNaN(exteriorOrientation.Phi))
            {
                tpsImageExteriorOrientation.Phi = exteriorOrientation.Phi.ToAngleInUnit(this.AngularUnit);
            }
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(exteriorOrientation.Omega))
            {
                tpsImageExteriorOrientation.Omega = exteriorOrientation.Omega.ToAngleInUnit(this.AngularUnit);
            }
#endif
		    if (!double.IsNaN(exteriorOrientation.Theta))
		    {
		        tpsImageExteriorOrientation.Theta = exteriorOrientation.Theta.ToAngleInUnit(this.AngularUnit);
		    }
		    return tpsImageExteriorOrientation;
		}
        /// <summary>
        /// Returns null when the image is null or lacks a size, eye point, window position or focal
        /// length. Callers must skip a null result.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSImage CreateImage(IImage image)
		{
			if (image == null)
			{
				return null;
			}
            var hexagonLandXMLSurveyInstrumentSetupTPSImage = new HexagonLandXMLSurveyInstrumentSetupTPSImage { Id = this.GetUniqueId(), DocFileRef = ToDocFileRef(image) };

		    var interiorOrientation = image.InteriorOrientation;
            // IOValid is set only when an interior orientation is present. Identical orientations
            // are shared through GetOrCreate, which keeps one element per orientation.
            if (interiorOrientation != null)
            {
                hexagonLandXMLSurveyInstrumentSetupTPSImage.IOValid = true;
                hexagonLandXMLSurveyInstrumentSetupTPSImage.InteriorOrientationRef = this.GetOrCreateInteriorOrientation(interiorOrientation).Id;
            }
		    // The cast to IPhotoLog throws if the image does not implement it.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
		    if (!double.IsNaN(((IPhotoLog) image).Angle))
		    {
		        hexagonLandXMLSurveyInstrumentSetupTPSImage.HzAngle = ((IPhotoLog) image).Angle.ToAngleInUnit(this.AngularUnit);
		    }
#endif
            // A null calibration passes the cast and skips the calibration part.
#if OTHER_DOMAIN_VERSION
            var cameraCalibration = (ICameraCalibration) image.Calibration;
#endif
#if OTHER_DOMAIN_VERSION
            if (cameraCalibration != null)
            {
                var imageExteriorOrientation = cameraCalibration.ExteriorOrientation;
                if (imageExteriorOrientation != null)
                {
                    var exteriorOrientation = this.CreateExteriorOrientation(imageExteriorOrientation);
                    exteriorOrientation.Exterior = true;
                    hexagonLandXMLSurveyInstrumentSetupTPSImage.ExteriorOrientation = exteriorOrientation;
                }
                var cameraInfo = this.GetOrCreateCamerCalibration(cameraCalibration);
                if (cameraInfo != null)
                {
#if OTHER_DOMAIN_VERSION
                    cameraInfo.CameraId = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(((Alrinor.Sprout.Math.Vector5D) cameraCalibration.Distortion).GetValue(0u), this.LinearUnit);
#endif
                    hexagonLandXMLSurveyInstrumentSetupTPSImage.CameraRef = cameraInfo.Id;
                }
            }
#endif
		    // A missing or non-positive size drops the whole image record: null is returned even
		    // though an id was already taken and orientation refs were set. Sizes are floored, so
		    // 1919.7 is written as 1919.
		    if (image.Width > 0)
		    {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
		        hexagonLandXMLSurveyInstrumentSetupTPSImage.Width = (int) System.Math.Floor((double)image.Width);
#endif
		    }
            else
            {
                return null;
            }
		    if (image.Height > 0)
		    {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
		        hexagonLandXMLSurveyInstrumentSetupTPSImage.Height = (int) System.Math.Floor((double)image.Height);
#endif
		    }
		    else
		    {
		        return null;
		    }
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            var inclination = (IInclination) image.VerticalAngle;
#endif
            // A zero inclination component is treated as absent and not written.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (!inclination.Length.IsZero())
            {
                hexagonLandXMLSurveyInstrumentSetupTPSImage.VaAngle = inclination.Length.ToAngleInUnit(this.AngularUnit);
            }
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
		    if (!inclination.Cross.IsZero())
		    {
		        hexagonLandXMLSurveyInstrumentSetupTPSImage.HAAngle = inclination.Cross.ToAngleInUnit(this.AngularUnit);
		    }
#endif
            var chipWindow = (HexagonLandXMLSurveyTPSCalibrationChipWindow)this.GetOrCreateChipWindow((IChipWindow)image.ChipWindow);
            if (chipWindow != null)
            {
                hexagonLandXMLSurveyInstrumentSetupTPSImage.ChipWindowRef = chipWindow.Id;
            }
            // This orientation replaces any exterior orientation taken from the calibration above,
            // because it is assigned to the same property at the end. Only the projection centre
            // X/Y, Phi and Theta come from the image; Omega and Kappa are fixed at 0, and Z is
            // flagged as unknown.
            var tpsImageExteriorOrientation = new TPSImageExteriorOrientation { UnknownProjectionCenterZ = true };
            var eyePoint = Alrinor.Sprout.Dom.ImageExtensions.CalculateEyePoint(image, false);
            if (eyePoint != null)
            {
                tpsImageExteriorOrientation.ProjectionCenterX = eyePoint.GetX().ToDistanceInUnit(this.LinearUnit);
                tpsImageExteriorOrientation.ProjectionCenterY = eyePoint.GetY().ToDistanceInUnit(this.LinearUnit);
            }
            else
            {
                // Without an eye point the image cannot be placed, so it is not exported.
                return null;
            }
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(image.WindowPosition.X))
            {
                tpsImageExteriorOrientation.Phi = image.WindowPosition.Y.ToAngleInUnit(AngularUnit);
            }
            else
            {
                return null;
            }
#endif
            // A NaN roll angle is written as 0, not left out.
#if OTHER_DOMAIN_VERSION
            tpsImageExteriorOrientation.Theta = !double.IsNaN(image.RollAngle)
                ? image.RollAngle.ToAngleInUnit(AngularUnit)
                : 0;
#endif
            tpsImageExteriorOrientation.Omega = 0;
		    tpsImageExteriorOrientation.Kappa = 0;
            
		    // A positive focal length is required. It is written as the nominal system constant of
		    // the shared camera entry.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
		    if (image.FocalLength > 0)
            {
#if OTHER_DOMAIN_VERSION
                var cameraInfo = this.GetOrCreateCamerCalibration(cameraCalibration);
#endif
#if OTHER_DOMAIN_VERSION
                if (cameraInfo != null)
                {
                    cameraInfo.NominalSystemConstant = image.FocalLength.ToDistanceInUnit(this.LinearUnit);
                }
#endif
            }
            else
            {
                return null;
            }
#endif
			hexagonLandXMLSurveyInstrumentSetupTPSImage.ExteriorOrientation = tpsImageExteriorOrientation;
            return hexagonLandXMLSurveyInstrumentSetupTPSImage;
		}
        private Dictionary<IMetadataProvider, IList<Alrinor.Sprout.Dom.Imaging.Image>> CreateImages(ICatalogOperationUnit workUnit)
		{
            // Returns null rather than an empty dictionary when the query found no images, so
            // callers must check for null.
            if (this.QueryCache.Images.Count > 0)
		    {
                // Owners are keyed by entity id, so distinct instances of the same record collect
                // into one list.
                var dictionary = new Dictionary<IMetadataProvider, IList<Alrinor.Sprout.Dom.Imaging.Image>>(EntityIdComparer<IMetadataProvider>.Instance);
		        var path = System.IO.Path.Combine(this.Path, "Photos");
                foreach (Alrinor.Sprout.Dom.Imaging.Image image in this.DataContext.GetFiltered(this.QueryCache.Images))
                {
                    // The Photos folder is created only when there is at least one image to
                    // export, so no empty folder is left beside the export.
                    var di = new DirectoryInfo(path);
                    if (!di.Exists)
                    {
                        di.Create();
                    }
                    foreach (IMetadataProvider owner in Alrinor.Sprout.Dom.ImageExtensions.Owners(image))
                    {
                        IList<Alrinor.Sprout.Dom.Imaging.Image> images;
                        if (!dictionary.TryGetValue(owner, out images))
                        {
                            images = new List<Alrinor.Sprout.Dom.Imaging.Image>();
                        }
                        images.Add(image);
                        dictionary.AddOrUpdate(owner, images);
                    }
                    var name = image.Name;
                    // Names without an extension get the default image extension, so "P01" becomes
                    // "P01.<IMAGE_EXTENSION>".
                    if (!System.IO.Path.HasExtension(image.Name))
                    {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                        name = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", image.Name, Alrinor.Sprout.Data.LandXml.Constants.IMAGE_EXTENSION);
#endif
                    }
                    var str2 = System.IO.Path.Combine(path, name);
                    // An existing file is never overwritten, so images that resolve to the same
                    // name share the first file written.
                    if (!File.Exists(str2))
                    {
                        image.SaveImage(workUnit, this.DataContext.TransformationSetProvider, str2);
                    }
                }
                return dictionary;
            }
            return null;
		}
        /// <summary>
        /// Cross hair and principal point are written as stored, without unit conversion. Only
        /// torsion is converted to the linear unit.
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation CreateInteriorOrientation(IInteriorOrientation interiorOrientation)
		{
		    var hexagonLandXMLSurveyTPSCalibrationInteriorOrientation = new HexagonLandXMLSurveyTPSCalibrationInteriorOrientation { Id = this.GetUniqueId() };

		    var vector = interiorOrientation.CrossHair;
		    // A partly NaN vector writes neither coordinate.
		    if (!vector.IsPartialNaN)
            {
		        if (!double.IsNaN(interiorOrientation.CrossHair.X))
		        {
		            hexagonLandXMLSurveyTPSCalibrationInteriorOrientation.CrossHairX = interiorOrientation.CrossHair.X;
		        }
		        if (!double.IsNaN(interiorOrientation.CrossHair.Y))
		        {
		            hexagonLandXMLSurveyTPSCalibrationInteriorOrientation.CrossHairY = interiorOrientation.CrossHair.Y;
		        }
            }
            vector = interiorOrientation.PrincipalPoint;
            if (!vector.IsPartialNaN)
            {
                if (!double.IsNaN(vector.X))
                {
                    hexagonLandXMLSurveyTPSCalibrationInteriorOrientation.PrincipalPntX = vector.X;
                }
                if (!double.IsNaN(vector.Y))
                {
                    hexagonLandXMLSurveyTPSCalibrationInteriorOrientation.PrincipalPntY = vector.Y;
                }
            }
#if OTHER_DOMAIN_VERSION
		    if (!double.IsNaN(interiorOrientation.Torsion))
		    {
		        hexagonLandXMLSurveyTPSCalibrationInteriorOrientation.Torsion = interiorOrientation.Torsion.ToDistanceInUnit(this.LinearUnit);
		    }
#endif

		    return hexagonLandXMLSurveyTPSCalibrationInteriorOrientation;
		}
        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage CreatePanorama(IPanorama panorama)
		{
		    // The panorama's own image is referenced when present; otherwise the file reference is
		    // built from the panorama itself.
		    var hexagonLandXMLSurveyInstrumentSetupPanoramaImage = new HexagonLandXMLSurveyInstrumentSetupPanoramaImage { Id = this.GetUniqueId(), DocFileRef = panorama.Image != null ? ToDocFileRef(panorama.Image) : ToDocFileRef(panorama) };

#if OTHER_DOMAIN_VERSION
		    hexagonLandXMLSurveyInstrumentSetupPanoramaImage.PanoramaSetupRef = panorama.PanoramaId.ToString();
#endif

		    if (panorama.Tiles.Any())
            {
                // The array has one slot per tile. Tiles that are skipped or have no exported
                // image leave a null slot, so each SequenceNum stays equal to its tile index.
                hexagonLandXMLSurveyInstrumentSetupPanoramaImage.PanoramaSequences = new HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[panorama.Tiles.Count];
                for (var i = 0; i < panorama.Tiles.Count; i++)
                {
                    // Unnamed or null tiles cannot be resolved to an image and are skipped.
                    if (string.IsNullOrEmpty(panorama.Tiles[i]?.Name))
                    {
                        continue;
                    }
                    var image = this.GetImage(panorama.Tiles[i]);
                    if (image != null)
                    {
                        hexagonLandXMLSurveyInstrumentSetupPanoramaImage.PanoramaSequences[i] = new HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences { SequenceNum = i.ToString(CultureInfo.InvariantCulture.NumberFormat), ImageRef = image.Id };
                    }
                }
            }
            return hexagonLandXMLSurveyInstrumentSetupPanoramaImage;
		}
	}
}
