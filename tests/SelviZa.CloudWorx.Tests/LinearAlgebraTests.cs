/*
 * Checks a transform on a single point and on a raw buffer of doubles, a 3×3 matrix inverse, and
 * two comparisons that must hold although rounding pushes a value past 1.
 */
using System;
using SelviZa.LinearAlgebra;
using Xunit;

namespace SelviZa.CloudWorx.Tests
{
    public class LinearAlgebraTests
    {
        [Fact]
        public void TransformMovesPointsAndPointBuffersAlike()
        {
            // 90 degrees about Z, then translate by (1, 2, 3), then scale by 2.
            var transform = new Transform(new Quaternion(new Vector3D(0, 0, 1), Math.PI / 2), new Vector3D(1, 2, 3), 2.0);
            // Rotating (1,0,0) gives (0,1,0), adding (1,2,3) gives (1,3,3), and doubling gives
            // (2,6,6).
            Point3D expected = new Point3D(2 * (0 + 1), 2 * (1 + 2), 2 * (0 + 3));

            Assert.True(transform.ApplyTo(new Point3D(1, 0, 0)).EqualsWithinAbsoluteTolerance(expected, 1e-9));

            // 24 bytes hold one point as three 8-byte doubles; the call transforms one point from
            // offset 0 of src into offset 0 of dst.
            byte[] src = new byte[24];
            Buffer.BlockCopy(new double[] { 1, 0, 0 }, 0, src, 0, 24);
            byte[] dst = new byte[24];
            transform.TransformDouble(src, 0, dst, 0, 1);
            double[] result = new double[3];
            Buffer.BlockCopy(dst, 0, result, 0, 24);
            Assert.True(new Point3D(result).EqualsWithinAbsoluteTolerance(expected, 1e-9));
        }

        [Fact]
        public void MatrixInverseUndoesTheMatrix()
        {
            // The determinant is 2·(3·1 − 0) + 1·(0 − 3·1) = 3, so m has an inverse.
            var m = new Matrix3x3(new double[] { 2, 0, 1, 0, 3, 0, 1, 0, 1 });
            Assert.True((m * m.Inverse).Equals(Matrix3x3.IdentityMatrix));
        }

        [Fact]
        public void AngleOfAVectorWithItselfIsZero()
        {
            // The cosine of (1, 1, 1) with itself rounds to just above 1.
            var v = new Vector3D(1, 1, 1);
            // A NaN from a cosine past 1 would fail this exact check for 0.0.
            Assert.Equal(0.0, v.AngleWith(v));
        }

        [Fact]
        public void AQuaternionEqualsItselfWithinAngle()
        {
            // The scalar of q times its conjugate rounds to just above 1 for this rotation.
            var q = new Quaternion(new Vector3D(0, 0, 1), 2.1);
            Assert.True(q.EqualsWithinAngle(new Quaternion(new Vector3D(0, 0, 1), 2.1)));
        }
    }
}
