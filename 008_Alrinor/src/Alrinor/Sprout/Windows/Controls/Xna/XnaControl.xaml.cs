/*
 * Hosts an XNA GraphicsDevice inside a WPF control. On Loaded it gets a device service for the
 * hosting window's handle and builds an off-screen surface sized to the control, shown through the
 * image element. It then runs DeviceInitialize and hooks composition rendering. Each composition
 * frame draws only when the control is marked dirty or the device is lost. A draw clears to the
 * background, runs DeviceRender into the render target, then copies the pixels into the displayed
 * bitmap. Unloaded unhooks rendering and runs DeviceUninitialize, and Dispose also frees the
 * surface and releases the service.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NLog;
using Rendering;
using Color = Microsoft.Xna.Framework.Color;

namespace Alrinor.Sprout.Windows.Controls.Xna
{
    public partial class XnaControl : UserControl, IDisposable, IXnaRenderTarget
    {
        #region Private Members
        /// <summary>
        /// logger
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly object lockObject;

        /// <summary>
        /// When set, this color takes precedence over the Background brush as the clear color in
        /// OnRender.
        /// </summary>
        private Color? backgroundColor;
        /// <summary>
        /// Stays null until the first Loaded that gets past service creation, and is kept across
        /// Unloaded and Loaded so a reload reuses it; only Dispose releases it and sets it back to
        /// null.
        /// </summary>
        private XnaGraphicsDeviceService graphicsDeviceService;
        /// <summary>
        /// Holds the render target and the bitmap bound to image.Source; it is replaced whenever
        /// the size changes or the device is lost.
        /// </summary>
        private RenderTargetSurface renderTargetImageSource;

        /// <summary>
        /// True only after every step of OnLoaded succeeds; this field is separate from the
        /// inherited FrameworkElement.IsLoaded that the GraphicsDevice getter and the frame handler
        /// check.
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// Set by Invalidate and cleared by the frame handler after one draw, so frames are only
        /// redrawn on request.
        /// </summary>
        private bool isDirty;

        /// <summary>
        /// OnDeviceInitialize action.
        /// </summary>
        private Action<GraphicsDevice> onDeviceInitialize;
        /// <summary>
        /// OnDeviceRender action.
        /// </summary>
        private Action<GraphicsDevice> onDeviceRender;
        /// <summary>
        /// OnDeviceUninitialize action.
        /// </summary>
        private Action<GraphicsDevice> onDeviceUninitialize;

        /// <summary>
        /// internal dispose member.
        /// </summary>
        private bool disposed;
        #endregion

        #region Constructors
        public XnaControl()
        {
            this.InitializeComponent();

            this.lockObject = new object();

            // No-op defaults let the callbacks be invoked without null checks; the setters below
            // keep this by replacing null with a no-op.
            this.onDeviceInitialize = gd => { };
            this.onDeviceRender = gd => { };
            this.onDeviceUninitialize = gd => { };
        }
        #endregion

        #region Public Properties
        public Action<GraphicsDevice> DeviceInitialize
        {
            get => this.onDeviceInitialize; set => this.onDeviceInitialize = value ?? (gd => { });
        }

        public Action<GraphicsDevice> DeviceRender { get => this.onDeviceRender; set => this.onDeviceRender = value ?? (gd => { }); }

        public Action<GraphicsDevice> DeviceUninitialize
        {
            get => this.onDeviceUninitialize; set => this.onDeviceUninitialize = value ?? (gd => { });
        }

        public GraphicsDevice GraphicsDevice
        {
            get
            {
                // This checks WPF's IsLoaded, not the isLoaded field, so OnLoaded can use the
                // device before it sets isLoaded.
                if (!this.IsLoaded)
                {
                    logger.Error("XnaControl could not be loaded.");

                    throw new GraphicsDeviceNotCreatedException();
                }

                return this.graphicsDeviceService.GraphicsDevice;
            }
        }

        public IGraphicsDeviceService GraphicsDeviceService => this.graphicsDeviceService;

        public bool IsDirty { get => this.isDirty; set => this.isDirty = value; }

        [Browsable(false)]
        public bool IsDisposed { get => this.disposed; private set => this.disposed = value; }

        /// <summary>
        /// The checks short-circuit left to right, so the service is only queried once it exists.
        /// </summary>
        public bool IsGraphicsDeviceAvailable => this.IsLoaded && this.IsGraphicsServiceAvailable && this.graphicsDeviceService.IsGraphicsDeviceAvailable;

        public bool IsGraphicsDeviceLost => this.graphicsDeviceService.GraphicsDevice.GraphicsDeviceStatus != GraphicsDeviceStatus.Normal;

        public bool IsGraphicsServiceAvailable => this.graphicsDeviceService != null;
        #endregion

        #region Public Methods
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Only marks the control dirty; any number of calls between two composition frames lead to
        /// a single draw on the next frame.
        /// </summary>
        public void Invalidate()
        {
            this.IsDirty = true;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Runs its body at most once; the device is released first so DeviceUninitialize still
        /// sees a live device, and only then are the surface and the service freed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                if (disposing)
                {
                    this.ReleaseDevice();

                    if (this.renderTargetImageSource != null)
                    {
                        this.renderTargetImageSource.Dispose();
                        this.renderTargetImageSource = null;
                    }

                    if (this.graphicsDeviceService != null)
                    {
                        this.graphicsDeviceService.Release(true);
                        this.graphicsDeviceService = null;
                    }
                }

                this.IsDisposed = true;
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
        }

        protected virtual void OnRender()
        {
            if (this.IsGraphicsDeviceAvailable)
            {
                // Clear color order: backgroundColor if set, else the Background brush color when
                // it is a SolidColorBrush, else transparent; for example, a gradient Background
                // gives a transparent clear.
                var background = this.Background as SolidColorBrush;

                this.GraphicsDevice.SetRenderTarget(this.renderTargetImageSource.RenderTarget());
                this.GraphicsDevice.Clear(this.backgroundColor ?? (background != null ? this.ToXnaColor(background.Color) : Color.Transparent));

                this.DeviceRender(this.graphicsDeviceService.GraphicsDevice);

                this.GraphicsDevice.SetRenderTarget(null);

                // Copies the pixels into the WPF bitmap after the render target has been unbound.
                this.renderTargetImageSource.Refresh();
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            // Size changes before the device is available are skipped; OnLoaded builds the surface
            // at the current size itself.
            if (this.IsGraphicsDeviceAvailable)
            {
                this.ResetDeviceState();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Runs once per WPF composition frame while loaded. After a lost device the surface is
        /// recreated at the current size and the image rebound before drawing, so this and later
        /// frames draw to a fresh target.
        /// </summary>
        private void CompositionTargetRendering(object e, EventArgs o)
        {
            if (this.IsVisible && this.IsLoaded)
            {
                // A lost device forces a rebuild and a redraw whatever isDirty is, and leaves
                // isDirty unchanged.
                if (this.IsGraphicsDeviceLost)
                {
                    this.renderTargetImageSource.Dispose();

                    this.renderTargetImageSource = new RenderTargetSurface(this.GraphicsDevice, (int)this.ActualWidth, (int)this.ActualHeight);
                    this.image.Source = this.renderTargetImageSource.Image();

                    this.OnRender();
                }
                else if (this.IsDirty)
                {
                    this.OnRender();

                    this.IsDirty = false;
                }
            }
        }

        private void ResetDeviceState()
        {
            // Clamped to at least 1, so a control with an ActualWidth of 0.6 truncates to 0 and
            // still gets a 1-pixel viewport and target.
            int width = Math.Max(1, (int)this.ActualWidth);
            int height = Math.Max(1, (int)this.ActualHeight);

            this.GraphicsDevice.Viewport = new Viewport(0, 0, width, height);

            // The old surface owns a GPU render target, so it is disposed before being replaced.
            if (this.renderTargetImageSource != null)
            {
                this.renderTargetImageSource.Dispose();
            }

            this.renderTargetImageSource = new RenderTargetSurface(this.GraphicsDevice, width, height);
            this.image.Source = this.renderTargetImageSource.Image();

            this.OnRender();
            this.OnRender();
        }

        private Color ToXnaColor(System.Windows.Media.Color color)
        {
            // Copies the channels byte for byte into XNA's red, green, blue, alpha constructor
            // order.
            return new Color(color.R, color.G, color.B, color.A);
        }

        private void ReleaseDevice()
        {
            // Unhooked first so no frame draws during teardown; removing a handler that is not
            // attached does nothing, so repeated calls are harmless.
            CompositionTarget.Rendering -= this.CompositionTargetRendering;

            // DeviceUninitialize runs only when OnLoaded fully succeeded, so it pairs with one
            // DeviceInitialize.
            if (this.isLoaded && this.graphicsDeviceService != null)
            {
                this.DeviceUninitialize(this.graphicsDeviceService.GraphicsDevice);
            }

            this.isLoaded = false;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Skipped in the designer, when already initialized, or after Dispose.
            if (DesignerProperties.GetIsInDesignMode(this) || this.isLoaded || this.IsDisposed)
            {
                return;
            }

            try
            {
                if (this.graphicsDeviceService == null)
                {
                    var handle = new WindowInteropHelper(Window.GetWindow(this)).Handle;

                    this.graphicsDeviceService = XnaGraphicsDeviceService.AddRef(handle, Math.Max(1, (int)this.ActualWidth), Math.Max(1, (int)this.ActualHeight));
                }

                // The viewport and surface are set up before DeviceInitialize, so the callback
                // sees the control's size.
                this.ResetDeviceState();

                this.DeviceInitialize(this.GraphicsDevice);

                CompositionTarget.Rendering += this.CompositionTargetRendering;

                // Set last, so any failure above leaves it false and a later Loaded tries again.
                this.isLoaded = true;
            }
            catch (Exception exception)
            {
                // Failures are logged and not rethrown, which leaves the control without a device.
                logger.Error("XnaControl could not create the graphics device: {0}", exception);
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            this.ReleaseDevice();
        }
        #endregion
    }
}
