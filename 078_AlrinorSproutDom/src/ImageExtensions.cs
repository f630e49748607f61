/*
 * Extension methods that answer questions about an IImage by reading its camera kind, instrument
 * setup, interior orientation, camera calibration, media tags and name. Most methods are
 * null-tolerant lookups that fall back to NaN, null, Identity or false when part of the chain is
 * missing, so callers can chain them without guards. Owner management (AddOwner, AddOwners,
 * RemoveOwner) edits the image's live Owners list and compares entities by reference for transient
 * ones and by IsIdentical otherwise. The angular helpers (GetPixelAngleMeasurements,
 * TryComputeCoverage, CalculateEyePoint) combine focal length, pixel size and the image's
 * horizontal and vertical angles, and all finish in the private rotation
 * RotateCrsTelescopeToWorld.
 */
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Dom
{
  /// <summary>
  /// Provides a set of extension methods for the class <see cref="IImage" />.
  /// </summary>
  public static class ImageExtensions
  {
    #region fields
    /// <summary>
    /// Data format names compared with ordinal, case-sensitive == against DataSource.DataFormat;
    /// AerialDataFormat also decides in HasValidCameraCalibration whether the stricter distortion
    /// checks apply.
    /// </summary>
    private const string AerialDataFormat = "<aerial data format>";
    private const string TerrestrialDataFormat1 = "<terrestrial data format 1>";
    private const string TerrestrialDataFormat2 = "<terrestrial data format 2>";
    private const string TerrestrialDataFormat3 = "<terrestrial data format 3>";
    private const string TerrestrialDataFormat4 = "<terrestrial data format 4>";
    private const string TerrestrialDataFormat5 = "<terrestrial data format 5>";
    /// <summary>
    /// Keys into the image's MediaTags dictionary; values are accepted only when the stored object
    /// is exactly of the requested type.
    /// </summary>
    private const string MakeMetaDataKey = "<make meta data key>";
    private const string FocalLengthMediaTagKey = "<focal length media tag key>";
    private const string FocalLengthIn35mmFilmMediaTagKey = "<focal length in 35mm film media tag key>";
    /// <summary>
    /// Parameter names passed to ArgumentNullException by GetThumbnail, TryComputeCoverage and
    /// IsValidOwnerType.
    /// </summary>
    private const string ImageParameterName = "<image parameter name>";
    private const string EntityParameterName = "<entity parameter name>";
    /// <summary>
    /// Separator searched from the end of the image name by TryGetImageTilePosition; the parser
    /// steps one character past each match to reach the two-digit row and column.
    /// </summary>
    private const string TilePositionSeparator = "<tile position separator>";

    /// <summary>
    /// Camera makes treated as aerial by AcquisitionKind; lookups ignore case, unlike the ordinal
    /// data format comparisons above.
    /// </summary>
    private static readonly HashSet<string> AerialAcquisitionKindMake = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
    #endregion

    #region public methods
    /// <summary>
    /// Determines whether the <see cref="IImage" /> is acquired terrestrial or aerial.
    /// </summary>
    /// <param name="image">The image to check.</param>
    /// <returns><see cref="AcquisitionKind" /> of the image.</returns>
    public static AcquisitionKind AcquisitionKind(this IImage image)
    {
      // A null image has no kind rather than throwing.
      if (image == null)
      {
        return Imaging.AcquisitionKind.Undefined;
      }

      // Checks run in fixed precedence: camera kind, then instrument setup type, then data format,
      // then the make media tag; the first match wins, so an Arial camera stays aerial even with a
      // TPS setup.
      var cameraKind = image.CameraKind;
      switch (cameraKind)
      {
        case Imaging.CameraKind.WideAngle:
        case Imaging.CameraKind.OnAxis:
        case Imaging.CameraKind.Cs:
        case Imaging.CameraKind.GS:
          return Imaging.AcquisitionKind.Terrestrial;
        case Imaging.CameraKind.Arial:
          return Imaging.AcquisitionKind.Aerial;
      }

      // Both TPS and GNSS setups imply a terrestrial acquisition when the camera kind gave no
      // answer.
      if (image.InstrumentSetup is Tps.ITPSInstrumentSetup)
      {
        return Imaging.AcquisitionKind.Terrestrial;
      }

      if (image.InstrumentSetup is Gnss.IGNSSInstrumentSetup)
      {
        return Imaging.AcquisitionKind.Terrestrial;
      }

      // A null DataSource or empty format skips straight to the make check.
      var model = image.DataSource?.DataFormat;
      if (!string.IsNullOrEmpty(model))
      {
        if (model == AerialDataFormat)
        {
          return Imaging.AcquisitionKind.Aerial;
        }

        if (model == TerrestrialDataFormat1)
        {
          return Imaging.AcquisitionKind.Terrestrial;
        }

        if (model == TerrestrialDataFormat2)
        {
          return Imaging.AcquisitionKind.Terrestrial;
        }

        if (model == TerrestrialDataFormat3)
        {
          return Imaging.AcquisitionKind.Terrestrial;
        }

        if (model == TerrestrialDataFormat4)
        {
          return Imaging.AcquisitionKind.Terrestrial;
        }

        if (model == TerrestrialDataFormat5)
        {
          return Imaging.AcquisitionKind.Terrestrial;
        }
      }

      // The make is read only if the media tag holds a string; any other stored type counts as
      // missing.
      var make = image.GetMetaData<string>(MakeMetaDataKey, defaultValue: null);
      if (string.IsNullOrEmpty(make))
      {
        return Imaging.AcquisitionKind.Undefined;
      }

      if (AerialAcquisitionKindMake.Contains(make))
      {
        return Imaging.AcquisitionKind.Aerial;
      }

      return Imaging.AcquisitionKind.Undefined;
    }

    /// <summary>
    /// Adds an owner to the collection of owners of an <see cref="IImage" />.
    /// </summary>
    /// <param name="image">The <see cref="IImage"/> instance to which the owner is added.</param>
    /// <param name="entity">The owner instance to add.</param>
    /// <returns>Indicates whether the owner could be added.</returns>
    public static bool AddOwner(this IImage image, IEntity entity)
    {
      // AddOwner never throws; every rejected case returns false without touching the list.
      if (image == null)
      {
        return false;
      }

      if (entity == null)
      {
        return false;
      }

      // The entity must be an instance of one of Image.ValidOwnerTypes, checked the same way as
      // IsValidOwnerType.
      if (!Imaging.Image.ValidOwnerTypes.Any((Type item) => item.IsInstanceOfType(entity)))
      {
        return false;
      }

      // When either side is transient, duplicates are detected by reference only; if the same
      // reference is already present, control falls through to the identity check below, which
      // then rejects it.
      if (Alrinor.Sprout.Model.MetadataProviderExtensions.IsTransient(image) || entity.IsTransient())
      {
        if (Owners(image).All((IEntity o) => o != entity))
        {
          image.Owners.Add(entity);
          return true;
        }
      }

      // For persisted entities a duplicate is any existing owner for which IsIdentical is true;
      // Owners skips null entries so they never match.
      if (!Owners(image).All((IEntity o) => !o.IsIdentical((Identifyable)entity)))
      {
        return false;
      }

      image.Owners.Add(entity);
      return true;
    }

    /// <summary>
    /// Calculates the eye point from the given exterior orientation angles.
    /// </summary>
    /// <param name="image">The <see cref="IImage"/> instance to calculate the eye point for.</param>
    /// <param name="faceTurned">Indicates whether the camera is face turned (Faerngucklage).</param>
    /// <returns>The calculated point as 3-dimensional vector.</returns>
    public static IPoint3 CalculateEyePoint(this IImage image, bool faceTurned)
    {
      // The eye point needs a TPS setup whose technical point lies in a local grid CRS; any other
      // setup or CRS yields null.
      var tps = image.InstrumentSetup as Tps.ITPSInstrumentSetup;
      var tpsTechnicalPoint = tps?.TechnicalPoint;
      var crs = TechnicalPointExtensions.CRS(tpsTechnicalPoint);
      if (crs == null)
      {
        return null;
      }

      if (!CoordinateReferenceSystemExtensions.IsLocalGrid(crs))
      {
        return null;
      }

      var horizontalAngle = image.HorizontalAngle;
      var verticalAngle = image.VerticalAngle;
      // The horizontal angle is shifted by the setup's orientation azimuth when one is set; a NaN
      // azimuth or no TPS setup leaves the raw horizontal angle.
      var orientationAzimuth = tps == null || double.IsNaN(tps.OrientationAzimuth) ? horizontalAngle : Angle.Add(horizontalAngle, tps.OrientationAzimuth);

      var exteriorOrientation = image.InteriorOrientation?.CameraCalibration?.ExteriorOrientation;
      if (exteriorOrientation == null)
      {
        return null;
      }

      // The calibration principal point is rotated into world axes by the private overload, giving
      // an offset from the instrument centre.
      var pp = CalculateEyePoint(exteriorOrientation.PrincipalPoint, orientationAzimuth, verticalAngle, faceTurned);

      // The result is the technical point plus the rotated offset, with the instrument height
      // added to Z; the X coordinate takes the offset's Y component and the Y coordinate takes its
      // X component.
      return new Point3(tpsTechnicalPoint.GetX() + pp.Y, tpsTechnicalPoint.GetY() + pp.X, tpsTechnicalPoint.GetZ() + tps.InstrumentHeight + pp.Z, DimensionKind.XYZ);
    }

    /// <summary>
    /// Gets the principal point of the exterior orientation calibration of the <see cref="IImage"/>
    /// </summary>
    /// <param name="image">The image the <see cref="Vector3D" /> is derived from.</param>
    /// <returns>The principal point as a 3D vector, or <see cref="Vector3D.NaN" /> if not available.</returns>
    public static Vector3D CalibrationPrincipalPoint(this IImage image)
    {
      // Any null along the chain collapses to a null Vector3D?, reported as Vector3D.NaN.
      var vector3D = image?.InteriorOrientation?.CameraCalibration?.ExteriorOrientation?.PrincipalPoint;
      if (!vector3D.HasValue)
      {
        return Vector3D.NaN;
      }

      return vector3D.GetValueOrDefault();
    }

    /// <summary>
    /// Gets the attitude 4D matrix of the camera pose.
    /// </summary>
    /// <param name="image">The image to get the attitude from.</param>
    /// <returns>The attitude 4D matrix.</returns>
    public static Matrix4D CameraPoseAttitude(this IImage image)
    {
      // Only images whose setup is an ICameraPose carry an attitude; other setups give the
      // identity matrix so the result can still be multiplied. A null image throws here.
      var camPose = image.InstrumentSetup as Imaging.ICameraPose;
      if (camPose == null)
      {
        return Matrix4D.Identity;
      }

      return camPose.Attitude;
    }

    /// <summary>
    /// Gets the CRS of the attitude rotation of the camera pose's 4D matrix.
    /// </summary>
    /// <param name="image">The image to get the CRS from.</param>
    /// <returns>The CRS.</returns>
    public static ICoordinateReferenceSystem CameraPoseAttitudeCRS(this IImage image)
    {
      // Returns null for non-camera-pose setups; like the other CameraPose helpers it reads
      // image.InstrumentSetup directly, so the image must not be null.
      var camPose = image.InstrumentSetup as Imaging.ICameraPose;
      if (camPose == null)
      {
        return null;
      }

      return camPose.AttitudeCRS;
    }

    /// <summary>
    /// Gets the attitude quality of the camera pose.
    /// </summary>
    /// <param name="image">The image to get the quality from.</param>
    /// <returns>The quality object.</returns>
    public static IQuality CameraPoseAttitudeQuality(this IImage image)
    {
      // Null when the setup is not a camera pose.
      var camPose = image.InstrumentSetup as Imaging.ICameraPose;
      if (camPose == null)
      {
        return null;
      }

      return camPose.AttitudeQuality;
    }

    /// <summary>
    /// Gets the position of the camera pose.
    /// </summary>
    /// <param name="image">The image to get the position from.</param>
    /// <returns>The position of the camera pose.</returns>
    public static IPosition CameraPosePosition(this IImage image)
    {
      // Delegates to CameraPoseExtensions for camera-pose setups; other setups have no camera pose
      // position here.
      var camPose = image.InstrumentSetup as Imaging.ICameraPose;
      if (camPose == null)
      {
        return null;
      }

      return CameraPoseExtensions.CameraPosePosition(camPose);
    }

    /// <summary>
    /// Determines whether the <see cref="IImage"/> can theoretically be georeferenced based on its
    /// <see cref="IImage.CameraKind"/> and <see cref="IImage.ImageKind"/> properties.
    /// </summary>
    /// <remarks>A thumb image cannot be georeferenced as well as on axis images</remarks>
    /// <param name="image">The image to check for the ability to be georeferenced.</param>
    /// <returns><see langword="true"/> if this image can theoretically be georeferenced; otherwise <see langword="false"/>.</returns>
    public static bool CanGeoreference(this IImage image)
    {
      // Null images are never georeferenceable.
      if (image == null)
      {
        return false;
      }

      // WideAngle, OnAxis and Cs cameras are excluded; GS and Arial pass on to the image kind
      // check.
      var cameraKind = image.CameraKind;
      switch (cameraKind)
      {
        case CameraKind.WideAngle:
        case CameraKind.OnAxis:
        case CameraKind.Cs:
          return false;
      }

      var imageKind = image.ImageKind;
      // All thumbnail sizes are rejected regardless of camera.
      switch (imageKind)
      {
        case ImageKind.ThumbWidth64:
        case ImageKind.ThumbWidth128:
        case ImageKind.ThumbWidth256:
        case ImageKind.ThumbWidth640:
          return false;
      }

      return true;
    }

    /// <summary>
    /// Gets the distortion model of the <see cref="IImage"/>.
    /// </summary>
    /// <param name="image">The <see cref="IImage"/> instance to get the distortion model from.</param>
    /// <returns>The distortion model of the specified image.</returns>
    public static CameraDistortionModel DistortionModel(this IImage image)
    {
      // Missing orientation or calibration yields the enum's default value rather than null.
      return (image?.InteriorOrientation?.CameraCalibration?.DistortionModel).GetValueOrDefault();
    }

    /// <summary>
    /// Computes the image's angle of view with respect to the specified digital zoom.
    /// </summary>
    /// <param name="image">The image instance to calculate the field of view for.</param>
    /// <param name="digitalZoom">The digital zoom.</param>
    /// <returns>The field of view as a 2-dimensional vector angle unit.</returns>
    public static Vector2D FieldOfView(this IImage image, double digitalZoom)
    {
      // Panoramas have no single field of view here and return Vector2D.NaN, as do images without
      // a calibration.
      if (image != null && image.ImageKind != ImageKind.Panorama)
      {
        var interiorOrientation = image.InteriorOrientation;
        var cameraCalibration = interiorOrientation?.CameraCalibration;
        if (cameraCalibration != null)
        {
          // Each angle is 2 * atan(half sensor extent / focal length / zoom). Example: width 1000
          // px, XPixelSize 0.005 gives 5 units of sensor; with focal length 5 and zoom 1 the angle
          // is 2 * atan(0.5) ≈ 0.927 rad. Focal length and pixel size must share a unit.
          var angle = 2.0 * System.Math.Atan(0.5 * (image.ChipWindow.Width * cameraCalibration.XPixelSize) / interiorOrientation.FocalLength / digitalZoom);
          // The vertical pixel size is XPixelSize scaled by YPixelScale, so non-square pixels
          // narrow or widen only the vertical angle.
          var angle2 = 2.0 * System.Math.Atan(0.5 * (image.ChipWindow.Height * (cameraCalibration.XPixelSize * cameraCalibration.YPixelScale)) / interiorOrientation.FocalLength / digitalZoom);
          return new Vector2D(angle, angle2);
        }
      }

      return Vector2D.NaN;
    }

    /// <summary>
    /// Gets the focal length of the image - if it is not available, then try to get the focal length
    /// from the media tags of the image.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <returns>Either the focal length of the interior orientation, or the focal length
    /// from the image's media tags, or "double.NaN" if no value is available.</returns>
    public static double FocalLength(this IImage image)
    {
      object focalLength;
      // The interior orientation value wins whenever it is not NaN.
      if (image != null && image.InteriorOrientation != null && !double.IsNaN(image.InteriorOrientation.FocalLength))
      {
        return image.InteriorOrientation.FocalLength;
      }

      // The media tag fallback is used only if it holds a boxed double; an int or float tag is
      // ignored and NaN is returned.
      if (image?.MediaTags != null && image.MediaTags.TryGetValue(FocalLengthMediaTagKey, out focalLength) && focalLength is double)
      {
        return (double)focalLength;
      }

      return double.NaN;
    }

    /// <summary>
    /// Gets the focal length of the image for 35mm Film (36x24 mm) from the media tags of the image.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <returns>Either the 35mm Film focal length from image's media tags, or "double.NaN" if no
    /// value is available.</returns>
    public static double FocalLengthIn35mmFilm(this IImage image)
    {
      var focalLengthIn35mmFilm = double.NaN;
      object focalLength;
      // Read only from media tags; the interior orientation is not consulted.
      if (image?.MediaTags != null && image.MediaTags.TryGetValue(FocalLengthIn35mmFilmMediaTagKey, out focalLength) && focalLength is double)
      {
        focalLengthIn35mmFilm = (double)focalLength;
      }

      return focalLengthIn35mmFilm;
    }

    /// <summary>
    /// Gets a value from the <see cref="IImage" /> instance's media tag, optionally a
    /// default value.
    /// </summary>
    /// <typeparam name="T">The expected data type of the value.</typeparam>
    /// <param name="image">The source image.</param>
    /// <param name="key">The unique key that represents an entry in the meta dictionary.</param>
    /// <param name="defaultValue">The value to return if the media tag is not available.</param>
    /// <returns>The image's media tag value.</returns>
    public static T GetMetaData<T>(this IImage image, string key, T defaultValue)
    {
      object value;
      // `value is T` requires the stored object to be exactly T or derived from it; a null entry
      // or a boxed int requested as long both give defaultValue.
      if (image?.MediaTags != null && image.MediaTags.TryGetValue(key, out value) && value is T)
      {
        return (T)value;
      }

      return defaultValue;
    }

    /// <summary>
    /// Returns the angle measurements in pixel space.
    /// </summary>
    /// <param name="image">The image to for camera parameters.</param>
    /// <param name="imagePoint">The imagePoint in pixel. The origin of this coordinate system is the upper left corner of the image.</param>
    /// <returns>The angles.</returns>
    public static Vector2D GetPixelAngleMeasurements(this IImage image, Vector2D imagePoint)
    {
      // All inputs must be present and finite: angles, focal length, calibration, principal point,
      // the pixel and the chip window; anything missing yields Vector2D.NaN.
      if (image != null && !double.IsNaN(image.HorizontalAngle) && !double.IsNaN(image.VerticalAngle))
      {
        var interiorOrientation = image.InteriorOrientation;
        if (interiorOrientation != null && !double.IsNaN(interiorOrientation.FocalLength) && interiorOrientation.CameraCalibration != null
          && !interiorOrientation.PrincipalPoint.IsPartialNaN && !imagePoint.IsPartialNaN && image.ChipWindow != null)
        {
          // Ratio between chip window width and image width, used to bring the principal point and
          // focal length into the image's pixel grid.
          var pixelScale = image.ChipWindow.Width / image.Width;
          // Offsets of the pixel from the principal point; at the principal point both are zero,
          // alpha becomes zero and the returned horizontal angle equals image.HorizontalAngle.
          var xs = imagePoint.X - interiorOrientation.PrincipalPoint.X / pixelScale;
          var ys = imagePoint.Y - interiorOrientation.PrincipalPoint.Y / pixelScale;
          var xh = interiorOrientation.CameraCalibration.XPixelSize * interiorOrientation.CameraCalibration.YPixelScale;
          // Focal length converted to pixels by dividing by the vertical pixel size (XPixelSize *
          // YPixelScale) times the pixel scale.
          var originalFocal = interiorOrientation.FocalLength / (xh * pixelScale);
          // theta is the vertical offset angle of the pixel row; dt2 is the squared ray length in
          // the vertical plane.
          var theta = System.Math.Atan(ys / originalFocal);
          var dt2 = originalFocal * originalFocal + ys * ys;
          // Splits the vertical-plane ray after tilting by the image's vertical angle into a
          // horizontal component (focal) and a vertical one (dr).
          var focal = System.Math.Sqrt(dt2) * System.Math.Cos(image.VerticalAngle + theta);
          var dr = System.Math.Sqrt(dt2) * System.Math.Sin(image.VerticalAngle + theta);
          var alpha = System.Math.Atan(xs / focal);
          var beta = System.Math.Atan(System.Math.Sqrt(xs * xs + focal * focal) / dr) - image.VerticalAngle;
          // A negative horizontal component means the ray points backward past the zenith or
          // nadir, so alpha is turned by pi toward the side of xs.
          if (focal < 0.0)
          {
            alpha += System.Math.PI * System.Math.Sign(xs);
          }

          // Keeps beta from falling below -pi/2 by adding pi.
          if (beta < 0.0 - System.Math.PI / 2.0)
          {
            beta += System.Math.PI;
          }

          // The offsets are added to the image angles with Angle.Add.
          return new Vector2D(Alrinor.Sprout.Math.Units.Angle.Add(image.HorizontalAngle, alpha), Alrinor.Sprout.Math.Units.Angle.Add(image.VerticalAngle, beta));
        }
      }

      return Vector2D.NaN;
    }

    /// <summary>
    /// Returns the thumbnail of the image as <see cref="System.Drawing.Image"/> if available.
    /// </summary>
    /// <param name="image">The source image.</param>
    /// <returns>The thumbnail image if available, otherwise <see langword="null" />.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="image"/> is <see langword="null" />.</exception>
    public static System.Drawing.Image GetThumbnail(this IImage image)
    {
      // Unlike most methods here, a null image throws instead of returning null.
      if (image == null)
      {
        throw new ArgumentNullException(ImageParameterName);
      }

      if (image.Thumbnail == null)
      {
        return null;
      }

      // The stream must stay open for the lifetime of the returned image.
      var ms = new MemoryStream(image.Thumbnail);
      return System.Drawing.Image.FromStream(ms);
    }

    /// <summary>
    /// Gets the complete transformation information of this image.
    /// </summary>
    /// <param name="image">The image to get the transformation information from.</param>
    /// <param name="shiftX">The shift of the underlying image in X direction.</param>
    /// <param name="shiftY">The shift of the underlying image in Y direction.</param>
    /// <param name="rotationX">The rotation around X axis.</param>
    /// <param name="rotationY">The rotation around Y axis.</param>
    /// <param name="pixelSizeX">The width of one pixel.</param>
    /// <param name="pixelSizeY">The height of one pixel.</param>
    /// <returns><see langword="true" /> if the transformation
    /// information are valid, otherwise <see langword="false" />.</returns>
    public static bool GetTransformationInfo(this IImage image, out double shiftX, out double shiftY, out double rotationX, out double rotationY, out double pixelSizeX, out double pixelSizeY)
    {
      // The cast uses `as`, so an image that is not an IGeoreferencedImage passes null to the
      // georeferenced overload.
      return (image as IGeoreferencedImage).GetTransformationInfo(out shiftX, out shiftY, out rotationX, out rotationY, out pixelSizeX, out pixelSizeY);
    }

    /// <summary>
    /// Determines whether the image has a valid camera calibration.
    /// </summary>
    /// <param name="image">The image to determines the value for.</param>
    /// <returns>A value indicates whether the image has a valid camera calibration.</returns>
    public static bool HasValidCameraCalibration(this IImage image)
    {
      // No calibration means invalid.
      var cameraCalibration = image?.InteriorOrientation?.CameraCalibration;
      if (cameraCalibration == null)
      {
        return false;
      }

      // Any data format other than AerialDataFormat, including a missing one, accepts any present
      // calibration.
      if (image.DataSource?.DataFormat != AerialDataFormat)
      {
        return true;
      }

      // Aerial images need radial and tangential distortion arrays with at least one coefficient
      // that is neither NaN nor almost zero; an empty array fails too, because All over no
      // elements is true.
      if (cameraCalibration.RadialDistortion == null)
      {
        return false;
      }

      if (cameraCalibration.RadialDistortion.All((double rd) => double.IsNaN(rd) || MathPrecision.AlmostZero(rd)))
      {
        return false;
      }

      if (cameraCalibration.TangentialDistortion == null)
      {
        return false;
      }

      if (cameraCalibration.TangentialDistortion.All((double td) => double.IsNaN(td) || MathPrecision.AlmostZero(td)))
      {
        return false;
      }

      // Only the OpenCV8 and OpenCV17 models additionally need a meaningful radial distortion
      // denominator.
      if (cameraCalibration.DistortionModel != CameraDistortionModel.OpenCV8 && cameraCalibration.DistortionModel != CameraDistortionModel.OpenCV17)
      {
        return true;
      }

      if (cameraCalibration.RadialDistortionDenominator == null)
      {
        return false;
      }

      if (cameraCalibration.RadialDistortionDenominator.All((double rdd) => double.IsNaN(rdd) || MathPrecision.AlmostZero(rdd)))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Gets the instrument setup point identifier of an <see cref="IImage"/> instance.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <returns>The instrument setup point identifier if set, otherwise <see langword="null" />.</returns>
    public static string InstrumentSetupPointId(this IImage image)
    {
      var instrumentSetup = image?.InstrumentSetup;
      // The setup must be an entity according to the model metadata before its technical point is
      // read.
      if (instrumentSetup != null && Alrinor.Sprout.Model.MetadataProviderExtensions.IsEntity(instrumentSetup))
      {
        var technicalPoint = instrumentSetup.TechnicalPoint;
        if (technicalPoint != null)
        {
          return TechnicalPointExtensions.PointId(technicalPoint);
        }
      }

      return null;
    }

    /// <summary>
    /// Determines whether this image is georeferenced or not.
    /// </summary>
    /// <param name="image">The image that is checked.</param>
    /// <returns><see langword="true" /> if the image is georeferenced, otherwise <see langword="false" />.</returns>
    public static bool IsGeoreferenced(this IImage image)
    {
      object obj;
      // Georeferenced means the image implements IGeoreferencedImage and has a non-null
      // Transformation.
      if (!(image is IGeoreferencedImage georeferencedImage))
      {
        obj = null;
      }
      else
      {
        obj = georeferencedImage.Transformation;
      }

      return obj != null;
    }

    /// <summary>
    /// Determines whether the image is MVS orientated or not.
    /// </summary>
    /// <param name="image">The image to test.</param>
    /// <returns><see langword="true" /> if the image is MVS orientated; otherwise, <see langword="false" />.</returns>
    public static bool IsMVSOrientated(this IImage image)
    {
      // The image must not be null; only camera-pose setups can be MVS orientated.
      if (image.InstrumentSetup as Imaging.ICameraPose != null)
      {
        return CameraPoseExtensions.IsMVSOrientated(image.InstrumentSetup as Imaging.ICameraPose);
      }

      return false;
    }

    /// <summary>
    /// Determines whether the image is orientated.
    /// </summary>
    /// <param name="image">The image to test.</param>
    /// <returns><see langword="true" /> if the image is orientated; otherwise, <see langword="false" />.</returns>
    public static bool IsOrientated(this IImage image)
    {
      // A TPS setup counts as orientated on its own; otherwise the camera pose decides.
      if (IsTPSOrientated(image))
      {
        return true;
      }

      var cameraPose = image?.InstrumentSetup as Imaging.ICameraPose;
      if (cameraPose != null)
      {
        return CameraPoseExtensions.IsOrientated(cameraPose);
      }

      return false;
    }

    /// <summary>
    /// Indicates whether the flag <see cref="ImageFlags.PanoramaTile" /> is set in the <see cref="IImage" />'s <see cref="IImage.ImageFlags" />.
    /// </summary>
    /// <param name="image">The image to check.</param>
    /// <returns><code>true</code> if the image's <see cref="IImage.ImageFlags" /> contains the flag <see cref="ImageFlags.PanoramaTile" />; otherwise; <code>false</code>.</returns>
    public static bool IsPanoramaTile(this IImage image)
    {
      // Tests the PanoramaTile bit with HasFlag, so other set flags do not matter.
      return image != null && image.ImageFlags.HasFlag(ImageFlags.PanoramaTile);
    }

    /// <summary>
    /// Gets a value indiciating whether this image is orientated through TPS.
    /// </summary>
    /// <remarks>
    /// This applies to all images with an associated <see cref="ITPSInstrumentSetup" />.
    /// </remarks>
    /// <param name="image">The image to test.</param>
    /// <returns><see langword="true"/> if the image is orientated; otherwise, <see langword="false"/>.</returns>
    public static bool IsTPSOrientated(this IImage image)
    {
      object obj;
      if (image != null)
      {
        ISetup instrumentSetup = image.InstrumentSetup;
        obj = instrumentSetup;
      }
      else
      {
        obj = null;
      }

      // True only when a non-null image has a TPS setup; the null image case falls into the `is`
      // test as null and yields false.
      return obj is Tps.ITPSInstrumentSetup;
    }

    /// <summary>
    /// Determines whether the specified image is valid for an image group.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <returns><see langword="true" /> if the image is valid for an image group; otherwise, <see langword="false" />.</returns>
    public static bool IsValidForImageGroup(this IImage image)
    {
      // Images without a setup never belong to a group.
      if (image?.InstrumentSetup == null)
      {
        return false;
      }

      // Order matters: full panoramas are accepted before the tile check, and tiles are rejected
      // before the camera kind checks.
      if (image.ImageKind == ImageKind.Panorama)
      {
        return true;
      }

      if (image.IsPanoramaTile())
      {
        return false;
      }

      // Wide angle, on-axis and camera-pose images qualify only with a thumbnail; all other cases
      // are rejected.
      if (image.CameraKind == CameraKind.WideAngle)
      {
        return image.Thumbnail != null;
      }

      if (image.CameraKind == CameraKind.OnAxis)
      {
        return image.Thumbnail != null;
      }

      if (image.InstrumentSetup is Imaging.ICameraPose)
      {
        return image.Thumbnail != null;
      }

      return false;
    }

    /// <summary>
    /// Determines whether the specified entity is valid owner type for the image.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <param name="entity">The entity.</param>
    /// <returns><see langword="true" /> if the specified entity is valid owner type for the image; otherwise, <see langword="false" />.</returns>
    /// <exception cref="ArgumentNullException">entity</exception>
    public static bool IsValidOwnerType(this IImage image, IEntity entity)
    {
      // The image argument is not used; only the entity's type is checked against
      // Image.ValidOwnerTypes.
      if (entity == null)
      {
        throw new ArgumentNullException(EntityParameterName);
      }

      var item = entity;
      return Imaging.Image.ValidOwnerTypes.Any((Type i) => i.IsInstanceOfType(item));
    }

    /// <summary>
    /// Gets the owners of the image.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <returns>The collection of the <see cref="IEntity"/> owners.</returns>
    public static IEnumerable<IEntity> Owners(this IImage image)
    {
      // Returns a lazy filter over the live list, so it reflects changes made after the call when
      // enumerated later; a null image gives an empty sequence.
      return image?.Owners.Where((IEntity owner) => owner != null) ?? Enumerable.Empty<IEntity>();
    }

    /// <summary>
    /// Gets the principal point of the <see cref="IImage"/> interior orientation.
    /// </summary>
    /// <param name="image">The image to get the orientation from.</param>
    /// <returns>the principal point in 2D space, or <see cref="Vector2D.NaN" /> if not available.</returns>
    public static Vector2D PrincipalPoint(this IImage image)
    {
      // Null anywhere in the chain yields Vector2D.NaN.
      var vector2D = image?.InteriorOrientation?.PrincipalPoint;
      if (!vector2D.HasValue)
      {
        return Vector2D.NaN;
      }

      return vector2D.GetValueOrDefault();
    }

    /// <summary>
    /// Removes an item from the collection of owners of an <see cref="IImage" />.
    /// </summary>
    /// <param name="image">The <see cref="IImage"/> instance from which the owner is to be removed.</param>
    /// <param name="entity">The owner instance that is to be removed.</param>
    /// <returns>Indicates whether the owner was removed.</returns>
    public static bool RemoveOwner(this IImage image, IEntity entity)
    {
      if (image != null)
      {
        if (entity != null)
        {
          // Transient entities are never removed here and return false.
          if (!entity.IsTransient())
          {
            // Removes every null entry and every owner identical to the entity in one pass; the
            // result is true if anything was removed, which includes nulls alone.
            return image.Owners.RemoveAll((IEntity o) => o == null || o.IsIdentical((Identifyable)entity)) > 0;
          }

          return false;
        }

        return false;
      }

      return false;
    }

    /// <summary>
    /// Adds the given entities to the owners of an <see cref="IImage" />, skipping nulls and those
    /// already among its owners.
    /// </summary>
    public static void AddOwners(this IImage image, IEnumerable<IEntity> entities)
    {
      // Unlike AddOwner, this skips the owner type check and the transient reference comparison.
      if (image == null || entities == null)
      {
        return;
      }

      foreach (IEntity entity in entities)
      {
        // Duplicates are tested against the live list, so an entity repeated within the input is
        // added only once.
        if (entity != null && !image.Owners.Any((IEntity o) => o != null && o.IsIdentical((Identifyable)entity)))
        {
          image.Owners.Add(entity);
        }
      }
    }

    /// <summary>
    /// Computes the scale factor between image coordinates in pixel and film space.
    /// </summary>
    /// <param name="image">The image instance the scale factor should be computed for.</param>
    /// <returns>The scale factor.</returns>
    public static double ScaleFactor(this IImage image)
    {
      // Any null in either chain makes the nullable division null and the result NaN; a zero pixel
      // size instead gives an infinity, or NaN when the focal length is also zero.
      double? focalLength = image?.InteriorOrientation?.FocalLength;
      double? pixelSize = image?.InteriorOrientation?.CameraCalibration?.XPixelSize;
      double? scale = focalLength / pixelSize;
      if (!scale.HasValue)
      {
        return double.NaN;
      }

      return scale.GetValueOrDefault();
    }

    /// <summary>
    /// Gets the setup position.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <returns>The position of the image's setup.</returns>
    public static IPosition SetupPosition(this IImage image)
    {
      // Null when there is no setup or the setup has no technical point.
      var technicalPoint = image.SetupTechnicalPoint();
      if (technicalPoint == null)
      {
        return null;
      }

      return technicalPoint.Position;
    }

    /// <summary>
    /// Gets the setup technical point if exists.
    /// </summary>
    /// <param name="image">The the image.</param>
    /// <returns>The <see cref="ITechnicalPoint" /> of the setup.</returns>
    public static ITechnicalPoint SetupTechnicalPoint(this IImage image)
    {
      if (image != null)
      {
        // Any setup implementing ISetup with a technical point is accepted, whether TPS, GNSS or
        // camera pose.
        if (image.InstrumentSetup is ISetup instrumentSetup)
        {
          if (instrumentSetup.TechnicalPoint != null)
          {
            return instrumentSetup.TechnicalPoint;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Computes the image's coverage.
    /// </summary>
    /// <param name="image">The image instance to calculate the coverage for.</param>
    /// <param name="horizontalCoverage">The horizontal coverage of image.</param>
    /// <param name="verticalCoverage">The vertical coverage of image.</param>
    /// <returns>Whether the coverage could be calculated and parameters are valid.</returns>
    public static bool TryComputeCoverage(this IImage image, out Vector2D horizontalCoverage, out Vector2D verticalCoverage)
    {
      // Outputs are set to NaN before the null check so they are defined on every exit path.
      horizontalCoverage = Vector2D.NaN;
      verticalCoverage = Vector2D.NaN;
      if (image == null)
      {
        throw new ArgumentNullException(ImageParameterName);
      }

      // Only panorama tiles carry angles that make coverage meaningful.
      if (!image.IsPanoramaTile())
      {
        return false;
      }

      // The two pixel corners (0, 0) and (Width, Height) are converted to angles; either failing
      // to produce finite angles aborts.
      var imagetileBottomLeft = new Vector2D(0.0, 0.0);
      var imagetileTopRight = new Vector2D(image.Width, image.Height);
      var geodeticBottomLeft = image.GetPixelAngleMeasurements(imagetileBottomLeft);
      if (geodeticBottomLeft.IsPartialNaN)
      {
        return false;
      }

      var geodeticTopRight = image.GetPixelAngleMeasurements(imagetileTopRight);
      if (geodeticTopRight.IsPartialNaN)
      {
        return false;
      }

      // Each output pairs the two corner values: horizontalCoverage holds the horizontal angles,
      // verticalCoverage the vertical angles.
      horizontalCoverage.X = geodeticBottomLeft.X;
      horizontalCoverage.Y = geodeticTopRight.X;
      verticalCoverage.X = geodeticBottomLeft.Y;
      verticalCoverage.Y = geodeticTopRight.Y;

      return true;
    }

    /// <summary>
    /// Reads the tile positions row and column.
    /// </summary>
    /// <param name="image">The Image.</param>
    /// <param name="row">The Row.</param>
    /// <param name="column">The Column.</param>
    /// <returns>True if reading the TilePosition was successful.</returns>
    public static bool TryGetImageTilePosition(this IImage image, out int row, out int column)
    {
      // Outputs start at -1; a later int.TryParse failure overwrites them with 0.
      row = -1;
      column = -1;
      if (string.IsNullOrEmpty(image?.Name))
      {
        return false;
      }

      if (!image.IsPanoramaTile())
      {
        return false;
      }

      var name = image.Name;
      // The name is scanned from the end for separators: the last two segments are dropped, then
      // the separator before the row digits and the one before the column digits are located.
      var endIndexOfInfixOf = name.LastIndexOf(TilePositionSeparator, StringComparison.InvariantCulture);
      if (endIndexOfInfixOf < 0)
      {
        return false;
      }

      var prefix = name.Substring(0, endIndexOfInfixOf);
      endIndexOfInfixOf = prefix.LastIndexOf(TilePositionSeparator, StringComparison.InvariantCulture);
      if (endIndexOfInfixOf < 0)
      {
        return false;
      }

      prefix = prefix.Substring(0, endIndexOfInfixOf);
      var rowIndexOfInfixOf = prefix.LastIndexOf(TilePositionSeparator, StringComparison.InvariantCulture);
      // The row separator must not sit at index 0, because the column search starts one character
      // before it.
      if (rowIndexOfInfixOf < 1)
      {
        return false;
      }

      // Searches backward starting just before the row separator to find the separator preceding
      // the column digits.
      var startIndexOfInfixOf = prefix.LastIndexOf(TilePositionSeparator, rowIndexOfInfixOf - 1, StringComparison.InvariantCulture);
      if (startIndexOfInfixOf < 0)
      {
        return false;
      }

      // Both fields are exactly two characters after their separator; the row is read from name,
      // which matches prefix at those positions.
      var columnStr = prefix.Substring(startIndexOfInfixOf + 1, 2);
      var rowStr = name.Substring(rowIndexOfInfixOf + 1, 2);
      if (!int.TryParse(rowStr, out row))
      {
        return false;
      }

      if (!int.TryParse(columnStr, out column))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Gets the y pixel scale of the image's camera calibration.
    /// The result value is either:
    /// * YPixelScale, if a camera calibration is available
    /// * 1 otherwise
    /// </summary>
    /// <param name="image">The image for that the scale should be returned.</param>
    /// <returns>The scale factor.</returns>
    public static double YPixelScale(this IImage image)
    {
      // A missing calibration gives the neutral scale 1 so callers can multiply unconditionally.
      double? pixelScale = image?.InteriorOrientation?.CameraCalibration?.YPixelScale;
      if (pixelScale.HasValue)
      {
        return pixelScale.GetValueOrDefault();
      }

      return 1.0;
    }
    #endregion

    #region private methods
    /// <summary>
    /// Calculates the eye point from the given exterior orientation angles.
    /// </summary>
    /// <param name="principalPoint">The Principal Point's <see cref="Vector3D"/>.</param>
    /// <param name="horizontalAngle">The horizontal angle.</param>
    /// <param name="verticalAngle">The vertical angle.</param>
    /// <param name="faceDefTurned">Indicates whether the camera is face turned (Faerngucklage/OnAxis).</param>
    /// <returns>The calculated point as 3-dimensional vector.</returns>
    private static Vector3D CalculateEyePoint(Vector3D principalPoint, double horizontalAngle, double verticalAngle, bool faceDefTurned)
    {
      // change pp to the right coordinate system
      var viewDirectionCrsTelescope = new Vector3D(principalPoint.X, -principalPoint.Y, principalPoint.Z);

      // The principal point's Y axis is negated into telescope coordinates before rotating into
      // world axes.
      return RotateCrsTelescopeToWorld(viewDirectionCrsTelescope, horizontalAngle, verticalAngle, faceDefTurned);
    }

    /// <summary>
    /// Calculates the up (vertical) direction given the rotation angles.
    /// </summary>
    /// <param name="theta">The theta.</param>
    /// <param name="kappa">The kappa.</param>
    /// <param name="horizontalAngle">The horizontal angle.</param>
    /// <param name="verticalAngle">The vertical angle.</param>
    /// <param name="inclinationCross">The cross-progression of instrument inclination.</param>
    /// <param name="faceDefTurned">
    /// Indicates whether the current pose is in face turned position (Fernrohr Umgeschlagen).
    /// </param>
    /// <returns>The calculated up direction given the rotation angles.</returns>
    private static Vector3D CalculateUpDirection(double theta, double kappa, double horizontalAngle, double verticalAngle, double inclinationCross, bool faceDefTurned)
    {
      // The sign is +1 when the vertical angle is above pi in normal position or below pi when
      // face turned, and -1 otherwise.
      var verticalAngleSign = -1.0;
      if (verticalAngle > System.Math.PI && !faceDefTurned)
      {
        verticalAngleSign = 1.0;
      }
      else if (verticalAngle < System.Math.PI && faceDefTurned)
      {
        verticalAngleSign = 1.0;
      }

      // These terms reduce to (sign * sin(kappa - inclinationCross), sign * cos(kappa -
      // inclinationCross), 0): the up vector rotated in the image plane by kappa less the cross
      // inclination.
      var pp2VX = 0.0 * System.Math.Cos(kappa - inclinationCross) + verticalAngleSign * System.Math.Sin(kappa - inclinationCross) + 0.0;
      var pp2VY = 0.0 * -System.Math.Sin(kappa - inclinationCross) + verticalAngleSign * System.Math.Cos(kappa - inclinationCross) + 0.0;
      var pp2VZ = 0.0 + verticalAngleSign * 0.0 + 0.0;

      // Apply standard rotation
      return RotateCrsTelescopeToWorld(new Vector3D(pp2VX, pp2VY, pp2VZ), horizontalAngle, Angle.Add(verticalAngle, theta), faceDefTurned);
    }

    /// <summary>
    /// Calculates the Viewdirection from the given rotation angles.
    /// </summary>
    /// <param name="phi">The phi.</param>
    /// <param name="theta">The theta.</param>
    /// <param name="horizontalAngle">The horizontal angle.</param>
    /// <param name="verticalAngle">The vertical angle.</param>
    /// <param name="faceDefTurned">Indicates whether the current pose is in face turned position (Fernrohr Umgeschlagen).</param>
    /// <returns>The calculated 3D unit vector in the direction of viewing.</returns>
    private static Vector3D CalculateViewDirection(double phi, double theta, double horizontalAngle, double verticalAngle, bool faceDefTurned)
    {
      // Builds a direction in telescope coordinates from the two offset angles; with phi and theta
      // both zero it is (0, 0, 1), along the telescope axis.
      var viewDirectionCrsTelescope = new Vector3D(System.Math.Sin(phi), System.Math.Sin(theta), System.Math.Cos(phi) * System.Math.Cos(theta));
      return RotateCrsTelescopeToWorld(viewDirectionCrsTelescope, horizontalAngle, verticalAngle, faceDefTurned);
    }

    /// <summary>
    /// Rotates the given coordinates from CRS-telescope to world.
    /// </summary>
    /// <param name="viewDirectionCrsTelescope">The view direction in CRS-telescope.</param>
    /// <param name="horizontalAngle">The horizontal angle.</param>
    /// <param name="verticalAngle">The vertical angle.</param>
    /// <param name="faceDefTurned">
    /// Indicates whether the current sensor is turned (=on-axis sensor).
    /// </param>
    /// <returns>The rotated 3D unit vector.</returns>
    private static Vector3D RotateCrsTelescopeToWorld(Vector3D viewDirectionCrsTelescope, double horizontalAngle, double verticalAngle, bool faceDefTurned)
    {
      // adjust exterior orientation angles
      if (faceDefTurned)
      {
        // In face turned position the horizontal angle is turned by pi and the vertical angle
        // replaced by the constant minus itself, via Angle.Add and Angle.Subtract, before the
        // common rotation.
        horizontalAngle = Angle.Add(horizontalAngle, System.Math.PI);
        verticalAngle = Angle.Subtract(6.2831853071795862, verticalAngle);
      }

      // rotate coordinates from CRS-Fernrohr into world-geodetic
      var x = viewDirectionCrsTelescope.X * System.Math.Cos(horizontalAngle) + viewDirectionCrsTelescope.Y * System.Math.Sin(horizontalAngle) * System.Math.Cos(verticalAngle) + viewDirectionCrsTelescope.Z * System.Math.Sin(horizontalAngle) * System.Math.Sin(verticalAngle);
      var y = viewDirectionCrsTelescope.X * -System.Math.Sin(horizontalAngle) + viewDirectionCrsTelescope.Y * System.Math.Cos(horizontalAngle) * System.Math.Cos(verticalAngle) + viewDirectionCrsTelescope.Z * System.Math.Cos(horizontalAngle) * System.Math.Sin(verticalAngle);
      var z = viewDirectionCrsTelescope.X * 0.0 - viewDirectionCrsTelescope.Y * System.Math.Sin(verticalAngle) + viewDirectionCrsTelescope.Z * System.Math.Cos(verticalAngle);

      return new Vector3D(x, y, z);
    }
    #endregion
  }
}
