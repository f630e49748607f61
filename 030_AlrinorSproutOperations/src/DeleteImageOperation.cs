/*
 * Queues the deletion of one image and repairs everything in the model that still points at it.
 * The static Prepare queues the image, its panorama and any camera calibration no other image
 * uses. It clears MVS orthophoto links to the image, then works through writable clones of the
 * image groups that contain it. In each group it removes the image from stations, stereo pair
 * observations, control points and trajectories, and recalculates or deletes technical points that
 * lost observations. Groups whose MVS results were removed come back through an out list, which
 * the instance Prepare turns into orientation feedback before calling the base Prepare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Cache;
using ImageKind = Alrinor.Sprout.Dom.Imaging.ImageKind;

namespace Alrinor.Sprout.Operations
{
  [Serializable]
  internal sealed partial class DeleteImageOperation : DeleteOperation<Dom.Imaging.Image>
  {
    internal DeleteImageOperation(DeleteContext deleteContext)
      : base(deleteContext)
    {
      ModifyLiveUpdateFlags(OperationLiveUpdateFlags.None, OperationLiveUpdateFlags.None);
    }

    /// <summary>
    /// When the context already holds the image, the method returns at once, so a second call for
    /// the same image does nothing and leaves the out list null.
    /// </summary>
    internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, IImage image, out List<ImageGroup> removedOrientationImageGroups)
    {
      // Set before the early return so every path assigns it; it stays null unless some group
      // loses its MVS application results.
      removedOrientationImageGroups = null;
      if (operation.Contains(image))
        return;

      // Settings load lazily and at most once for the whole call, and only if a stereo pair
      // calculator is actually created.
      var imagingSettings = new Lazy<ImagingSettings>(operationUnit.LoadPersistenceSettings<ImagingSettings>);
      // This variable receives the accuracy of every recalculation.
      var point2DDistance = default(double);

      operation.PushBack(((IMetadataProvider) image).Entity());
      if (image.ImageKind == ImageKind.Panorama)
      {
        var panorama = queryCache.ImageToPanorama[image];
        if (panorama != null && !operation.Contains(panorama))
          operation.PushBack(panorama);
      }

      // The calibration is queued only when every image the cache links to it is this image; All
      // also returns true when the cache lists no images for it.
      if (image.InteriorOrientation?.CameraCalibration != null
          && queryCache.CameraCalibrationToImage[image.InteriorOrientation.CameraCalibration].All(i => i.IsIdentical(image)))
        operation.PushBack(((IMetadataProvider) image.InteriorOrientation.CameraCalibration).Entity());

      // Every group with an MVS application is scanned, not just those containing the image,
      // because an orthophoto reference can come from any group.
      foreach (var mvsImageGroup in queryCache.ImageGroups.Where(group => group.MvsApplication != null))
      {
        // The writable clone is made only when a group's orthophoto is this image, since the lazy
        // value is read only after that check.
        var writableImageGroup = new FastLazy<ImageGroup>(() => operationUnit.GetWritableClone(mvsImageGroup));
        if (mvsImageGroup.MvsApplication == null || !image.IsIdentical(mvsImageGroup.MvsApplication.Orthophoto))
          continue;

        writableImageGroup.Value.MvsApplication.Orthophoto = null;
        operation.AddModified(writableImageGroup.Value);
      }

      // Groups already in the context are skipped, and the lazy Select clones each group only when
      // the loop reaches it.
      var imageGroups = queryCache.ImageToImageGroup[image]
                                  .Where(group => !operation.Contains(group))
                                  .Select(operationUnit.GetWritableClone<ImageGroup>);
      foreach (var imageGroup in imageGroups)
      {
        // ToList takes a snapshot because the callback may remove a station from the collection
        // being iterated.
        imageGroup.ImageStations.Where(imageStation => imageStation.Images != null).ToList().ForEach(imageStation => RemoveImageFromImageStation(imageGroup, imageStation, image));

        var stereoPairApplication = imageGroup.StereoPairApplication;
        if (stereoPairApplication?.StereoPairs != null)
        {
          // Both calculators are created on first use per group and disposed in the finally block
          // only if they were created.
          var forwardIntersectionResult = new Lazy<ForwardIntersection>(() => new ForwardIntersection(
            operationUnit.TransformationSetProvider,
            imagingSettings.Value.MaxAccuracy3D));
          var remotePoint = new Lazy<RemotePoint>(() => new RemotePoint(
            (ICatalogOperationUnitProvider) operationUnit.OperationUnitProvider,
            operationUnit.TransformationSetProvider,
            imagingSettings.Value.MaxAccuracy3D,
            RemotePointCalculationMode.IncludeAutomaticImageObservations));
          try
          {
            // Snapshot, because StereoPairs.Remove can run inside the loop.
            foreach (var stereoPair in stereoPairApplication.StereoPairs.Where(pair => pair.ImageObservations != null).ToList())
            {
              // Drops observations made on the image directly or through its panorama; pairs that
              // lost nothing are left as they are.
              if (stereoPair.ImageObservations.RemoveWhere(imageObservation => image.IsIdentical(imageObservation.Image) || image.IsIdentical(imageObservation.Panorama)) <= 0)
                continue;

              var technicalPoint = stereoPair.TechnicalPoint as TechnicalPoint;
              if (technicalPoint == null)
                continue;

              // A missing Quality is created before recalculation.
              if (technicalPoint.Position.Quality == null)
                technicalPoint.Position.Quality = new Quality();

              ForwardIntersectionResult result;
              int minimumObservationCount;
              // Remote points need one remaining observation and other points need two. For
              // example, a normal point left with two observations is kept as modified even when
              // the intersection fails. With one left and a failed intersection, it is deleted.
              if (technicalPoint.IsRemotePoint())
              {
                remotePoint.Value.SetImageGroup(imageGroup, queryCache);
                result = remotePoint.Value.TryCalculate(stereoPair, out point2DDistance);
                minimumObservationCount = 1;
              }
              else
              {
                result = forwardIntersectionResult.Value.TryCalculate(stereoPair, out point2DDistance);
                minimumObservationCount = 2;
              }

              if (result == ForwardIntersectionResult.Success || stereoPair.ImageObservations.Count >= minimumObservationCount)
              {
                operation.AddModified(technicalPoint);
                continue;
              }

              // The technical point's deletion is queued, while the stereo pair itself is removed
              // only once it has no observations left.
              DeleteTechnicalPointOperation.Prepare(operation, operationUnit, queryCache, technicalPoint, null, null, true);
              if (stereoPair.ImageObservations.Count == 0)
                stereoPairApplication.StereoPairs.Remove(stereoPair);
            }
          }
          finally
          {
            if (forwardIntersectionResult.IsValueCreated)
              forwardIntersectionResult.Value.Dispose();
            if (remotePoint.IsValueCreated)
              remotePoint.Value.Dispose();
          }
        }

        // Ground control points are not recalculated; a pair is removed from its list only when
        // this removal empties it.
        var stereoPairs = imageGroup.MvsApplication?.GroundControlPoints;
        if (stereoPairs != null)
        {
          foreach (var stereoPair in stereoPairs.Where(pair => pair.ImageObservations != null).ToList())
          {
            if (stereoPair.ImageObservations.RemoveWhere(imageObservation => image.IsIdentical(imageObservation.Image) || image.IsIdentical(imageObservation.Panorama)) > 0
                && stereoPair.ImageObservations.Count == 0)
              stereoPairs.Remove(stereoPair);
          }
        }

        // Verification points follow the same rule as the ground control points above.
        var verificationGroundControlPoints = imageGroup.MvsApplication?.VerificationGroundControlPoints;
        if (verificationGroundControlPoints != null)
        {
          foreach (var stereoPair in verificationGroundControlPoints.Where(pair => pair.ImageObservations != null).ToList())
          {
            if (stereoPair.ImageObservations.RemoveWhere(imageObservation => image.IsIdentical(imageObservation.Image) || image.IsIdentical(imageObservation.Panorama)) > 0
                && stereoPair.ImageObservations.Count == 0)
              verificationGroundControlPoints.Remove(stereoPair);
          }
        }

        // A trajectory emptied by the removal is queued for deletion, otherwise it is marked
        // modified; each trajectory that lost the image also queues the GNSS setup of the image's
        // camera pose.
        foreach (var mvsTrajectory in queryCache.ImageToMvsTrajectories[image].Select(operationUnit.GetWritableClone<Dom.Imaging.MvsTrajectory>))
        {
          if (mvsTrajectory.Images == null || mvsTrajectory.Images.RemoveWhere(i => i.IsIdentical(image)) <= 0)
            continue;

          if (mvsTrajectory.Images.Count <= 0)
            operation.PushBack(mvsTrajectory);
          else
            operation.AddModified(mvsTrajectory);

          var instrumentSetup = (image.InstrumentSetup as ICameraPose)?.GNSSInstrumentSetup;
          if (instrumentSetup != null)
            DeleteSetupEntityOperation.Prepare(operation, operationUnit, queryCache, instrumentSetup);
        }

        // The list is created only when a first group qualifies, so callers can treat null as no
        // orientation change.
        if (DeleteImageGroupOperation.RemoveMvsApplicationResults(operation, operationUnit, imageGroup))
        {
          if (removedOrientationImageGroups == null)
            removedOrientationImageGroups = new List<ImageGroup>();
          removedOrientationImageGroups.Add(imageGroup);
        }

        // Every group reached here is marked modified, whether or not anything in it changed.
        operation.AddModified(imageGroup);
      }
    }

    /// <summary>
    /// Removes the image from the station; a station left without images is dropped from its group.
    /// </summary>
    private static void RemoveImageFromImageStation(ImageGroup imageGroup, IImageStation imageStation, IImage image)
    {
      // Null entries are skipped, and a station is dropped only if this call removed something and
      // emptied it, so stations that were already empty stay.
      if (imageStation.Images.RemoveWhere(i => i != null && i.IsIdentical(image)) > 0 && imageStation.Images.Count == 0)
        imageGroup.ImageStations.Remove(imageStation);
    }

    protected override void Prepare(OperationUnit operationUnit)
    {
      Prepare(Context, operationUnit, operationUnit.QueryCache, Context.Fetch<Dom.Imaging.Image>(operationUnit), out var removedOrientationImageGroups);

      if (removedOrientationImageGroups != null && removedOrientationImageGroups.Count > 0)
      {
        // An existing feedback with the DeleteImage reason is reused, so deletions sharing one
        // context report through a single feedback that is published once.
        var orientationFeedback = Context.GetFeedback<RemoveImageGroupOrientationFeedback>().FirstOrDefault(fb => fb.Reason == RemoveImageGroupOrientationFeedback.ReasonKind.DeleteImage);
        if (orientationFeedback == null)
        {
          orientationFeedback = new RemoveImageGroupOrientationFeedback(Context, RemoveImageGroupOrientationFeedback.ReasonKind.DeleteImage)
          {
            ModifiedImageGroups = removedOrientationImageGroups.Cast<IImageGroup>().ToList()
          };
          PublishFeedback(orientationFeedback);
        }
        else
        {
          // Groups are appended without a duplicate check, so a group already listed is added
          // again.
          var imageGroups = removedOrientationImageGroups.GetEnumerator();
          try
          {
            while (imageGroups.MoveNext())
            {
              var imageGroup = imageGroups.Current;
              orientationFeedback.ModifiedImageGroups.Add(imageGroup);
            }
          }
          finally
          {
            imageGroups.Dispose();
          }
        }
      }

      // The base Prepare runs last, after all dependent entities and the feedback are queued.
      base.Prepare(operationUnit);
    }
  }
}
