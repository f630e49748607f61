/*
 * Constructor part of the voxel effect. It checks its arguments, looks up the six voxel parameters
 * by name and creates the one-item buffer before clearing the voxel data.
 */
using System;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    internal sealed partial class XnaEffectVoxels
    {
        /// <summary>
        /// A one-item buffer stands in whenever no voxel data is bound, so the shader always has
        /// a resource to read.
        /// </summary>
        public XnaEffectVoxels(GraphicsDevice graphicsDevice, EffectParameterCollection parameters)
        {
            if (graphicsDevice == null)
                throw new ArgumentNullException(nameof(graphicsDevice));

            if (parameters == null)
                throw new ArgumentNullException(nameof(parameters));

            this.bitsPerVoxelPointDiffParam = parameters["BitsPerVoxelPointDiff"];
            this.colorDataParam = parameters["ColorData"];
            this.vertexDataParam = parameters["VertexData"];
            this.voxelPointPrecisionParam = parameters["VoxelPointPrecision"];
            this.voxelResolutionParam = parameters["VoxelResolution"];
            this.voxelTransformParam = parameters["VoxelTransform"];

            // A single zero uint, flagged as a structured shader resource, so the shader can bind
            // it in place of either data buffer.
            this.emptyBuffer = XnaHelper.CreateBuffer(graphicsDevice, new uint[1], 1, BufferFlags.ShaderResource | BufferFlags.StructuredBuffer);
            // Both data properties are cleared only after emptyBuffer exists, so the one-item
            // buffer is already there when they are set to null.
            this.ColorData = null;
            this.VertexData = null;
        }
    }
}
