using System;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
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
			var sourceSetups = sourceLandXmlGPSSetups.OrderBy(entry => entry.UniqueIDDateTime()).Select(GetOrCreateGNSSInstrumentSetupEntity).ToList();
			if (!sourceSetups.Any())
			{
				return;
			}

			// Several setups can share the reference name, so the one with the latest start time
			// is taken as the base; the earlier ordering by unique ID date only fixes the creation
			// order of the entities.
			var sourceGNSSInstrumentSetupEntity = sourceSetups.OrderBy(setup => setup.StartTime).LastOrDefault();
			if (sourceGNSSInstrumentSetupEntity == null)
			{
				return;
			}

			targetGNSSInstrumentSetup.RtkRoverInfo = ToGNSSRtkRoverInfo(rtkInfo);

			var isNewBaseline = false;
			// A baseline is found by its target, so importing the same rover setup again updates
			// the existing baseline instead of adding a second one.
			var baseline = GNSSBaselines.FirstOrDefault(entry => entry.Target == targetGNSSInstrumentSetup);
			if (baseline == null)
			{
				var newBaseline = new GNSSBaseline();
				newBaseline.SetupBase(sourceGNSSInstrumentSetupEntity);
				newBaseline.Target = targetGNSSInstrumentSetup;
				baseline = newBaseline;
				isNewBaseline = true;
			}

			baseline.Covariance = gpsPosition.Covariance != null ? gpsPosition.Covariance.ToCovariance() : null;
			baseline.Target = targetGNSSInstrumentSetup.ToGNSSStationSetup();
			// The RTK flag is always set, on top of the flags derived from the RTK info.
			baseline.SetBaselineFlag(rtkInfo.ToGNSSBaselineFlags() | GNSSBaselineFlags.Rtk);
			baseline.Source = targetGNSSInstrumentSetup.ToGNSSStationSetup();

			var targetPosition = targetGNSSInstrumentSetup.Position;
			var sourcePosition = sourceGNSSInstrumentSetupEntity.Position;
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

			// Without satellite info, the baseline keeps the differences and covariance above but
			// gets no variance factor, recalculation or adjustment.
			if (gpsPosition.SatelliteInfo != null)
			{
				baseline.SetAutonomousSolution(gpsPosition.SatelliteInfo.VarianceFactor);
				// Recalculation comes after the variance factor is set, and adjustment after
				// recalculation, so each step works on updated values.
				baseline.Recalculate();
				AdjustIfNeeded(baseline);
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
				chipWindow.Corner = new Vector2D(x, y);
			}
			if (!string.IsNullOrEmpty(source.ChipWindowHeight) && int.TryParse(source.ChipWindowHeight, out var height))
			{
				chipWindow.ChipWindowHeight = height;
			}
			if (!source.ChipWindowWidth.IsNullOrEmpty() && int.TryParse(source.ChipWindowWidth, out var width))
			{
				chipWindow.ChipWindowWidth = width;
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
				calibration.PixelSize = pixelSize.Convert(LinearUnit);
			}
			if (!double.IsNaN(hexagonCameraCalibration.FocalLength))
			{
				calibration.FocalLength = hexagonCameraCalibration.FocalLength;
			}
			if (!string.IsNullOrEmpty(hexagonCameraCalibration.ChipDimensionHeight)
				&& int.TryParse(hexagonCameraCalibration.ChipDimensionHeight, out var height))
			{
				calibration.ChipDimensionHeight = height;
			}
			if (!string.IsNullOrEmpty(hexagonCameraCalibration.ChipDimensionWidth)
				&& int.TryParse(hexagonCameraCalibration.ChipDimensionWidth, out var width))
			{
				calibration.ChipDimensionWidth = width;
			}
			// The two distortion terms are set together or not at all.
			if (!double.IsNaN(hexagonCameraCalibration.DistortionK1) && !double.IsNaN(hexagonCameraCalibration.DistortionK2))
			{
				calibration.DistortionK1 = hexagonCameraCalibration.DistortionK1;
				calibration.DistortionK2 = hexagonCameraCalibration.DistortionK2;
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
				orientation.Position = new Vector3D(hexagonExteriorOrientation.ProjectionCenterX.Convert(LinearUnit), hexagonExteriorOrientation.ProjectionCenterY.Convert(LinearUnit), hexagonExteriorOrientation.ProjectionCenterZ.Convert(LinearUnit));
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
				orientation.Roll = hexagonExteriorOrientation.RollAngle.ToRawAngle(AngularUnit);
			}
			return orientation;
		}
	}
}
