/*
 * Holds camera and object matrices plus a few scalar settings for one effect, and writes into the
 * effect's parameters only the values that changed. Each setter compares the new value with the
 * stored one and sets a dirty bit only on a real change. Apply checks each bit, computes any
 * derived matrices, writes them through parameter handles looked up once in the constructor, then
 * clears that bit. InvalidateWorldViewProj forces the matrix block to be recomputed on the next
 * Apply even when no matrix changed.
 */
using System;
using SharpDX;
using SharpDX.Toolkit.Graphics;
using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// Toolkit-specific implementation of <see cref="IXnaEffectCamera"/>.
    /// </summary>
    internal sealed class XnaEffectCamera : IXnaEffectCamera, IEffectMatrices
    {
        /// <summary>
        /// One bit per group of parameters waiting to be written; value 2 is unused, and All (-1)
        /// sets every bit so each HasFlag test in Apply passes.
        /// </summary>
        [Flags]
        enum DirtyFlags
        {
            WorldViewProj           = 1,
            World                   = 4,
            LookAt                  = 8,
            EyePosition             = 16,
            IsVisible2D             = 32,
            DepthOffset             = 64,
            All                     = -1
        }

        /// <summary>
        /// Handles are fetched by name once and stored as object, then cast to EffectParameter each
        /// time Apply writes them.
        /// </summary>
        private readonly object depthOffsetParam;
        private readonly object eyePositionParam;
        private readonly object isVisible2DParam;
        private readonly object lookAtParam;
        private readonly object viewProjParam;
        private readonly object worldParam;
        private readonly object worldViewInverseTransposeParam;
        private readonly object worldViewProjParam;

        private float depthOffset;
        private DirtyFlags dirtyFlags;
        private bool isVisible2D;
        private Vector3 lookAt;
        private Matrix projection;
        private Matrix view;
        private Matrix world;
        /// <summary>
        /// Cached product of world and view, written only inside Apply and reused there for the
        /// inverse transpose.
        /// </summary>
        private Matrix worldView;

        /// <summary>
        /// The device is null-checked but not stored.
        /// </summary>
        public XnaEffectCamera(GraphicsDevice graphicsDevice, EffectParameterCollection parameters)
        {
            if (graphicsDevice == null)
            {
                throw new ArgumentNullException("graphicsDevice");
            }

            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            eyePositionParam = parameters["EyePosition"];
            lookAtParam = parameters["LookAt"];
            viewProjParam = parameters["ViewProjection"];
            worldParam = parameters["World"];
            worldViewInverseTransposeParam = parameters["WorldViewInverseTranspose"];
            worldViewProjParam = parameters["WorldViewProj"];
            isVisible2DParam = parameters["IsVisible2D"];
            depthOffsetParam = parameters["DepthOffset"];

            // Marking everything dirty makes the first Apply write every parameter, including the
            // defaults: zero LookAt, false IsVisible2D and zero DepthOffset.
            dirtyFlags = DirtyFlags.All;
            projection = Matrix.Identity;
            view = Matrix.Identity;
            world = Matrix.Identity;
        }

        public float DepthOffset
        {
            set
            {
                // float.Equals treats NaN as equal to NaN, so assigning NaN twice marks the value
                // dirty only once.
                if (!depthOffset.Equals(value))
                {
                    depthOffset = value;
                    dirtyFlags |= DirtyFlags.DepthOffset;
                }
            }
            get { return depthOffset; }
        }

        public bool IsVisible2D
        {
            set
            {
                if (!isVisible2D.Equals(value))
                {
                    isVisible2D = value;
                    dirtyFlags |= DirtyFlags.IsVisible2D;
                }
            }
            get { return isVisible2D; }
        }

        public Vector3 LookAt
        {
            set
            {
                if (!lookAt.Equals(value))
                {
                    lookAt = value;
                    dirtyFlags |= DirtyFlags.LookAt;
                }
            }
            get { return lookAt; }
        }

        public Matrix Projection
        {
            set
            {
                if (!projection.Equals(value))
                {
                    projection = value;
                    // Projection feeds only the combined matrices, so only that bit is set.
                    dirtyFlags |= DirtyFlags.WorldViewProj;
                }
            }
            get { return projection; }
        }

        public Matrix View
        {
            set
            {
                if (!view.Equals(value))
                {
                    view = value;
                    // The eye position is read from the inverse of the view, so a new view dirties
                    // it along with the combined matrices.
                    dirtyFlags |= DirtyFlags.WorldViewProj | DirtyFlags.EyePosition;
                }
            }
            get { return view; }
        }

        public Matrix World
        {
            set
            {
                if (!world.Equals(value))
                {
                    world = value;
                    // World is written on its own and also feeds the combined matrices, so both
                    // bits are set.
                    dirtyFlags |= DirtyFlags.WorldViewProj | DirtyFlags.World;
                }
            }
            get { return world; }
        }

        /// <summary>
        /// Writes each dirty group to its parameters, then clears its bit, so a second call with no
        /// setter in between writes nothing.
        /// </summary>
        internal EffectDirtyFlags Apply(EffectPass pass)
        {
            if (dirtyFlags.HasFlag(DirtyFlags.WorldViewProj))
            {
                Matrix worldViewProj;
                Matrix viewProj;
                Matrix inverseWorldView;
                Matrix worldViewInverseTranspose;
                // SharpDX multiplies row vectors, so Multiply(a, b) gives a * b and world * view *
                // projection applies the world transform first.
                Matrix.Multiply(ref view, ref projection, out viewProj);
                Matrix.Multiply(ref world, ref view, out worldView);
                Matrix.Multiply(ref worldView, ref projection, out worldViewProj);
                ((EffectParameter)viewProjParam).SetValue(viewProj);
                ((EffectParameter)worldViewProjParam).SetValue(worldViewProj);

                // The transposed inverse of world-view transforms normals so that they stay
                // perpendicular to surfaces under non-uniform scaling.
                Matrix.Invert(ref worldView, out inverseWorldView);
                Matrix.Transpose(ref inverseWorldView, out worldViewInverseTranspose);
                ((EffectParameter)worldViewInverseTransposeParam).SetValue(worldViewInverseTranspose);

                dirtyFlags &= ~DirtyFlags.WorldViewProj;
            }

            if (dirtyFlags.HasFlag(DirtyFlags.World))
            {
                ((EffectParameter)worldParam).SetValue(world);
                dirtyFlags &= ~DirtyFlags.World;
            }

            if (dirtyFlags.HasFlag(DirtyFlags.EyePosition))
            {
                // View maps world space to camera space, so its inverse maps the camera origin
                // back to world space; its translation row is the eye position.
                Matrix.Invert(ref view, out Matrix inverseView);
                ((EffectParameter)eyePositionParam).SetValue(inverseView.TranslationVector);
                dirtyFlags &= ~DirtyFlags.EyePosition;
            }

            if (dirtyFlags.HasFlag(DirtyFlags.LookAt))
            {
                ((EffectParameter)lookAtParam).SetValue(lookAt);
                dirtyFlags &= ~DirtyFlags.LookAt;
            }

            if (dirtyFlags.HasFlag(DirtyFlags.IsVisible2D))
            {
                ((EffectParameter)isVisible2DParam).SetValue(isVisible2D);
                dirtyFlags &= ~DirtyFlags.IsVisible2D;
            }

            if (dirtyFlags.HasFlag(DirtyFlags.DepthOffset))
            {
                ((EffectParameter)depthOffsetParam).SetValue(depthOffset);
                dirtyFlags &= ~DirtyFlags.DepthOffset;
            }

            // Always returns None, whichever parameters were written.
            return EffectDirtyFlags.None;
        }

        /// <summary>
        /// Sets only the matrix bit; World and EyePosition stay as they are.
        /// </summary>
        internal void InvalidateWorldViewProj()
        {
            dirtyFlags |= DirtyFlags.WorldViewProj;
        }
    }
}
