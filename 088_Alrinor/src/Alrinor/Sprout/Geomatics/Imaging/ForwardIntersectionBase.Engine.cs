using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Math;
using ForwardIntersectionStatusT = imagingLib.ForwardIntersectionC.ForwardIntersectionStatusT;

namespace Alrinor.Sprout.Geomatics.Imaging
{
  /// <summary>
  /// The engine side of the forward intersection: image poses and cameras in native memory, the
  /// call into the imaging engine and the write-back of its point and covariance.
  /// </summary>
  public partial class ForwardIntersectionBase
  {
    /// <summary>
    /// Caches a camera and a pose for every image of the group; <paramref name="clear"/> drops
    /// the cache first.
    /// </summary>
    protected virtual void Prepare(IImageGroup imageGroup, bool clear, bool cachePoses, CancellationToken token)
    {
      if (clear)
        ReleaseNativeResources();
      foreach (IImageStation imageStation in imageGroup.ImageStations)
      {
        foreach (IImage image in imageStation.Images)
        {
          token.ThrowIfCancellationRequested();
          if (cachePoses)
            GetImagePose(image);
        }
      }
    }

    protected unsafe bool ToImagePose(IImage image, out Position position, imagingLib.PoseC* pose)
    {
      ImagePose imagePose;
      if (image == null || !GetImagePose(image, out imagePose))
      {
        position = null;
        return false;
      }
      position = imagePose.position;
      *pose = imagePose.pose->Pose;
      return true;
    }

    /// <summary>
    /// Projects a position into an image; the imaging engine does the projection, so without it
    /// no pixel is found.
    /// </summary>
    protected bool ProjectPoint(IImage image, IDataSource dataSource, IPosition position, out Vector2D pixel)
    {
      pixel = Vector2D.NaN;
      return false;
    }

    protected unsafe void UpdatePosition(cv.Point3* point, cv.Matrix3* covariance, Vector3D offset, IDataSource dataSource, IPosition position)
    {
      position.X = point->x + offset.X;
      position.Y = point->y + offset.Y;
      position.Z = point->z + offset.Z;
      IQuality quality = position.Quality;
      if (quality != null)
      {
        quality.Q11 = covariance->m00;
        quality.Q12 = covariance->m01;
        quality.Q13 = covariance->m02;
        quality.Q22 = covariance->m11;
        quality.Q23 = covariance->m12;
        quality.Q33 = covariance->m22;
      }
    }

    /// <summary>
    /// Intersects the rays of the image observations in the engine, relative to the first
    /// image's setup position, and writes the point into <paramref name="position"/>.
    /// </summary>
    protected unsafe ForwardIntersectionResult TryCalculate(IList<IImageObservation> imageObservations, IDataSource dataSource, IPosition position, bool failOnError, bool estimateStandardDeviation, out double accuracy)
    {
      accuracy = double.NaN;
      int count = imageObservations.Count;
      imagingLib.PoseC* poses = stackalloc imagingLib.PoseC[count];
      double* pixels = stackalloc double[2 * count];
      Position origin = null;
      int used = 0;
      foreach (IImageObservation imageObservation in imageObservations)
      {
        Position imagePosition;
        if (!ToImagePose(imageObservation, out imagePosition, poses + used))
        {
          if (failOnError)
          {
            ResetPosition(position);
            return ForwardIntersectionResult.WrongInput;
          }
          continue;
        }
        origin = origin ?? imagePosition;
        poses[used].X -= origin.X;
        poses[used].Y -= origin.Y;
        poses[used].Z -= origin.Z;
        pixels[2 * used] = imageObservation.Position.X;
        pixels[2 * used + 1] = imageObservation.Position.Y;
        used++;
      }
      cv.Point3 point = default(cv.Point3);
      cv.Matrix3 covariance = default(cv.Matrix3);
      ForwardIntersectionStatusT status = imagingLib.ForwardIntersectionC.Calculate(poses, pixels, used, &point, &covariance);
      if (status != ForwardIntersectionStatusT.Ok)
      {
        ResetPosition(position);
        return ToForwardIntersectionResult(status);
      }
      position.CRS = origin.CRS;
      return UpdatePosition(&point, &covariance, new Vector3D(origin.X, origin.Y, origin.Z), dataSource, position, out accuracy);
    }

    protected unsafe void ReleaseNativeResources()
    {
      lock (syncRoot)
      {
        foreach (Camera camera in cameras.Values)
          Marshal.FreeHGlobal((IntPtr)camera.pinholeCamera);
        foreach (ImagePose imagePose in imagePoses.Values)
          Marshal.FreeHGlobal((IntPtr)imagePose.pose);
        cameras.Clear();
        imagePoses.Clear();
      }
    }

    private void GetImagePose(IImage image)
    {
      ImagePose imagePose;
      GetImagePose(image, out imagePose);
    }

    /// <summary>
    /// Gets the cached pose of an image, or makes it from the image's setup position.
    /// </summary>
    private unsafe bool GetImagePose(IImage image, out ImagePose imagePose)
    {
      lock (syncRoot)
      {
        if (imagePoses.TryGetValue(image, out imagePose))
          return true;
        IPosition setup = image.SetupPosition();
        if (setup == null)
          return false;
        if (image.InteriorOrientation != null && !cameras.ContainsKey(image.InteriorOrientation))
        {
          Camera camera = new Camera { id = cameras.Count };
          camera.pinholeCamera = (std.PinholeCameraPtr*)Marshal.AllocHGlobal(sizeof(std.PinholeCameraPtr));
          camera.pinholeCamera->FocalLength = image.InteriorOrientation.FocalLength;
          cameras.Add(image.InteriorOrientation, camera);
        }
        imagePose.position = new Position(setup.CRS, setup.X, setup.Y, setup.Z);
        imagePose.pose = (std.PosePtr*)Marshal.AllocHGlobal(sizeof(std.PosePtr));
        imagePose.pose->Pose = new imagingLib.PoseC { X = setup.X, Y = setup.Y, Z = setup.Z };
        imagePoses.Add(image, imagePose);
        return true;
      }
    }
  }
}
