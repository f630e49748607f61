/*
 * Shared base for imaging classes that cache native camera and pose data. Cameras are cached by
 * interior orientation and image poses by image, and each entry holds a raw pointer to unmanaged
 * memory. GetPinholeCamera and ToImagePose hand these pointers out, and GC.KeepAlive calls keep
 * the instance reachable until each pointer has been read. Both dispose paths end in Clear.
 * CreateInteriorOrientation derives a default interior orientation from an image's own metadata.
 */
using Alrinor.Sprout.Dom.Imaging;
using NLog;
using System.Collections.Generic;
using System.Threading;

namespace Alrinor.Sprout.Geomatics.Imaging
{
    using System;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Geomatics.P3dr;

    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Math = System.Math;

    public partial class ImagingBase : IDisposable
    {
        public static double MS50K1 = 0.000843911612373;
        public static double MS50K2 = 0.0;
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        protected readonly object syncRoot = new object();

        protected readonly Lazy<ITransformationSetProvider>
            transformationSetProvider;

        /// <summary>
        /// Keyed with CameraModelComparer, so interior orientations that the comparer treats as
        /// equal share one Camera entry and one native pinhole camera.
        /// </summary>
        protected Dictionary<IInteriorOrientation, Camera> cameras;
        
        /// <summary>
        /// Maps each image to its position and its native pose pointer.
        /// </summary>
        protected EntityDictionary<IImage, ImagePose> imagePoses;
       
        /// <summary>
        /// A null image group is ignored without error. Otherwise the call forwards to the
        /// four-argument overload with the flags false and true.
        /// </summary>
        public virtual void Prepare (IImageGroup imageGroup, CancellationToken token)
        {
            if (imageGroup != null)
            {
                this.Prepare(imageGroup, false, true, token);
            }
        }

        /// <summary>
        /// Returns a null pointer for a null image. Otherwise the camera entry is fetched or
        /// created, and its native pointer is returned. The pointer points into memory owned by
        /// this instance, not by the caller.
        /// </summary>
        internal unsafe PinholeCamera* GetPinholeCamera (IImage image, bool initializeUndistortedCameraMatrix)
        {
            if (image == null)
            {
                return (PinholeCamera*) 0L;
            }

            var camera = this.GetOrAddCamera(image, initializeUndistortedCameraMatrix);

            var result = (PinholeCamera*) camera.pinholeCamera;

            // Keeps this instance reachable until the pointer has been read out of the camera
            // entry.
            GC.KeepAlive(this);

            return result;
        }
        
        protected ImagingBase (Lazy<ITransformationSetProvider> transformationSetProvider)
        {
            this.transformationSetProvider = transformationSetProvider;

            // The custom comparer decides when two images count as the same camera.
            this.cameras = new Dictionary<IInteriorOrientation, Camera>(
                CameraModelComparer.Instance);

            this.imagePoses = new EntityDictionary<IImage, ImagePose>();
        }

        /// <summary>
        /// The managed and the unmanaged path both release everything through Clear.
        /// </summary>
        private void DisposeManaged ()
        {
            this.Clear();
        }

        private void DisposeUnmanaged ()
        {
            this.Clear();
        }

        /// <summary>
        /// When disposing is false, only DisposeUnmanaged runs.
        /// </summary>
        protected virtual void Dispose (bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.DisposeUnmanaged();
            }
        }

        public void Dispose ()
        {
            this.Dispose(true);
            // Suppresses finalization, so the unmanaged path does not run a second time after an
            // explicit Dispose.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A null observation yields a null position and false. Otherwise the call delegates to the
        /// image-based overload, which writes into the pose buffer supplied by the caller.
        /// </summary>
        protected unsafe bool ToImagePose (IImageObservation imageObservation, out Position position,
            Pose* pose)
        {
            if (imageObservation == null)
            {
                position = null;
                return false;
            }

            var result = this.ToImagePose(imageObservation.Image, out position, pose);

            GC.KeepAlive(this);

            return result;
        }

        /// <summary>
        /// Builds the interior orientation from image metadata only. The principal point is placed
        /// at the pixel-centre of the image: a 4000 x 3000 image gives (1999.5, 1499.5).
        /// </summary>
        protected static InteriorOrientation CreateInteriorOrientation (
            IImage image)
        {
            var cameraCalibration = new CameraCalibration
            {
                XPixelSize = image.PixelSize(),
                YPixelScale = image.YPixelScale(),
                Width = image.Width,
                Height = image.Height
            };

            var interiorOrientation = new InteriorOrientation
            {
                FocalLength = image.FocalLength(),

                PrincipalPoint = new Vector2D(
                    (image.Width - 1) * 0.5,
                    (image.Height - 1) * 0.5),
                
                CameraCalibration = cameraCalibration
            };

            return interiorOrientation;
        }

        /// <summary>
        /// Plain struct holding a raw pointer. Copies of it share the same native camera.
        /// </summary>
        protected struct Camera
        {
            public int id;
            public unsafe PinholeCamera* pinholeCamera;
        }

        /// <summary>
        /// Pairs the managed position with a raw pointer to the native pose.
        /// </summary>
        protected struct ImagePose
        {
            public Position position;
            public unsafe Pose* pose;
        }
    }
}
