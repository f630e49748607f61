using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	/// <summary>
	/// HeXml 1.9 Export
	/// </summary>
	internal sealed partial class HeXml19FileExport : LandXml12FileExport
	{
		#region Implementation

		/// <summary>
		/// Creates an image element.
		/// </summary>
		/// <param name="image">the image.</param>
		/// <returns>the image element.</returns>
		private HexagonLandXMLSurveyInstrumentSetupTPSImage CreateImage(IImage image)
		{
			// Start a new record 
			var record = new HexagonLandXMLSurveyInstrumentSetupTPSImage
							 {
								 uniqueID = this.GetUniqueId(),
								 DocFileRef = ToDocFileRef(image),
							 };

			// The record already holds a fresh unique id and file reference; every early return
			// below drops it, so an image without interior orientation, chip window, inclination,
			// height or yaw produces no element.
			if (!(image.InteriorOrientation is IInteriorOrientation interiorOrientation))
			{
				return null;
			}

			// A failed lookup leaves InteriorOrientationID unset but still lets the image through;
			// only a missing camera calibration record aborts.
			var interiorOrientationCalibration = this.GetOrCreateInteriorOrientation(interiorOrientation);
			if (interiorOrientationCalibration != null)
			{
				record.InteriorOrientationID = interiorOrientationCalibration.uniqueID;
			}

			var cameraCalibration = interiorOrientation.CameraCalibration;
			if (cameraCalibration != null)
			{
				var cameraCalibrationInfo = this.GetOrCreateCamerCalibration(cameraCalibration);
				if (cameraCalibrationInfo == null)
				{
					return null;
				}

				// The camera type is written onto the calibration record shared through
				// GetOrCreateCamerCalibration, so the last image using that calibration decides
				// its value.
#if OTHER_DOMAIN_VERSION // IImage.CameraType
				cameraCalibrationInfo.CameraType = image.CameraType.ToString();
#endif
				record.CameraID = cameraCalibrationInfo.uniqueID;

				// Only the presence of the calibration's exterior orientation is checked; its
				// values are not used, the projection centre and angles come from the image
				// itself.
				if (cameraCalibration.ExteriorOrientation == null)
				{
					return null;
				}

				var exteriorOrientation = new TPSImageExteriorOrientation();

				var eyePoint = image.CalculateEyePoint(false);
				if (eyePoint != null)
				{
#if OTHER_DOMAIN_VERSION // IPoint3.X
					exteriorOrientation.ProjectionCenterX = eyePoint.X.ToDistanceInUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IPoint3.Y
					exteriorOrientation.ProjectionCenterY = eyePoint.Y.ToDistanceInUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IPoint3.Z
					exteriorOrientation.ProjectionCenterZ = eyePoint.Z.ToDistanceInUnit(this.LinearUnit);
#endif
				}
				else
				{
					// Without an eye point the projection centre is written as the origin rather
					// than omitted, so readers cannot tell it from a real zero position.
					exteriorOrientation.ProjectionCenterX = 0.0;
					exteriorOrientation.ProjectionCenterY = 0.0;
					exteriorOrientation.ProjectionCenterZ = 0.0;
				}

				// NaN angles become 0 here, while azimuth and zenith further down are simply left
				// unspecified for the same NaN input.
				exteriorOrientation.projectionCenterYawOrientation = !double.IsNaN(image.HorizontalAngle)
					? image.HorizontalAngle.ToAngleInUnit(this.AngularUnit)
					: 0;

				exteriorOrientation.projectionCenterPitchOrientation = double.IsNaN(image.VerticalAngle)
					? 0
					: image.VerticalAngle.ToAngleInUnit(this.AngularUnit);

				// Roll is not taken from the image and is always exported as zero.
				exteriorOrientation.projectionCenterRollOrientation = 0.0;

				record.ExteriorOrientation = exteriorOrientation;
			}

			if (image.ChipWindow == null)
			{
				return null;
			}

			var chipWindow = this.GetOrCreateChipWindow(image.ChipWindow);
			if (chipWindow != null)
			{
				record.ChipWindowID = chipWindow.uniqueID;
			}

			if (!(image.Inclination is IInclination inclination))
			{
				return null;
			}

			// Both inclination components must be numbers; one NaN rejects the whole image.
			if (double.IsNaN(inclination.Cross) || double.IsNaN(inclination.Length))
			{
				return null;
			}

			record.CrossInclination = inclination.Cross.ToAngleInUnit(this.AngularUnit);
			record.LengthInclination = inclination.Length.ToAngleInUnit(this.AngularUnit);

			if (double.IsNaN(image.Height))
			{
				return null;
			}

			// Height and yaw are written as invariant-culture text without unit conversion, unlike
			// the converted angles and distances.
			record.Height = image.Height.ToString(CultureInfo.InvariantCulture);

#if OTHER_DOMAIN_VERSION // IImage.Yaw
			if (double.IsNaN(image.Yaw))
			{
				return null;
			}
#endif

#if OTHER_DOMAIN_VERSION // IImage.Yaw
			record.Yaw = image.Yaw.ToString(CultureInfo.InvariantCulture);
#endif

			if (!double.IsNaN(image.HorizontalAngle))
			{
				record.azimuth = image.HorizontalAngle.ToAngleInUnit(this.AngularUnit);
				record.azimuthSpecified = true;
			}

			if (!double.IsNaN(image.VerticalAngle))
			{
				record.zenithAngle = image.VerticalAngle.ToAngleInUnit(this.AngularUnit);
				record.zenithAngleSpecified = true;
			}

			return record;
		}

		/// <summary>
		/// Writes an image.
		/// </summary>
		/// <param name="workUnit">the operation unit.</param>
		/// <returns>the image dictionary.</returns>
		private Dictionary<IMetadataProvider, IList<Image>> CreateImages(ICatalogOperationUnit workUnit)
		{
			if (QueryCache.Images.Count <= 0)
			{
				return null;
			}

			// Owners are keyed by entity id, so distinct instances of the same entity share one
			// image list.
			var imageDictionary = new Dictionary<IMetadataProvider, IList<Image>>(EntityIdComparer<IMetadataProvider>.Instance);
			string directory = System.IO.Path.Combine(this.Path, "images");
			// Returns null rather than an empty dictionary when the cache holds no images.
			foreach (Image image in this.DataContext.GetFiltered(QueryCache.Images))
			{
				// Create or Check the directory for existence
				var directoryInfo = new DirectoryInfo(directory);

				if (!directoryInfo.Exists)
				{
					directoryInfo.Create();
				}

				// An image with several owners is added to each owner's list.
				foreach (IMetadataProvider owner in image.Owners())
				{
					if (!imageDictionary.TryGetValue(owner, out IList<Image> images))
					{
						images = new List<Image>();
					}

					images.Add(image);
					// AddOrUpdate is needed only for new lists; existing lists were already
					// changed in place.
					imageDictionary.AddOrUpdate(owner, images);
				}

				string name = image.Name;
				// A name without an extension gets ".bmp", e.g. "Img01" becomes "Img01.bmp"; names
				// that already have any extension are kept as they are.
				if (!System.IO.Path.HasExtension(image.Name))
				{
					name = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", image.Name, "bmp");
				}

				// Create the image path
				var path = System.IO.Path.Combine(directory, name);

				// Check if file exists. Otherwise it will overwritten again and again.
				if (!File.Exists(path))
				{
					// An existing file with the same name is kept, so two images with equal names
					// export only the first one's pixels.
					image.SaveImage(workUnit, this.DataContext.TransformationSetProvider, path);
				}
			}

			return imageDictionary;
		}

		/// <summary>
		/// Creates the interior orientation element.
		/// </summary>
		/// <param name="interiorOrientation">the interior Orientation.</param>
		/// <returns>the calibration is element.</returns>
		private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation CreateInteriorOrientation(
			IInteriorOrientation interiorOrientation)
		{
			// Create interior orientation ...
			var interiorOrientationCalibration = new HexagonLandXMLSurveyTPSCalibrationInteriorOrientation
			{
				uniqueID = this.GetUniqueId(),
			};

			if (!double.IsNaN(interiorOrientation.FocalLength))
			{
				interiorOrientationCalibration.FocalLength = interiorOrientation.FocalLength.ToDistanceInUnit(this.LinearUnit);
			}

			// Coordinates are copied only when the point is not partly NaN, so the inner NaN
			// checks never skip a single axis.
			if (interiorOrientation.PrincipalPoint.IsPartialNaN == false)
			{
				if (!double.IsNaN(interiorOrientation.PrincipalPoint.X))
				{
					// Principal point and crosshair values are copied as they are, without linear
					// unit conversion.
					interiorOrientationCalibration.PrincipalPntX = interiorOrientation.PrincipalPoint.X;
				}

				if (!double.IsNaN(interiorOrientation.PrincipalPoint.Y))
				{
					interiorOrientationCalibration.PrincipalPntY = interiorOrientation.PrincipalPoint.Y;
				}
			}

			if (interiorOrientation.CrossHair.IsPartialNaN == false)
			{
				if (!double.IsNaN(interiorOrientation.CrossHair.X))
				{
					interiorOrientationCalibration.CrosshairXCorrection = interiorOrientation.CrossHair.X;
				}

				if (!double.IsNaN(interiorOrientation.CrossHair.Y))
				{
					interiorOrientationCalibration.CrosshairYCorrection = interiorOrientation.CrossHair.Y;
				}
			}

			return interiorOrientationCalibration;
		}

		/// <summary>
		/// Creates a panorama from a given raw panorama.
		/// </summary>
		/// <param name="panorama">the panorama.</param>
		/// <returns>the panorama.</returns>
		private HexagonLandXMLSurveyInstrumentSetupPanoramaImage CreatePanorama(IPanorama panorama)
		{
			var panoramaImage = new HexagonLandXMLSurveyInstrumentSetupPanoramaImage
			{
				uniqueID = this.GetUniqueId(),
#if OTHER_DOMAIN_VERSION // IPanorama.FilterName
				Name = panorama.FilterName is null ? panorama.Name : panorama.FilterName.Value,
#endif
			};

			panoramaImage.HorizontalOverlap = panorama.HorizontalOverlap;
			panoramaImage.VerticalOverlap = panorama.VerticalOverlap;

			if (panorama.Tiles.Any())
			{
				// create a local DocFileRef collection
				int counter = 0;
				// The array has one slot per tile; tiles with an empty name or no matching image
				// leave a null slot, and Column keeps the tile's original index.
				panoramaImage.PanoramaSequences = new HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[panorama.Tiles.Count()];
				while (counter < panorama.Tiles.Count())
				{
					if (string.IsNullOrEmpty(panorama.Tiles[counter].Name))
					{
						counter++;
						continue;
					}

					var tileImage = this.GetImage(panorama.Tiles[counter]);
					if (tileImage != null)
					{
						panoramaImage.PanoramaSequences[counter] = new HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences
						{
							Column = counter.ToString(CultureInfo.InvariantCulture),
							ImageFileRef = tileImage.DocFileRef,
						};
					}

					counter++;
				}
			}

			return panoramaImage;
		}

		#endregion Implementation
	}
}
