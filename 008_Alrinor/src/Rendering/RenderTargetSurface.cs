/*
 * Pairs an XNA render target with a WPF Bgra32 WriteableBitmap of the same size. The owner draws
 * into RenderTarget() and calls Refresh to copy the target's color data into the bitmap through
 * WriteableBitmapHelper. It displays Image(). Dispose frees the render target.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Alrinor.Sprout.Graphics.Xna;
using Microsoft.Xna.Framework.Graphics;

namespace Rendering
{
    internal sealed class RenderTargetSurface : IDisposable
    {
        private readonly RenderTarget2D renderTarget;
        private readonly ImageSource imageSource;
        private readonly WriteableBitmap writeableBitmap;
        /// <summary>
        /// Becomes true once Dispose has run, and Dispose checks it so the render target is
        /// disposed at most once.
        /// </summary>
        private bool isReady;

        public RenderTargetSurface(GraphicsDevice graphicsDevice, int width, int height)
        {
            this.renderTarget = new RenderTarget2D(graphicsDevice, width, height, false, SurfaceFormat.Color, DepthFormat.None);
            // At 96 DPI, one bitmap pixel is one device-independent unit, so the bitmap's layout
            // size matches the target's pixel size.
            this.writeableBitmap = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgra32, null);
            this.imageSource = this.writeableBitmap;
        }

        public ImageSource Image()
        {
            return this.imageSource;
        }

        [Browsable(false)]
        public bool IsReady
        {
            get => this.isReady; private set => this.isReady = value;
        }

        public RenderTarget2D RenderTarget()
        {
            return this.renderTarget;
        }

        public void Refresh()
        {
            // Reads the target's pixels into the bitmap's back buffer, so it must run after
            // drawing and once the target is unbound.
            WriteableBitmapHelper.UpdateBackBufferWithColor(this.writeableBitmap, this.renderTarget.GetColorData());
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (!this.IsReady)
            {
                if (disposing)
                {
                    this.renderTarget.Dispose();
                }
                this.IsReady = true;
            }
        }
    }
}
