/*
 * Base class for drawables that keep graphics resources built from their own data, tracking
 * whether that data needs rebuilding (dirty) and whether it has been frozen. Initialize destroys
 * and then creates resources, remembers the device, clears the dirty flag and calls Frozen when
 * frozen. Commit and Freeze reuse that remembered device, so neither touches the device until
 * Initialize has run once. Setting IsDirty to true unfreezes, and Uninitialize releases resources
 * and forgets the device. Every state change runs under one lock object shared with derived
 * classes.
 */
using System;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    /// <summary>
    /// A base class for drawables that are drawn via efficient buffered APIs like SharpDX
    /// </summary>
    /// <remarks>A derived class can trigger a commit to the graphics hardware by setting IsDirty</remarks>
    public abstract class XnaBufferedDrawableBase : IXnaBufferedDrawable
    {
        #region Fields and Constants

        protected const int ChunkSizeIndices = 4096;
        protected const int ChunkSizeVertices = 4096;
        private bool isDirty;
        private GraphicsDevice graphicsDevice;
        private bool isFrozen;
        private bool isVisible;
        private IXnaRenderViewport renderViewport;

        /// <summary>
        /// Monitor locks are re-entrant, so Freeze can call Commit and Commit can call Initialize
        /// while the same thread already holds this lock.
        /// </summary>
        private readonly object syncRoot;

        #endregion

        #region Constructors and Destructor

        protected XnaBufferedDrawableBase()
        {
            this.syncRoot = new object();
            this.IsVisible = true;
        }

        #endregion

        #region Properties and Indexers

        public bool IsDirty
        {
            get
            {
                return this.isDirty;
            }

            set
            {
                this.isDirty = value;
                // New data invalidates any freeze, so a dirty drawable is never reported as
                // frozen; clearing the flag leaves IsFrozen unchanged.
                if (value)
                {
                    this.IsFrozen = false;
                }
            }
        }

        public bool IsFrozen
        {
            get
            {
                return this.isFrozen;
            }

            protected set
            {
                this.isFrozen = value;
            }
        }

        public virtual bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                this.isVisible = value;
            }
        }

        protected IXnaRenderViewport RenderViewport
        {
            get
            {
                return this.renderViewport;
            }

            set
            {
                this.renderViewport = value;
            }
        }

        protected object SyncRoot
        {
            get
            {
                return this.syncRoot;
            }
        }

        #endregion

        #region Public Methods and Operators

        public abstract void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice);

        public virtual void Commit()
        {
            lock (this.SyncRoot)
            {
                // Without a remembered device, before Initialize or after Uninitialize, the dirty
                // flag simply stays set until the next Initialize.
                if (this.IsDirty && this.graphicsDevice != null)
                {
                    this.Initialize(this.graphicsDevice);
                }
            }
        }

        public virtual void Freeze()
        {
            lock (this.SyncRoot)
            {
                if (!this.IsFrozen)
                {
                    this.IsFrozen = true;
                    // Trace: when frozen while dirty with a device, Commit calls Initialize, which
                    // sees IsFrozen and calls Frozen after rebuilding; without a device nothing
                    // runs now and Initialize calls Frozen later.
                    if (this.IsDirty)
                    {
                        this.Commit();
                    }
                    else if (this.graphicsDevice != null)
                    {
                        this.Frozen();
                    }
                }
            }
        }

        public virtual void Initialize(GraphicsDevice graphicsDevice)
        {
            if (graphicsDevice == null)
            {
                throw new ArgumentNullException("graphicsDevice");
            }

            lock (this.SyncRoot)
            {
                this.DestroyResources(graphicsDevice);
                this.CreateResources(graphicsDevice);
                // The device and flags are updated only after CreateResources returns, so an
                // exception leaves the drawable dirty with its previous device.
                this.graphicsDevice = graphicsDevice;
                this.IsDirty = false;
                if (this.IsFrozen)
                {
                    this.Frozen();
                }
            }
        }

        public virtual void Uninitialize(GraphicsDevice graphicsDevice)
        {
            if (graphicsDevice == null)
            {
                throw new ArgumentNullException("graphicsDevice");
            }

            lock (this.SyncRoot)
            {
                this.DestroyResources(graphicsDevice);
                this.graphicsDevice = null;
                this.IsFrozen = false;
            }
        }

        #endregion

        #region Methods

        protected abstract void CreateResources(GraphicsDevice graphicsDevice);

        protected abstract void DestroyResources(GraphicsDevice graphicsDevice);

        protected abstract void Frozen();

        #endregion
    }
}
