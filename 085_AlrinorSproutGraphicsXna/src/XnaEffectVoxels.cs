using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    internal sealed partial class XnaEffectVoxels : IXnaEffectVoxels
    {
        private readonly EffectParameter bitsPerVoxelPointDiffParam;

        private readonly EffectParameter colorDataParam;

        /// <summary>
        /// This buffer is used in situations where an actual data buffer is not available.
        /// </summary>
        private readonly Buffer<uint> emptyBuffer;

        private readonly EffectParameter vertexDataParam;

        private readonly EffectParameter voxelPointPrecisionParam;

        private readonly EffectParameter voxelResolutionParam;

        private readonly EffectParameter voxelTransformParam;

        /// <summary>
        /// Gets or sets the number of bits per voxel used for point differences.
        /// </summary>
        public int BitsPerVoxelPointDiff
        {
            get { return bitsPerVoxelPointDiffParam.GetValue<int>(); }
            set { bitsPerVoxelPointDiffParam.SetValue(value); }
        }

        /// <summary>
        /// Gets or sets the color data.
        /// </summary>
        public Buffer ColorData
        {
            get { return colorDataParam.GetResource<Buffer>(); }
            // A null value is replaced by the empty buffer so the shader resource is always bound;
            // the getter then returns the empty buffer rather than null.
            set { colorDataParam.SetResource(value ?? emptyBuffer); }
        }

        /// <summary>
        /// Gets or sets the vertex data.
        /// </summary>
        public Buffer VertexData
        {
            get { return vertexDataParam.GetResource<Buffer>(); }
            // As with ColorData, assigning null binds the empty buffer instead of leaving the slot
            // without a resource.
            set { vertexDataParam.SetResource(value ?? emptyBuffer); }
        }

        /// <summary>
        /// Gets or sets the voxel point precision.
        /// </summary>
        public float VoxelPointPrecision
        {
            get { return voxelPointPrecisionParam.GetValue<float>(); }
            set { voxelPointPrecisionParam.SetValue(value); }
        }

        /// <summary>
        /// Gets or sets the voxel resolution.
        /// </summary>
        public float VoxelResolution
        {
            get { return voxelResolutionParam.GetValue<float>(); }
            set { voxelResolutionParam.SetValue(value); }
        }

        /// <summary>
        /// Reads and writes go straight to the effect parameter, so the getter returns the value
        /// currently held by the effect.
        /// </summary>
        public Matrix VoxelTransform
        {
            get { return voxelTransformParam.GetValue<Matrix>(); }
            set { voxelTransformParam.SetValue(value); }
        }

        /// <summary>
        /// The method always reports no dirty state, so the caller does nothing extra when a pass
        /// is applied.
        /// </summary>
        internal EffectDirtyFlags Apply(EffectPass pass)
        {
            return EffectDirtyFlags.None;
        }
    }
}
