/*
 * Tests XnaPointClouds, the layer that turns styled point-cloud shapes into drawables. One test
 * initialises the layer on a new graphics device, adds a one-slice cloud and draws through a
 * minimal viewport. The other checks that a cloud without slices is not added and that a render
 * point budget changes which drawable is chosen. NewCloud builds clouds of 16-byte slices in a
 * unit box. TestViewport forwards Draw to the device, so the device's draw count can be read.
 */
namespace Alrinor.Sprout.Pcl.Graphics.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Graphics.Xna.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Pcl.Shapes;
    using Moq;
    using SharpDX.Toolkit.Graphics;
    using Xunit;

    public class PointCloudLayerTests
    {
        [Fact]
        public void AddedPointCloudIsSetUpOnTheLayersDeviceAndDrawsNoPointsBeforeDecoding()
        {
            var device = GraphicsDevice.New();
            var pointClouds = NewPointClouds();
            pointClouds.Initialize(device);

            pointClouds.Add(new StyledShape(NewCloud(1), null));
            // Draw runs before any slice has been decoded.
            pointClouds.Draw(new TestViewport(device), device);

            var drawable = Assert.IsType<XnaPointCloud>(Assert.Single(pointClouds).Value);
            Assert.Same(device, drawable.GraphicsDevice);
            Assert.True(pointClouds.IsDirty);
            Assert.NotNull(device.VertexInputLayout);
            // The layer stays dirty and the vertex layout is bound, yet the draw count is zero
            // because there are no decoded points to submit.
            Assert.Equal(0, device.DrawnCount);
        }

        [Fact]
        public void CloudsWithoutSlicesAreSkippedAndARenderBudgetPicksTheBatchedDrawable()
        {
            var pointClouds = NewPointClouds();
            pointClouds.Add(new StyledShape(NewCloud(0), null));
            // A cloud with zero slices is not added to the layer at all.
            Assert.Empty(pointClouds);

            // With a positive budget, Add picks XnaPointCloud2 instead of XnaPointCloud.
            pointClouds.RenderPointBudget = 1000;
            pointClouds.Add(new StyledShape(NewCloud(1), null));
            Assert.IsType<XnaPointCloud2>(Assert.Single(pointClouds).Value);
        }

        private static XnaPointClouds NewPointClouds()
        {
            // The layer comes from XnaGeometryLayer.CreateLayer; one delegate returns null and the
            // other does nothing.
            return new XnaPointClouds(XnaGeometryLayer.CreateLayer(), () => null, () => { });
        }

        private static PointCloud NewCloud(int sliceCount)
        {
            var box = new AxisAlignedBox(new Vector3D(0, 0, 0), new Vector3D(1, 1, 1));
            // Each slice reports 3 points inside the box over a 16-byte zero-filled buffer.
            var slices = Enumerable.Range(0, sliceCount).Select(i => PointCloudSlice.Create(3, box, new byte[16]));
            return PointCloud.Create(new PointCloudCreationData { BoundingBox = box, Transform = Matrix4D.Identity }, slices);
        }

        private sealed class TestViewport : IXnaRenderViewport
        {
            private readonly GraphicsDevice device;

            public TestViewport(GraphicsDevice device)
            {
                this.device = device;
            }

            /// <summary>
            /// Both events accept and drop handlers, so no subscriber is ever called.
            /// </summary>
            public event EventHandler<RenderEventArgs> RenderBegin { add { } remove { } }

            public event EventHandler<RenderEventArgs> RenderEnd { add { } remove { } }

            public ICamera Camera { get; set; }

            // The compiled shader is missing, so the effect is a mock.
            public IXnaRenderEffect Effect { get; } = new Mock<IXnaRenderEffect> { DefaultValue = DefaultValue.Mock }.Object;

            public bool IsInitialized => true;

            public IXnaDrawable Model { get; set; }

            public ICamera RenderCamera => this.Camera;

            public IDictionary<string, object> RenderProperties { get; } = new Dictionary<string, object>();

            public IXnaRenderTarget RenderTarget { get; set; }

            public ViewPortKind ViewPortKind => ViewPortKind.Main;

            public void Draw(PrimitiveType primitiveType, int vertexCount, int startVertex = 0)
            {
                this.device.Draw(primitiveType, vertexCount, startVertex);
            }

            /// <summary>
            /// Indexed draws are ignored and never reach the device's count.
            /// </summary>
            public void DrawIndexed(PrimitiveType primitiveType, int indexCount, int startIndexLocation = 0, int baseVertexLocation = 0)
            {
            }
        }
    }
}
