using Alrinor.Sprout.Dom.Imaging;
using System;

namespace Alrinor.Sprout.Dom
{
    public static class GeoreferencedImageExtensions
    {
        /// <summary>
        /// Obtain the different transformation parameters.
        /// </summary>
        /// <remarks>
        /// Everything is in units (0,0) at the top-left corner.
        /// Units are all pixels (in-image).
        /// Georeference is for instance in meters.
        /// Angles are radians.
        /// </remarks>
        /// <param name="image">The image.</param>
        /// <param name="shiftX">The shift (top-left) in X-direction of the image.</param>
        /// <param name="shiftY">The shift (top-left) in Y-direction of the image.</param>
        /// <param name="rotationX">Rotation over the X-axis.</param>
        /// <param name="rotationY">Rotation over the Y-axis.</param>
        /// <param name="pixelSizeX">Pixel size in X-direction, or size along the X-axis.</param>
        /// <param name="pixelSizeY">Pixel size in Y-direction, or size along the Y-axis.</param>
        /// <returns>true if affine transformation is available.</returns>
        public static bool GetTransformationInfo(this IGeoreferencedImage image,
                                                 out double shiftX, out double shiftY,
                                                 out double rotationX, out double rotationY,
                                                 out double pixelSizeX, out double pixelSizeY)
        {
            Dom.CoordinateSystems.Transformations.IAffine2D affine =
                image?.Transformation?.TransformationParam as Dom.CoordinateSystems.Transformations.IAffine2D;

            // All outputs are NaN whenever the method returns false, so callers can never read a
            // stale value.
            shiftX = shiftY = rotationX = rotationY = pixelSizeX = pixelSizeY = double.NaN;
            if (image == null)
            {
                return false;
            }
            // Both rows of the matrix must be complete; a single NaN component would spread
            // through every derived value.
            if (affine == null ||
                affine.A.IsPartialNaN ||
                affine.B.IsPartialNaN)
            {
                return false;
            }
            double a, d, e;
            a = affine.A.Y;
            d = affine.B.Y;
            e = affine.A.X;
            double b, f, g;
            b = affine.A.Z;
            f = affine.B.Z;
            g = affine.B.X;

            // The stored offsets refer to a pixel's corner; adding half a pixel step in each
            // direction moves the shift to the centre of pixel (0,0). Example: a=2, b=0, e=100
            // gives shiftX=101.
            shiftX = (0.5 * a + 0.5 * b + e);
            shiftY = (0.5 * d + 0.5 * f + g);

            // Rotation is taken from the first column of the matrix (a, d). When a is zero, d/a
            // becomes infinite or NaN, and the pixel size that divides by cos then follows it.
            rotationX = System.Math.Atan(d / a);
            double cosRot = System.Math.Cos(rotationX);
            double sinRot = System.Math.Sin(rotationX);
            // Rotates the second column (b, f) back by rotationX, so what remains is the skew of
            // the Y axis relative to the rotated X axis.
            double tanRot = ((b * cosRot + f * sinRot) / ((f * cosRot) - (b * sinRot)));

            rotationY = System.Math.Atan(tanRot);
            pixelSizeX = a / cosRot;
            // Abs is needed because f is negative for north-up images, where rows run downwards;
            // the pixel height is still reported as a positive size.
            pixelSizeY = System.Math.Abs(f / ((tanRot * sinRot) + cosRot));
            return true;
        }
    }
}
