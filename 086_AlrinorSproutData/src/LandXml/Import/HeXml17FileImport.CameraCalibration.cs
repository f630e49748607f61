using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Ns = Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Ns12 = Alrinor.Sprout.Data.LandXml.HeXml.V17;
using LandXml = Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Data.LandXml.V12;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml17FileImport : LandXml12FileImport
	{
		private void ProcessStakeoutParameter(
			RefLineCommon refLineCommon,
			IStakeoutPointParameter stakeoutParameter)
		{
			if (refLineCommon.Distance != null)
			{
#if OTHER_DOMAIN_VERSION // IStakeoutPointParameter.ExcavationQuantity stands in no part
				stakeoutParameter.ExcavationQuantity =
					refLineCommon.Distance.ToDistance(LinearUnit);
#endif
			}

			if (refLineCommon.Altitude != null)
			{
#if OTHER_DOMAIN_VERSION // IStakeoutPointParameter.Height stands in no part
				stakeoutParameter.Height =
					refLineCommon.Altitude.Value.ToDistance(HeightUnit);
#endif
			}

			if (refLineCommon.DistH1 != null)
			{
#if OTHER_DOMAIN_VERSION // IStakeoutPointParameter.SlopeDistance stands in no part
				stakeoutParameter.SlopeDistance =
					refLineCommon.DistH1.Value.ToDistance(LinearUnit);
#endif
			}
		}

		private void ProcessStakeoutParameter(
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
			IStakeoutRoadParameter stakeoutRoadParameter)
		{
			if (applicationRoadRunnerRoad == null || stakeoutRoadParameter == null)
				return;

#if OTHER_DOMAIN_VERSION // IStakeoutRoadParameter.RunningWay stands in no part
			stakeoutRoadParameter.RunningWay = GetDirection(
				applicationRoadRunnerRoad);
#endif

#if OTHER_DOMAIN_VERSION // IStakeoutRoadParameter.LayerName stands in no part
			stakeoutRoadParameter.LayerName
				= applicationRoadRunnerRoad.RRLayerName;
#endif
		}

		/// <summary>
		/// Creates a ChipWindow object from a HexagonLandXMLSurveyTPSCalibrationChipWindow.
		/// </summary>
		/// <param name="hexagonChipWindow">HexagonLandXMLSurveyTPSCalibrationChipWindow object</param>
		/// <returns>A ChipWindow object</returns>
		private static ChipWindow CreateChipWindow(
			object hexagonChipWindow)
		{
			var chipWindow = new ChipWindow();
			var hexagonWindow = (Ns.HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow;

			if (!string.IsNullOrEmpty(hexagonWindow.Xposition) &&
				!string.IsNullOrEmpty(hexagonWindow.Yposition) &&
				int.TryParse(hexagonWindow.Xposition, out var x) &&
				int.TryParse(hexagonWindow.Yposition, out var y))
			{
#if OTHER_DOMAIN_VERSION // ChipWindow.LowerLeftCorner stands in no part
				chipWindow.LowerLeftCorner = new Vector2D(x, y);
#endif
			}

			if (!string.IsNullOrEmpty(hexagonWindow.Ypixels) &&
				int.TryParse(hexagonWindow.Ypixels, out var height))
			{
				chipWindow.Height = height;
			}

			if (!string.IsNullOrEmpty(hexagonWindow.Xpixels) &&
				int.TryParse(hexagonWindow.Xpixels, out var width))
			{
				chipWindow.Width = width;
			}

			return chipWindow;
		}

		/// <summary>
		/// Convert to CameraKind form string of PanTiltCameraModell.
		/// </summary>
		/// <param name="cameraKind">A string of camera kind.</param>
		/// <returns>A camera kind.</returns>
		private static CameraKind ToCameraKind(
			object cameraKind)
		{
			if ((string)cameraKind == Strings.AdvOverview)
				return CameraKind.AdvancedOverview;
			if ((string)cameraKind == Strings.FastOverview ||
				(string)cameraKind == Strings.Overview)
			{
				return CameraKind.Overview;
			}

			// Some version of fast cam write "FastCam".
			if ((string)cameraKind == Strings.FastCam ||
				(string)cameraKind == Strings.Fastcam)
			{
				return CameraKind.Fastcam;
			}

			return CameraKind.Unknown;
		}

		/// <summary>
		/// Creates a CameraCalibration object from a HexagonLandXMLSurveyTPSCalibrationCameraInfo.
		/// </summary>
		/// <param name="hexagonCameraCalibration">HexagonLandXMLSurveyTPSCalibrationCameraInfo object.</param>
		/// <returns>A CameraCalibration object.</returns>
		private CameraCalibration CreateCameraCalibration(
			HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
		{
			CameraCalibration cameraCalibration = new CameraCalibration();

			if (int.TryParse(hexagonCameraCalibration.ImageWidth,
				out var width))
			{
				cameraCalibration.Width = width;
			}

			if (int.TryParse(hexagonCameraCalibration.ImageHeight,
				out var height))
			{
				cameraCalibration.Height = height;
			}

			if (!double.IsNaN(hexagonCameraCalibration.DistortionK1) &&
				!double.IsNaN(hexagonCameraCalibration.K2))
			{
				cameraCalibration.K1 = hexagonCameraCalibration.DistortionK1;
				cameraCalibration.K2 = hexagonCameraCalibration.K2;
			}

			if (!double.IsNaN(hexagonCameraCalibration.PixelSize))
			{
#if OTHER_DOMAIN_VERSION // CameraCalibration.CellSize stands in no part
				cameraCalibration.CellSize = hexagonCameraCalibration.PixelSize.ToDistance(LinearUnit);
#endif
			}

			if (!double.IsNaN(hexagonCameraCalibration.AspectRatio))
			{
#if OTHER_DOMAIN_VERSION // CameraCalibration.AspectRatio stands in no part
				cameraCalibration.AspectRatio = hexagonCameraCalibration.AspectRatio;
#endif
			}
			
			if (!string.IsNullOrEmpty(hexagonCameraCalibration.ChipWindow))
			{
				cameraCalibration.ChipWindow =
					GetChipWindow(
						(string)hexagonCameraCalibration.ChipWindow);
			}

			cameraCalibration.ExteriorOrientation =
				this.CreateExteriorOrientation(hexagonCameraCalibration);

			return cameraCalibration;
		}

		private IExteriorOrientation CreateExteriorOrientation(
			TPSImageExteriorOrientation hexagonExteriorOrientation)
		{
			ExteriorOrientation exteriorOrientation = new ExteriorOrientation();

			if (!double.IsNaN(hexagonExteriorOrientation.X) &&
				!double.IsNaN(hexagonExteriorOrientation.Y) &&
				!double.IsNaN(hexagonExteriorOrientation.Zoff))
			{
#if OTHER_DOMAIN_VERSION // ExteriorOrientation.ProjectionCenter stands in no part
				exteriorOrientation.ProjectionCenter =
					new Vector3D(
						hexagonExteriorOrientation.X.ToDistance(LinearUnit),
						hexagonExteriorOrientation.Y.ToDistance(LinearUnit),
						hexagonExteriorOrientation.Zoff.ToDistance(LinearUnit));
#endif
			}

			if (!double.IsNaN(hexagonExteriorOrientation.Kappa))
			{
				exteriorOrientation.Kappa =
					hexagonExteriorOrientation.Kappa.ToAngle(AngularUnit);
			}

			if (!double.IsNaN(hexagonExteriorOrientation.Omega))
			{
#if OTHER_DOMAIN_VERSION // ExteriorOrientation.Omega stands in no part
				exteriorOrientation.Omega =
					hexagonExteriorOrientation.Omega.ToAngle(AngularUnit);
#endif
			}

			if (!double.IsNaN(hexagonExteriorOrientation.Phi))
			{
				exteriorOrientation.Phi =
					hexagonExteriorOrientation.Phi.ToAngle(AngularUnit);
			}

			return exteriorOrientation;
		}

		private IExteriorOrientation CreateExteriorOrientation(
			HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
		{
			ExteriorOrientation exteriorOrientation = new ExteriorOrientation();

			if (!double.IsNaN(
				hexagonCameraCalibration.ProjectionCenterX)  &&
				!double.IsNaN(
				hexagonCameraCalibration.ProjectionCenterY)  &&
				!double.IsNaN(
				hexagonCameraCalibration.ProjectionCenterDistance))
			{
				exteriorOrientation.PrincipalPoint =
					new Vector3D(
						hexagonCameraCalibration.ProjectionCenterX.ToDistance(LinearUnit),
						hexagonCameraCalibration.ProjectionCenterY.ToDistance(LinearUnit),
						hexagonCameraCalibration.ProjectionCenterDistance.ToDistance(LinearUnit));
			}

			if (!double.IsNaN(hexagonCameraCalibration.Theta))
			{
				exteriorOrientation.Theta =
					hexagonCameraCalibration.Theta.ToAngle(AngularUnit);
			}

			if (!double.IsNaN(hexagonCameraCalibration.Kappa))
			{
				exteriorOrientation.Kappa =
					hexagonCameraCalibration.Kappa.ToAngle(AngularUnit);
			}

			if (!double.IsNaN(hexagonCameraCalibration.Phi))
			{
				exteriorOrientation.Phi =
					hexagonCameraCalibration.Phi.ToAngle(AngularUnit);
			}

			return exteriorOrientation;
		}

		/// <summary>
		/// Creates an InteriorOrientation object from a HexagonLandXMLSurveyTPSCalibrationInteriorOrientation.
		/// </summary>
		/// <param name="hexagonInteriorOrientation">HexagonLandXMLSurveyTPSCalibrationInteriorOrientation object.</param>
		/// <returns>An InteriorOrientation object.</returns>
		private InteriorOrientation CreateInteriorOrientation(
			HexagonLandXMLSurveyTPSCalibrationInteriorOrientation hexagonInteriorOrientation)
		{
			InteriorOrientation interiorOrientation = new InteriorOrientation();

			if (!double.IsNaN(hexagonInteriorOrientation.CrossHairPosX) &&
				!double.IsNaN(
					hexagonInteriorOrientation.CrossHairPosY))
			{
#if OTHER_DOMAIN_VERSION // InteriorOrientation.CrossHairPosition stands in no part
				interiorOrientation.CrossHairPosition =
					new Vector2D(hexagonInteriorOrientation.CrossHairPosX,
						hexagonInteriorOrientation.CrossHairPosY);
#endif
			}

			if (!double.IsNaN(hexagonInteriorOrientation.PrincipalPntX) &&
				!double.IsNaN(hexagonInteriorOrientation.PrincipalPntY))
			{
				interiorOrientation.PrincipalPoint = new Vector2D(
					hexagonInteriorOrientation.PrincipalPntX,
					hexagonInteriorOrientation.PrincipalPntY);
			}

			if (!double.IsNaN(hexagonInteriorOrientation.PrincipalDistance))
			{
				interiorOrientation.FocalLength =
					hexagonInteriorOrientation.PrincipalDistance.ToDistance(LinearUnit);
			}

			return interiorOrientation;
		}

		private Image CreateImage(
			TPSImage hexagonTpsImage)
		{
			Image image = new Image();

			ProcessImage(hexagonTpsImage, ref image);

			return image;
		}

		private Image CreateImage(
			DocFileRef hexagonImageReference)
		{
			Image image = new Image();

			if (hexagonImageReference != null)
			{
				if (!string.IsNullOrEmpty(hexagonImageReference.name))
				{
					image.Name = hexagonImageReference.name;
				}

				string imageFileType = Ns.HexagonLandXMLConstants.HexImagefileExtension;
				if (!string.IsNullOrEmpty(hexagonImageReference.fileType))
				{
					imageFileType = hexagonImageReference.fileType;
				}

				string foldername = "GeodImages";
				if (!string.IsNullOrEmpty(
					hexagonImageReference.location))
				{
					foldername = hexagonImageReference.location;
				}

				string filePath = Path.Combine(
					this.FilePath,
					foldername,
					Path.HasExtension(image.Name)
						? image.Name
						: string.Format(
							CultureInfo.InvariantCulture,
							Ns.HexagonLandXMLConstants.HexImageFileNameFormat,
							image.Name,
							imageFileType));

				ImageFileNames.TryAdd(image.Name, filePath);
			}

			return image;
		}
	}
}
