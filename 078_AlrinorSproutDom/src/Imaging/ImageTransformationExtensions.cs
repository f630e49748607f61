/*
 * These helpers act only when TransformationParam is an IAffine2D, read as a map from image (u, v)
 * to world coordinates: y = A[0] + u*A[1] + v*A[2] and x = B[0] + u*B[1] + v*B[2].
 * GetImageSpaceCoordinates solves these equations back for u and v, and TryGetAffineParameters
 * splits A and B into shift, scale and skew. With any other parameter type the coordinate methods
 * return null and the other methods give false.
 */
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using System;

namespace Alrinor.Sprout.Dom.Imaging
{
    public static class ImageTransformationExtensions
    {
        public static bool CanTransformPixel( this IImageTransformation transform )
        {
            // A null transform makes the null-conditional yield null, which falls to the discard
            // arm and returns false.
            return transform?.TransformationParam switch { IAffine2D _ => true, _ => false };
        }

        public static Point2 GetImageSpaceCoordinates( this IImageTransformation imageTransform, IPoint2 worldSpaceCoordinates )
        {
            if ( imageTransform is null )
                throw new ArgumentNullException( nameof( imageTransform ) );

            if ( worldSpaceCoordinates is null )
                throw new ArgumentNullException( nameof( worldSpaceCoordinates ) );

            if ( imageTransform?.TransformationParam is not IAffine2D affine )
                return null;

            double u = double.NaN;
            double v = double.NaN;
            Vector3D affineA = affine.A;
            Vector3D affineB = affine.B;
            // This is the negative of the usual determinant A[1]*B[2] - A[2]*B[1], and both
            // formulas below divide by this same sign, so zero means the map cannot be inverted.
            double determinant = affineA[ 2 ] * affineB[ 1 ] - affineA[ 1 ] * affineB[ 2 ];
            double worldX = worldSpaceCoordinates.GetX();
            double worldY = worldSpaceCoordinates.GetY();
            if ( determinant != 0.0 && affineA[ 2 ] != 0.0 )
            {
                u = ( affineB[ 2 ] * ( affineA[ 0 ] - worldY ) + affineA[ 2 ] * ( worldX - affineB[ 0 ] ) ) / determinant;
                v = ( affineA[ 1 ] * affineB[ 0 ] - affineA[ 0 ] * affineB[ 1 ] - worldX * affineA[ 1 ] + worldY * affineB[ 1 ] ) / determinant;
            }
            else if ( affineA[ 2 ] == 0.0 && affineA[ 1 ] != 0.0 && affineB[ 2 ] != 0.0 )
            {
                // With A[2] zero, world y depends on u alone. Example: A = (10, 2, 0), B = (5, 0,
                // 3) and world (11, 14) give u = (14 - 10) / 2 = 2 and v = (0 + 2*(11 - 5)) / 6 =
                // 2.
                u = ( worldY - affineA[ 0 ] ) / affineA[ 1 ];
                v = ( affineB[ 1 ] * ( affineA[ 0 ] - worldY ) + affineA[ 1 ] * ( worldX - affineB[ 0 ] ) ) / ( affineA[ 1 ] * affineB[ 2 ] );
            }
            // If neither branch applies, for example when the determinant is zero, u and v stay
            // NaN and a NaN point is returned, not null.
            return new Point2( u, v );
        }

        public static Point3 GetWorldSpaceCoordinates( this IImageTransformation imageTransform, IPoint2 imageSpaceCoordinates )
        {
            if ( imageTransform is null )
                throw new ArgumentNullException( nameof( imageTransform ) );

            if ( imageSpaceCoordinates is null )
                throw new ArgumentNullException( nameof( imageSpaceCoordinates ) );

            if ( imageTransform?.TransformationParam is not IAffine2D affine )
                return null;

            // A yields the world y and B yields the world x, which is why the point is built as
            // (x, y).
            double y = affine.A[ 0 ] + imageSpaceCoordinates.GetX() * affine.A[ 1 ] + imageSpaceCoordinates.GetY() * affine.A[ 2 ];
            double x = affine.B[ 0 ] + imageSpaceCoordinates.GetX() * affine.B[ 1 ] + imageSpaceCoordinates.GetY() * affine.B[ 2 ];
            return new Point3( x, y );
        }

        public static bool TryGetAffineParameters( this IImageTransformation imageTransform, out Vector2D shift, out Vector2D skew, out Vector2D scale )
        {
            if ( imageTransform is null )
                throw new ArgumentNullException( nameof( imageTransform ) );

            shift = Vector2D.NaN;
            skew = Vector2D.NaN;
            scale = Vector2D.NaN;

            if ( imageTransform.TransformationParam is not IAffine2D affine )
            {
                return false;
            }

            Vector3D A = affine.A;
            if ( A.IsPartialNaN )
            {
                return false;
            }
            // A's X, Y and Z feed shift, scale and skew, but B's feed shift, skew and scale, so
            // scale.Y is taken from B.Z.
            shift.X = A.X;
            scale.X = A.Y;
            skew.X = A.Z;

            Vector3D B = affine.B;
            // If B holds a NaN, the method returns false with the X components already copied from
            // A and the Y components still NaN.
            if ( B.IsPartialNaN )
            {
                return false;
            }
            shift.Y = B.X;
            skew.Y = B.Y;
            scale.Y = B.Z;
            return true;
        }
    }
}
