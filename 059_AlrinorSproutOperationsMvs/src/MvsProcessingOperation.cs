/*
 * Prepares and wraps a remote multi-view stereo processing run for an image group. The constructor
 * combines imaging settings with user settings into one parameter set. Prepare then overrides
 * parts of that set from application settings and builds an ImageData snapshot of camera poses,
 * attitudes and one shared interior orientation, reporting setup problems as feedback rather than
 * failing. Helpers find earlier orientation and dense reconstruction job ids through the query
 * cache and turn stereo pairs into local-grid copies. A static handler, registered once per type,
 * stores finished MVS results in the active project's history when the project asks for immediate
 * storing.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Sockets;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Assets;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using Result = Alrinor.Sprout.Dom.Result;
using Resolution = Alrinor.Sprout.Dom.Imaging.Applications.Resolution;
using MathPrecision = Alrinor.Sprout.Math.MathPrecision;
using CoordinateReferenceSystem = Alrinor.Sprout.Dom.CoordinateReferenceSystem;

#nullable enable

namespace Alrinor.Sprout.Operations.Mvs
{
  [Serializable]
  public abstract partial class MvsProcessingOperation : Operation
  {
    /// <summary>
    /// Created and subscribed in the static constructor, so it is shared by every instance and by
    /// the static event handler.
    /// </summary>
    private static readonly Logger Logger;

    /// <summary>
    /// The fields marked NonSerialized are dropped when the operation is serialized and come back
    /// as null or default.
    /// </summary>
    [NonSerialized]
    private readonly ImageGroup imageGroup;

    [NonSerialized]
    private readonly MvsHostSettings mvsHostSettings;

    [NonSerialized]
    private readonly MvsProcessingParameter processingParameters;

    [NonSerialized]
    private readonly MvsProcessingTask processingTask;

    /// <summary>
    /// Set in Prepare when the stored orientation result was made with a different resolution;
    /// ImageData then works on a reverted clone of the group.
    /// </summary>
    [NonSerialized]
    private bool hasChangedSfmConfig;

    /// <summary>
    /// Built in Prepare and read by GetStereoPairs, so stereo pairs can only be converted after a
    /// Prepare in which ImageData was built without throwing.
    /// </summary>
    [NonSerialized]
    private ImageData imageData;

    /// <summary>
    /// Returned as is by GetTelemetryData.
    /// </summary>
    [NonSerialized]
    private OperationTelemetryData telemetryData;

    /// <summary>
    /// Runs once per type, so every instance shares a single subscription to the job result
    /// observer.
    /// </summary>
    static MvsProcessingOperation()
    {
      Logger = LogManager.GetCurrentClassLogger();
      PendingJobResultObserver.Instance.JobResultAquired += OnJobResultAcquired;
    }

    /// <summary>
    /// Throws ArgumentNullException for a null imagingSettings or imageGroup.
    /// </summary>
    protected MvsProcessingOperation(MvsProcessingTask processingTask,
      ImagingSettings imagingSettings, IImageGroup imageGroup)
    {
      if (imagingSettings == null)
        throw new ArgumentNullException(nameof(imagingSettings));
      if (imageGroup == null)
        throw new ArgumentNullException(nameof(imageGroup));

      this.processingTask = processingTask;
      // A direct cast, so an IImageGroup of another class throws InvalidCastException here.
      this.imageGroup = (ImageGroup)imageGroup;
      processingParameters = ImagingSettings.CreateMvsProcessingParameter(imagingSettings);
      // Falls back to the default user settings when no current ones exist; the SFM device from
      // them replaces the one taken from the imaging settings.
      var userSettings = SettingGovernor.Get<UserSettings>().Current ??
        SettingGovernor.Get<UserSettings>().Default;
      processingParameters.SFMDevice = userSettings.SFMDevice;
      mvsHostSettings = userSettings.MvsHostSettings as MvsHostSettings;
    }

    public override OperationLiveUpdateFlags LiveUpdateFlags =>
      OperationLiveUpdateFlags.None;

    protected ImageGroup ImageGroup =>
      imageGroup;

    protected MvsHostSettings MvsHostSettings =>
      mvsHostSettings;

    protected MvsProcessingParameter ProcessingParameters =>
      processingParameters;

    /// <summary>
    /// Derives the result asset id from the two ids alone, so the same project and image group
    /// always yield the same Guid; either id null or empty throws ArgumentNullException.
    /// </summary>
    public static Guid CreateProcessingResultAssetId(string projectReferenceId,
      string imageGroupId)
    {
      if (string.IsNullOrEmpty(projectReferenceId))
        throw new ArgumentNullException(nameof(projectReferenceId));

      if (string.IsNullOrEmpty(imageGroupId))
        throw new ArgumentNullException(nameof(imageGroupId));

      // Both ids are Base85 decoded and the two results are combined with Xor into the Guid.
      return Base85.Decode(imageGroupId).Xor(Base85.Decode(projectReferenceId));
    }

    public override OperationTelemetryData GetTelemetryData() =>
      telemetryData;

    /// <summary>
    /// Returns Guid.Empty and a null orientationResult when the group has no dense result id or the
    /// cache has no MvsProcessingResult for it.
    /// </summary>
    protected Guid GetDenseReconstructionJobId(out string orientationResult)
    {
      var resultDenseReconstructionResult = ImageGroup.MvsApplication?.DensePointCloud?.MvsProcessingResult?.Result;
      if (string.IsNullOrEmpty(resultDenseReconstructionResult))
      {
        orientationResult = null;
        return Guid.Empty;
      }
      var jobResult = QueryCache.JobResults.Find(resultDenseReconstructionResult) as MvsProcessingResult;
      if (jobResult == null)
      {
        orientationResult = null;
        return Guid.Empty;
      }
      var statistics = jobResult.Statistics;
      // When both low bits of AggregatedProcessingTasks are clear, the job's orientation result is
      // handed back; otherwise the dense result id itself is. For example, 4 & 3 is 0 and picks
      // the orientation result, while 5 & 3 is 1 and picks the dense id. Null statistics also pick
      // the dense id.
      var reference = statistics != null && ((int)statistics.AggregatedProcessingTasks & 3) == 0
        ? jobResult.MvsApplication?.OrientationResult
        : resultDenseReconstructionResult;
      orientationResult = reference;
      return jobResult.JobId;
    }

    /// <summary>
    /// Any exception other than the two caught below propagates, and base.Prepare is then skipped.
    /// </summary>
    protected override void Prepare(OperationUnit operationUnit)
    {
      // A transformation set without a master is rejected before any work starts.
      if (operationUnit.TransformationSetProvider.Value?.Master == null)
        throw new InvalidOperationException("Connecting remote compute server with files located on local hard disk is not supported.");

      try
      {
        // Only a cached earlier orientation result is compared; with none, hasChangedSfmConfig
        // stays false.
        if (!string.IsNullOrEmpty(imageGroup.MvsApplication?.OrientationResult))
        {
          var oldMvsProcessingResult = QueryCache.MvsProcessingResults.Find(imageGroup.MvsApplication?.OrientationResult);
          if (oldMvsProcessingResult != null)
            hasChangedSfmConfig = !(oldMvsProcessingResult.Parameter.Resolution == processingParameters.Resolution);
        }
        imageData = new ImageData(operationUnit.TransformationSetProvider, imageGroup, processingTask, hasChangedSfmConfig);

        // Each app setting overrides its parameter only when it is present and parses, so missing
        // or malformed values keep the value built from the imaging settings.
        if (Enum.TryParse(ConfigurationManager.AppSettings["SGMDevice"],
          out DeviceKind denseMatchingDevice))
          processingParameters.SGMDevice = denseMatchingDevice;

        if (bool.TryParse(ConfigurationManager.AppSettings["OrthophotoRemoveUnsupportedAreas"],
            out var orthophotoRemoveUnsupportedAreas))
          processingParameters.OrthophotoRemoveUnsupportedAreas = orthophotoRemoveUnsupportedAreas;

        if (bool.TryParse(ConfigurationManager.AppSettings["OrthophotoMemoryOptimization"],
            out var orthophotoMemoryOptimization))
          processingParameters.OrthophotoMemoryOptimization = orthophotoMemoryOptimization;

        if (bool.TryParse(ConfigurationManager.AppSettings["MeshRemoveUncertainFaces"],
            out var meshRemoveUncertainFaces))
          processingParameters.MeshRemoveUncertainFaces = meshRemoveUncertainFaces;

        if (double.TryParse(ConfigurationManager.AppSettings["MeshExtractionRadius"],
            out var meshExtractionRadius))
          processingParameters.MeshExtractionRadius = meshExtractionRadius;

        if (double.TryParse(ConfigurationManager.AppSettings["MeshMaxTriangleArea"],
            out var meshMaxTriangleArea))
          processingParameters.MeshMaxTriangleArea = meshMaxTriangleArea;

        if (double.TryParse(ConfigurationManager.AppSettings["MeshMaxTriangleSide"],
            out var meshMaxTriangleSide))
          processingParameters.MeshMaxTriangleSide = meshMaxTriangleSide;

        if (Enum.TryParse(ConfigurationManager.AppSettings["MeshVertexCreationStrategy"],
            out VertexCreationStrategy meshVertexCreationStrategy))
          processingParameters.MeshVertexCreationStrategy = meshVertexCreationStrategy;

        if (bool.TryParse(ConfigurationManager.AppSettings["MeshUseAdditionalInitializationPoints"],
            out var useAdditionalInitializationVertices))
          processingParameters.MeshUseAdditionalInitializationPoints = useAdditionalInitializationVertices;

        if (bool.TryParse(ConfigurationManager.AppSettings["SaveDenseReprojection"],
            out var saveDenseReprojection))
          processingParameters.SaveDenseReprojection = saveDenseReprojection;

        if (bool.TryParse(ConfigurationManager.AppSettings["SaveGCPVisualisation"],
            out var saveGCPVisualisation))
          processingParameters.SaveGCPVisualisation = saveGCPVisualisation;

        if (Enum.TryParse(ConfigurationManager.AppSettings["DenseReconstructionMode"],
          out DenseReconstructionMode denseReconstructionMode))
          processingParameters.DenseReconstructionMode = denseReconstructionMode;

        if (bool.TryParse(ConfigurationManager.AppSettings["MvsProcessingParameter"],
            out var extendedOutput))
          processingParameters.ExtendedOutput = extendedOutput;
        // The warning is published as feedback and processing goes on; a task value of 16 skips
        // the check.
        if ((int)processingTask != 16 && imageData.IsAibotCameraCalibrationMissing)
        {
          var publishSfMMessage = new MvsProcessingFeedback(Context,
            (OperationState)4, MvsHostSettings.ServiceUrl ??
              "SfM Service",
            MvsProcessingFeedback.ReasonKind.
              AibotMissingCameraCalibration);
          PublishFeedback(publishSfMMessage);
        }
        // The processing host is started only for a local address, which is where a
        // SocketException can arise.
        if (MvsHostSettings.IsLocalAddress)
          MvsProcessingHost.StartIfRequired();
      } catch(SocketException socketException)
      {
        // Both failures become published feedback with state 4 instead of exceptions, and
        // base.Prepare below still runs. In that case imageData may be left null.
        CreateAndPublishFeedback(socketException, operationState: (OperationState)4);
      }
      catch(HeterogeneousImageSourceException heterogeneousImageSourceException)
      {
        CreateAndPublishFeedback(message: heterogeneousImageSourceException,
          reason: heterogeneousImageSourceException.Reason,
          operationState: (OperationState)4,
          imageName: heterogeneousImageSourceException.ImageName);
      }

      // Runs after the local setup whether or not one of the caught exceptions occurred.
      base.Prepare(operationUnit);
    }

    /// <summary>
    /// Exceptions are logged and swallowed because this is a static event handler and must not
    /// throw back into the observer.
    /// </summary>
    private static void OnJobResultAcquired(object sender,
      PendingJobResultObserver.JobResultAcquiredEventArgs jobResultAcquiredEventArgs)
    {
      try
      {
        // Ignores non-MVS job results, projects without StoreResultsImmediately set to true, and
        // results the project's job result cache does not know, so only cached MVS results are
        // stored.
        if (!(jobResultAcquiredEventArgs.JobResult is MvsProcessingResult mvsProcessingResult))
          return;
        var projReference = SessionManager.Instance.ActiveSession?.ProjectManager.ActiveProject;
        var settings = projReference?.ImagingSettings.Current;
        if (settings?.StoreResultsImmediately != true)
          return;
        if (projReference.QueryCache.JobResults.Find(mvsProcessingResult.Id) == null)
          return;
        // Storing goes through the catalog history, so it is recorded there like any other
        // operation.
        projReference.Catalog.History.Do(new StoreMvsProcessingResultOperation(mvsProcessingResult));
      }
      catch(Exception e)
      {
        Logger.Error(e);
      }
    }

    /// <summary>
    /// Sets the interior orientation only when one is given and the image has no source interior
    /// orientation yet, and returns whether it did.
    /// </summary>
    private static bool UpdateInteriorOrientationIfRequired(
      ref IImage image, IInteriorOrientation interiorOrientation)
    {
      var isRequired = false;
      if (interiorOrientation != null && image.SourceInteriorOrientation == null)
      {
        // May replace the caller's reference with a writable clone, which is why image is passed
        // by ref.
        image = image.CloneIfReadOnly();
        image.SourceInteriorOrientation = interiorOrientation;
        isRequired = true;
      }
      return isRequired;
    }

    /// <summary>
    /// Returns at once when feedback is suppressed. Otherwise it defaults to an exception reason
    /// with state 8, names the host by its service URL or "SfM Service", and adds the image name
    /// only when one is given.
    /// </summary>
    private void CreateAndPublishFeedback(Exception message,
      MvsProcessingFeedback.ReasonKind reason = MvsProcessingFeedback.ReasonKind.Exception,
      OperationState operationState = (OperationState)8, string? imageName = null)
    {
      if (SuppressFeedback)
        return;
      var feedback = new MvsProcessingFeedback(Context,
        operationState, mvsHostSettings.ServiceUrl ?? "SfM Service",
        reason, message)
      { State = (FeedbackState)1 };

      if (!string.IsNullOrEmpty(imageName))
        feedback.ImageName = imageName;

      PublishFeedback(feedback);
    }

    /// <summary>
    /// Returns Guid.Empty when the group has no orientation result or the cache does not hold it.
    /// </summary>
    private Guid GetOrientationJobId()
    {
      var orientationResult = imageGroup.MvsApplication?.OrientationResult;
      if (string.IsNullOrEmpty(orientationResult))
        return Guid.Empty;

      var orientationJobResult = QueryCache.JobResults.Find(orientationResult);
      if (orientationJobResult != null)
        return orientationJobResult.JobId;

      return Guid.Empty;
    }

    /// <summary>
    /// Null input gives null rather than an empty list, so callers can tell that no stereo pairs
    /// were supplied.
    /// </summary>
    private List<StereoPair>? GetStereoPairs(OperationUnit operationUnit,
      IEnumerable<IStereoPair>? stereoPairs)
    {
      if (stereoPairs == null)
        return null;
      // ImageIndices builds a new dictionary on each read, so it is read once here outside the
      // loop.
      var imageIndices = imageData.ImageIndices;
      var result = new List<StereoPair>();
      // Inactive pairs and pairs without a technical point are skipped.
      foreach(var stereoPair in stereoPairs.Where(sp => sp.IsActive && sp.TechnicalPoint != null))
      {
        // The technical point is cloned so that the converted position does not alter the original
        // pair.
        var technicalPoint = stereoPair.TechnicalPoint.Clone();
        var position = Extensions.ToCRS(operationUnit.TransformationSetProvider,
          technicalPoint.DataSource, technicalPoint.Position, CoordinateReferenceSystem.LocalGrid, true);
        // Only positions that convert to the local grid with X, Y, Z and an orthometric height are
        // kept; the rest are logged and dropped.
        if (position != null && position.IsLocalGrid() && position.HasXYZ() &&
            position.IsHeightOrthometric())
        {
          technicalPoint.Position = position;
          var pair = new StereoPair
          {
            TechnicalPoint = technicalPoint,
            IsActive = true,
          };
          // An observation is kept only when it is active, has an image, and that image is among
          // those ImageData retained.
          foreach(var imageObservation in stereoPair.ImageObservations.Where(
            io => io.IsActive && io.Image != null))
            if (imageIndices.ContainsKey(imageObservation.Image))
            {
              // Each observation gets a partial copy of its image, so the new pair shares no image
              // entity with the source.
              var cloneImage = new Image();
              CloneFactory.Default.PartialCopyFrom(cloneImage,
                imageObservation.Image.EntityInstance());
              var cloneImageObserdation = new ImageObservation
              {
                Image = cloneImage,
                Position = imageObservation.Position,
                IsActive = true,
              };
              pair.Add(cloneImageObserdation);
            }

          // A pair whose observations were all filtered out is left out of the result.
          if (pair.ImageObservations.Count > 0)
            result.Add(pair);
        }
        else
          Logger.Warn("Stereo pair outside of local grid detected and ignored for open orientation.");
      }

      return result;
    }

    /// <summary>
    /// Carries the offending image name and the reason flags so that Prepare can turn the failure
    /// into feedback.
    /// </summary>
    private sealed class HeterogeneousImageSourceException : Exception
    {
      public HeterogeneousImageSourceException(string message,
        string imageName, MvsProcessingFeedback.ReasonKind reason)
        : base(message)
      {
        ImageName = imageName;
        Reason = reason;
      }

      public string ImageName { get; }
      public MvsProcessingFeedback.ReasonKind Reason { get; }
    }

    /// <summary>
    /// Snapshot of the images to process, with their local-grid positions and attitudes and one
    /// interior orientation that all of them share. ImagePositions, ImageAttitudes,
    /// ImageAttitudeQualities and ImageSourcePositions gain one entry per kept image, so their
    /// indices match Images.
    /// </summary>
    private sealed class ImageData
    {
      /// <summary>
      /// Fallback attitude quality with equal variances on the diagonal and no covariances, used
      /// when an image's own quality is unusable.
      /// </summary>
      private readonly Quality defaultAttitudeQuality;
      internal ImageData(Lazy<ITransformationSetProvider> transformationSetProvider,
        IImageGroup imageGroup, MvsProcessingTask processingTask, bool hasChangedSfmParameters)
      {
        double attitudeSigmaMilliDegree;
        // A missing or unparsable setting gives 10.
        if(!double.TryParse(ConfigurationManager.AppSettings["SfmImageAttitudeStandardDeviation"], out attitudeSigmaMilliDegree))
          attitudeSigmaMilliDegree = 10;
        // Scaled by π/180, so the default 10 becomes about 0.1745 and each diagonal variance about
        // 0.0305.
        attitudeSigmaMilliDegree *= System.Math.PI / 180;

        defaultAttitudeQuality = new Quality
        {
          MeanError = 1,
          Q11 = attitudeSigmaMilliDegree * attitudeSigmaMilliDegree,
          Q12 = 0,
          Q13 = 0,
          Q22 = attitudeSigmaMilliDegree * attitudeSigmaMilliDegree,
          Q23 = 0,
          Q33 = attitudeSigmaMilliDegree * attitudeSigmaMilliDegree,
        };
        // Works on a clone with reverted poses and calibrations, so the caller's image group is
        // not changed.
        if (hasChangedSfmParameters)
        {
          imageGroup = imageGroup.Clone();
          ClearMvsProcessingResultOperation.RevertCameraPosesAndCameraCalibrations(imageGroup);
        }
        // Images shared between stations appear once and are ordered by capture time.
        Images = imageGroup.ImageStations.SelectMany(s => s.Images.OfType<Image>())
          .Distinct<IImage>(EntityAwareEqualityComparer<IImage>.Instance)
          .OrderBy(image => image.DateTime)
          .ToList();
        // For task values above 1, only images that belong to the group's current orientation
        // result are used when there are any. If none match, all images stay.
        if((int)processingTask > 1)
        {
          if(!string.IsNullOrEmpty(imageGroup.MvsApplication?.OrientationResult))
          {
            var imagesToApply = Images.Where(i =>
                string.Equals(i.MvsProcessingResult?.Result,
                  imageGroup.MvsApplication?.OrientationResult))
              .ToList();
            if(imagesToApply.Count > 0)
            {
              if(imagesToApply.Count < Images.Count)
              {
                Logger.Warn(
                  "Only {0} images out of {1} can be used for dense reconstruction, because images are from mixed results",
                  imagesToApply.Count, Images.Count);
              }

              Images = imagesToApply;
            }
          }
        }

        // Lists are sized for all images, but entries are added only for images that keep a usable
        // pose.
        ImagePositions = new List<IPosition>(Images.Count);
        ImageSourcePositions = new List<IPosition>(Images.Count);
        ImageAttitudes = new List<Quaternion4D>(Images.Count);
        ImageAttitudeQualities = new List<Quality>(Images.Count);
        InteriorOrientation = null;
        var width = 0;
        var height = 0;
        var focalLength = double.NaN;
        var pixelSize = double.NaN;
        double yPixelScale = 1;
        Vector2D principalPoint = Vector2D.NaN;
        CameraDistortionModel distortionModel = default;
        IQuality attitudeQuality = null;
        Vector3D firstAuxiliaryVector = default, secondAuxiliaryVector = default;
        for(var index = 0; index < Images.Count; index++)
        {
          var image = Images[index];
          var principal = image.PrincipalPoint();
          // The reference camera values are taken while no position has been accepted yet. If the
          // first image is dropped for lacking a pose, the next image becomes the reference.
          if(ImagePositions.Count == 0)
          {
            width = image.Width;
            height = image.Height;
            focalLength = image.FocalLength();
            pixelSize = image.PixelSize();
            yPixelScale = image.YPixelScale();
            principalPoint = principal;
            distortionModel = image.DistortionModel();
            InteriorOrientation = image.InteriorOrientation.Clone();
            InteriorOrientation?.CameraCalibration?.MakeTransient();
          }
          else
          {
            // Any mismatch with the reference camera aborts the whole set. Tolerances are 1E-6 for
            // focal length, pixel size and Y scale and 1E-3 for the principal point.
            if(width != image.Width || height != image.Height ||
              distortionModel != image.DistortionModel() ||
              !MathPrecision.AlmostEqual(focalLength, image.FocalLength(), 1E-6) ||
              !MathPrecision.AlmostEqual(pixelSize, image.PixelSize(), 1E-6) ||
              !MathPrecision.AlmostEqual(yPixelScale, image.YPixelScale(), 1E-6) ||
              !principalPoint.AlmostEqualNaNAware(ref principal, 1E-3) ||
              !CameraDistortionModelComparer.Instance.Equals(InteriorOrientation?.CameraCalibration,
                image.InteriorOrientation?.CameraCalibration))
            {
              // Every mismatch found adds its own flag. For example, 6000x4000 against 4000x3000
              // adds the dimension flag, and a different focal length adds a second flag.
              var reason = MvsProcessingFeedback.ReasonKind.Unknown;
              if(width != image.Width || height != image.Height)
              {
                reason |= MvsProcessingFeedback.ReasonKind.HeterogeneousImageDimension;
                Logger.Warn("Image width and image height do not match with other images. {0}x{1} != {2}x{3}",
                  width, height, image.Width, image.Height);
              }

              if(!MathPrecision.AlmostEqual(focalLength, image.FocalLength(), 1E-6))
              {
                reason |= MvsProcessingFeedback.ReasonKind.HeterogeneousFocalLength;
                Logger.Warn("Focal length does not match. {0} != {1}", focalLength,
                  image.FocalLength());
              }

              // An undefined reference pixel size is reported as undefined rather than as a
              // mismatch.
              if(double.IsNaN(pixelSize))
              {
                reason |= MvsProcessingFeedback.ReasonKind.UndefinedPixelSize;
                Logger.Warn("Pixel size is undefined.");
              }
              else if(!MathPrecision.AlmostEqual(pixelSize, image.PixelSize(), 1E-6))
              {
                reason |= MvsProcessingFeedback.ReasonKind.HeterogeneousPixelSize;
                Logger.Warn("Pixel size does not match. {0} != {1}", pixelSize, image.PixelSize());
              }

              if(!MathPrecision.AlmostEqual(yPixelScale, image.YPixelScale(), 1E-6))
              {
                reason |= MvsProcessingFeedback.ReasonKind.HeterogeneousPixelScale;
                Logger.Warn("Y pixel scale does not match. {0} != {1}", yPixelScale,
                  image.YPixelScale());
              }

              if(!principalPoint.AlmostEqualNaNAware(ref principal, 1E-3))
              {
                reason |= MvsProcessingFeedback.ReasonKind.HeterogeneousPrinciplePoint;
                Logger.Warn("Principal point does not match. {0} != {1}", principalPoint,
                  principal);
              }

              if(distortionModel != image.DistortionModel())
              {
                reason |= MvsProcessingFeedback.ReasonKind.HeterogeneousDistortionModel;
                Logger.Warn("Distortion model does not match. {0} != {1}",
                  distortionModel,
                  image.DistortionModel());
              }

              if(!CameraDistortionModelComparer.Instance.Equals(InteriorOrientation?.CameraCalibration,
                image.InteriorOrientation?.CameraCalibration))
              {
                reason |= MvsProcessingFeedback.ReasonKind.HeterogeneousDistortionModel;
                Logger.Warn("Distortion model does not match.");
              }

              // If no single check flagged anything, the general heterogeneous-source reason is
              // used.
              if(reason == MvsProcessingFeedback.ReasonKind.Unknown)
                reason = MvsProcessingFeedback.ReasonKind.HeterogeneousImageSource;

              throw new HeterogeneousImageSourceException(
                "Not all images are from the same camera and can not be processed together.",
                image.Name, reason);
            }
          }
          
          // The camera pose is converted to the local grid using the setup point's data source.
          var position = image.CameraPosePosition();
          if(position != null)
            position = Extensions.ToCRS(transformationSetProvider,
              image.SetupTechnicalPoint()?.DataSource, position, CoordinateReferenceSystem.LocalGrid, true);
          // Source positions are added in step with image positions, with a null entry when there
          // is none, so both lists keep the same indices.
          if(position != null && position.IsLocalGrid() && 
            position.HasXYZ() && position.IsHeightOrthometric())
          {
            ImagePositions.Add(position);
            var sourcePosition = image.InstrumentSetup?.SourcePosition();
            if(sourcePosition != null)
            {
              sourcePosition = Extensions.ToCRS(transformationSetProvider,
                image.InstrumentSetup.SourceTechnicalPoint()?.DataSource, sourcePosition,
                CoordinateReferenceSystem.LocalGrid, true);
              ImageSourcePositions.Add(sourcePosition);
            }
            else
            {
              ImageSourcePositions.Add(null);
            }
            Matrix4D attitude;
            var positionCRS = image.CameraPoseAttitudeCRS();
            // Cartesian attitudes are converted to the local grid, with their quality and the
            // auxiliary vectors (the local east and north axes).
            if(positionCRS != null && positionCRS.IsCartesian())
            {
              attitude = Numerics.ConvertWGS84CartesianAttitudeToLocalGrid(transformationSetProvider.Value,
                image.CameraPoseAttitude(), image.DataSource, image.CameraPosePosition(),
                image.CameraPoseAttitudeQuality(), out attitudeQuality, out firstAuxiliaryVector, out secondAuxiliaryVector);
            }
            else
            {
              attitude = image.CameraPoseAttitude();
              attitudeQuality = image.CameraPoseAttitudeQuality();
            }
            ImageAttitudes.Add(Quaternion4D.CreateFromRotationMatrix(attitude));

            // The image's own quality is used only when it is a Quality with no NaN parts and a
            // non-zero mean error and diagonal; otherwise the default is used.
            ImageAttitudeQualities.Add(attitudeQuality is Quality quality
                                      && !quality.IsPartialNaN()
                                      && !MathPrecision.AlmostZero(quality.MeanError)
                                      && !MathPrecision.AlmostZero(quality.Q11)
                                      && !MathPrecision.AlmostZero(quality.Q22)
                                      && !MathPrecision.AlmostZero(quality.Q33) ? quality : defaultAttitudeQuality);
          }
          else
          {
            // Without a usable pose, the image is fatal when no earlier orientation result exists,
            // and is otherwise just dropped.
            if(string.IsNullOrEmpty(imageGroup.MvsApplication?.OrientationResult))
              throw new HeterogeneousImageSourceException("Initial camera pose not available.",
                image.Name,
                MvsProcessingFeedback.ReasonKind.InitialCameraPoseUnavailable);

            // The post-decrement makes the next pass read the image that moved into this index, so
            // no image is skipped.
            Images.RemoveAt(index--);
          }
          // Set once by the first image whose data format is "AIB" and that has no valid
          // calibration; later images are not checked.
          if(!IsAibotCameraCalibrationMissing)
          {
            if (!image.HasValidCameraCalibration())
            {
              if (image.DataSource?.DataFormat == "AIB")
              {
                IsAibotCameraCalibrationMissing = true;
              }
            }
          }
        }

        // A missing or zero focal length is replaced with the reference focal length and a
        // principal point at the image centre. For 6000x4000 that is (2999.5, 1999.5); with no
        // images, the focal length is NaN and the point is (-0.5, -0.5).
        if(InteriorOrientation == null || double.IsNaN(InteriorOrientation.FocalLength) ||
          MathPrecision.AlmostZero(InteriorOrientation.FocalLength))
        {
          InteriorOrientation = new InteriorOrientation
          {
            FocalLength = focalLength,
            PrincipalPoint = new Vector2D((width - 1) / 2.0, (height - 1) / 2.0),
          };
          Logger.Info("Setting principal distance to {0} and principal point to {1}",
            InteriorOrientation.FocalLength, InteriorOrientation.PrincipalPoint);
        }
        // A missing or zero pixel size likewise gets a calibration holding the reference pixel
        // size and image size.
        if(InteriorOrientation.CameraCalibration == null || double.IsNaN(InteriorOrientation.CameraCalibration.XPixelSize) ||
          MathPrecision.AlmostZero(InteriorOrientation.CameraCalibration.XPixelSize))
        {
          InteriorOrientation.CameraCalibration = new CameraCalibration
          {
            XPixelSize = pixelSize,
            Width = width,
            Height = height,
          };
          Logger.Info("Setting pixel size to {0} and image size to {1} x {2}", pixelSize,
            width, height);
        }
      }
      internal List<Quality> ImageAttitudeQualities { get; }

      internal List<Quaternion4D> ImageAttitudes { get; }

      /// <summary>
      /// Maps each image to its position in Images, numbered from 0 in list order.
      /// </summary>
      internal EntityDictionary<IImage, int> ImageIndices
      {
        get
        {
          var index = 0;
          return Images.ToEntityDictionary(i => i, _ => index++);
        }
      }

      internal List<IPosition> ImagePositions { get; }

      internal List<IImage> Images { get; }

      internal List<IPosition> ImageSourcePositions { get; }

      internal IInteriorOrientation InteriorOrientation { get; }

      internal bool IsAibotCameraCalibrationMissing { get; }

      /// <summary>
      /// Removes the entry from Images and ImagePositions at the same index.
      /// </summary>
      internal void RemoveImageAt(int index)
      {
        ImagePositions.RemoveAt(index);
        Images.RemoveAt(index);
      }
    }
  }
}
