/*
 * Builds a camera's world, view and projection matrices once, in double precision (Matrix4D) and
 * in SharpDX float form, and maps points forward and back through them. The constructor fixes the
 * world, view, projection and screen-world matrices. Every product, inverse and frustum is wrapped
 * in a Lazy, so it is computed the first time a getter or transform asks for it. The Transform
 * methods push a point through world-view-projection or its screen-world variant and divide by the
 * homogeneous w; the Reverse methods do the same with the cached inverse. Static helpers build
 * right-handed perspective, orthographic and look-at matrices.
 */
#region Using Directives

using System;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;

#endregion Using Directives

namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// All fields are readonly and set in the constructor, so changing any camera input needs a new
    /// instance.
    /// </summary>
    internal sealed class CameraMath
    {
        #region Fields

        /// <summary>
        /// Frustum of view times projection only, so it bounds the space that the world matrix maps
        /// into, not model space.
        /// </summary>
        private readonly Lazy<BoundingFrustum> boundingFrustumD; // uses viewD, projectionD

        private readonly Lazy<SharpDX.BoundingFrustum> boundingFrustumF; // uses viewF, projectionF

        /// <summary>
        /// Inverse of screenWorldViewProjectionD, read by the double ReverseScreenWorldTransform.
        /// </summary>
        private readonly Lazy<Matrix4D> invertedScreenWorldViewProjectionD;

        private readonly Lazy<SharpDX.Matrix> invertedScreenWorldViewProjectionF; // uses screenWorldViewProjectionF

        /// <summary>
        /// Inverse of worldViewProjectionD, read by the double ReverseWorldTransform.
        /// </summary>
        private readonly Lazy<Matrix4D> invertedWorldViewProjectionD;

        private readonly Lazy<SharpDX.Matrix> invertedWorldViewProjectionF; // uses worldViewProjectionF

        /// <summary>
        /// Kept as passed in; every product multiplies it last, in row-vector order with
        /// translation in M41..M43.
        /// </summary>
        private readonly Matrix4D projectionD;

        private readonly SharpDX.Matrix projectionF;
        /// <summary>
        /// Equals worldD unless isVisible2D, in which case it flattens z onto the look-at plane.
        /// </summary>
        private readonly Matrix4D screenWorldD;
        private readonly SharpDX.Matrix screenWorldF;
        private readonly Lazy<Matrix4D> screenWorldViewProjectionD;

        private readonly Lazy<SharpDX.Matrix> screenWorldViewProjectionF; // uses screenWorldF, viewF, projectionF

        private readonly Matrix4D viewD;
        private readonly SharpDX.Matrix viewF;
        private readonly Matrix4D worldD;
        private readonly SharpDX.Matrix worldF;
        private readonly Lazy<Matrix4D> worldViewProjectionD; // uses worldD, viewD, projectionD
        private readonly Lazy<SharpDX.Matrix> worldViewProjectionF; // uses worldF, viewF, projectionF

        #endregion Fields

        #region Constructors

        public CameraMath([NotNull] ref Vector3D cameraPosition, [NotNull] ref Vector3D lookAt, [NotNull] ref Vector3D upDirection,
            [NotNull] ref Vector3D yawPitchRoll, [NotNull] ref Vector3D scale, [NotNull] ref Matrix4D projection, bool isVisible2D)
        {
            // forwardDirection holds the normalized upDirection and becomes LookAtRH's up vector;
            // the facing axis is derived there from cameraPosition and lookAt.
            var forwardDirection = default(Vector3D);

            Vector3D.Normalize(ref upDirection, out forwardDirection);

            // Read left to right: rotate by yaw, pitch and roll, move lookAt to the origin, scale,
            // then move back, so scaling happens about lookAt. With no rotation, lookAt (5,0,0)
            // and scale 2, the point (6,0,0) goes to (1,0,0), then (2,0,0), then (7,0,0).
            worldD = Matrix4D.CreateFromYawPitchRoll(yawPitchRoll.X, yawPitchRoll.Y, yawPitchRoll.Z) * Matrix4D.CreateTranslation(-lookAt) *
                     Matrix4D.CreateScale(scale) * Matrix4D.CreateTranslation(lookAt);

            LookAtRH(ref cameraPosition, ref lookAt, ref forwardDirection, out viewD);

            projectionD = projection;

            // XNA

            worldD.AsMatrix4(ref worldF);

            viewD.AsMatrix4(ref viewF);

            projectionD.AsMatrix4(ref projectionF);

            // Each lambda captures this and reads fields when first evaluated, not now, so
            // screenWorldF, which is assigned further down, is already set when any getter forces
            // screenWorldViewProjectionF.
            boundingFrustumF = new Lazy<SharpDX.BoundingFrustum>(() => new SharpDX.BoundingFrustum(SharpDX.Matrix.Multiply(viewF, projectionF)));

            worldViewProjectionF = new Lazy<SharpDX.Matrix>(() => SharpDX.Matrix.Multiply(SharpDX.Matrix.Multiply(worldF, viewF), projectionF));

            screenWorldViewProjectionF = new Lazy<SharpDX.Matrix>(() => SharpDX.Matrix.Multiply(SharpDX.Matrix.Multiply(screenWorldF, viewF), projectionF));

            // Inverses chain onto the forward Lazy, so asking for an inverse also computes and
            // caches the forward product.
            invertedWorldViewProjectionF = new Lazy<SharpDX.Matrix>(() => SharpDX.Matrix.Invert(worldViewProjectionF.Value));

            invertedScreenWorldViewProjectionF = new Lazy<SharpDX.Matrix>(() => SharpDX.Matrix.Invert(screenWorldViewProjectionF.Value));

            boundingFrustumD = new Lazy<BoundingFrustum>(() => new BoundingFrustum(viewD * projectionD));

            worldViewProjectionD = new Lazy<Matrix4D>(() => (worldD * viewD) * projectionD);

            // For 2D, scale(1,1,0) zeroes every z and the translation then sets it to lookAt.Z, so
            // all geometry lies on the plane through the look-at point; with lookAt.Z = 3, a world
            // result of (4,5,9) becomes (4,5,3).
            screenWorldD = isVisible2D
                ? (worldD * Matrix4D.CreateScale(1, 1, 0))
                        * Matrix4D.CreateTranslation(0, 0, lookAt.Z)
                : worldD;

            // Converted only after screenWorldD is chosen, so the float and double screen-world
            // matrices agree.
            screenWorldD.AsMatrix4(ref screenWorldF);

            screenWorldViewProjectionD = new Lazy<Matrix4D>(() => screenWorldD * viewD * projectionD);

            invertedWorldViewProjectionD = new Lazy<Matrix4D>(() => Matrix4D.Invert(worldViewProjectionD.Value));

            invertedScreenWorldViewProjectionD = new Lazy<Matrix4D>(() => Matrix4D.Invert(screenWorldViewProjectionD.Value));
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Centered box: width 800 and height 600 become left -400, right 400, bottom -300, top
        /// 300.
        /// </summary>
        public static void OrthoRH(double width, double height, double znear, double zfar, out Matrix4D result)
        {
            var halfWidth = width * 0.5;
            var halfHeight = height * 0.5;

            OrthoOffCenterRH(-halfWidth, halfWidth, -halfHeight, halfHeight, znear, zfar, out result);
        }

        public static void PerspectiveFovRH(double fov, double aspect, double znear, double zfar, out Matrix4D result)
        {
            // num is the y scale 1/tan(fov/2), with fov in radians; fov = π/2 gives 1, and with
            // aspect 2 the x scale num2 is 0.5.
            var num = 1d / System.Math.Tan(fov * 0.5);
            var num2 = num / aspect;
            result = new Matrix4D();
            result.M11 = num2;
            result.M22 = num;
            // For znear 1 and zfar 100, M33 and M43 are both 100/-99 ≈ -1.0101, so view z = -1
            // gives z' = 0 and z = -100 gives z' = 100; M34 = -1 puts -z into w.
            result.M33 = zfar / (znear - zfar);
            result.M34 = -1d;
            result.M43 = (zfar / (znear - zfar)) * znear;
        }

        /// <summary>
        /// Each getter has a SharpDX float overload and a double overload returning the same
        /// quantity; Lazy values are built on the first call and reused after that.
        /// </summary>
        public void GetBoundingFrustum(out SharpDX.BoundingFrustum boundingFrustum)
        {
            boundingFrustum = boundingFrustumF.Value;
        }

        public void GetBoundingFrustum(out BoundingFrustum boundingFrustum)
        {
            boundingFrustum = boundingFrustumD.Value;
        }

        public void GetProjection(out SharpDX.Matrix projection)
        {
            projection = projectionF;
        }

        public void GetProjection(out Matrix4D projection)
        {
            projection = projectionD;
        }

        public void GetScreenWorld(out SharpDX.Matrix screenWorld)
        {
            screenWorld = screenWorldF;
        }

        public void GetScreenWorld(out Matrix4D screenWorld)
        {
            screenWorld = screenWorldD;
        }

        public void GetScreenWorldViewProjection(out SharpDX.Matrix screenWorldViewProjection)
        {
            screenWorldViewProjection = screenWorldViewProjectionF.Value;
        }

        public void GetScreenWorldViewProjection(out Matrix4D screenWorldViewProjection)
        {
            screenWorldViewProjection = screenWorldViewProjectionD.Value;
        }

        public void GetView(out SharpDX.Matrix view)
        {
            view = viewF;
        }

        public void GetView(out Matrix4D view)
        {
            view = viewD;
        }

        public void GetWorld(out SharpDX.Matrix world)
        {
            world = worldF;
        }

        public void GetWorld(out Matrix4D world)
        {
            world = worldD;
        }

        public void GetWorldViewProjection(out SharpDX.Matrix worldViewProjection)
        {
            worldViewProjection = worldViewProjectionF.Value;
        }

        public void GetWorldViewProjection(out Matrix4D worldViewProjection)
        {
            worldViewProjection = worldViewProjectionD.Value;
        }

        public void ReverseScreenWorldTransform(ref SharpDX.Vector3 screenPosition, out SharpDX.Vector3 result)
        {
            var invertedMatrix = invertedScreenWorldViewProjectionF.Value;
            // w is the fourth component of (x, y, z, 1) times the matrix, taken from its fourth
            // column. SharpDX's Transform returns a Vector4 and the cast keeps only X, Y and Z, so
            // the divide below completes the homogeneous step.
            var w = screenPosition.X*invertedMatrix.M14 + screenPosition.Y*invertedMatrix.M24 + screenPosition.Z*invertedMatrix.M34 +
                    invertedMatrix.M44;

            result = (SharpDX.Vector3) SharpDX.Vector3.Transform(screenPosition, invertedMatrix);

            // When w is almost zero, result is returned undivided rather than divided by a
            // near-zero value.
            if (!Alrinor.Sprout.Math.MathPrecision.AlmostZero(w))
            {
                result = result/(float) w;
            }
        }

        /// <summary>
        /// Double counterpart of the float overload, reading invertedScreenWorldViewProjectionD.
        /// </summary>
        public void ReverseScreenWorldTransform(ref Vector3D screenPosition, out Vector3D result)
        {
            var invertedMatrix = invertedScreenWorldViewProjectionD.Value;
            var w = screenPosition.X*invertedMatrix.M14 + screenPosition.Y*invertedMatrix.M24 + screenPosition.Z*invertedMatrix.M34 +
                    invertedMatrix.M44;

            result = Vector3D.Transform(screenPosition, invertedMatrix);

            if (!Alrinor.Sprout.Math.MathPrecision.AlmostZero(w))
            {
                result = result/w;
            }
        }

        /// <summary>
        /// Maps back through the inverse of world times view times projection, so the result does
        /// not pass through the 2D flattening of screen-world.
        /// </summary>
        public void ReverseWorldTransform(ref SharpDX.Vector3 screenPosition, out SharpDX.Vector3 result)
        {
            var invertedMatrix = invertedWorldViewProjectionF.Value;
            var w = screenPosition.X*invertedMatrix.M14 + screenPosition.Y*invertedMatrix.M24 + screenPosition.Z*invertedMatrix.M34 +
                    invertedMatrix.M44;

            result = (SharpDX.Vector3) SharpDX.Vector3.Transform(screenPosition, invertedMatrix);

            if (!Alrinor.Sprout.Math.MathPrecision.AlmostZero(w))
            {
                result = result/(float) w;
            }
        }

        public void ReverseWorldTransform(ref Vector3D screenPoisition, out Vector3D result)
        {
            var invertedMatrix = invertedWorldViewProjectionD.Value;
            var w = screenPoisition.X*invertedMatrix.M14 + screenPoisition.Y*invertedMatrix.M24 + screenPoisition.Z*invertedMatrix.M34 +
                    invertedMatrix.M44;

            result = Vector3D.Transform(screenPoisition, invertedMatrix);

            if (!Alrinor.Sprout.Math.MathPrecision.AlmostZero(w))
            {
                result = result/w;
            }
        }

        /// <summary>
        /// Forward mapping from a model-space point to projected coordinates through
        /// screen-world-view-projection, with the same w divide and near-zero guard.
        /// </summary>
        public void ScreenWorldTransform(ref SharpDX.Vector3 worldPosition, out SharpDX.Vector3 result)
        {
            var yrc = screenWorldViewProjectionF.Value;
            var w = worldPosition.X*yrc.M14 + worldPosition.Y*yrc.M24 + worldPosition.Z*yrc.M34 + yrc.M44;

            result = (SharpDX.Vector3) SharpDX.Vector3.Transform(worldPosition, yrc);

            if (!Alrinor.Sprout.Math.MathPrecision.AlmostZero(w))
            {
                result = result/(float) w;
            }
        }

        public void ScreenWorldTransform(ref Vector3D worldPosition, out Vector3D result)
        {
            var yrc = screenWorldViewProjectionD.Value;
            var w = worldPosition.X*yrc.M14 + worldPosition.Y*yrc.M24 + worldPosition.Z*yrc.M34 + yrc.M44;

            result = Vector3D.Transform(worldPosition, yrc);

            if (!Alrinor.Sprout.Math.MathPrecision.AlmostZero(w))
            {
                result = result/w;
            }
        }

        /// <summary>
        /// Like ScreenWorldTransform, but through the world matrix without any 2D flattening.
        /// </summary>
        public void WorldTransform(ref SharpDX.Vector3 worldPosition, out SharpDX.Vector3 result)
        {
            var yrc = worldViewProjectionF.Value;
            var w = worldPosition.X*yrc.M14 + worldPosition.Y*yrc.M24 + worldPosition.Z*yrc.M34 + yrc.M44;

            result = (SharpDX.Vector3) SharpDX.Vector3.Transform(worldPosition, yrc);

            if (!Alrinor.Sprout.Math.MathPrecision.AlmostZero(w))
            {
                result = result/(float) w;
            }
        }

        public void WorldTransform(ref Vector3D worldPosition, out Vector3D result)
        {
            var yrc = worldViewProjectionD.Value;
            var w = worldPosition.X*yrc.M14 + worldPosition.Y*yrc.M24 + worldPosition.Z*yrc.M34 + yrc.M44;

            result = Vector3D.Transform(worldPosition, yrc);

            if (!Alrinor.Sprout.Math.MathPrecision.AlmostZero(w))
            {
                result = result/w;
            }
        }

        /// <summary>
        /// vector is the back axis (eye minus target), vector2 the right axis from up cross back,
        /// and vector3 the true up from back cross right. They fill the columns so the rotation is
        /// the transpose of the camera basis, and row four holds minus each axis dotted with eye.
        /// With eye (0,0,10), target at the origin and up (0,1,0), the axes are x, y and z and M43
        /// = -10, so the origin lands at view z = -10. If up is parallel to eye minus target, the
        /// cross product is zero and no right axis exists.
        /// </summary>
        private static void LookAtRH(ref Vector3D eye, ref Vector3D target, ref Vector3D up, out Matrix4D result)
        {
            var vector = default(Vector3D);
            var vector2 = default(Vector3D);
            var vector3 = default(Vector3D);

            Vector3D.Subtract(ref eye, ref target, out vector);

            vector.Normalize();

            Vector3D.Cross(ref up, ref vector, out vector2);

            vector2.Normalize();

            // No normalize is needed, because this is the cross product of two perpendicular unit
            // vectors.
            Vector3D.Cross(ref vector, ref vector2, out vector3);

            result = Matrix4D.Identity;

            result.M11 = vector2.X;
            result.M21 = vector2.Y;
            result.M31 = vector2.Z;

            result.M12 = vector3.X;
            result.M22 = vector3.Y;
            result.M32 = vector3.Z;

            result.M13 = vector.X;
            result.M23 = vector.Y;
            result.M33 = vector.Z;

            Vector3D.Dot(ref vector2, ref eye, out result.M41);

            Vector3D.Dot(ref vector3, ref eye, out result.M42);

            Vector3D.Dot(ref vector, ref eye, out result.M43);

            result.M41 = -result.M41;
            result.M42 = -result.M42;
            result.M43 = -result.M43;
        }

        /// <summary>
        /// Maps x from left..right and y from bottom..top to -1..1, and z from znear..zfar to 0..1;
        /// left -400 and right 400 give M11 = 0.0025 and M41 = 0, so x = 400 maps to 1.
        /// </summary>
        private static void OrthoOffCenterLH(double left, double right, double bottom, double top, double znear, double zfar, out Matrix4D result)
        {
            result = Matrix4D.Identity;

            result.M11 = 2d/(right - left);
            result.M22 = 2d/(top - bottom);
            result.M33 = 1d/(zfar - znear);

            result.M41 = (left + right)/(left - right);
            result.M42 = (top + bottom)/(bottom - top);
            result.M43 = -znear/(zfar - znear);
        }

        /// <summary>
        /// Negating only M33 flips depth for a camera looking down -z: view z = -znear now maps to
        /// 0 and z = -zfar to 1, with M43 unchanged.
        /// </summary>
        private static void OrthoOffCenterRH(double left, double right, double bottom, double top, double znear, double zfar, out Matrix4D result)
        {
            OrthoOffCenterLH(left, right, bottom, top, znear, zfar, out result);
            result.M33 *= -1;
        }

        #endregion Methods
    }
}
