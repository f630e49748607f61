using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.Xna;
using SharpDX;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    internal sealed class CameraFlightRecorder : ICameraFlightRecorder
    {
        private readonly CameraFlight cameraFlight;
        private readonly IEventAggregator eventAggregator;
        private readonly string filename;
        private readonly VideoFormat videoFormat;
        private readonly ShapeManager shapeManager;
        /// <summary>
        /// Defaults to 50 ms of wait per frame, which adds FrameCount times this amount to the
        /// recording time.
        /// </summary>
        private TimeSpan reservedRenderTime = TimeSpan.FromMilliseconds(50);

        public CameraFlightRecorder(ShapeManager shapeManager, CameraFlight cameraFlight, string filename, VideoFormat videoFormat)
        {
            if (shapeManager == null)
                throw new ArgumentNullException("shapeManager");
            if (cameraFlight == null)
                throw new ArgumentNullException("cameraFlight");
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");

            this.shapeManager = shapeManager;
            this.cameraFlight = cameraFlight;
            this.filename = filename;
            this.videoFormat = videoFormat;

            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        public event EventHandler<CameraFlightRecorderProgressEventArgs> Progress;

        public TimeSpan ReservedRenderTime
        {
            get { return this.reservedRenderTime; }
            set { this.reservedRenderTime = value; }
        }

        public Task RecordAsync()
        {
            return Task.Run(new Action(this.RecordCameraFlight)).ContinueWithErrorLogging();
        }

        public Task RecordAsync(int width, int height)
        {
            // Records a copy of the flight on a cloned camera so that changing the viewport size
            // leaves the original camera and flight untouched.
            var cf = new CameraFlight((ICamera) this.cameraFlight.Camera.Clone(), this.cameraFlight);
            cf.Camera.Viewport = new Viewport(0, 0, width, height);
            return this.RecordAsync(cf, this.shapeManager);
        }

        private static byte[] AllocateBuffer(object ms, out int width, out int height)
        {
            ((Stream) ms).Position = 0;
            var image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.None;
            image.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
            image.StreamSource = (Stream) ms;
            image.EndInit();
            image.Freeze();
            width = image.PixelWidth;
            height = image.PixelHeight;
            var format = image.Format;
            // Buffer size is bytes per pixel times pixel count, with no row padding; for example a
            // 32 bpp 640x480 frame gives 4 * 640 * 480 = 1,228,800 bytes.
            return new byte[format.BitsPerPixel / 8 * width * height];
        }

        private void Record(CameraFlight cf, Action render, Func<MemoryStream> queryImageData)
        {
            // The video encoder (frames in, a video file of videoFormat out) is in no part; without it the flight is
            // rendered frame by frame and nothing is written.
#if OTHER_DOMAIN_VERSION
            VideoEncoder encoder = null;
#endif
            try
            {
                var i = 0;
                byte[] buffer = null;
                // Positions the flight on frame 0 and renders it once, so the first capture in the
                // loop has a finished image.
                var next = cf.MoveToFrame(0);
                if (next && render != null)
                    render();

                while (next)
                {
                    // Waits before capturing so the UI thread has time to finish rendering the
                    // current frame; the capture reflects whatever has been drawn when the wait
                    // ends.
                    Thread.Sleep(this.ReservedRenderTime);
                    var ms = queryImageData();
                    // Each iteration captures the frame rendered before advancing, so the image
                    // read here belongs to the previous camera position and the last frame is
                    // captured before NextFrame returns false.
                    next = cf.NextFrame();

                    if (render != null)
                        render();
                    // The encoder and buffer are created from the first captured image, so the
                    // video takes its size from the rendered output rather than from the viewport.
                    if (i == 0)
                    {
                        int width, height;
                        buffer = AllocateBuffer(ms, out width, out height);
#if OTHER_DOMAIN_VERSION
                        encoder = new VideoEncoder(filename, width, height, videoFormat, cf.FramesPerSecond, 64000);
#endif
                    }

                    // The BMP encoding puts its pixel array at the end of the stream, so seeking
                    // to Length minus the buffer size skips the file and info headers and reads
                    // only pixel data.
                    ms.Position = ms.Length - buffer.Length;
                    ms.Read(buffer, 0, buffer.Length);
#if OTHER_DOMAIN_VERSION
                    encoder.AddFrame(buffer);
#endif

                    var progress = this.Progress;
                    if (progress != null)
                        progress(this, new CameraFlightRecorderProgressEventArgs(cf, i, cf.FrameCount));
                    i++;
                }
#if OTHER_DOMAIN_VERSION
                encoder.CompleteAdding();
#endif
            }
            finally
            {
#if OTHER_DOMAIN_VERSION
                encoder.Dispose();
#endif
            }
        }

        private Task RecordAsync(CameraFlight cf, ShapeManager shapeManager)
        {
            var width = (int) cf.Camera.Viewport.Width;
            var height = (int) cf.Camera.Viewport.Height;
            var camera = (ICamera) cf.Camera;
            var renderImage = new DxRenderImage(width, height);
            var viewport = new XnaRenderViewport(renderImage, camera);
            renderImage.Initialize();
            shapeManager.AddViewport(viewport);
            camera.NotifyCameraChanged();

            // Recording runs off the UI thread; rendering and saving the render target are
            // marshalled back to it through Execute.OnUIThread.
            return Task.Run(
                () =>
                {
                    Record(cf, 
                        () => Execute.OnUIThread(() => renderImage.Render()), 
                        () =>
                        {
                            var ms = new MemoryStream();
                            BitmapEncoder encoder = null;

                            Execute.OnUIThread(
                                () =>
                                {
                                    // The BMP encoder is created on the UI thread together with
                                    // the save, so both are used on the thread that owns the
                                    // render target.
                                    encoder = new BmpBitmapEncoder();
                                    viewport.RenderTarget.SaveAs(encoder, ms);
                                });

                            return ms;
                        });
                }).ContinueWith(
                    _ =>
                    {
                        // Runs whether recording succeeded or failed, detaching the temporary
                        // viewport from the shape manager before its render image and viewport are
                        // disposed.
                        shapeManager.RemoveViewport(viewport);
                        viewport.RenderTarget = null;
                        renderImage.Dispose();
                        viewport.Dispose();
                    }).ContinueWithErrorLogging();
        }

        private void RecordCameraFlight()
        {
            this.Record(this.cameraFlight, null, this.QueryImageData);
        }

        private MemoryStream QueryImageData()
        {
            var ms = new MemoryStream();
            BitmapEncoder encoder = null;

            Execute.OnUIThread(() => encoder = new BmpBitmapEncoder());

            // Without a viewport of its own, the capture is requested by event and filled into the
            // stream by whichever subscriber handles SaveRenderTargetEventArgs.
            this.eventAggregator.Publish(new SaveRenderTargetEventArgs(encoder, ms));
            return ms;
        }
    }
}
