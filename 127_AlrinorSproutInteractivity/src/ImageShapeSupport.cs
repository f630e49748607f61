using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// The camera geometry and labels the image shapes are drawn from.
    /// </summary>
    internal static class ImageShapeSupport
    {
        /// <summary>The view angle is known when the image has an interior orientation.</summary>
        public static bool IsViewAngleAvailable(this IImage image)
        {
            return image.InteriorOrientation != null && !double.IsNaN(image.InteriorOrientation.FocalLength);
        }

        /// <summary>The image diagonal in pixels.</summary>
        public static double Diagonal(this IImage image)
        {
            return System.Math.Sqrt((double)image.Width * image.Width + (double)image.Height * image.Height);
        }

        /// <summary>The rotation from camera to world axes.</summary>
        public static Matrix4D GetCameraMatrix(this ICameraPose cameraPose)
        {
            return cameraPose.Attitude;
        }

        /// <summary>
        /// The world point seen at pixel (X, Y) at depth Z in front of a camera at the position:
        /// the pixel's offset from the principal point, scaled by depth over focal length, turned by
        /// the camera matrix.
        /// </summary>
        public static Vector3D Unproject(this IImage image, IPosition cameraPosition, ICoordinateReferenceSystem crs, ref Matrix4D cameraMatrix, Vector3D pixelAndDepth)
        {
            var focalLength = image.FocalLength();
            if (double.IsNaN(focalLength) || focalLength <= 0.0)
            {
                focalLength = image.Diagonal();
            }

            var principalPoint = image.InteriorOrientation?.PrincipalPoint ?? new Vector2D(image.Width / 2.0, image.Height / 2.0);
            var scale = pixelAndDepth.Z / focalLength;
            var inCamera = new Vector3D((pixelAndDepth.X - principalPoint.X) * scale, (principalPoint.Y - pixelAndDepth.Y) * scale, pixelAndDepth.Z);
            return ((IPoint3)cameraPosition).ToVector3() + Vector3D.Transform(inCamera, cameraMatrix);
        }

        /// <summary>
        /// The texture an image is drawn with. Image data is not loaded by this assembly, so there is
        /// none and the frustum is drawn without one.
        /// </summary>
        public static object GetTexture(this IImage image)
        {
            return null;
        }

        /// <summary>The camera pose of a panorama tile: its own setup's pose.</summary>
        public static CameraPose CreateCameraPose(this ForwardIntersection forwardIntersection, IImage tile)
        {
            return tile.InstrumentSetup as CameraPose;
        }

        /// <summary>The local-grid position of a position; false when it can't be converted.</summary>
        public static bool ToLocalGrid(this ITransformationSetProvider transformationSetProvider, IPosition position, out IPosition localGridPosition)
        {
            localGridPosition = position == null ? null : transformationSetProvider.Convert(null, position)?.LocalGridPosition;
            return localGridPosition != null;
        }

        /// <summary>The positions the MVS processing placed the image's camera at.</summary>
        public static MvsPositionParts GetMVSPositionParts(this IImage image)
        {
            var cameraPose = image.InstrumentSetup as ICameraPose;
            var position = cameraPose != null && cameraPose.IsMVSOrientated() ? cameraPose.CameraPosePosition() : null;
            return new MvsPositionParts(position != null && position.CRS.IsLocalGrid() ? position : null, cameraPose?.SourcePosition);
        }

        /// <summary>The add-ons kept on a reference: its tag.</summary>
        public static object GetAddons(this IObjectReference objectReference)
        {
            return objectReference?.Tag;
        }
    }

    /// <summary>
    /// The MVS camera position in the local grid (null when it is in another system) and the GNSS
    /// reference it was derived from.
    /// </summary>
    internal sealed class MvsPositionParts
    {
        public MvsPositionParts(IPosition localPosition1, IPosition gnssReference)
        {
            LocalPosition1 = localPosition1;
            GNSSReference = gnssReference;
        }

        public IPosition LocalPosition1 { get; }

        public IPosition GNSSReference { get; }
    }

    /// <summary>
    /// The label style and layer an object reference carries for its labels.
    /// </summary>
    internal sealed class ModelObjectExtension<TStyle>
    {
        public PredefinedLayer Layer { get; set; }

        public TStyle FeatureStyle { get; set; }
    }

    /// <summary>
    /// A caption drawn next to a position at a given size, with its own style.
    /// </summary>
    internal sealed class StringSprite : Text
    {
        public enum CaptionAlignment
        {
            Diagonal,
            RightDown,
            Left
        }

        public StringSprite(string text, IPosition position, CaptionAlignment alignment, float size, Vector2D offset, float lineSpacing = 1f)
            : base(text, position, offset)
        {
            Alignment = alignment;
            Size = size;
            LineSpacing = lineSpacing;
        }

        public CaptionAlignment Alignment { get; }

        public float Size { get; }

        public float LineSpacing { get; }

        public IFeatureStyle FeatureStyle { get; set; }
    }
}
