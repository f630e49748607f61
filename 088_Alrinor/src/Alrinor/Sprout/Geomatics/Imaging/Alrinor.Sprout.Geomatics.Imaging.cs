/*
 * Computes 3D points by forward intersection of image rays from several images, and writes each
 * result into a position. It works through a native imaging library, keeping native camera and
 * pose pointers in caches keyed by interior orientation and by image. GetValidImageObservations
 * first drops observations whose image lacks orientation data or a setup position in the
 * coordinate system needed. The rest go to the calculation, and UpdatePosition then tests the
 * resulting covariance against MaxAccuracy3D. For automatic matching, image features are grouped
 * by key point id into stereo pairs, which ForwardIntersection calculates in parallel, keeping
 * only pairs whose position ended with a defined CRS.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using NLog;
using Logger = NLog.Logger;
using LogManager = NLog.LogManager;
using ForwardIntersectionStatusT = imagingLib.ForwardIntersectionC.ForwardIntersectionStatusT;

namespace Alrinor.Sprout.Geomatics.Imaging
{
  public partial class ForwardIntersectionBase : IDisposable
  {
    /// <summary>
    /// Backing field for CalculateReProjectionError, on by default.
    /// </summary>
    private bool _calculateReProjectionError = true;

    protected readonly object syncRoot = new object();

    /// <summary>
    /// Lazy, so the transformation set provider is created only when GetValidImageObservations
    /// first reads Value to convert a setup position.
    /// </summary>
    protected Lazy<ITransformationSetProvider> transformationSetProvider;

    /// <summary>
    /// Upper bound for the 3D accuracy computed in UpdatePosition; a point whose accuracy exceeds
    /// it is cleared.
    /// </summary>
    protected double maxAccuracy3D;

    /// <summary>
    /// Equality of keys is decided by CameraModelComparer.Instance rather than by reference, so
    /// interior orientations the comparer treats as equal share one Camera entry.
    /// </summary>
    protected Dictionary<IInteriorOrientation, Camera> cameras = new Dictionary<IInteriorOrientation, Camera>(CameraModelComparer.Instance);

    /// <summary>
    /// Per-image cache pairing the image's position with a pointer to its native pose.
    /// </summary>
    protected EntityDictionary<IImage, ImagePose> imagePoses = new EntityDictionary<IImage, ImagePose>();

    /// <summary>
    /// When true, TryCalculate logs calculations slower than 50 ms even without debug logging;
    /// TryCalculateFromImageFeatures turns it off before its parallel run.
    /// </summary>
    protected bool measureAndLogCalculationTime = true;

    public bool CalculateReProjectionError
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return _calculateReProjectionError;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        _calculateReProjectionError = value;
      }
    }

    /// <summary>
    /// Cache entry for one camera model: an integer id plus a pointer to the native pinhole camera
    /// object.
    /// </summary>
    protected struct Camera
    {
      public int id;

      public unsafe std.PinholeCameraPtr* pinholeCamera;
    }

    /// <summary>
    /// Cache entry for one image: its position plus a pointer to the native pose object.
    /// </summary>
    protected struct ImagePose
    {
      public Position position;

      public unsafe std.PosePtr* pose;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Alrinor.Sprout.Geomatics.Imaging.ForwardIntersectionBase" /> class.
    /// </summary>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="maxAccuracy3D">The maximum accuracy3 d.</param>
    public ForwardIntersectionBase(Lazy<ITransformationSetProvider> transformationSetProvider, double maxAccuracy3D)
    {
      // Stored as given; the provider's value is not touched here, so creation stays deferred.
      this.transformationSetProvider = transformationSetProvider;
      this.maxAccuracy3D = maxAccuracy3D;
    }

    /// <summary>
    /// Virtual, so derived classes can change how the tolerance used by UpdatePosition is read or
    /// stored.
    /// </summary>
    public virtual double MaxAccuracy3D
    {
      get
      {
        return maxAccuracy3D;
      }
      set
      {
        maxAccuracy3D = value;
      }
    }

    /// <summary>
    /// Prepare the images in imageGroup to forward intersection operations
    /// </summary>
    /// <remarks>
    /// These methods are must be called before the forward intersection. Each time, the new image has been added to group, refresh of cache is required (the call of this method is required too).
    /// If the image will be modified with or without these methods the cache isn't refresh. This method must be called once before first calculation. 
    /// There is no issue when the method are called many times.
    /// </remarks>
    /// <param name="imageGroup">The image group.</param>
    /// <param name="token">The cancellation token.</param>
    public virtual void Prepare(IImageGroup imageGroup, CancellationToken token)
    {
      // A null group is ignored silently rather than rejected.
      if (imageGroup != null)
      {
        // Delegates to the four-argument overload with fixed flag values false and true.
        Prepare(imageGroup, false, true, token);
      }
    }

    protected static double ms50k1 = 0.00084391161237300004;

    protected static double ms50k2 = 0.0;

    protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Marks a position as not calculated: undefined CRS, NaN coordinates and, when a quality
    /// object exists, NaN cofactors with mean error 1.0. TryCalculateFromImageFeatures later drops
    /// any pair whose CRS is undefined.
    /// </summary>
    protected static void ResetPosition(IPosition position)
    {
      position.CRS = Dom.CoordinateReferenceSystem.Undefined;
      position.X = Double.NaN;
      position.Y = Double.NaN;
      position.Z = Double.NaN;
      // A position without a quality object keeps only the coordinate and CRS reset.
      IQuality quality = position.Quality;
      if (quality != null)
      {
        quality.MeanError = 1.0;
        quality.Q11 = Double.NaN;
        quality.Q12 = Double.NaN;
        quality.Q13 = Double.NaN;
        quality.Q22 = Double.NaN;
        quality.Q23 = Double.NaN;
        quality.Q33 = Double.NaN;
      }
    }

    /// <summary>
    /// Created the SPC points basend on the keypoint ids and the technical points
    /// </summary>
    /// <param name="imageGroup"></param>
    /// <returns></returns>
    protected static List<StereoPair> CreateStereoPairsFromImageFeatures(IImageGroup imageGroup)
    {
      // Reset to null before each TryGetValue, because the same variable carries the pair between
      // iterations.
      StereoPair stereoPair = null;

      if (imageGroup == null)
        throw new ArgumentNullException(nameof(imageGroup));

      // One stereo pair per key point id, shared across every image that has a feature with that
      // id.
      Dictionary<int, StereoPair> idToStereoPair = new Dictionary<int, StereoPair>();
      // Walks every image of every station, so a key point seen in several images collects one
      // observation per image.
      foreach (IImageStation imageStation in imageGroup.ImageStations)
      {
        foreach (IImage image in imageStation.Images)
        {
          // Images with a null or empty feature list add nothing.
          if (image.ImageFeatures != null && image.ImageFeatures.Count > 0)
          {
            foreach (IImageFeature imageFeature in image.ImageFeatures)
            {
              stereoPair = null;
              // The first feature with a new key point id creates the pair; later features with
              // that id only add observations to it.
              if (!(idToStereoPair.TryGetValue(imageFeature.KeyPointId, out stereoPair)))
              {
                stereoPair = new StereoPair();
                StereoPair stereoPair1 = stereoPair;
                int keyPointId = imageFeature.KeyPointId;
                idToStereoPair.Add(keyPointId, stereoPair1);
                //
                // Create empty technical point
                //
                stereoPair.TechnicalPoint = new VirtualTechnicalPoint();
                // The new position and quality are empty and receive coordinates only when the
                // pair is calculated.
                stereoPair.TechnicalPoint.Position = new Position();
                stereoPair.TechnicalPoint.Position.Quality = new Quality();
                // The abstract point is named by the key point id as text, e.g. id 42 gives "42".
                stereoPair.TechnicalPoint.AbstractPoint =
                  new VirtualAbstractPoint(imageFeature.KeyPointId.ToString());
              }
              {
                ImageObservation imageObservation = new ImageObservation();
                imageObservation.Image = image;
                Vector2D _pixel = imageFeature.Position;
                // Adds half a pixel to both feature coordinates, e.g. a feature at (10, 20) gives
                // an observation at (10.5, 20.5).
                Vector2D position = new Vector2D(_pixel.X + 0.5, imageFeature.Position.Y + 0.5);
                imageObservation.Position = position;
                imageObservation.IsActive = true;
                imageObservation.ImageObservationKind = ImageObservationKind.Automatic;

                stereoPair.ImageObservations.Add(imageObservation);
              }
            }
          }
        }
      }

      // Returns null rather than an empty list when no image has any feature, and callers test for
      // that. A key point found in only one image still yields a pair with one observation.
      return (idToStereoPair.Count > 0) ? idToStereoPair.Values.ToList() : null;
    }

    protected unsafe ForwardIntersectionResult UpdatePosition(
            cv.Point3* point,
            cv.Matrix3* covariance,
            Vector3D offset,
            IDataSource dataSource,
            IPosition position,
            out double accuracy)
    {
      // The five-argument overload writes the point into position before the accuracy test; a
      // rejected point is cleared again below.
      UpdatePosition(point, covariance, offset, dataSource, position);

      double dy;
      double dx;
      double dz;

      // Reads the diagonal of the 3x3 covariance: variances of the first, second and third
      // coordinate.
      double* _covYY = Module1.At(covariance, 1, 1);
      double* _covXX = Module1.At(covariance, 0, 0);
      dy = *_covYY;
      dx = *_covXX;
      double* _covZZ = Module1.At(covariance, 2, 2);
      dz = *_covZZ;
      // Accuracy is the root of the variance sum, e.g. variances 0.0001, 0.0001 and 0.0002 give
      // sqrt(0.0004) = 0.02. The out value is set even when the point is then rejected, and a NaN
      // variance gives NaN, which fails the comparison and so is rejected.
      accuracy = System.Math.Sqrt(dx + dy + dz);
      // Only a point whose 3D accuracy is at or below maxAccuracy3D keeps its coordinates.
      // Otherwise the position that was just written is cleared, and OutsideTolerance is returned even
      // though the intersection itself produced a point.
      if (accuracy <= maxAccuracy3D)
      {
        // Reached only if accuracy is not NaN and is at or below the tolerance, e.g. 0.02 against
        // a tolerance of 0.05.
        return ForwardIntersectionResult.Success;
      }
      ResetPosition(position);
      return ForwardIntersectionResult.OutsideTolerance;
    }

    protected IList<IImageObservation> GetValidImageObservations(IEnumerable<IImageObservation> imageObservations, [MarshalAs(UnmanagedType.U1)] bool includeAutomaticImageObseravtions)
    {
      //
      // Build a list of valid technical point image observation
      //
      IList<IImageObservation> result = new List<IImageObservation>();
      // Each rejected observation is logged with a numeric code and the method name, then skipped,
      // so bad input never throws here. The result keeps input order, and empty input gives an
      // empty list.
      foreach (IImageObservation imageObservation in imageObservations)
      {
        // With includeAutomaticImageObseravtions false, observations of kind Automatic are dropped
        // before any other check.
        if (!includeAutomaticImageObseravtions && imageObservation.ImageObservationKind == ImageObservationKind.Automatic)
          continue;

        IImage image = imageObservation.Image;

        if (image == null)
        {
          string text = string.Format("Invalid image observation {0}: missing image.({1}, {2})",
                                      imageObservation,
                                      403,
                                      "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::GetValidImageObservations");
          Logger.Error(text);
          continue;
        }
        // Only images whose instrument setup is an ITPSInstrumentSetup must also have a chip
        // window, interior orientation, camera calibration, exterior orientation, non-NaN
        // horizontal and vertical angles and a cross inclination.
        if (image.InstrumentSetup is ITPSInstrumentSetup)
        {
          // TPS image
          if (image.ChipWindow == null)
          {
            string text2 = string.Format("Invalid image observation {0}; the referenced image {1} missing chip window.({2}, {3})",
                                         imageObservation,
                                         image.Name,
                                         417,
                                         "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::GetValidImageObservations");
            Logger.Error(text2);
            continue;
          }
          IInteriorOrientation interiorOrientation = image.InteriorOrientation;
          if (interiorOrientation == null)
          {
            string text3 = string.Format("Invalid image observation {0}; the references image {1} missing interior orientation.({2}, {3})",
                                         imageObservation,
                                         image.Name,
                                         429,
                                         "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::GetValidImageObservations");
            Logger.Error(text3);
            continue;
          }
          ICameraCalibration cameraCalibration = interiorOrientation.CameraCalibration;
          if (cameraCalibration == null)
          {
            string text4 = string.Format("Invalid image observation {0}; the referenced image {1} missing camera calibration.({2}, {3})",
                                         imageObservation,
                                         image.Name,
                                         441,
                                         "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::GetValidImageObservations");
            Logger.Error(text4);
            continue;
          }
          if (cameraCalibration.ExteriorOrientation == null)
          {
            string text5 = string.Format("Invalid image observation {0}; the referenced image {1} missing exterior orientation.({2}, {3})",
                                         imageObservation,
                                         image.Name,
                                         453,
                                         "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::GetValidImageObservations");
            Logger.Error(text5);
            continue;
          }
          if (Double.IsNaN(image.HorizontalAngle))
          {
            string text6 = string.Format("Invalid image observation {0}; the referenced image {1} missing horizontal angle value.({2}, {3})",
                                         imageObservation,
                                         image.Name,
                                         464,
                                         "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::GetValidImageObservations");
            Logger.Error(text6);
            continue;
          }
          if (Double.IsNaN(image.VerticalAngle))
          {
            string text7 = string.Format("Invalid image observation {0}; the references image {1} missing vertical angle value.({2}, {3})",
                                         imageObservation,
                                         image.Name,
                                         475,
                                         "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::GetValidImageObservations");
            Logger.Error(text7);
            continue;
          }
          if (image.Inclination == null || Double.IsNaN(image.Inclination.Cross))
          {
            string text8 = string.Format("Invalid image observation {0}; the references image {1} missing inclination or missing cross inclination value.({2}, {3})",
                                         imageObservation,
                                         image.Name,
                                         486,
                                         "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::GetValidImageObservations");
            Logger.Error(text8);
            continue;
          }
        }
        // Every image, TPS or not, must supply a setup position.
        IPosition position = image.SetupPosition();
        if (position == null)
        {
          string text9 = string.Format("Invalid image observation {0}; the referenced image {1} missing instrument setup position.({2}, {3})",
                                       imageObservation,
                                       image.Name,
                                       499,
                                       "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::GetValidImageObservations");
          Logger.Error(text9);
          continue;
        }
        // The camera pose attitude CRS chooses the check: a CRS that exists and is not a local
        // grid needs a WGS84 setup position; otherwise a local grid position with orthometric
        // height is needed.
        ICoordinateReferenceSystem crs = image.CameraPoseAttitudeCRS();
        if (crs != null && !crs.IsLocalGrid())
        {
          // should be WGS84 cartesian
          if (!position.IsWGS84())
          {
            // Without a provider the position stays as it was, and the check below then decides.
            if (transformationSetProvider != null &&
                  transformationSetProvider.Value != null)
            {
              // Converts the setup technical point through the transformation set and takes its
              // WGS84 Cartesian result.
              position = transformationSetProvider.Value.Convert(image.SetupTechnicalPoint()).WGS84CartesianPosition;
            }
            // Rejected if the conversion gave nothing or still not WGS84.
            if (position == null ||
                  !position.IsWGS84())
            {
              string text10 = string.Format("Invalid image observation {0}; the referenced image {1} missing instrument setup position.({2}, {3})",
                                            imageObservation,
                                            image.Name,
                                            537,
                                            "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::GetValidImageObservations");
              Logger.Error(text10);
              continue;
            }
          }
          // Called on every accepted position in this branch, whether it was WGS84 from the start
          // or just converted.
          position.ConvertWGS84EllipsoidalToCartesian();
        }
        else if (!position.IsLocalGrid() || !position.IsHeightOrthometric())
        {
          // Reached when the setup position is not a local grid or its height is not orthometric.
          if (transformationSetProvider != null &&
                transformationSetProvider.Value != null)
          {
            // Takes the local grid result of converting the setup technical point.
            position = transformationSetProvider.Value.Convert(image.SetupTechnicalPoint()).LocalGridPosition;
          }
          // Only the local grid property is checked after conversion; orthometric height is not
          // checked again here.
          if (position == null ||
                !position.IsLocalGrid())
          {
            string text11 = string.Format("Invalid image observation {0}; the referenced image {1} missing instrument setup position.({2}, {3})",
                                          imageObservation,
                                          image.Name,
                                          518,
                                          "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::GetValidImageObservations");
            Logger.Error(text11);
            continue;
          }
        }
        // The list holds the original observations; the positions computed above are not put into
        // it.
        result.Add(imageObservation);
      }
      // May be empty, which TryCalculate reports as WrongInput.
      return result;
    }

    /// <summary>
    /// Converts the image data to forward intersection image pose.
    /// </summary>
    /// <param name="imageObservation">The observation.</param>
    /// <param name="position">The image position</param>
    /// <param name="pose">The image pose.</param>
    /// <returns>Returns true if successfull</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    protected unsafe bool ToImagePose(IImageObservation imageObservation, out Position position, imagingLib.PoseC* pose)
    {

      // A null observation gives a null position and false.
      if (imageObservation == null)
      {
        position = null;
        return false;
      }

      // Delegates to the overload that takes the image.
      return ToImagePose(imageObservation.Image, out position, pose);
    }

    /// <summary>
    /// Creates the interior orientation.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <returns>Returns the interior orientation</returns>
    protected static InteriorOrientation CreateInteriorOrientation(IImage image)
    {
      // Builds a calibration from the image alone: pixel size, y pixel scale and image dimensions.
      CameraCalibration calibration = new CameraCalibration();
      calibration.XPixelSize = image.PixelSize();
      calibration.YPixelScale = Dom.ImageExtensions.YPixelScale(image);
      calibration.Width = image.Width;
      calibration.Height = image.Height;
      InteriorOrientation ori = new InteriorOrientation();
      ori.FocalLength = Dom.ImageExtensions.FocalLength(image);
      // Places the principal point at the image centre, e.g. 1920 x 1080 gives (959.5, 539.5).
      ori.PrincipalPoint = new Vector2D((image.Width - 1) * 0.5, (image.Height - 1) * 0.5);
      ori.CameraCalibration = calibration;
      return ori;
    }

    /// <summary>
    /// Convert the message status to ForwardIntersectionResult enum.
    /// </summary>
    /// <param name="forwardIntersectionStatus">The forward intersection status value.</param>
    /// <returns>The result</returns>
    protected static ForwardIntersectionResult ToForwardIntersectionResult(ForwardIntersectionStatusT forwardIntersectionStatus)
    {
      // Every native status except NotCalculated and Ok is logged as an error with its own numeric
      // code before it is mapped.
      switch (forwardIntersectionStatus)
      {
        // Not calculated maps to Unknown without a log entry.
        case ForwardIntersectionStatusT.NotCalculated:
          {
            return ForwardIntersectionResult.Unknown;
          }
        case ForwardIntersectionStatusT.IncorrectData:
          {
            string text = string.Format("Forward intersection computation failed! Input data are incorrect. ({0}, {1})",
                  1249,
                  "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::ToForwardIntersectionResult");
            Logger.Error(text);
            return ForwardIntersectionResult.WrongInput;
          }
        case ForwardIntersectionStatusT.Ok:
          {
            // no SVD error
            return ForwardIntersectionResult.Success;
          }
        case ForwardIntersectionStatusT.DoesNotConverge:
          {
            string text2 = string.Format("Forward intersection computation failed! Intersection algorithm does not converge. ({0}, {1})",
                  1254,
                  "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::ToForwardIntersectionResult");
            Logger.Error(text2);
            return ForwardIntersectionResult.NoConvergence;
          }
        // The DoesNotDiverge status maps to Divergence, as its message describes.
        case ForwardIntersectionStatusT.DoesNotDiverge:
          {
            string text3 = string.Format("Forward intersection computation failed! Intersection algorithm diverges. ({0}, {1})",
                  1257,
                  "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::ToForwardIntersectionResult");
            Logger.Error(text3);
            return ForwardIntersectionResult.Divergence;
          }
        case ForwardIntersectionStatusT.AllRaysParallel:
          {
            string text4 = string.Format("Forward intersection computation failed! All image rays are parallel, 3D point could not be estimated correctly. ({0}, {1})",
                  1260,
                  "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::ToForwardIntersectionResult");
            Logger.Error(text4);
            return ForwardIntersectionResult.ParallelRays;
          }
        case ForwardIntersectionStatusT.PointIsBehind:
          {
            string text5 = string.Format("Forward intersection computation failed! 3D point is behind (at least) of one known camera. ({0}, {1})",
                  1267,
                  "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::ToForwardIntersectionResult");
            Logger.Error(text5);
            return ForwardIntersectionResult.PointBehindCamera;
          }
        case ForwardIntersectionStatusT.LongDistance:
          {
            string text6 = string.Format("Forward intersection computation failed! 3D point has a large reprojection (at least) on one known camera. ({0}, {1})",
                  1270,
                  "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::ToForwardIntersectionResult");
            Logger.Error(text6);
            return ForwardIntersectionResult.PointLargeReprojection;
          }
        // The native Unknown status does not map to Unknown but to WrongHomogeneousCoordinates,
        // for a homogeneous result with z equal to 0.
        case ForwardIntersectionStatusT.Unknown:
          {
            string text7 = string.Format("Forward intersection computation failed! Ray intersection algorithm returned homogeneous coordinates with z equal to 0. ({0}, {1})",
                  1273,
                  "Alrinor::Sprout::Geomatics::Imaging::ForwardIntersectionBase::ToForwardIntersectionResult");
            Logger.Error(text7);
            return ForwardIntersectionResult.WrongHomogeneousCoordinates;
          }
      }
      // Status values not listed in the switch map to Unknown, without a log entry.
      return ForwardIntersectionResult.Unknown;
    }

    #region IDisposable Members

    /// <summary>
    /// The disposing path releases native resources through this helper.
    /// </summary>
    private void DisposeCore()
    {
      ReleaseNativeResources();
    }

    /// <summary>
    /// Both branches release the native resources; disposing only chooses whether that goes through
    /// DisposeCore.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        DisposeCore();
      }
      else
      {
        ReleaseNativeResources();
      }
    }

    /// <summary>
    /// Public entry point of the dispose pattern.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      // Stops the runtime from calling a finalizer for this object, since its native resources
      // were just released.
      GC.SuppressFinalize(this);
    }

    #endregion IDisposable Members
  }

  /// <summary>
  /// Image forward intersection implementation.
  /// </summary>
  public sealed class ForwardIntersection : ForwardIntersectionBase, IForwardIntersection
  {
    /// <summary>
    /// Flag indicated whether to calculate point standard deviations or not.
    /// </summary>
    private bool estimateStandardDeviation = true;

    /// <summary>
    /// Flag indicated that forward intersection calculation should fail on calculation error.
    /// </summary>
    private bool failOnError = true;

    /// <summary>
    /// The logger instance.
    /// </summary>
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Alrinor.Sprout.Geomatics.Imaging.ForwardIntersection" /> class.
    /// </summary>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="maxAccuracy3D">The maximum 3D accuracy.</param>
    public ForwardIntersection(Lazy<ITransformationSetProvider> transformationSetProvider, double maxAccuracy3D) : base(transformationSetProvider, maxAccuracy3D)
    {
      // Stays true if anything before the end of the try block throws, so the finally block
      // disposes the base and the half-built object does not keep native resources.
      bool threw = true;
      try
      {
        this.estimateStandardDeviation = true;
        this.failOnError = true;
        threw = false;
      }
      finally
      {
        if (threw)
          base.Dispose(true);
      }
    }

    /// <summary>
    /// Passed to the six-argument TryCalculate on each call, together with FailOnError.
    /// </summary>
    public bool EstimateStandardDeviation
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return estimateStandardDeviation;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        estimateStandardDeviation = value;
      }
    }

    /// <summary>
    /// Both this and EstimateStandardDeviation default to true.
    /// </summary>
    public bool FailOnError
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return failOnError;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        failOnError = value;
      }
    }

    /// <summary>
    /// Try forward intersection calculation.
    /// </summary>
    /// <param name="imageObservations">The image observations that has been used.</param>
    /// <param name="dataSource">The optional data source.</param>
    /// <param name="position">The calculated position.</param>
    /// <param name="accuracy">The notional accuracy.</param>
    /// <returns>
    ///   <value>True</value>
    ///   if the operation has been successfully.
    /// </returns>
    public ForwardIntersectionResult TryCalculate(IEnumerable<IImageObservation> imageObservations,
                  IDataSource dataSource,
                  IPosition position,
                  out double accuracy)
    {
      // NaN is the accuracy reported whenever no calculation runs.
      accuracy = Double.NaN;
      // A null observation list or null position returns WrongInput without logging.
      if (imageObservations != null && position != null)
      {
        //
        // Create a valid list of technical point image observation
        //
        IList<IImageObservation> validImageObservations = GetValidImageObservations(imageObservations, true);
        // Automatic observations are included here, so feature-based stereo pairs qualify; an
        // empty result after filtering is WrongInput.
        if (validImageObservations.Count == 0)
        {
          Logger.Error("No image observations");
          return ForwardIntersectionResult.WrongInput;
        }
        // Times only the calculation itself; filtering is not included.
        var now = Stopwatch.StartNew();
        try
        {
          // Passes the instance's current FailOnError and EstimateStandardDeviation settings with
          // the filtered list.
          return TryCalculate(validImageObservations, dataSource, position, failOnError, estimateStandardDeviation, out accuracy);
        }
        finally
        {
          now.Stop();
          // && binds tighter than ||: the time is logged when debug is on, or when measurement is
          // on and the run took over 50 ms, e.g. 120 ms is logged and 30 ms only at debug level.
          if (Logger.IsDebugEnabled || measureAndLogCalculationTime && now.ElapsedMilliseconds > 50L)
          {
            string text = "Forward intersection have been completed in {0}ms";
            var num = now.ElapsedMilliseconds;
            Logger.Info(text, num);
          }
        }
      }
      // Reached only when observations or position was null.
      return ForwardIntersectionResult.WrongInput;
    }

    /// <summary>
    /// Calculate the position of given SPC.
    /// </summary>
    /// <param name="stereoPair">The stereo pair to calculate.</param>
    /// <returns>
    ///   <value>True</value>
    ///   if the operation has been successfully.
    /// </returns>
    public ForwardIntersectionResult TryCalculate(Dom.Imaging.Applications.IStereoPair stereoPair, out double accuracy)
    {
      // A null pair or a pair without a technical point gives WrongInput with NaN accuracy.
      if (stereoPair != null && stereoPair.TechnicalPoint != null)
      {
        ITechnicalPoint technicalPoint = stereoPair.TechnicalPoint;
        IPosition position = technicalPoint.Position;
        // The technical point must implement IGroupable, otherwise this cast throws
        // InvalidCastException.
        IDataSource technicalPointDataSource = ((IGroupable)technicalPoint).DataSource;

        var imageObservations = stereoPair.ImageObservations;

        // The result is written into the technical point's own position object.
        ForwardIntersectionResult eSuccess = TryCalculate(imageObservations, technicalPointDataSource, position, out accuracy);
        // Only Success clears the flag; any other result leaves the point marked as having changed
        // observations.
        if (eSuccess == ForwardIntersectionResult.Success)
        {
          technicalPoint.PointFlags &= ~TechnicalPointFlags.ObservationsChanged;
        }
        return eSuccess;
      }
      accuracy = Double.NaN;
      return ForwardIntersectionResult.WrongInput;
    }

    /// <summary>
    /// Try to calculate STANDARD 3D Points from ImageFeatures
    /// </summary>
    /// <param name="imageGroup">The image group to use</param>
    /// <returns>
    ///   <value>True</value>
    ///   if the operation has been successfully.
    /// </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool TryCalculateFromImageFeatures(IImageGroup imageGroup, out List<StereoPair> stereoPairs)
    {
      // Unlike TryCalculate, a null group throws instead of returning a result.
      if (imageGroup == null)
        throw new ArgumentNullException(nameof(imageGroup));

      // Null here means no image in the group has any feature.
      var stereoPairList = CreateStereoPairsFromImageFeatures(imageGroup);

      if (stereoPairList == null)
      {
        stereoPairs = null;
        return false;
      }
      else
      {
        // Turns off slow-call logging so the many parallel calculations do not each log their
        // time; the flag is not restored here.
        measureAndLogCalculationTime = false;
        // Runs Calculate for every pair concurrently on this same instance, so all of them share
        // its caches and settings.
        Parallel.ForEach(stereoPairList, new Action<StereoPair>(Calculate));

        // Pre-sized to the total count, since at most every pair can be kept.
        stereoPairs = new List<StereoPair>(stereoPairList.Count);
        foreach (var sp in stereoPairList)
        {
          // Keeps only pairs whose position ended with a defined CRS; the new positions start with
          // no coordinates, and positions rejected by UpdatePosition are reset to an undefined
          // CRS.
          if (sp.TechnicalPoint.Position.CRS != null && !sp.TechnicalPoint.Position.CRS.IsUndefined())
          {
            stereoPairs.Add(sp);
          }
        }

        // E.g. 40 pairs built and 25 kept logs "25 SPC points out of 40 calculated".
        var total = stereoPairList.Count;
        var valid = stereoPairs.Count;
        string msg = string.Format("{0} SPC points out of {1} calculated", valid, total);
        Logger.Info(msg);

      }

      // True when at least one pair was kept; stereoPairs is then a non-null, possibly partial
      // list.
      return (stereoPairs.Count > 0);
    }

    /// <summary>
    /// Try to project point to image.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <param name="dataSource">The optional data source.</param>
    /// <param name="position">The position to project.</param>
    /// <param name="pixel">The pixel.</param>
    /// <returns>
    ///   <value>True</value>
    ///   if the operation has been successfully.
    /// </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool TryProjectPoint(IImage image, IDataSource dataSource, IPosition position, out Vector2D pixel)
    {
      // Delegates directly, with the same arguments and the same result.
      return ProjectPoint(image, dataSource, position, out pixel);
    }

    /// <summary>
    ///   Helper to calculate the given stereo pair.
    /// </summary>
    /// <param name="value">The value.</param>
    private void Calculate(StereoPair value)
    {
      // Adapter for Parallel.ForEach that needs an Action; the result and accuracy are dropped,
      // and success is read afterwards from the position's CRS.
      double a;
      // Resolves to the stereo pair overload, which also clears ObservationsChanged on success.
      TryCalculate(value, out a);
    }
  }
}
