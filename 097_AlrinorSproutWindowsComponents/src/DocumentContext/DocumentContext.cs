/*
 * Base for document contexts: it holds the perspective and a selection manager of its own. It
 * passes through the perspective's catalog, query cache and resolver, returning null when there is
 * no perspective. Optional settings default to null and keys to an empty string, so subclasses
 * override only what they supply. It uses the standard dispose pattern, with an empty hook for
 * subclasses.
 */
using System;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using CoordinateSystemSettings = Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemSettings;
using ImagingSettings = Alrinor.Sprout.Dom.Persistence.Settings.ImagingSettings;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Windows.Components.DocumentContext
{
    public abstract class DocumentContext : IDocumentContext, IDisposable
    {
        private readonly IPerspective perspective;
        private readonly IViewModelSelectionManager selectionManager;

        protected DocumentContext(IPerspective perspective)
        {
            this.perspective = perspective;
            // Each context creates its own selection manager, so selections are not shared between
            // documents.
            this.selectionManager = new ViewModelSelectionManager();
        }

        public virtual ISettingGovernor<AdjustmentSettings> AdjustmentSettings { get { return null; } }
        /// <summary>
        /// Null-safe: with no perspective, the catalog, query cache and resolver are all null.
        /// </summary>
        public IPersistenceCatalog Catalog { get { return Perspective == null ? null : Perspective.Catalog; } }
        public virtual ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings { get { return null; } }

        public virtual ISettingGovernor<GNSSSettings> GNSSSettings { get { return null; } }
        public virtual ISettingGovernor<ImagingSettings> ImagingSettings { get { return null; } }
        public virtual ISettingGovernor<ClipConstraintSettings> ClipConstraintSettings { get { return null; } }
        public IPerspective Perspective { get { return perspective; } }
        public virtual string PropertyGridPaneKey { get { return string.Empty; } }
        public IQueryCache QueryCache { get { return Perspective == null ? null : Perspective.QueryCache; } }
        public ObjectReferenceResolver Resolver { get { return Perspective == null ? null : Perspective.Resolver; } }
        public IViewModelSelectionManager SelectionManager { get { return selectionManager; } }
        public virtual string UnitConverterParameterKey { get { return string.Empty; } }
        /// <summary>
        /// Every subclass must provide this, though it may return null.
        /// </summary>
        public abstract ISettingGovernor<UnitSettings> UnitSettings { get; }
        public void Dispose()
        {
            // Suppressing finalization after Dispose(true) means a finalizer added by a subclass
            // does not run again for an object that has already been disposed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Subclasses override this to release resources; the base has nothing to free.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
