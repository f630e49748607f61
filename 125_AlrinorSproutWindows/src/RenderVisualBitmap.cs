using Alrinor.Sprout.Utility;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// A rendering bitmap to save the visual.
    /// </summary>
    public sealed class RenderVisualBitmap : IDisposable
    {
        /// <summary>
        /// The mil render target
        /// </summary>
        private static readonly Lazy<Func<object, object>> MilRenderTarget =
            new Lazy<Func<object, object>>(() => DelegateFactory.CreateGetter(typeof(RenderTargetBitmap).GetProperty("UNREADABLE_PROPERTY_NAME", BindingFlags.NonPublic | BindingFlags.Instance)));

        /// <summary>
        /// The bitmapEncoder
        /// </summary>
        private readonly BitmapEncoder bitmapEncoder;

        /// <summary>
        /// The renderTargetBitmap
        /// </summary>
        private readonly RenderTargetBitmap renderTargetBitmap;

        /// <summary>
        /// The visual
        /// </summary>
        private readonly Visual visual;

        /// <summary>
        /// The disposed
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Whether the bitmap encoder has already saved once
        /// </summary>
        private bool saved;

        /// <summary>
        /// Initializes a new instance of the <see cref="RenderVisualBitmap"/> class.
        /// </summary>
        /// <param name="visual">The visual<see cref="Visual"/></param>
        /// <param name="bitmapEncoder">The bitmap encoder<see cref="BitmapEncoder"/></param>
        /// <param name="width">The width<see cref="int"/></param>
        /// <param name="height">The height<see cref="int"/></param>
        /// <param name="dpiX">The dpi X<see cref="double"/></param>
        /// <param name="dpiY">The dpi y<see cref="double"/></param>
        public RenderVisualBitmap(Visual visual, BitmapEncoder bitmapEncoder, int width, int height, double dpiX = 96, double dpiY = 96)
        {
            if (visual == null)
            {
                throw new ArgumentNullException(nameof(visual));
            }

            if (width <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(width));
            }

            if (height <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(height));
            }

            // A zero or negative DPI falls back to 96. Width and height are in pixels: at 192 DPI
            // a 100x100 bitmap covers a 50x50 area of the visual.
            if (dpiX < double.Epsilon)
            {
                dpiX = 96;
            }

            if (dpiY < double.Epsilon)
            {
                dpiY = 96;
            }

            this.visual = visual;
            // A null encoder means the output is PNG.
            this.bitmapEncoder = bitmapEncoder ?? new PngBitmapEncoder();

            // Pbgra32 is the pixel format RenderTargetBitmap accepts.
            this.renderTargetBitmap = new RenderTargetBitmap(width, height, dpiX, dpiY, PixelFormats.Pbgra32);
        }

        /// <summary>
        /// The Dispose
        /// </summary>
        public void Dispose()
        {
            // Dispose may be called repeatedly. Afterwards, Save with a writable stream throws
            // ObjectDisposedException from Render.
            if (this.disposed)
            {
                return;
            }

            if (this.renderTargetBitmap != null)
            {
                // The native render target is read through a non-public property by reflection. If
                // the getter is missing or yields no SafeHandle, nothing is released here.
                var safeHandle = MilRenderTarget.Value != null ? MilRenderTarget.Value(this.renderTargetBitmap) as SafeHandle : null;

                if (safeHandle != null && !safeHandle.IsClosed)
                {
                    safeHandle.Dispose();
                }
            }

            this.disposed = true;
        }

        /// <summary>
        /// The Save
        /// </summary>
        /// <param name="stream">The stream<see cref="Stream"/></param>
        public void Save(Stream stream)
        {
            // A null or read-only stream writes nothing and raises no error.
            if (stream == null || !stream.CanWrite)
            {
                return;
            }

            this.Render();

            var encoder = this.bitmapEncoder;
            if (this.saved)
            {
                encoder = (BitmapEncoder)Activator.CreateInstance(this.bitmapEncoder.GetType());
                foreach (var frame in this.bitmapEncoder.Frames)
                {
                    encoder.Frames.Add(frame);
                }
            }

            encoder.Save(stream);
            this.saved = true;

            this.bitmapEncoder.Frames.Clear();
        }

        /// <summary>
        /// The ToArray
        /// </summary>
        /// <returns>The <see cref="byte[]"/></returns>
        public byte[] ToArray()
        {
            byte[] result;

            using (var stream = new MemoryStream())
            {
                this.Save(stream);

                result = stream.ToArray();
            }

            return result;
        }

        /// <summary>
        /// The Render
        /// </summary>
        private void Render()
        {
            this.ThrowIfDisposed();

            // Rendering happens at save time, so the image shows the visual as it is then, not as
            // it was at construction.
            this.renderTargetBitmap.Clear();
            this.renderTargetBitmap.Render(this.visual);

            var bitmapframe = BitmapFrame.Create((BitmapSource)this.renderTargetBitmap.GetAsFrozen());
            // Freezing makes the frame and its bitmap copy read-only and usable from other threads.
            // The render target itself stays writable for later saves.
            bitmapframe.Freeze();

            this.bitmapEncoder.Frames.Add(bitmapframe);
        }

        /// <summary>
        /// The ThrowIfDisposed
        /// </summary>
        private void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }
    }
}
