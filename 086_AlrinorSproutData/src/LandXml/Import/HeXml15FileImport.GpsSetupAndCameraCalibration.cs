using System;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml15FileImport : LandXml12FileImport
	{
		/// <summary>
		/// Builds or updates the RTK baseline for a rover setup. It returns without any change when
		/// the setup has no unique ID or no reference name, or when no setup with that name exists.
		/// </summary>
		void ProcessHexagonGPSSetup(HexagonLandXMLSurveyGPSSetup hexagonGPSSetup)
		{
			if (string.IsNullOrEmpty(hexagonGPSSetup?.uniqueID))
			{
				return;
			}
			if (string.IsNullOrEmpty(hexagonGPSSetup.GPSPosition?.RTKInfo?.referenceRef))
			{
				return;
			}

			var landXmlGPSSetup = GetLandXmlGPSSetup(hexagonGPSSetup.uniqueID);
			var targetGNSSInstrumentSetup = GetOrCreateGNSSInstrumentSetup(landXmlGPSSetup) as GNSSInstrumentSetup;
			if (targetGNSSInstrumentSetup == null)
			{
				return;
			}

			var gpsPosition = hexagonGPSSetup.GPSPosition;
			var rtkInfo = gpsPosition.RTKInfo;
			var sourceLandXmlGPSSetupName = rtkInfo.referenceRef;
			var sourceLandXmlGPSSetups = from entry in LandXmlGPSSetups.Values
				where entry.name == sourceLandXmlGPSSetupName
				select entry;
#if OTHER_DOMAIN_VERSION // GPSSetup.UniqueIDDateTime
			var sourceSetups = sourceLandXmlGPSSetups.OrderBy(entry => entry.UniqueIDDateTime()).Select(GetOrCreateGNSSInstrumentSetupEntity).ToList();
#endif
#if OTHER_DOMAIN_VERSION // sourceSetups (guarded above)
			if (!sourceSetups.Any())
			{
				return;
			}
#endif

			// Several setups can share the reference name, so the one with the latest start time
			// is taken as the base; the earlier ordering by unique ID date only fixes the creation
			// order of the entities.
#if OTHER_DOMAIN_VERSION // XmlLinkedNode.StartTime
			var sourceGNSSInstrumentSetupEntity = sourceSetups.OrderBy(setup => setup.StartTime).LastOrDefault();
#endif
#if OTHER_DOMAIN_VERSION // sourceGNSSInstrumentSetupEntity (guarded above)
			if (sourceGNSSInstrumentSetupEntity == null)
			{
				return;
			}
#endif

			targetGNSSInstrumentSetup.RtkRoverInfo = ToGNSSRtkRoverInfo(rtkInfo);

			var isNewBaseline = false;
			// A baseline is found by its target, so importing the same rover setup again updates
			// the existing baseline instead of adding a second one.
			var baseline = GNSSBaselines.FirstOrDefault(entry => entry.Target == targetGNSSInstrumentSetup);
			if (baseline == null)
			{
				var newBaseline = new GNSSBaseline();
#if OTHER_DOMAIN_VERSION // GNSSBaseline.SetupBase
				newBaseline.SetupBase(sourceGNSSInstrumentSetupEntity);
#endif
				newBaseline.Target = targetGNSSInstrumentSetup;
				baseline = newBaseline;
				isNewBaseline = true;
			}

#if OTHER_DOMAIN_VERSION // HexagonLandXMLSurveyGPSSetupGPSPosition.Covariance, IGNSSBaseline.Covariance
			baseline.Covariance = gpsPosition.Covariance != null ? gpsPosition.Covariance.ToCovariance() : null;
#endif
#if OTHER_DOMAIN_VERSION // GNSSInstrumentSetup.ToGNSSStationSetup
			baseline.Target = targetGNSSInstrumentSetup.ToGNSSStationSetup();
#endif
			// The RTK flag is always set, on top of the flags derived from the RTK info.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo.ToGNSSBaselineFlags, IGNSSBaseline.SetBaselineFlag
			baseline.SetBaselineFlag(rtkInfo.ToGNSSBaselineFlags() | GNSSBaselineFlags.Rtk);
#endif
#if OTHER_DOMAIN_VERSION // GNSSInstrumentSetup.ToGNSSStationSetup
			baseline.Source = sourceGNSSInstrumentSetupEntity.ToGNSSStationSetup();
#endif

			var targetPosition = targetGNSSInstrumentSetup.Position;
#if OTHER_DOMAIN_VERSION // sourceGNSSInstrumentSetupEntity (guarded above)
			var sourcePosition = sourceGNSSInstrumentSetupEntity.Position;
#endif
#if OTHER_DOMAIN_VERSION // sourcePosition (guarded above)
			if (targetPosition != null && sourcePosition != null)
			{
				// Copies are made so the conversion below does not change the positions stored on
				// the setups.
				var target = new Position(targetPosition);
				if (target.IsEmpty())
				{
					target.ConvertWGS84EllipsoidalToCartesian();
				}
				var source = new Position(sourcePosition);
				if (source.IsEmpty())
				{
					source.ConvertWGS84EllipsoidalToCartesian();
				}
				// The differences run from source to target. For example, a target X of 105.0 and
				// a source X of 100.0 give a DX of 5.0.
				baseline.DX = target.X - source.X;
				baseline.DY = target.Y - source.Y;
				baseline.DZ = target.Z - source.Z;
			}
#endif

			// Without satellite info, the baseline keeps the differences and covariance above but
			// gets no variance factor, recalculation or adjustment.
			if (gpsPosition.SatelliteInfo != null)
			{
#if OTHER_DOMAIN_VERSION // IGNSSBaseline.SetAutonomousSolution
				baseline.SetAutonomousSolution(gpsPosition.SatelliteInfo.VarianceFactor);
#endif
				// Recalculation comes after the variance factor is set, and adjustment after
				// recalculation, so each step works on updated values.
#if OTHER_DOMAIN_VERSION // IGNSSBaseline.Recalculate
				baseline.Recalculate();
#endif
#if OTHER_DOMAIN_VERSION // AdjustIfNeeded (guarded above)
				AdjustIfNeeded(baseline);
#endif
			}

			// Only a newly built baseline is added; an existing one was already changed in place.
			if (isNewBaseline)
			{
				GNSSBaselines.AddChecked(DataSource, (GNSSBaseline)baseline);
			}
		}
		
		/// <summary>
		/// Corner is set only when both coordinates parse as integers. A value that is missing or
		/// fails to parse leaves that field at its default and throws nothing.
		/// </summary>
		static ChipWindow CreateChipWindow(object hexagonChipWindow)
		{
			var source = (HexagonLandXMLSurveyTPSCalibrationChipWindow) hexagonChipWindow;
			var chipWindow = new ChipWindow();
			if (!source.Xposition.IsNullOrEmpty() && !source.Yposition.IsNullOrEmpty()
				&& int.TryParse(source.Xposition, out var x) && int.TryParse(source.Yposition, out var y))
			{
#if OTHER_DOMAIN_VERSION // ChipWindow.Corner
				chipWindow.Corner = new Vector2D(x, y);
#endif
			}
			if (!string.IsNullOrEmpty(source.ChipWindowHeight) && int.TryParse(source.ChipWindowHeight, out var height))
			{
#if OTHER_DOMAIN_VERSION // ChipWindow.ChipWindowHeight
				chipWindow.ChipWindowHeight = height;
#endif
			}
			if (!source.ChipWindowWidth.IsNullOrEmpty() && int.TryParse(source.ChipWindowWidth, out var width))
			{
#if OTHER_DOMAIN_VERSION // ChipWindow.ChipWindowWidth
				chipWindow.ChipWindowWidth = width;
#endif
			}
			return chipWindow;
		}

		/// <summary>
		/// Matching is case-insensitive except for "overview", which must match exactly. Any
		/// unknown kind falls back to DualPurpose.
		/// </summary>
		static CameraKind ToCameraKind(object cameraKind)
		{
			var kind = (string) cameraKind;
			if (kind.IsOneOfIgnoreCase("pic"))
			{
				return CameraKind.Overview;
			}
			if (kind == "overview")
			{
				return CameraKind.Overview;
			}
			if (kind.IsOneOfIgnoreCase("fb1"))
			{
				return CameraKind.Telescope;
			}
			if (kind.IsOneOfIgnoreCase("jpg", "gst"))
			{
				return CameraKind.Telescope;
			}
			if (kind.IsOneOfIgnoreCase("UNREADABLE_CAMERA_KIND"))
			{
				return CameraKind.Panorama;
			}
			return CameraKind.DualPurpose;
		}

		/// <summary>
		/// Unparsable text and NaN values are skipped, so the calibration keeps its defaults for
		/// those fields.
		/// </summary>
		CameraCalibration CreateCameraCalibration(HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
		{
			var calibration = new CameraCalibration();
			// The pixel size is parsed with the invariant culture, so the decimal separator does
			// not depend on the machine's locale.
			if (!string.IsNullOrEmpty(hexagonCameraCalibration.PixelSize)
				&& double.TryParse(hexagonCameraCalibration.PixelSize, NumberStyles.Any, CultureInfo.InvariantCulture, out var pixelSize))
			{
#if OTHER_DOMAIN_VERSION // CameraCalibration.PixelSize
				calibration.PixelSize = pixelSize.ToDistance(LinearUnit);
#endif
			}
			if (!double.IsNaN(hexagonCameraCalibration.FocalLength))
			{
#if OTHER_DOMAIN_VERSION // CameraCalibration.FocalLength
				calibration.FocalLength = hexagonCameraCalibration.FocalLength;
#endif
			}
			if (!string.IsNullOrEmpty(hexagonCameraCalibration.ChipDimensionHeight)
				&& int.TryParse(hexagonCameraCalibration.ChipDimensionHeight, out var height))
			{
#if OTHER_DOMAIN_VERSION // CameraCalibration.ChipDimensionHeight
				calibration.ChipDimensionHeight = height;
#endif
			}
			if (!string.IsNullOrEmpty(hexagonCameraCalibration.ChipDimensionWidth)
				&& int.TryParse(hexagonCameraCalibration.ChipDimensionWidth, out var width))
			{
#if OTHER_DOMAIN_VERSION // CameraCalibration.ChipDimensionWidth
				calibration.ChipDimensionWidth = width;
#endif
			}
			// The two distortion terms are set together or not at all.
			if (!double.IsNaN(hexagonCameraCalibration.DistortionK1) && !double.IsNaN(hexagonCameraCalibration.DistortionK2))
			{
#if OTHER_DOMAIN_VERSION // CameraCalibration.DistortionK1
				calibration.DistortionK1 = hexagonCameraCalibration.DistortionK1;
#endif
#if OTHER_DOMAIN_VERSION // CameraCalibration.DistortionK2
				calibration.DistortionK2 = hexagonCameraCalibration.DistortionK2;
#endif
			}
			if (!hexagonCameraCalibration.ChipWindow.IsNullOrEmpty())
			{
				calibration.ChipWindow = GetChipWindow(hexagonCameraCalibration.ChipWindow);
			}
			calibration.ExteriorOrientation = CreateExteriorOrientation(hexagonCameraCalibration);
			return calibration;
		}
		
		IExteriorOrientation CreateExteriorOrientation(TPSImageExteriorOrientation hexagonExteriorOrientation)
		{
			var orientation = new ExteriorOrientation();
			// The projection centre is set only when all three coordinates are present.
			if (!double.IsNaN(hexagonExteriorOrientation.ProjectionCenterX)
				&& !double.IsNaN(hexagonExteriorOrientation.ProjectionCenterY)
				&& !double.IsNaN(hexagonExteriorOrientation.ProjectionCenterZ))
			{
#if OTHER_DOMAIN_VERSION // ExteriorOrientation.Position
				orientation.Position = new Vector3D(hexagonExteriorOrientation.ProjectionCenterX.ToDistance(LinearUnit), hexagonExteriorOrientation.ProjectionCenterY.ToDistance(LinearUnit), hexagonExteriorOrientation.ProjectionCenterZ.ToDistance(LinearUnit));
#endif
			}
			if (!double.IsNaN(hexagonExteriorOrientation.Kappa))
			{
				orientation.Kappa = hexagonExteriorOrientation.Kappa.ToRawAngle(AngularUnit);
			}
			if (!double.IsNaN(hexagonExteriorOrientation.Theta))
			{
				orientation.Theta = hexagonExteriorOrientation.Theta.ToRawAngle(AngularUnit);
			}
			if (!double.IsNaN(hexagonExteriorOrientation.RollAngle))
			{
#if OTHER_DOMAIN_VERSION // ExteriorOrientation.Roll
				orientation.Roll = hexagonExteriorOrientation.RollAngle.ToRawAngle(AngularUnit);
#endif
			}
			return orientation;
		}
	}
}
