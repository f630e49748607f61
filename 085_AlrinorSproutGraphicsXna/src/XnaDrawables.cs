namespace Alrinor.Sprout.Graphics.Xna
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Graphics.Xna.Contracts;

    using SharpDX.Toolkit.Graphics;

    /// <summary>
    /// Base for drawable containers. Bound items are set up against the current device, released
    /// from it, and disposed together with the container. Subclasses decide what Count, Draw and
    /// the Remove methods act on.
    /// </summary>
    public abstract class XnaDrawables : IXnaDrawables
    {
        private readonly HashSet<IXnaDrawable> boundDrawables = new HashSet<IXnaDrawable>();

        private readonly object syncRoot = new object();

        private GraphicsDevice graphicsDevice = default(GraphicsDevice);

        /// <inheritdoc />
        public abstract int Count { get; }

        /// <summary>Initializes a new instance of the <see cref="XnaDrawables"/> class.</summary>
        protected XnaDrawables()
        {
            this.isVisible = true;
        }

        private bool isVisible;

        /// <inheritdoc />
        public virtual bool IsVisible
        {
            get => this.isVisible;
            set => this.isVisible = value;
        }

        /// <inheritdoc />
        public object SyncRoot
        {
            get
            {
                return this.syncRoot;
            }
        }

        /// <summary>Gets the bound drawables.</summary>
        protected ISet<IXnaDrawable> BoundDrawables
        {
            get
            {
                return this.boundDrawables;
            }
        }

        /// <summary>Gets a value indicating whether this instance is initialized.</summary>
        protected virtual bool IsInitialized
        {
            get
            {
                // The container counts as initialized exactly while a device is held, between
                // Initialize and Uninitialize.
                return this.graphicsDevice != default(GraphicsDevice);
            }
        }

        /// <summary>Binds the specified drawable instance such that it will be disposed when the drawables container is disposed.</summary>
        /// <param name="drawable">The drawable.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if drawable is null.</exception>
        public virtual void Bind(IXnaDrawable drawable)
        {
            if (drawable == null) throw new ArgumentNullException("drawable");

            // The check, the device setup and the insert all happen under one lock. A concurrent
            // Initialize therefore cannot set up the same item twice or skip it.
            lock (this.SyncRoot)
            {
                // The drawable is already bound to this instance.
                if (this.boundDrawables.Contains(drawable))
                    return;

                // Uninitialize the item with this container's device before it joins the set, so
                // it matches the items bound earlier. When the container has no device yet, the
                // item waits for Initialize, which reaches every bound item.
                if (this.IsInitialized)
                    drawable.Initialize(this.graphicsDevice);

                this.boundDrawables.Add(drawable);
            }
        }

        /// <summary>Clears all the bound drawables and disposes them.</summary>
        public virtual void ClearAndDispose()
        {
            lock (this.SyncRoot)
            {
                // Items are released from the device only while one is attached. Without a device
                // there is nothing to release.
                if (this.IsInitialized)
                    this.boundDrawables.ForEach(x => this.Finalize(x));

                // Nested containers empty and dispose their own items first. The outer TryDispose
                // below then finds them already empty.
                this.boundDrawables.OfType<IXnaDrawables>().ParallelForEach(x => x.ClearAndDispose());
                this.boundDrawables.ForEach(x => x.TryDispose());
                this.boundDrawables.Clear();
            }
        }

        /// <summary>Clears all the bound drawables and unbinds them.</summary>
        public virtual void ClearAndUnbind()
        {
            lock (this.SyncRoot)
            {
                if (this.IsInitialized)
                    this.boundDrawables.ForEach(x => this.Uninitialize(x));

                // Unbinding only releases the items from the device and does not dispose them.
                // Nested containers get the same treatment, so their items stay usable by whoever
                // owns them.
                this.boundDrawables.OfType<IXnaDrawables>().ParallelForEach(x => x.ClearAndUnbind());
                this.boundDrawables.Clear();
            }
        }

        /// <inheritdoc />
        public abstract void Clear();

        /// <inheritdoc />
        public abstract void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice);

        /// <inheritdoc />
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Initializes this instance and all bound drawables with the specified graphics device.</summary>
        /// <param name="graphicsDevice">The graphics device.</param>
        public virtual void Initialize(GraphicsDevice graphicsDevice)
        {
            lock (this.SyncRoot)
            {
                // The device is stored before the items are set up. Items bound from now on are
                // then set up too, through the IsInitialized check in Bind.
                this.graphicsDevice = graphicsDevice;
                this.boundDrawables.ForEach(x => x.Initialize(graphicsDevice));
            }
        }

        /// <inheritdoc />
        public abstract bool Remove(IXnaDrawable drawable);

        /// <inheritdoc />
        public abstract bool RemoveAndDispose(IXnaDrawable drawable);

        /// <inheritdoc />
        public abstract bool RemoveAndUnbind(IXnaDrawable drawable);

        /// <summary>Unbinds the specified drawable such that it will not be disposed when the drawables container is disposed.</summary>
        /// <param name="drawable">The drawable.</param>
        /// <returns>A bool value whether the <paramref name="drawable"/> is successfully unbound.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown if drawable is null.</exception>
        public virtual bool Unbind(IXnaDrawable drawable)
        {
            if (drawable == null) throw new ArgumentNullException("drawable");

            lock (this.SyncRoot)
            {
                if (!this.boundDrawables.Remove(drawable))
                {
                    return false;
                }

                // The item is already out of the set, so a later Uninitialize or Dispose of this
                // container will not reach it. It has to be released from the device here, or it
                // stays set up.
                if (this.IsInitialized)
                    drawable.Uninitialize(this.graphicsDevice);

                return true;
            }
        }

        /// <summary>Uninitializes all bound drawables from the specified graphics device and releases it.</summary>
        /// <param name="graphicsDevice">The graphics device.</param>
        public virtual void Uninitialize(GraphicsDevice graphicsDevice)
        {
            lock (this.SyncRoot)
            {
                this.boundDrawables.ForEach(x => x.Uninitialize(graphicsDevice));
                // The items are released first while the device is still known. Clearing it
                // afterwards makes IsInitialized false, so later Bind and Unbind calls skip the
                // device.
                this.graphicsDevice = default(GraphicsDevice);
            }
        }

        /// <summary>Releases unmanaged and - optionally - managed resources.</summary>
        /// <param name="disposing">A value indicating whether managed resources are being disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            lock (this.syncRoot)
            {
                // Only the bound set is disposed here; items that subclasses draw but never bound
                // are theirs to release.
                this.boundDrawables.ForEach(x => x.TryDispose());
            }
        }

        private void Finalize(IXnaDrawable d)
        {
            d.Uninitialize(this.graphicsDevice);
        }

        private void Uninitialize(IXnaDrawable d)
        {
            d.Uninitialize(this.graphicsDevice);
        }
    }
}
