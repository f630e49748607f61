/*
 * Process-wide cache of content loaded through a SharpDX Toolkit ContentManager, keyed by asset
 * name and held through weak references so unused assets can be collected. Instance lazily builds
 * the content manager with a service container and resource resolver. Load prunes dead entries
 * first, then returns the cached object or loads it again once it has been collected. When the
 * graphics device service signals device disposal, ResourceDisposing subscribers are told each
 * live asset name, the cache is cleared and the content manager is disposed, to be rebuilt on the
 * next Instance access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SharpDX.Toolkit;
using SharpDX.Toolkit.Content;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    public sealed class XnaResourceContentManager
    {
        #region Private Static Fields

        private static readonly XnaResourceContentManager InstanceField;
        #endregion

        #region Public Events

        public event EventHandler<ResourceDisposingEventArgs> ResourceDisposing;
        #endregion


        #region Private Fields

        /// <summary>
        /// Weak references let the garbage collector reclaim assets nobody holds; the dictionary
        /// then keeps only a dead entry until CleanAssets removes it.
        /// </summary>
        private readonly Dictionary<string, WeakReference> loadedAssets;
        private ContentManager contentManager;
        #endregion


        #region Constructors and Destructors

        static XnaResourceContentManager()
        {
            InstanceField = new XnaResourceContentManager();
        }

        private XnaResourceContentManager()
        {
            this.loadedAssets = new Dictionary<string, WeakReference>();
            // An empty handler is installed so NotifyResourceDisposing can invoke the event
            // without a null check.
            this.ResourceDisposing = new EventHandler<ResourceDisposingEventArgs>((sender, e) =>
            {
            });
            XnaGraphicsDeviceService.Instance.DeviceDisposing += (s, e) => this.DeviceDisposing();
        }
        #endregion


        #region Public Properties

        public static XnaResourceContentManager Instance
        {
            get
            {
                // Builds a content manager only when none exists; if another thread published one
                // first through CompareExchange, the freshly built one is disposed and the
                // published one is kept.
                if (InstanceField.contentManager == null)
                {
                    var serviceContainer = new XnaServiceContainer();
                    var contentManager = new ContentManager(serviceContainer);
                    contentManager.Resolvers.Add(new ResourceContentResolver());

                    if (Interlocked.CompareExchange(
                            ref InstanceField.contentManager,
                            contentManager,
                            null) != null)
                    {
                        contentManager.Dispose();
                    }
                }

                // ReSharper disable once InconsistentlySynchronizedField
                return InstanceField;
            }
        }
        #endregion


        #region Public Methods

        public T Load<T>(string assetName)
        {
            if (string.IsNullOrEmpty(assetName))
            {
                throw new ArgumentNullException("assetName");
            }

            WeakReference reference;
            T resource;

            lock (this.loadedAssets)
            {
                this.CleanAssets();

                // When GetOrAdd creates the entry, the factory loads the asset right away; an
                // existing entry may hold a reference whose target has since been collected.
                reference = this.loadedAssets.GetOrAdd(assetName, an => new WeakReference(this.contentManager.Load<T>(an, null)));
                var target = reference.Target;
                if (target == null)
                {
                    resource = this.contentManager.Load<T>(assetName);
                    this.loadedAssets.AddOrUpdate(assetName, new WeakReference(resource));
                }
                else
                {
                    // Entries are keyed by name only, so loading one name as two different types
                    // is rejected with InvalidOperationException.
                    if (!(target is T))
                    {
                        throw new InvalidOperationException("Important bug. You should not try to load resources with the same name but different types.");
                    }

                    resource = (T)target;
                }
            }

            return resource;
        }
        #endregion


        #region Helper Methods

        private void CleanAssets()
        {
            this.loadedAssets
                .Where(kv => !kv.Value.IsAlive)
                .Select(kv => kv.Key)
                .ToList()
                .ForEach(this.ResourceDisposed);
        }

        private void DeviceDisposing()
        {
            // Disposes all loaded resources, but still lets you load new ones while rendering. 
            this.loadedAssets
                .Where(kv => kv.Value.IsAlive)
                .Select(kv => kv.Key)
                .ToList()
                .ForEach(this.NotifyResourceDisposing);

            lock (this.loadedAssets)
            {
                this.loadedAssets.Clear();
            }

            // Setting the field to null makes the next Instance access build a fresh content
            // manager, so loading keeps working after the device goes away.
            if (InstanceField.contentManager != null)
            {
                InstanceField.contentManager.Dispose();
                InstanceField.contentManager = null;
            }
        }
        #endregion


        #region Event Handling Methods


        private void ResourceDisposed(string asset)
        {
            if (this.loadedAssets.ContainsKey(asset))
            {
                this.loadedAssets.Remove(asset);
            }
        }

        private void NotifyResourceDisposing(string asset)
        {
            this.ResourceDisposing(this, new ResourceDisposingEventArgs(asset));
        }

        #endregion
    }
}
