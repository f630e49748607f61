using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using HeXml = Alrinor.Sprout.Data.LandXml.HeXml;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {

		 #region Private Methods

		/// <summary>
		/// Builds a camera calibration record with a fresh uniqueID. A null calibration still
		/// yields a record that holds only its ID. NaN values are omitted, pixel size is converted
		/// to the linear unit and orientation angles to the angular unit.
		/// </summary>
		private HexagonLandXMLSurveyTPSCalibrationCameraInfo CreateCameraCalibration(ICameraCalibration cameraCalibration)
		{
		    var result = new HexagonLandXMLSurveyTPSCalibrationCameraInfo{uniqueID=GetUniqueId()};
			// The ID is assigned before the null check, so every call consumes one from
			// GetUniqueId.
			if (cameraCalibration == null)
				return result;

		    if (cameraCalibration.ChipWindow != null)
		    {
		        var chipWindow = this.GetOrCreateChipWindow(cameraCalibration.ChipWindow);
		        if (chipWindow != null)
		            result.ChipWindow = chipWindow.uniqueID;
		    }
		    else
		    {
                // A calibration without a chip window gets an empty reference instead of none,
                // whereas a null from CreateChipWindow leaves the field unset.
                result.ChipWindow = string.Empty;
		    }

		    if (!double.IsNaN(cameraCalibration.K2))
		        result.DistortionK2 = cameraCalibration.K2;
		    if (!double.IsNaN(cameraCalibration.Height))
		        result.Height = cameraCalibration.Height.ToString(CultureInfo.InvariantCulture);
		    if (!double.IsNaN(cameraCalibration.Width))
		        result.Width = cameraCalibration.Width.ToString(CultureInfo.InvariantCulture);
		    if (!double.IsNaN(cameraCalibration.XPixelSize))
		        result.PixelSize = cameraCalibration.XPixelSize.ToDistanceInUnit(this.LinearUnit).ToString(CultureInfo.InvariantCulture);
#if OTHER_DOMAIN_VERSION // ICameraCalibration.FieldOfView
		    if (!double.IsNaN(cameraCalibration.FieldOfView))
		        result.FOV = cameraCalibration.FieldOfView.ToString(CultureInfo.InvariantCulture);
#endif

            var eo = cameraCalibration.ExteriorOrientation;
		    // Without an exterior orientation, the orientation angles and projection centre stay
		    // unset.
		    if (eo == null)
		        return result;

#if OTHER_DOMAIN_VERSION // IExteriorOrientation.Omega
		    if (!double.IsNaN(eo.Omega))
		        result.Omega = eo.Omega.ToRawAngleInUnit(this.AngularUnit);
#endif
		    if (!double.IsNaN(eo.Phi))
		        result.Phi = eo.Phi.ToRawAngleInUnit(this.AngularUnit);
		    if (!double.IsNaN(eo.Theta))
		        result.Theta = eo.Theta.ToRawAngleInUnit(this.AngularUnit);
		    if (!double.IsNaN(eo.Kappa))
		        result.Kappa = eo.Kappa.ToRawAngleInUnit(this.AngularUnit);

		    Vector3D pp = eo.PrincipalPoint;
		    // The projection centre is written only when no component is NaN, so a partly defined
		    // point is left out entirely rather than written half-filled.
		    if (pp.IsPartialNaN == false)
		    {
		        if (double.IsNaN(eo.PrincipalPoint.X) == false)
		            result.ProjectionCenterX = eo.PrincipalPoint.X.ToDistanceInUnit(this.LinearUnit);
		        if (double.IsNaN(eo.PrincipalPoint.Y) == false)
		            result.ProjectionCenterY = eo.PrincipalPoint.Y.ToDistanceInUnit(this.LinearUnit);
		        if (double.IsNaN(eo.PrincipalPoint.Z) == false)
		            result.ProjectionCenterZ = eo.PrincipalPoint.Z.ToDistanceInUnit(this.LinearUnit);
		    }

		    return result;
		}

	    /// <summary>
	    /// Creates a new chip window record on every call, so calling it twice for the same window
	    /// gives two records with different IDs. Width is written even when NaN; the other values
	    /// are skipped when NaN.
	    /// </summary>
	    private HexagonLandXMLSurveyTPSCalibrationChipWindow CreateChipWindow(IChipWindow chipWindow)
		{
		    var hexChip = new HexagonLandXMLSurveyTPSCalibrationChipWindow{uniqueID=GetUniqueId()};
		    hexChip.Width = chipWindow.Width.ToString(CultureInfo.InvariantCulture);
#if OTHER_DOMAIN_VERSION // IChipWindow.XMin
		    if (!double.IsNaN(chipWindow.XMin))
		        hexChip.XMin = chipWindow.XMin.ToString(CultureInfo.InvariantCulture);
#endif
#if OTHER_DOMAIN_VERSION // IChipWindow.XMax
            if (!double.IsNaN(chipWindow.XMax))
                hexChip.XMax = chipWindow.XMax.ToString(CultureInfo.InvariantCulture);
#endif
            if (!double.IsNaN(chipWindow.Position.X))
                hexChip.PositionX = chipWindow.Position.X.ToString(CultureInfo.InvariantCulture);
            var position = chipWindow.Position;
            if (double.IsNaN(position.Y)==false)
		        hexChip.PositionY = position.Y.ToString(CultureInfo.InvariantCulture);

		    return hexChip;
		}

        /// <summary>
        /// Builds an orientation without a uniqueID. Omega is not mapped here, and NaN components
        /// are omitted.
        /// </summary>
        private TPSImageExteriorOrientation CreateExteriorOrientation(IExteriorOrientation exteriorOrientation)
		{
		    var result = new TPSImageExteriorOrientation();

		    Vector3D pp = exteriorOrientation.PrincipalPoint;
		    if (pp.IsPartialNaN == false)
		    {
		        if (double.IsNaN(exteriorOrientation.PrincipalPoint.X)==false)
		            result.ProjectionCenterX = exteriorOrientation.PrincipalPoint.X.ToDistanceInUnit(this.LinearUnit);
		        if (double.IsNaN(exteriorOrientation.PrincipalPoint.Y)==false)
		            result.ProjectionCenterY = exteriorOrientation.PrincipalPoint.Y.ToDistanceInUnit(this.LinearUnit);
		        if (double.IsNaN(exteriorOrientation.PrincipalPoint.Z)==false)
		            result.ProjectionCenterZ = exteriorOrientation.PrincipalPoint.Z.ToDistanceInUnit(this.LinearUnit);
		    }

		    if (double.IsNaN(exteriorOrientation.Theta) == false)
                result.Theta = exteriorOrientation.Theta.ToRawAngleInUnit(this.AngularUnit);

		    if (double.IsNaN(exteriorOrientation.Phi) == false)
		        result.Phi = exteriorOrientation.Phi.ToRawAngleInUnit(this.AngularUnit);

		    if (double.IsNaN(exteriorOrientation.Kappa) == false)
		        result.Kappa = exteriorOrientation.Kappa.ToRawAngleInUnit(this.AngularUnit);

		    return result;
		}

	    /// <summary>
	    /// Maps one captured image, writing its values in invariant culture and the chosen units.
	    /// </summary>
	    private HexagonLandXMLSurveyInstrumentSetupTPSImage CreateImage(IImage image)
		{
		    var result = new HexagonLandXMLSurveyInstrumentSetupTPSImage(){uniqueID=GetUniqueId()};

#if OTHER_DOMAIN_VERSION // IImage.ImageFileName
		    result.fileName = image.ImageFileName;
#endif
		    // Azimuth and zenith angle use ToAngleInUnit rather than the raw conversion used for
		    // orientation angles.
		    if (double.IsNaN(image.HorizontalAngle) == false)
                result.azimuth = image.HorizontalAngle.ToAngleInUnit(this.AngularUnit);
            if (double.IsNaN(image.VerticalAngle) == false)
                result.zenithAngle = image.VerticalAngle.ToAngleInUnit( this.AngularUnit);
			// Column and row numbers equal to int.MaxValue after the cast are treated as unset and
			// left out of the record.
#if OTHER_DOMAIN_VERSION // IImage.ColumnNumber
			if ((int)image.ColumnNumber!=int.MaxValue)
				result.ColumnNumber=((int)image.ColumnNumber).ToString(CultureInfo.InvariantCulture);
#endif
#if OTHER_DOMAIN_VERSION // IImage.RowNumber
			if ((int)image.RowNumber != int.MaxValue)
				result.RowNumber = ((int)image.RowNumber).ToString(CultureInfo.InvariantCulture);
#endif
			result.cameraType = ToCameraType(image.CameraKind);
		    if (image.ChipWindow != null)
		    {
		        // Chip window, interior orientation and camera calibration are resolved through
		        // GetOrCreate helpers, so an image stores only the referenced uniqueID; a null
		        // result leaves the reference unset.
		        var chipWindow = this.GetOrCreateChipWindow(image.ChipWindow);
		        if (chipWindow != null)
		            result.ChipWindow = chipWindow.uniqueID;
		    }

		    var io = image.InteriorOrientation as IInteriorOrientation;
		    if (io != null)
		    {
			    var interiorOrientation = this.GetOrCreateInteriorOrientation(io);
			    if (interiorOrientation != null)
			        result.interiorOrientationRef = interiorOrientation.uniqueID;
		    }

#if OTHER_DOMAIN_VERSION // IImage.InclinationCorrection
			var c = image.InclinationCorrection;
#endif
#if OTHER_DOMAIN_VERSION // c (guarded above)
			if (c != null)
			{
                // Unlike the other angles, a NaN inclination component is written as 0 rather than
                // omitted, so the pair is always complete once a correction exists.
                result.InclinationCorrection = new YAngleLengthSensorPair
                {
                    Cross = !double.IsNaN(c.Cross) ? c.Cross.ToRawAngleInUnit(this.AngularUnit) : 0d,
                    Length = !double.IsNaN(c.Length) ? c.Length.ToRawAngleInUnit(this.AngularUnit) : 0d,
                };
			}
#endif

#if OTHER_DOMAIN_VERSION // IImage.CameraCalibration
			var cc = image.CameraCalibration as ICameraCalibration;
#endif
#if OTHER_DOMAIN_VERSION // cc (guarded above)
			if (cc != null)
			{
				var camera = this.GetOrCreateCamerCalibration(cc);
                if (camera != null)
				    result.CameraCalibrationRef = result.CameraCalibrationRef = camera.uniqueID;
			}
#endif

#if OTHER_DOMAIN_VERSION // IImage.ExteriorOrientation
			var eo = image.ExteriorOrientation;
#endif
#if OTHER_DOMAIN_VERSION // eo (guarded above)
			if (eo != null)
			{
				var tpsEo = new TPSImageExteriorOrientation();

				if (double.IsNaN(eo.Omega) == false)
                    tpsEo.Omega = eo.Omega.ToRawAngleInUnit(this.AngularUnit);

				if (double.IsNaN(eo.Phi) == false)
				{
					// Phi goes through ToAngleInUnit here, while Omega, Theta and Kappa use
					// ToRawAngleInUnit.
					tpsEo.Phi = eo.Phi.ToAngleInUnit(AngularUnit);
				}

				var pp = eo.PrincipalPoint;
			    if (pp.IsPartialNaN == false)
			    {
			        if (double.IsNaN(pp.X) == false)
			            tpsEo.ProjectionCenterX = pp.GetX().ToDistanceInUnit(LinearUnit);
			        if (double.IsNaN(pp.Y) == false)
			            tpsEo.ProjectionCenterY = pp.GetY().ToDistanceInUnit(LinearUnit);
			        if (double.IsNaN(pp.Z) == false)
			            tpsEo.ProjectionCenterZ = pp.GetZ().ToDistanceInUnit(LinearUnit);
			    }

			    // Theta is only available through IExteriorOrientation2; for other orientations it
			    // stays at the default of TPSImageExteriorOrientation.
			    if (eo is IExteriorOrientation2)
			    {
			        var theta = (eo as IExteriorOrientation2).Theta;
			        tpsEo.Theta = !double.IsNaN(theta)
			            ? theta.ToRawAngleInUnit(this.AngularUnit)
			            : 0d;
			    }

				// Kappa is always written for an image orientation; NaN becomes 0 here, while the
				// calibration and standalone orientation paths omit it instead.
				tpsEo.Kappa = double.IsNaN(eo.Kappa)==false
				    ? eo.Kappa.ToRawAngleInUnit(this.AngularUnit)
				    : 0d;
                result.ExteriorOrientation = tpsEo;
			}
#endif

		    return result;
		}

		#endregion
    }
}
