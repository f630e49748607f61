namespace Alrinor.Sprout.Windows.Controls.Xna
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Threading;
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using Alrinor.Sprout.Graphics.Xna;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Utility.Collections;

    using SharpDX.Toolkit.Graphics;

    using Color = SharpDX.Color;
    using Color4 = SharpDX.Color4;
    using Image = System.Windows.Controls.Image;

    /// <summary>The directx render target.</summary>
    [SuppressMessage(
        "Microsoft.Maintainability", 
        "CA1506:AvoidExcessiveClassCoupling", 
        Justification = "Singleton instance needed")]
    public sealed class DxRenderTarget : Image, IXnaRenderTarget, IDisposable
    {
        #region Constants and Fields

        /// <summary>The background property.</summary>
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register(
            "Background", typeof(Brush), typeof(DxRenderTarget), new PropertyMetadata(Brushes.Black));

        /// <summary>The timer.</summary>
        private static readonly RenderTimer Timer = new RenderTimer();

        /// <summary>The is rendering.</summary>
        private static int isRendering;

        /// <summary>The render target.</summary>
        private readonly XnaRenderTarget renderTarget;

        /// <summary>The actual height.</summary>
        private double actualHeight;

        /// <summary>The actual width.</summary>
        private double actualWidth;

        /// <summary>The is disposed.</summary>
        private bool isDisposed;

        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="DxRenderTarget"/> class.</summary>
        public DxRenderTarget()
        {
            this.renderTarget = new XnaRenderTarget();
            this.renderTarget.ImageSourceChanged += s => this.Source = s;
            this.Loaded += this.OnInitialize;
            this.Loaded += this.OnLoaded;
        }

        #endregion

        #region Public Events

        /// <summary>Occurs when rendering.</summary>
        [CLSCompliant(false)]
        public event EventHandler<RenderEventArgs> Rendering;

        #endregion

        #region Public Properties

        /// <summary>
        ///   Gets a value indicating whether is in design mode.
        /// </summary>
        public static bool IsInDesignMode
        {
            get
            {
                // This reads the default value of the designer property registered for this type,
                // not a per-instance value.
                return
                    (bool)
                    DependencyPropertyDescriptor.FromProperty(DesignerProperties.IsInDesignModeProperty, typeof(DxRenderTarget))
                    .Metadata.DefaultValue;
            }
        }

        /// <summary>
        ///   Gets or sets a brush drawn below the scene.
        /// </summary>
        public Brush Background
        {
            get
            {
                return (Brush)this.GetValue(BackgroundProperty);
            }

            set
            {
                this.SetValue(BackgroundProperty, value);
            }
        }

        /// <summary>
        ///   Gets or sets an action executed after the <see cref="GraphicsDevice" /> is initialized.
        /// </summary>
        [CLSCompliant(false)]
        public Action<GraphicsDevice> DeviceInitialize
        {
            get { return this.renderTarget.DeviceInitialize; }

            set { this.renderTarget.DeviceInitialize = value; }
        }

        /// <summary>
        ///   Gets or sets a function executed when the <see cref="GraphicsDevice" /> renders.
        /// </summary>
        [CLSCompliant(false)]
        public Func<GraphicsDevice, RenderEventArgs> DeviceRender
        {
            get { return this.renderTarget.DeviceRender; }

            set { this.renderTarget.DeviceRender = value; }
        }

        /// <summary>
        ///   Gets or sets an action executed before the <see cref="GraphicsDevice" /> is reset.
        /// </summary>
        [CLSCompliant(false)]
        public Action<GraphicsDevice> DeviceUninitialize
        {
            get { return this.renderTarget.DeviceUninitialize; }

            set { this.renderTarget.DeviceUninitialize = value; }
        }

        /// <summary>Gets the graphics device.</summary>
        [CLSCompliant(false)]
        public GraphicsDevice GraphicsDevice
        {
            get { return this.renderTarget.GraphicsDevice; }
        }

        /// <summary>Gets the graphics device service.</summary>
        [CLSCompliant(false)]
        public IGraphicsDeviceService GraphicsDeviceService
        {
            get { return this.renderTarget.GraphicsDeviceService; }
        }

        /// <summary>Gets a value indicating whether is dirty.</summary>
        public bool IsDirty
        {
            get { return this.renderTarget.IsDirty; }
        }

        #endregion

        /// <summary>Clears the depth and stencil buffers.</summary>
        public void ClearDepthAndStencilBuffer()
        {
            this.renderTarget.ClearDepthAndStencilBuffer();
        }

        #region Public Methods and Operators

        /// <summary>Releases resources held by the <see cref="GraphicsDeviceService" />.</summary>
        public void Dispose()
        {
            // Unregister from the shared timer before disposing, so no later tick renders into the
            // disposed target.
            Timer.Stop(this);

            // Wait for any render in progress to finish, then dispose while holding the render flag.
            while (Interlocked.CompareExchange(ref isRendering, 1, 0) != 0)
            {
                Thread.Sleep(5);
            }

            try
            {
                this.isDisposed = true;
                this.renderTarget.Dispose();
            }
            finally
            {
                Interlocked.Exchange(ref isRendering, 0);
            }
        }

        /// <summary>Invalidates the control surface contents.</summary>
        public void Invalidate()
        {
            this.renderTarget.Invalidate();
        }

        /// <summary>Saves the image for debugging purposes.</summary>
        /// <param name="encoder">The encoder.</param>
        /// <param name="target">The target.</param>
        public void SaveAs(BitmapEncoder encoder, Stream target)
        {
            this.renderTarget.SaveAs(encoder, target);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when the value of any dependency property changed.
        /// </summary>
        /// <param name="e">
        /// The event args.
        /// </param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == BackgroundProperty)
            {
                // Only a SolidColorBrush reaches the scene. Any other brush, or null, leaves the
                // previous scene background unchanged.
                var brush = e.NewValue as SolidColorBrush;

                if (brush != null)
                {
                    var c = brush.Color;
                    // The WPF colour is converted with ToXnaRgba and cast to Color4 for the device
                    // clear colour. The target is then invalidated so the new colour is drawn.
                    this.renderTarget.Background = (Color4)c.ToXnaRgba();
                    this.renderTarget.Invalidate();
                }
            }

            base.OnPropertyChanged(e);
        }

        /// <summary>The on render size changed.</summary>
        /// <param name="sizeInfo">The size info.</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // The size is copied into fields because Render also runs on timer threads, where
            // reading the ActualWidth and ActualHeight dependency properties would throw for a
            // thread-affine DependencyObject.
            this.actualWidth = this.ActualWidth;
            this.actualHeight = this.ActualHeight;

            // The render flag is static, so one lock is shared by every instance. If any control
            // is drawing, the targets are not rebuilt here, and Render rebuilds them on a later
            // tick instead.
            if (Interlocked.CompareExchange(ref isRendering, 1, 0) == 0)
            {
                try
                {
                    this.renderTarget.CreateAndBindTargets(this.actualWidth, this.actualHeight);
                }
                finally
                {
                    Interlocked.Exchange(ref isRendering, 0);
                }
            }

            base.OnRenderSizeChanged(sizeInfo);
            this.renderTarget.Invalidate();
        }

        /// <summary>on initialize</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">routed event args</param>
        private void OnInitialize(object sender, RoutedEventArgs e)
        {
            // ReSharper disable PossibleNullReferenceException
            this.Loaded -= this.OnInitialize;

            // ReSharper restore PossibleNullReferenceException
            this.renderTarget.Initialize(this.ActualWidth, this.ActualHeight);
        }

        /// <summary>on loaded</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">routed event args</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // ReSharper disable PossibleNullReferenceException
            this.Loaded -= this.OnLoaded;

            // ReSharper restore PossibleNullReferenceException
            this.Unloaded += this.OnUnloaded;

            // This runs on the UI thread and blocks, polling every 5 ms, until the shared lock is
            // free and the first clear has completed.
            while (!this.Render(true))
            {
                Thread.Sleep(5);
            }

            // The target is invalidated both before and after joining the timer, so it is dirty
            // whichever tick comes first.
            this.renderTarget.Invalidate();
            Timer.Start(this);
            this.renderTarget.Invalidate();
        }

        /// <summary>The on timer elapsed.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so this render runs off
            // the UI thread.
            this.Render(false);
        }

        /// <summary>on unloaded</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">routed event args</param>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= this.OnUnloaded;
            // Re-subscribing Loaded makes a control that is attached again register with the timer
            // and clear again. OnInitialize is not re-added, so device initialization happens only
            // once per instance.
            this.Loaded += this.OnLoaded;

            this.StopRender();
            // Clearing the dirty flag means a detached control does not count as needing a redraw.
            this.renderTarget.IsDirty = false;
        }

        /// <summary>The render.</summary>
        /// <param name="clear">The clear.</param>
        /// <returns>True if the render lock was acquired.</returns>
        private bool Render(bool clear)
        {
            // If another instance, or a timer tick, holds the shared flag, nothing is drawn and
            // false is returned. Timer callers simply skip the frame.
            if (Interlocked.CompareExchange(ref isRendering, 1, 0) != 0)
            {
                return false;
            }

            try
            {
                if (this.isDisposed)
                {
                    return true;
                }

                // Targets are rebuilt only when the stored size differs from the target by more
                // than half a pixel on either axis. For example, 800.3 against 800 is not rebuilt,
                // but 801 against 800 is.
                if (Math.Abs(this.renderTarget.ActualWidth - this.actualWidth) > 0.5
                    || Math.Abs(this.renderTarget.ActualHeight - this.actualHeight) > 0.5)
                {
                    // A zero or negative size never creates targets. That happens while the
                    // control is collapsed or not yet measured.
                    if (this.renderTarget.IsDirty && this.actualWidth > 0 && this.actualHeight > 0)
                    {
                        this.renderTarget.CreateAndBindTargets(this.actualWidth, this.actualHeight);
                    }
                }

                if (clear)
                {
                    this.renderTarget.Clear();
                }
                else
                {
                    this.renderTarget.Render(this.OnRender);
                }

                return true;
            }
            finally
            {
                Interlocked.Exchange(ref isRendering, 0);
            }
        }

        /// <summary>The stop render.</summary>
        private void StopRender()
        {
            // The flag is forced back to 0 only when this call stopped the timer, which means the
            // last registered control was removed.
            if (Timer.Stop(this))
            {
                Interlocked.Exchange(ref isRendering, 0);
            }
        }

        /// <summary>The on render.</summary>
        /// <param name="args">The args.</param>
        private void OnRender(RenderEventArgs args)
        {
            // The delegate is copied first so an unsubscribe on another thread between the null
            // test and the call cannot cause a null invocation.
            var handler = this.Rendering;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #endregion

        /// <summary>The render timer.</summary>
        private sealed class RenderTimer
        {
            #region Constants and Fields

            /// <summary>The targets.</summary>
            private readonly IdentitySet<DxRenderTarget> targets;

            /// <summary>The timer.</summary>
            private readonly System.Timers.Timer timer;

            #endregion

            #region Constructors and Destructors

            /// <summary>Initializes a new instance of the <see cref="RenderTimer"/> class.</summary>
            public RenderTimer()
            {
                this.targets = new IdentitySet<DxRenderTarget>();
                // A 25 ms interval gives about 40 ticks per second, shared by all visible
                // instances.
                this.timer = new System.Timers.Timer(25);
            }

            #endregion

            #region Public Methods and Operators

            /// <summary>The start.</summary>
            /// <param name="target">The target.</param>
            public void Start(DxRenderTarget target)
            {
                var t = this.timer;
                // Locking on the timer keeps the set and the Elapsed subscriptions consistent
                // between Start and Stop calls.
                lock (t)
                {
                    // Add returns false for an instance already present, so a control is never
                    // subscribed twice to Elapsed.
                    if (this.targets.Add(target))
                    {
                        this.timer.Elapsed += target.OnTimerElapsed;
                    }

                    // Starting the timer again is skipped while it is already enabled.
                    if (!this.timer.Enabled)
                    {
                        this.timer.Start();
                    }
                }
            }

            /// <summary>The stop.</summary>
            /// <param name="target">The target.</param>
            /// <returns>True if the timer was stopped.</returns>
            public bool Stop(DxRenderTarget target)
            {
                var t = this.timer;
                lock (t)
                {
                    // Removing an instance that is not registered does nothing, and the method
                    // returns false.
                    if (this.targets.Remove(target))
                    {
                        this.timer.Elapsed -= target.OnTimerElapsed;

                        // The timer keeps running while any other instance is still registered.
                        if (this.targets.Count == 0)
                        {
                            if (this.timer.Enabled)
                            {
                                this.timer.Stop();
                                // True is returned only when this call actually stopped a running
                                // timer.
                                return true;
                            }
                        }
                    }
                }

                return false;
            }

            #endregion
        }
    }
}
