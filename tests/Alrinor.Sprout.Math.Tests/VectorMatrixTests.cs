/*
 * Checks Vector3D, Vector2D, Matrix4D, Matrix3D and Quaternion4D against small hand-worked cases:
 * products and angles, NaN handling, transform order, rotation round trips and polygon properties.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Math;
using Xunit;

namespace Alrinor.Sprout.Math.Tests
{
    public class VectorMatrixTests
    {
        /// <summary>
        /// Absolute tolerance for the AlmostEqual comparisons of computed vectors.
        /// </summary>
        private const double Eps = 1e-12;

        [Fact]
        public void VectorProductsAndNormalize()
        {
            var x = new Vector3D(2, 0, 0);
            var y = new Vector3D(0, 3, 0);

            // (0·0 - 0·3, 0·0 - 2·0, 2·3 - 0·0) gives (0, 0, 6).
            Assert.Equal(new Vector3D(0, 0, 6), Vector3D.Cross(x, y));
            Assert.Equal(0.0, Vector3D.Dot(x, y));
            Assert.Equal(Vector3D.UnitX, Vector3D.Normalize(x));
            Assert.Equal(System.Math.PI / 2, Vector3D.AngleBetween(x, y, Vector3D.UnitZ), 12);
            // The third argument sets the sense of rotation: about +Z the turn from x to y is
            // +π/2, about -Z it is -π/2.
            Assert.Equal(-System.Math.PI / 2, Vector3D.AngleBetween(x, y, -Vector3D.UnitZ), 12);
            Assert.Equal(new Vector3D(1, 1.5, 0), (x + y) / 2.0);
        }

        [Fact]
        public void NaNComponentsAreReplaced()
        {
            Assert.Equal(new Vector3D(1, 2, 0), MathUtil.ValueNaNAware(new Vector3D(1, 2, double.NaN)));
            // The single-value Vector3D constructor puts NaN in all three components; NaNs become
            // 0 by default, or the given replacement, here 5.
            Assert.Equal(new Vector3D(5, 5, 5), MathUtil.ValueNaNAware(new Vector3D(double.NaN), 5));
            Assert.Equal(new Vector2D(0, 0), MathUtil.ValueNaNAware(new Vector2D(double.NaN, double.NaN)));
        }

        [Fact]
        public void HelmertProductAppliesStepsInOrder()
        {
            // From the Helmert 2D comment: origin (10,0), rotation 90°, scale 2 maps (11,0) to (10,2).
            var origin = new Vector3D(10, 0, 0);
            // Applied left to right, (11, 0, 5) shifts to (1, 0, 5), turns to (0, 1, 5), scales to
            // (0, 2, 5) and shifts back to (10, 2, 5), with Z never changing.
            var m = Matrix4D.CreateTranslation(-origin) * Matrix4D.CreateRotationZ(System.Math.PI / 2) *
                    Matrix4D.CreateScale(2, 2, 1) * Matrix4D.CreateTranslation(origin);

            var result = Vector3D.Transform(new Vector3D(11, 0, 5), m);

            Assert.True(Vector3D.AlmostEqual(new Vector3D(10, 2, 5), result, Eps));
            // A matrix times its inverse gives the identity within the NaN-aware tolerance.
            Assert.True(Matrix4D.AlmostEqualNaNAware(Matrix4D.Identity, m * Matrix4D.Invert(m)));
        }

        [Fact]
        public void TransformKeepsUnknownHeightUnknown()
        {
            // Built from a 2D vector, the point has no height, so Z stays NaN through the
            // translation.
            var point = new Vector3D(new Vector2D(1, 2));
            var result = Vector3D.Transform(point, Matrix4D.CreateTranslation(1, 1, 1));

            Assert.Equal(2.0, result.X);
            Assert.Equal(3.0, result.Y);
            Assert.True(double.IsNaN(result.Z));
            Assert.True(result.IsPartialNaN);
            // One NaN component makes the vector partly NaN, but IsNaN stays false while X and Y
            // are numbers.
            Assert.False(result.IsNaN);
        }

        [Fact]
        public void RotationAnglesRoundTripAndMatchQuaternion()
        {
            var m = Matrix4D.CreateRotation(0.1, -0.2, 0.3);
            // Extraction gives back the creation angles in the order omega, phi, kappa.
            Matrix4D.ToOmegaPhiKappa(ref m, out double omega, out double phi, out double kappa);
            Assert.Equal(0.1, omega, 12);
            Assert.Equal(-0.2, phi, 12);
            Assert.Equal(0.3, kappa, 12);

            var q = Quaternion4D.CreateFromRotationMatrix(m);
            var v = new Vector3D(1, 2, 3);
            // The quaternion built from the same matrix moves a vector to the same place.
            Assert.True(Vector3D.AlmostEqual(Vector3D.Transform(v, m), Vector3D.Transform(v, q), Eps));
        }

        [Fact]
        public void QuaternionsRotateAndCompose()
        {
            var quarterZ = Quaternion4D.CreateFromAxisAngle(Vector3D.UnitZ, System.Math.PI / 2);
            Assert.True(Vector3D.AlmostEqual(Vector3D.UnitY, Vector3D.Transform(Vector3D.UnitX, quarterZ), Eps));

            var toZ = Quaternion4D.CreateFromVectors(Vector3D.UnitX, new Vector3D(0, 0, 5));
            // The target (0, 0, 5) is not unit length, yet the rotation still maps unit X onto
            // unit Z.
            Assert.True(Vector3D.AlmostEqual(Vector3D.UnitZ, Vector3D.Transform(Vector3D.UnitX, toZ), Eps));

            // Product a·b rotates by b first: X -> Y (about Z), then Y -> Z (about X).
            var quarterX = Quaternion4D.CreateFromAxisAngle(Vector3D.UnitX, System.Math.PI / 2);
            Quaternion4D.Multiply(ref quarterX, ref quarterZ, out var both);
            Assert.True(Vector3D.AlmostEqual(Vector3D.UnitZ, Vector3D.Transform(Vector3D.UnitX, both), Eps));
            // Applying the inverse after the composed rotation brings X back.
            Assert.True(Vector3D.AlmostEqual(Vector3D.UnitX, Vector3D.Transform(Vector3D.Transform(Vector3D.UnitX, both), Quaternion4D.Inverse(both)), Eps));
        }

        [Fact]
        public void Matrix3DSolvesAffineFromThreePoints()
        {
            // As ImageTransformation does: rows 1, x, y of three points; dest = 5 + 2x - y.
            var m = Matrix3D.Invert(new Matrix3D(1, 1, 1, 0, 1, 0, 0, 0, 1));
            // Read as rows 1, x and y, the columns are the points (0, 0), (1, 0) and (0, 1) with
            // destinations 5, 7 and 4, so the parameters are 5, 7 - 5 = 2 and 4 - 5 = -1.
            var parameters = Vector3D.Transform(new Vector3D(5, 7, 4), m);
            Assert.True(Vector3D.AlmostEqual(new Vector3D(5, 2, -1), parameters, Eps));
        }

        [Fact]
        public void PlaneVectorAnglesAreaAndConvexity()
        {
            Assert.Equal(System.Math.PI / 2, Vector2D.AngleBetween(new Vector2D(1, 0), new Vector2D(0, 1)), 12);
            // The angle is signed: counterclockwise from the first vector to the second is
            // positive.
            Assert.Equal(-System.Math.PI / 2, Vector2D.AngleBetween(new Vector2D(0, 1), new Vector2D(1, 0)), 12);

            var square = new List<Vector2D> { new Vector2D(0, 0), new Vector2D(2, 0), new Vector2D(2, 2), new Vector2D(0, 2) };
            // The counterclockwise 2 by 2 square has area 4.
            Assert.Equal(4.0, Vector2D.PolygonArea(square), 12);
            Assert.True(Vector2D.IsConvex(square));
            square.Insert(2, new Vector2D(1, 1));
            // Inserting (1, 1) between (2, 0) and (2, 2) dents the outline inward, so it is no
            // longer convex.
            Assert.False(Vector2D.IsConvex(square));
        }
    }
}
