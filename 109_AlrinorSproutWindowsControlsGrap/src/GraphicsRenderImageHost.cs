/*
 * Hosts graphics rendering in an off-screen DxRenderImage instead of an on-screen element. The
 * constructor builds the render image, wraps it in an XnaRenderViewport with the given camera,
 * attaches a trackball and registers the viewport with the shape manager. SaveAs draws a fresh
 * frame before the base class encodes the output. Dispose releases the shape manager, viewport,
 * image and trackball a single time.
 */
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Windows.Controls.Xna;
using Color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    public sealed class GraphicsRenderImageHost : GraphicsControlHost
    {
        #region Shortcuts

        private readonly System.Windows.Media.SolidColorBrush brush;
        public override System.Windows.Media.Brush Background
        {
            get { return brush; }
        }
        public override System.Windows.FrameworkElement EventSource
        {
            // No framework element exists to raise input events, which matches the null element
            // given to the trackball in the constructor.
            get { return null; }
        }

        #endregion
        #region Lifetime

        public override void Dispose()
        {
            // The flag turns repeated Dispose calls into no-ops, and it is set only after all
            // owned objects have been released.
            if (disposed)
            {
                return;
            }
            ShapeManager.Dispose();
            ShapeManager = null;
            Viewport.Dispose();
            renderImage.Dispose();
            this.Trackball.Dispose();
            disposed = true;
        }

        #endregion

        public GraphicsRenderImageHost(
            int width,
            int height,
            ShapeManager shapeManager,
            GraphicalViewModeManager viewModeManager,
            ICamera camera,
            Color backgroundColor)
        {
            ShapeManager = shapeManager;

            renderImage = new DxRenderImage(width, height);

            this.Viewport = new XnaRenderViewport(renderImage, camera);

            this.Trackball = new Trackball(Viewport.Camera, null, width, height, shapeManager, viewModeManager);

            shapeManager.AddViewport(Viewport);

            renderImage.Background = System.Windows.Media.Color.FromArgb(
                backgroundColor.A,
                backgroundColor.R,
                backgroundColor.G,
                backgroundColor.B);

            this.brush = new System.Windows.Media.SolidColorBrush(renderImage.Background);
            // Freezing makes the brush immutable, so WPF can share it across threads, and
            // Background returns this same instance on every read.
            brush.Freeze();

            renderImage.Initialize();
        }

        private bool disposed;
        private readonly DxRenderImage renderImage;

        public override void SaveAs(BitmapEncoder encoder, Stream target)
        {
            // Draws the current scene into the render image so the saved output shows it rather
            // than whatever frame was last drawn.
            renderImage.Render();

            base.SaveAs(encoder, target);
        }
    }
}
