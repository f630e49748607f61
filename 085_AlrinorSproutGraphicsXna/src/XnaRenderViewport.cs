namespace Alrinor.Sprout.Graphics.Xna
{
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Extensions;
    using SharpDX.Toolkit.Graphics;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// A viewport used to render 3D model.
    /// </summary>
    public class XnaRenderViewport : IXnaRenderViewport
    {
        #region Private Fields

        private ICamera camera;

        private ICamera renderCamera;

        private IXnaRenderTarget renderTarget;

        private IXnaRenderEffect effect;

        private bool disposed;

        private bool initialized;

        private int maxCountPrimitives;

        private IXnaDrawable model;

        private IDictionary<string, object> renderProperties;

        private ViewPortKind viewPortKind;

        #endregion Private Fields

        #region Public Events

        /// <summary>
        /// 3D rendering is ready to start.
        /// </summary>
        public event EventHandler<RenderEventArgs> RenderBegin;

        public event EventHandler<RenderEventArgs> RenderEnd;

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Gets or sets the <see cref="ICamera"/> of current <see cref="IXnaRenderViewport"/> object.
        /// </summary>
        public ICamera Camera
        {
            get
            {
                return this.camera;
            }

            set
            {
                // Returning early matters: without it, assigning the same camera again would
                // dispose it and then subscribe to the disposed object.
                if (this.camera == value)
                {
                    return;
                }

                if (this.camera != null)
                {
                    this.camera.PostCameraChanged -= this.PostCameraChanged;
                    // The viewport owns its camera: a replaced camera is disposed, so a caller
                    // must not keep using a camera after swapping it out.
                    this.camera.TryDispose();
                }

                this.camera = value;

                if (this.camera != null)
                {
                    this.camera.PostCameraChanged += this.PostCameraChanged;
                }
            }
        }

        public IXnaRenderEffect Effect
        {
            get
            {
                return this.effect;
            }

            private set
            {
                this.effect = value;
            }
        }

        [Browsable(false)]
        public bool IsDisposed
        {
            get
            {
                return this.disposed;
            }

            private set
            {
                this.disposed = value;
            }
        }

        /// <summary>
        /// Gets a <see cref="Boolean"/> value to let others to know whether current <see cref="IXnaRenderViewport"/> object
        /// is initialized or not.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return this.initialized;
            }

            private set
            {
                this.initialized = value;
            }
        }

        /// <summary>
        /// Gets the number of primitives that can be rendered in a single pass.
        /// </summary>
        public int MaxCountPrimitives
        {
            get
            {
                return this.maxCountPrimitives;
            }

            private set
            {
                this.maxCountPrimitives = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IXnaDrawable"/> which will be rendered by current <see cref="IXnaRenderViewport"/> object.
        /// </summary>
        public IXnaDrawable Model
        {
            get
            {
                return this.model;
            }

            set
            {
                if (this.model == value)
                {
                    return;
                }

                this.model = value;
            }
        }

        public ICamera RenderCamera
        {
            get
            {
                // Between frames this is the last snapshot taken by OnUpdateEffectParameters;
                // before the first frame, or with no camera, it is the live Camera.
                return this.renderCamera ?? this.Camera;
            }
        }

        public IDictionary<string, object> RenderProperties
        {
            get
            {
                return this.renderProperties;
            }

            private set
            {
                this.renderProperties = value;
            }
        }

        public IXnaRenderTarget RenderTarget
        {
            get
            {
                return this.renderTarget;
            }

            set
            {
                if (this.renderTarget == value)
                {
                    return;
                }

                // Clears the callbacks on the old target so it can no longer drive this viewport.
                if (this.renderTarget != null)
                {
                    this.renderTarget.DeviceInitialize = null;
                    this.renderTarget.DeviceUninitialize = null;
                    this.renderTarget.DeviceRender = null;
                }

                this.renderTarget = value;

                if (this.renderTarget != null)
                {
                    // From here the target decides when the device is initialized, rendered and
                    // torn down; this viewport only reacts to those callbacks.
                    this.renderTarget.DeviceInitialize = this.DeviceInitialize;
                    this.renderTarget.DeviceUninitialize = this.DeviceUninitialize;
                    this.renderTarget.DeviceRender = this.DeviceRender;
                }
            }
        }

        public ViewPortKind ViewPortKind
        {
            get
            {
                return this.viewPortKind;
            }

            set
            {
                if (this.viewPortKind == value)
                {
                    return;
                }

                this.viewPortKind = value;
            }
        }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="XnaRenderViewport"/> class.
        /// </summary>
        public XnaRenderViewport()
        {
            this.Camera = new OrthographicCamera();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XnaRenderViewport"/> class.
        /// </summary>
        /// <param name="renderTarget">
        /// The <see cref="IXnaRenderTarget"/> object which will be rendered by current object.
        /// </param>
        public XnaRenderViewport(IXnaRenderTarget renderTarget)
        {
            // The target is attached before the camera, so the camera's change subscription can
            // already reach a target through Invalidate.
            this.RenderTarget = renderTarget;
            this.Camera = new OrthographicCamera();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XnaRenderViewport"/> class.
        /// </summary>
        /// <param name="renderTarget">
        /// The <see cref="IXnaRenderTarget"/> object which will be rendered by current object.
        /// </param>
        /// <param name="camera">
        /// The <see cref="ICamera"/> used to rendering <see cref="IXnaDrawable"/> in current object.
        /// </param>
        public XnaRenderViewport(IXnaRenderTarget renderTarget, ICamera camera)
        {
            this.RenderTarget = renderTarget;
            // A null camera is accepted; every frame then returns null and nothing is drawn.
            this.Camera = camera;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Release all resource.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Draw(PrimitiveType primitiveType, int vertexCount, int startVertex = 0)
        {
            // Needs an attached target with a live device; no null check is made here.
            this.RenderTarget.GraphicsDevice.Draw(primitiveType, vertexCount, startVertex);
        }

        public void DrawIndexed(PrimitiveType primitiveType, int indexCount, int startIndexLocation = 0, int baseVertexLocation = 0)
        {
            this.RenderTarget.GraphicsDevice.DrawIndexed(primitiveType, indexCount, startIndexLocation, baseVertexLocation);
        }

        /// <summary>
        /// Invalidate current <see cref="IXnaRenderViewport"/> object to let the rendering system to refresh the rendering content
        /// inside.
        /// </summary>
        public void Invalidate()
        {
            var renderTarget = this.RenderTarget;
            // With no target attached, the request is dropped and nothing is redrawn.
            if (renderTarget == null)
            {
                return;
            }

            renderTarget.Invalidate();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (this.IsDisposed)
            {
                return;
            }

            // Detaches the target so it can no longer drive this viewport, then releases the effect.
            this.RenderTarget = null;
            this.Effect.TryDispose();

            // Disposes both the model and the current camera, so neither should be shared with
            // another viewport.
            this.Model.TryDispose();
            this.camera.TryDispose();

            this.IsDisposed = true;
        }

        protected virtual void OnBeginDraw(GraphicsDevice graphicsDevice)
        {
            // Alpha blending is set before RenderBegin, so handlers that draw there blend the same
            // way the model does.
            graphicsDevice.SetBlendState(graphicsDevice.BlendStates.AlphaBlend);
        }

        /// <summary>
        /// Draws the current model when it is visible.
        /// </summary>
        /// <param name="graphicsDevice">The current active graphic device</param>
        protected virtual void OnDraw(GraphicsDevice graphicsDevice)
        {
            var model = this.Model;
            if (model == null)
            {
                return;
            }

            // An invisible model is skipped, but RenderBegin and RenderEnd are still raised for
            // the frame.
            if (!model.IsVisible)
            {
                return;
            }

            model.Draw(this, graphicsDevice);
        }

        /// <summary>
        /// The OnDeviceEnd.
        /// </summary>
        /// <param name="graphicsDevice">The current active GraphicsDevice</param>
        protected virtual void OnEndDraw(GraphicsDevice graphicsDevice)
        {
            // Passing null restores the device's default blend state for whatever draws after this
            // viewport.
            graphicsDevice.SetBlendState(null);
        }

        /// <summary>
        /// The OnEraseBackground.
        /// </summary>
        /// <param name="graphicsDevice">The current active GraphicsDevice</param>
        protected virtual void OnEraseBackground(GraphicsDevice graphicsDevice)
        {
        }

        protected virtual void OnInitialize(GraphicsDevice graphicsDevice)
        {
            if (this.Model == null)
            {
                return;
            }

            this.Model.Initialize(graphicsDevice);
        }

        protected virtual void OnUninitialize(GraphicsDevice graphicsDevice)
        {
            if (this.Model == null)
            {
                return;
            }

            this.Model.Uninitialize(graphicsDevice);
        }

        protected virtual bool OnUpdateEffectParameters(IXnaRenderEffect effect)
        {
            if (this.Camera == null)
            {
                // Clearing the snapshot makes RenderCamera fall back to Camera, which is also null
                // here.
                this.renderCamera = null;
                return false;
            }

            // Clones the camera so the whole frame renders from one fixed snapshot; camera changes
            // raised during the frame only trigger another redraw and do not shift this frame
            // halfway.
            this.renderCamera = (ICamera)this.Camera.Clone();
            effect.Update(this.renderCamera);

            return true;
        }

        #endregion Protected Methods

        #region Private Methods

        private void DeviceInitialize(GraphicsDevice graphicsDevice)
        {
            // The effect and the primitive limit are created before OnInitialize, so overrides can
            // already use Effect and MaxCountPrimitives.
            this.Effect = new XnaRenderEffect(graphicsDevice);
            this.MaxCountPrimitives = graphicsDevice.MaxPrimitiveCount();

            this.OnInitialize(graphicsDevice);

            // Set only after the model has initialized, so IsInitialized never reports true for a
            // half-set-up device.
            this.IsInitialized = true;
        }

        /// <summary>
        /// Builds one frame; returns the shared event args, or null when no camera is set and
        /// nothing was drawn. The order is erase, snapshot camera, begin draw, RenderBegin, draw,
        /// end draw, RenderEnd, so handlers see the frame's blend state and the same args instance.
        /// </summary>
        private RenderEventArgs DeviceRender(GraphicsDevice graphicsDevice)
        {
            // A new dictionary every frame, so properties stored by handlers or the model last for
            // one frame only.
            this.RenderProperties = new ConcurrentDictionary<string, object>();

            this.OnEraseBackground(graphicsDevice);

            if (this.OnUpdateEffectParameters(this.Effect))
            {
                var args = new RenderEventArgs(this.Effect, this.renderCamera);

                this.OnBeginDraw(graphicsDevice);

                var dlgt = this.RenderBegin;
                if (dlgt != null)
                {
                    dlgt(this, args);
                }

                this.OnDraw(graphicsDevice);

                this.OnEndDraw(graphicsDevice);

                var dlgtObj = this.RenderEnd;
                if (dlgtObj != null)
                {
                    dlgtObj(this, args);
                }

                // Unbinds vertex buffers after RenderEnd, so buffers bound by the model or by
                // handlers do not carry over to the next frame or to other users of the device.
                graphicsDevice.ResetVertexBuffers();

                return args;
            }
            else
            {
                return null;
            }
        }

        private void DeviceUninitialize(GraphicsDevice graphicsDevice)
        {
            this.OnUninitialize(graphicsDevice);

            // The model is uninitialized first while the effect still exists; the effect is
            // disposed afterwards.
            this.Effect.TryDispose();
            this.IsInitialized = false;
        }

        private void PostCameraChanged(object sender, EventArgs e)
        {
            // Every camera change asks the target for a redraw; the new camera state is only
            // picked up when the next frame takes its snapshot.
            this.Invalidate();
        }

        #endregion Private Methods
    }
}
