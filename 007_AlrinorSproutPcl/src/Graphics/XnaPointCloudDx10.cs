/*
 * Holds the per-slice GPU buffers for a point cloud, using the SharpDX Toolkit over Direct3D 11.
 * HandleVertices turns a SliceData of native memory views into immutable vertex and raw
 * shader-resource buffers. It then frees the native diff and color memory and appends the result
 * under SyncRoot before invalidating. DestroyResources disposes every slice's buffers and empties
 * the list. Uninitialize calls Cancel and then the base Uninitialize, both while holding SyncRoot.
 */
using System;
using System.Collections.Generic;
using SharpDX;
using SharpDX.Toolkit.Graphics;
using SharpDX.Direct3D11;

using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Geometry;

using Buffer = SharpDX.Toolkit.Graphics.Buffer;

namespace Alrinor.Sprout.Pcl.Graphics
{
    public sealed partial class XnaPointCloudDx10 : XnaPointCloudBase
    {
        private SharpDX.Color diffuseColor;

        /// <summary>
        /// Changed under SyncRoot both in DestroyResources and when HandleVertices publishes a
        /// slice.
        /// </summary>
        private List<SliceResource> slices = new List<SliceResource>();
        /// <summary>
        /// Describes vertex slot 0 as VertexPositionUInt32, the same element size used as the
        /// vertex buffer stride.
        /// </summary>
        private VertexInputLayout vertexInputLayout = VertexInputLayout.New<VertexPositionUInt32>(0);

        /// <summary>
        /// GPU buffers for one slice, plus the decode parameters and transform copied from
        /// SliceData. pointDiffs and colors stay null when their source pointer is null or its size
        /// is zero.
        /// </summary>
        private struct SliceResource
        {
            public Buffer vertices;
            public Buffer pointDiffs;
            public Buffer colors;
            public double voxelResolution;
            public double pointPrecision;
            public byte bitsPerVoxelPointDiff;

            public Matrix transform;
        }

        public XnaPointCloudDx10(XnaPointClouds owner, StyledShape styledShape, XnaGeometryLayer geometryLayer)
            : base(owner, styledShape, geometryLayer, true)
        {
            // Make it dirty initially, so it gets initialized
            this.IsDirty = true;
        }

        /// <summary>
        /// Cancel and the base teardown run under the same lock that guards changes to the slice
        /// list.
        /// </summary>
        public override sealed void Uninitialize(GraphicsDevice graphicsDevice)
        {
            lock (this.SyncRoot)
            {
                Cancel();

                base.Uninitialize(graphicsDevice);
            }
        }

        /// <summary>
        /// pointDiffs and colors are optional per slice and need the null checks. Clearing the list
        /// afterwards stops the disposed buffers from being disposed or used a second time.
        /// </summary>
        protected sealed override void DestroyResources(GraphicsDevice graphicsDevice)
        {
            lock (this.SyncRoot)
            {
                foreach (var slice in this.slices)
                {
                    if (slice.vertices != null)
                        slice.vertices.Dispose();
                    if (slice.pointDiffs != null)
                        slice.pointDiffs.Dispose();
                    if (slice.colors != null)
                        slice.colors.Dispose();
                }

                this.slices.Clear();
            }
        }

        /// <summary>
        /// Input to HandleVertices. HandleVertices frees the pointDiffs and colors memory once it
        /// has been uploaded, but it never frees vertices.
        /// </summary>
        public struct SliceData
        {
            public uint pointCount;

            public DataPointer vertices;
            public DataPointer pointDiffs;
            public DataPointer colors;

            public uint diffuseColor;

            public double voxelResolution;
            public double pointPrecision;
            public byte bitsPerVoxelPointDiff;

            public Matrix transform;
        }

        /// <summary>
        /// Creates the buffers outside the lock. It takes the lock only to read the device and, at
        /// the end, to publish the finished slice.
        /// </summary>
        private unsafe void HandleVertices(SliceData sliceData)
        {
            GraphicsDevice device;
            lock (this.SyncRoot)
            {
                // If this object has no device yet, the shared service device is used instead.
                device = this.GraphicsDevice;
                if (device == null)
                    device = XnaGraphicsDeviceService.Instance.GraphicsDevice;
            }

            SliceResource sr = new SliceResource();
            sr.transform = sliceData.transform;
            sr.pointPrecision = sliceData.pointPrecision;
            sr.voxelResolution = sliceData.voxelResolution;
            sr.bitsPerVoxelPointDiff = sliceData.bitsPerVoxelPointDiff;

            // The stride is sizeof(VertexPositionUInt32), matching vertexInputLayout. Immutable
            // usage fixes the contents when the buffer is created.
            sr.vertices = Buffer.New(
                device,
                sliceData.vertices,
                (int)sizeof(VertexPositionUInt32),
                BufferFlags.VertexBuffer,
                ResourceUsage.Immutable
            );

            // A null pointer means the slice has no diffs. A non-null pointer with size zero is
            // still freed, but no buffer is made, so sr.pointDiffs stays null.
            if ((IntPtr)sliceData.pointDiffs.Pointer != IntPtr.Zero)
            {
                // Uses 4-byte elements in a raw buffer, the granularity that raw shader-resource
                // views need.
                if (sliceData.pointDiffs.Size > 0)
                    sr.pointDiffs = Buffer.New(
                        device,
                        sliceData.pointDiffs,
                        4,
                        BufferFlags.ShaderResource | BufferFlags.RawBuffer,
                        ResourceUsage.Immutable
                    );

                // Immutable buffers take their initial data at creation, so the native block can
                // be released at once. Callers must not use this pointer after the call.
                NativeHeap.Free((void*)(IntPtr)sliceData.pointDiffs.Pointer);
            }

            // Colors follow the same rules as pointDiffs: skip on null, create no buffer on size
            // zero, and free whenever the pointer is non-null.
            if ((IntPtr)sliceData.colors.Pointer != IntPtr.Zero)
            {
                if (sliceData.colors.Size > 0)
                    sr.colors = Buffer.New(
                        device,
                        sliceData.colors,
                        4,
                        BufferFlags.ShaderResource | BufferFlags.RawBuffer,
                        ResourceUsage.Immutable
                    );

                NativeHeap.Free((void*)(IntPtr)sliceData.colors.Pointer);
            }

            // Publishing under SyncRoot keeps the add from overlapping DestroyResources while it
            // disposes and clears the list.
            lock (this.SyncRoot)
            {
                this.slices.Add(sr);
                Invalidate();
            }
        }
    }
}
