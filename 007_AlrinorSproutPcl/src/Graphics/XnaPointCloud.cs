/*
 * Keeps the GPU vertex buffers for one point cloud, one list of buffers per slice, each with its
 * own transform. Loading code passes each slice's vertex arrays to HandleVertices, which picks a
 * graphics device, has CreateVertexBuffer upload every array as an immutable buffer, appends the
 * result to the shared slice list and then calls Invalidate so the view redraws. The slice list is
 * read and written from more than one thread, so every change to it happens under SyncRoot.
 * Uninitialize cancels pending work before the base teardown runs, and DestroyResources disposes
 * every buffer and empties the list.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Graphics.Xna.Geometry;

using SharpDX;
using SharpDX.Toolkit.Graphics;
using SharpDX.Direct3D11;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Pcl.Graphics {
    /// <summary>
    /// XnaPointCloud
    /// </summary>
    /// <version>March 01, 2012 create</version>
    public sealed partial class XnaPointCloud : XnaPointCloudBase {

        /// <summary>
        /// Input for one slice: each array in vertices becomes one vertex buffer, and all of them
        /// share transform.
        /// </summary>
        public struct SliceData {
            public List<VertexPositionColor[]> vertices;
            public Matrix transform;
        }

        /// <summary>
        /// GPU side of a SliceData: one buffer per input array, in the same order, plus the slice's
        /// transform.
        /// </summary>
        private struct SliceResource {
            public List<SharpDX.Toolkit.Graphics.Buffer<VertexPositionColor>> vertexBuffers;
            public Matrix transform;
        }

        /// <summary>
        /// Appended by CreateVertexBuffer and cleared by DestroyResources; both do so under
        /// SyncRoot.
        /// </summary>
        private List<SliceResource> slices = new List<SliceResource>();
        private VertexInputLayout vertexInputLayout = VertexInputLayout.New<VertexPositionColor>(0);

        public XnaPointCloud(XnaPointClouds owner, StyledShape styledShape, XnaGeometryLayer geometryLayer)
            : base(owner, styledShape, geometryLayer, true) {
                // Starts dirty, so the owner's IsVisible setter calls Freeze once this cloud is
                // initialized and shown.
                IsDirty = true;
        }

        // methods
        //------------------------------------------------------------------------------------------------------------------------------
        public sealed override void Uninitialize(GraphicsDevice graphicsDevice) {
            lock(SyncRoot) {
                // Cancel runs inside the same lock and before base.Uninitialize, so pending work
                // is stopped before teardown begins.
                Cancel();
                base.Uninitialize(graphicsDevice);
            }
        }

        protected sealed override void DestroyResources(GraphicsDevice graphicsDevice) {
            lock(SyncRoot) {
                for(int sliceIndex = 0; sliceIndex < slices.Count; sliceIndex++) {
                    var slice = slices[sliceIndex];
                    foreach(var vertexBuffer in slice.vertexBuffers) {
                        if(vertexBuffer != null) vertexBuffer.Dispose();
                    }
                }
                slices.Clear();
            }
        }

        private void CreateVertexBuffer(GraphicsDevice graphicsDevice, SliceData sliceData) {
            List<VertexPositionColor[]> vertexArrays = sliceData.vertices;
            SliceResource sliceResource = new SliceResource();
            sliceResource.vertexBuffers = new List<SharpDX.Toolkit.Graphics.Buffer<VertexPositionColor>>(vertexArrays.Count);
            sliceResource.transform = sliceData.transform;
            foreach(var vertexArrray in vertexArrays) {
                // Immutable usage fixes the contents at creation, so each array is uploaded once
                // and its buffer is never written again.
                var vertexBuffer = SharpDX.Toolkit.Graphics.Buffer.New(graphicsDevice, vertexArrray, BufferFlags.VertexBuffer, ResourceUsage.Immutable);
                sliceResource.vertexBuffers.Add(vertexBuffer);
            }
            // The list is shared with the caller, so clearing it releases the arrays there as well
            // once they are on the GPU.
            vertexArrays.Clear();
            sliceData.vertices = null;
            // Buffers are built outside the lock, and only the append is locked, so the uploads do
            // not hold SyncRoot.
            lock(SyncRoot) {
                slices.Add(sliceResource);
            }
        }

        private void HandleVertices(SliceData slicaData) {
            GraphicsDevice graphicsDevice;
            lock(SyncRoot) {
                graphicsDevice = GraphicsDevice;
            }
            // Falls back to the shared service's device when this drawable has no device of its
            // own yet.
            if(graphicsDevice == null) graphicsDevice = XnaGraphicsDeviceService.Instance.GraphicsDevice;
            CreateVertexBuffer(graphicsDevice, slicaData);
            Invalidate();
        }
        //------------------------------------------------------------------------------------------------------------------------------
    }
}
