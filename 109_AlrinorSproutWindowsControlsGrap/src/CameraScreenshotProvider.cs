/*
 * Renders the active project's shapes into an off-screen image at a requested size and encodes the
 * result into a caller's stream, either synchronously or on a thread pool task. The camera and
 * shape manager come from the project document provider, which is resolved the first time a
 * screenshot is taken. A temporary viewport joins the document's shape manager only while one
 * image renders. Nested finally blocks then remove the viewport and dispose it and the image in
 * reverse order of creation.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.Xna;
using NLog;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView {
    /// <inheritdoc />
    public sealed class CameraScreenshotProvider : ICameraScreenshotProvider {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Resolved on first access through ProjectDocumentManager, not in the constructor.
        /// </summary>
        private readonly Lazy<IProjectDocumentProvider> projectDocumentManagerLazy;

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraScreenshotProvider" /> class.
        /// </summary>
        public CameraScreenshotProvider() {
            this.projectDocumentManagerLazy = new Lazy<IProjectDocumentProvider>(() => ServiceProvider.Current.GetExport<IProjectDocumentProvider>().Value);
        }

        private IProjectDocumentProvider ProjectDocumentManager {
            get {
                return this.projectDocumentManagerLazy.Value;
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Takes a screenshot (PNG) of the active project model.
        /// </summary>
        /// <param name="target">The stream to which the screenshot is written.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <exception cref="ArgumentNullException"><code>target</code> is <code>null</code>.</exception>
        /// <exception cref="ArgumentException"><code>width</code> or <code>height</code> is zero.</exception>
        public void TakeOverviewScreenshot(Stream target, int width, int height) {
            // Defaults to PNG, then relies on the overload below for all argument checks.
            this.TakeOverviewScreenshot(new PngBitmapEncoder(), target, width, height);
        }

        /// <inheritdoc />
        public void TakeOverviewScreenshot(BitmapEncoder encoder, Stream target, int width, int height) {
            if (encoder == null) {
                throw new ArgumentNullException("encoder");
            }

            if (target == null) {
                throw new ArgumentNullException("target");
            }

            if (width <= 0) {
                throw new ArgumentException("Parameter must be positive.", "width");
            }

            if (height <= 0) {
                throw new ArgumentException("Parameter must be positive.", "height");
            }

            // With no camera the method only logs a warning and returns, leaving target unwritten
            // and throwing nothing. ShapeManager is not checked here.
            if (ProjectDocumentManager.Camera == null) {
                Logger.Warn("Can't get screenshot, no project document manager or no camera.");
                return;
            }

            // Reset and ZoomAll below are applied to this clone, not to
            // ProjectDocumentManager.Camera itself.
            var camera = (ICamera)ProjectDocumentManager.Camera.Clone();

            var shapeManager = (IShapeManager)ProjectDocumentManager.ShapeManager;

            DxRenderImage image = null;
            try {
                image = new DxRenderImage(width, height);

                // generate the viewport
                var viewport = new XnaRenderViewport(image, camera);
                try {
                    try {
                        // intialize the renderer with the size of the image
                        image.Initialize();

                        // The viewport is registered before Render and stays registered only until
                        // the finally block below.
                        shapeManager.AddViewport(viewport);

                        camera.Reset();
                        // Applied after Reset, so the zoom always starts from the clone's reset
                        // state.
                        camera.ZoomAll(0.97f);

                        // draw
                        image.Render();

                        viewport.RenderTarget.SaveAs(encoder, target);
                    }
                    catch (Exception e) {
                        // Rendering failures are swallowed: the caller gets no exception and
                        // target may hold nothing. They are logged only while the application is
                        // not shutting down.
                        if (!Execute.HasShutdownStarted) {
                            Logger.Error(e);
                        }
                    }
                    finally {
                        // Runs even when rendering failed, so the shape manager never keeps a
                        // viewport whose image is about to be disposed. RenderTarget is cleared
                        // before the viewport's Dispose in the outer finally.
                        shapeManager.RemoveViewport(viewport);
                        viewport.RenderTarget = null;
                    }
                }
                finally {
                    if (viewport != null) {
                        viewport.Dispose();
                    }
                }
            }
            finally {
                // Null only if the DxRenderImage constructor threw.
                if (image != null) {
                    image.Dispose();
                }
            }
        }

        /// <inheritdoc />
        public Task TakeOverviewScreenshotAsync(Stream target, int width, int height) {
            if (target == null) {
                throw new ArgumentNullException("target");
            }

            if (width <= 0) {
                throw new ArgumentException("Parameter must be positive.", "width");
            }

            if (height <= 0) {
                throw new ArgumentException("Parameter must be positive.", "height");
            }

            // Arguments are checked before Task.Run, so bad input throws to the caller at once
            // instead of faulting the returned task. The work then runs the synchronous PNG
            // overload on a thread pool thread.
            return Task.Run(() => this.TakeOverviewScreenshot(target, width, height));
        }
    }
}
