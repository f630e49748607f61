/*
 * Builds the list of surfaces offered in a selection flyout from the active query cache's library
 * surfaces, plus an optional initial surface, filtered and sorted by feature id. The constructor
 * captures the session active at that moment and throws if there is none. Changing the filter
 * calls InvalidateItems, and LoadItems fills AllItems and preselects either the initial surface or
 * the first item.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dom.Cache;
    using Dom.Features;
    using Alrinor.Sprout.Model;
    using Workspace.Cache;
    using Workspace.Session;

    /// <summary>
    /// ViewModel for simple selecting a surface next to record for a measurement. It'll use a <see cref="ISurface"/> too.
    /// </summary>
    public sealed class SelectSurfaceFlyoutViewModel : ItemSelectionFlyoutViewModelBase
    {
        /// <summary>
        /// Read once in the constructor; LoadItems checks this captured session's active project,
        /// so a later session switch is not seen.
        /// </summary>
        private readonly Session activeSession;

        /// <summary>
        /// Added to the loaded list when the cache lacks an identical surface, and used to choose
        /// the preselected item.
        /// </summary>
        private ISurface initializeSurface;

        private Func<ISurface, bool> surfaceFilter;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectSurfaceFlyoutViewModel"/> class.
        /// </summary>
        public SelectSurfaceFlyoutViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Create a new instance of the <see cref="SelectSurfaceFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="surfaceFilter">The surface filter function. A collection of passing ISurface is returned.</param>
        public SelectSurfaceFlyoutViewModel(Func<ISurface, bool> surfaceFilter)
        {
            this.activeSession = SessionManager.Instance.ActiveSession;

            if (this.activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            // Set through the property, so a non-null filter calls InvalidateItems; a null filter
            // equals the default field and triggers nothing.
            this.SurfaceFilter = surfaceFilter;
        }

        /// <summary>
        /// Gets the selected surface
        /// </summary>
        public ISurface SelectedSurface
        {
            get
            {
                if (this.SelectedItem != null)
                {
                    // The as-cast yields null when the selected entity is not a surface.
                    return (this.SelectedItem.Entity as ISurface);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the initial surface.
        /// </summary>
        public ISurface Surface
        {
            get
            {
                return this.initializeSurface;
            }

            set
            {
                // Setting this does not invalidate items, so a new initial surface only affects
                // the next LoadItems call.
                if (this.initializeSurface != value)
                {
                    this.initializeSurface = value;

                    this.NotifyOfPropertyChange(() => this.Surface);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the surface filter.
        /// </summary>
        public Func<ISurface, bool> SurfaceFilter
        {
            set
            {
                // Assigning an equal delegate skips InvalidateItems.
                if (this.surfaceFilter != value)
                {
                    this.surfaceFilter = value;
                    this.InvalidateItems();
                }
            }

            get
            {
                return this.surfaceFilter;
            }
        }

        /// <summary>
        /// Invalidate the filter.
        /// </summary>
        public void ClearFilter()
        {
            if (this.SurfaceFilter != null)
            {
                this.SurfaceFilter = null;
            }
        }

        /// <summary>
        /// Load the target items.
        /// </summary>
        protected override void LoadItems()
        {
            var items = new List<FlyoutTreeItem>();

            if (this.activeSession.ProjectManager.ActiveProject == null)
            {
                // Returns before AllItems is assigned, so any previously loaded items stay in
                // place.
                return;
            }

            if (QueryCache.ActiveQueryCache != null)
            {
                // Copied into a new list so that adding the initial surface leaves the cache's
                // collection unchanged.
                var surfaces = new List<Surface>(QueryCache.ActiveQueryCache.LibrarySurfaces);

                if (this.initializeSurface != null)
                {
                    if (surfaces.Any(s => s.IsIdentical(this.initializeSurface)) == false)
                    {
                        // The cast throws if the initial surface is an ISurface that is not a
                        // Surface.
                        surfaces.Add((Surface)this.initializeSurface);
                    }
                }

                if (this.SurfaceFilter != null)
                {
                    // The filter runs after the initial surface is added, so it can drop that
                    // surface; the later match then finds nothing and SelectedItem becomes null.
                    surfaces = surfaces.Where(tp => this.SurfaceFilter(tp)).ToList();
                }

                // Ordered by FeatureId, so surfaces with ids 7 and 3 are listed as 3 then 7.
                using (var enumerator = surfaces.OrderBy(s => s.FeatureId).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var surface = enumerator.Current;
                        items.Add(new FlyoutTreeItem(surface));
                    }
                }

                this.AllItems = items;
                if (this.initializeSurface == null)
                {
                    // With no initial surface, the first sorted item is selected, or null when the
                    // list is empty.
                    this.SelectedItem = this.AllItems.FirstOrDefault();
                    return;
                }

                // Matched with SurfaceMetadata.AreEqual rather than by reference, so an equal
                // cached copy of the initial surface is selected.
                this.SelectedItem = this.AllItems.FirstOrDefault(item => item.Entity is Surface && SurfaceMetadata.AreEqual((Surface)item.Entity, this.initializeSurface));
            }
            else
            {
                // Without a query cache the list is emptied and the current selection is left
                // unchanged.
                this.AllItems = items;
            }
        }
    
}
}
