/*
 * Checks what XnaGeometryLayer draws for simple shapes and styles by counting the vertices sent to
 * the graphics device. Each test adds shapes with AddShape, then calls Initialize with the device
 * and Draw with a TestViewport, in that order. TestViewport forwards its draw calls to the device,
 * where DrawnCount and the vertex buffer are read. It also supplies a mocked effect whose calls
 * can be verified.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry.Tests
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Moq;
    using SharpDX.Toolkit.Graphics;
    using Xunit;

    public class GeometryLayerTests
    {
        [Fact]
        public void LineSegmentIsDrawnAsTwoVerticesOfALineList()
        {
            var device = GraphicsDevice.New();
            var layer = XnaGeometryLayer.CreateLayer();
            var segment = new LineSegment(new Point3(0, 0, 0), new Point3(1, 2, 3));

            // AddShape returns the drawable kind chosen for the shape, which for a line segment
            // must not be None.
            var kind = layer.AddShape(segment, new XnaShapeStyle());
            layer.Initialize(device);
            layer.Draw(new TestViewport(device), device);

            Assert.NotEqual(XnaGeometryLayer.DrawableKind.None, kind);
            // Two vertices are drawn and buffered: the segment's two end points.
            Assert.Equal(2, device.DrawnCount);
            Assert.Equal(2, device.VertexBuffer.ElementCount);
        }

        [Fact]
        public void FilledMeshIsDrawnAsTheVerticesOfItsTriangle()
        {
            var device = GraphicsDevice.New();
            var layer = XnaGeometryLayer.CreateLayer();
            var triangle = new Triangle(new Point3(0, 0, 0), new Point3(1, 0, 0), new Point3(0, 1, 0));
            var mesh = new TinMesh(new[] { triangle });
            // A transparent vertex colour and a red face colour leave only the filled face, three
            // vertices.
            var style = new XnaShapeStyle { VertexColor = SharpDX.Color.Transparent, FaceColor = SharpDX.Color.Red };

            layer.AddShape(mesh, style);
            layer.Initialize(device);
            layer.Draw(new TestViewport(device), device);

            Assert.Equal(3, device.DrawnCount);
            Assert.Equal(3, device.VertexBuffer.ElementCount);
        }

        [Fact]
        public void TrianglesDifferingOnlyInFaceColourAreFilledApart()
        {
            var device = GraphicsDevice.New();
            var layer = XnaGeometryLayer.CreateLayer();
            var triangle = new Triangle(new Point3(0, 0, 0), new Point3(1, 0, 0), new Point3(0, 1, 0));
            var viewport = new TestViewport(device);

            // The first draws edges only (transparent face); the second is filled red.
            layer.AddShape(new TriangleList(new[] { triangle }), new XnaShapeStyle());
            // The two lists hold the same triangle and differ only in face colour; they must be
            // drawn apart for red to reach the material.
            layer.AddShape(new TriangleList(new[] { triangle }), new XnaShapeStyle { FaceColor = SharpDX.Color.Red });
            layer.Initialize(device);
            layer.Draw(viewport, device);

            // Mock.Get works because DefaultValue.Mock makes Effect.Material itself a mock; Verify
            // requires the red diffuse colour to have been set on it at least once.
            Mock.Get(viewport.Effect.Material).Verify(m => m.SetDiffuseColor(SharpDX.Color.Red.ToVector4()));
        }

        [Fact]
        public void ColouredMeshEdgesAreHiddenWhileWireframeIsOff()
        {
            var device = GraphicsDevice.New();
            var layer = XnaGeometryLayer.CreateLayer();
            // With colour checking on, wireframe off and the coloured triangle's mesh marked
            // Wireframe, nothing is expected to reach the device.
            layer.CheckForColoredItems = true;
            layer.IsWireframeEnabled = false;
            var triangle = new ColoredTriangle(new Point3(0, 0, 0), new Point3(1, 0, 0), new Point3(0, 1, 0), Alrinor.Sprout.Media.Color.Blue);
            var mesh = new TinMesh(new Triangle[] { triangle }) { FaceKind = FaceKind.Wireframe };

            layer.AddShape(mesh, new XnaShapeStyle { FaceColor = SharpDX.Color.White });
            layer.Initialize(device);
            layer.Draw(new TestViewport(device), device);

            Assert.Equal(0, device.DrawnCount);
        }

        /// <summary>
        /// A minimal IXnaRenderViewport: its events ignore subscribers, IsInitialized is always
        /// true, RenderCamera returns Camera and the kind is always Main.
        /// </summary>
        private sealed class TestViewport : IXnaRenderViewport
        {
            private readonly GraphicsDevice device;

            public TestViewport(GraphicsDevice device)
            {
                this.device = device;
                // The compiled shader is missing, so the effect is a mock.
                this.Effect = new Mock<IXnaRenderEffect> { DefaultValue = DefaultValue.Mock }.Object;
            }

            public event EventHandler<RenderEventArgs> RenderBegin { add { } remove { } }

            public event EventHandler<RenderEventArgs> RenderEnd { add { } remove { } }

            public ICamera Camera { get; set; }

            public IXnaRenderEffect Effect { get; }

            public bool IsInitialized => true;

            public IXnaDrawable Model { get; set; }

            public ICamera RenderCamera => this.Camera;

            public IDictionary<string, object> RenderProperties { get; } = new Dictionary<string, object>();

            public IXnaRenderTarget RenderTarget { get; set; }

            public ViewPortKind ViewPortKind => ViewPortKind.Main;

            /// <summary>
            /// Passes draws straight to the device, which is where the tests count vertices.
            /// </summary>
            public void Draw(PrimitiveType primitiveType, int vertexCount, int startVertex = 0)
            {
                this.device.Draw(primitiveType, vertexCount, startVertex);
            }

            public void DrawIndexed(PrimitiveType primitiveType, int indexCount, int startIndexLocation = 0, int baseVertexLocation = 0)
            {
                this.device.DrawIndexed(primitiveType, indexCount, startIndexLocation, baseVertexLocation);
            }
        }
    }
}
