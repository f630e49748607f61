/*
 * Holds event arguments and a result type for catalog and model changes. A base class keeps three
 * entity sequences (new, modified, removed) and answers type-filtered queries from per-type lists
 * that it builds on demand, with each dictionary guarded by its own lock. Assigning a sequence
 * through its internal setter empties the matching dictionary, so the next typed query filters the
 * new sequence. ModelEventArgs adds flags and an operation on top of that base, and the copy
 * constructors carry state over from an existing instance. The file also has two wrappers around a
 * global-catalog id, a scan-point intersection result and a data-free highlight notification.
 */
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
namespace Alrinor.Sprout.Interactivity
{
    public class PersistenceCatalogEventArgs : System.EventArgs
    {
        /// <summary>
        /// Per-type caches: the key is typeof(T) from a typed query and the value is the subset of
        /// the matching sequence whose elements are T. Each dictionary is also the lock object for
        /// its own lookups and clears.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.List<Alrinor.Sprout.Model.IEntity>> typedModifiedEntities;
        private readonly System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.List<Alrinor.Sprout.Model.IEntity>> typedNewEntities;
        private readonly System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.List<Alrinor.Sprout.Model.IEntity>> typedRemovedEntities;
        /// <summary>
        /// Raw sequences as assigned. They may be null: ChangedEntities and the typed queries treat
        /// null as empty, while the plain getters return it as is.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity> modifiedEntities;
        private System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity> newEntities;
        private System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity> removedEntities;
        private bool anyModifiedRepresentationDependencies;
        private System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Alrinor.Sprout.Model.DomainObjectDifference>> modifiedSettings;
        /// <summary>
        /// Leaves all three sequences null, so every query yields nothing until the internal
        /// setters run.
        /// </summary>
        protected PersistenceCatalogEventArgs()
        {
            this.typedModifiedEntities = new System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.List<Alrinor.Sprout.Model.IEntity>>();
            this.typedNewEntities = new System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.List<Alrinor.Sprout.Model.IEntity>>();
            this.typedRemovedEntities = new System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.List<Alrinor.Sprout.Model.IEntity>>();
            return;
        }
        protected PersistenceCatalogEventArgs(Alrinor.Sprout.Interactivity.PersistenceCatalogEventArgs persistenceCatalogEventArgs)
        {
            this.typedModifiedEntities = new System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.List<Alrinor.Sprout.Model.IEntity>>();
            this.typedNewEntities = new System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.List<Alrinor.Sprout.Model.IEntity>>();
            this.typedRemovedEntities = new System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.List<Alrinor.Sprout.Model.IEntity>>();
            // The three dictionaries are already allocated when this check throws
            // ArgumentNullException.
            if (persistenceCatalogEventArgs == null)
            {
                throw new System.ArgumentNullException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3326));
            }
            else
            {
                this.modifiedEntities = persistenceCatalogEventArgs.modifiedEntities;
                this.newEntities = persistenceCatalogEventArgs.newEntities;
                this.removedEntities = persistenceCatalogEventArgs.removedEntities;
                // The copy starts from a snapshot of the source's type caches in its own
                // dictionaries, so each instance locks and fills its own cache and a setter
                // on one clears only that instance's cache.
                this.typedRemovedEntities = new System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.List<Alrinor.Sprout.Model.IEntity>>(persistenceCatalogEventArgs.typedRemovedEntities);
                this.typedNewEntities = new System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.List<Alrinor.Sprout.Model.IEntity>>(persistenceCatalogEventArgs.typedNewEntities);
                this.typedModifiedEntities = new System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.List<Alrinor.Sprout.Model.IEntity>>(persistenceCatalogEventArgs.typedModifiedEntities);
            }
        }
        public bool AnyModifiedRepresentationDependencies
        {
            get
            {
                return this.anyModifiedRepresentationDependencies;
            }
            set
            {
                this.anyModifiedRepresentationDependencies = value;
            }
        }
        public System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity> ChangedEntities
        {
            get
            {
                // Yields new, then modified, then removed entities; the leading Empty adds
                // nothing. The ?? operators run when the getter is read, so the result keeps the
                // sequences that were current then, even if a setter later replaces a field.
                // Enumeration is still deferred, though, so changes inside those same collections
                // do show up. An entity present in two sets appears twice.
                return System.Linq.Enumerable.Concat<Alrinor.Sprout.Model.IEntity>(System.Linq.Enumerable.Concat<Alrinor.Sprout.Model.IEntity>(System.Linq.Enumerable.Concat<Alrinor.Sprout.Model.IEntity>(System.Linq.Enumerable.Empty<Alrinor.Sprout.Model.IEntity>(), this.newEntities ?? System.Linq.Enumerable.Empty<Alrinor.Sprout.Model.IEntity>()), this.modifiedEntities ?? System.Linq.Enumerable.Empty<Alrinor.Sprout.Model.IEntity>()), this.removedEntities ?? System.Linq.Enumerable.Empty<Alrinor.Sprout.Model.IEntity>());
            }
        }
        public System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity> ModifiedEntities
        {
            get
            {
                return this.modifiedEntities;
            }
            internal set
            {
                this.modifiedEntities = value;
                // The cache is cleared after the new sequence is stored, so the next typed query
                // rebuilds from it. Without the clear, lists filtered from the old sequence would
                // keep being returned.
                lock (this.typedModifiedEntities)
                {
                    this.typedModifiedEntities.Clear();
                }
            }
        }
        public System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Alrinor.Sprout.Model.DomainObjectDifference>> ModifiedSettings
        {
            get
            {
                return this.modifiedSettings;
            }
            internal set
            {
                this.modifiedSettings = value;
            }
        }
        public System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity> NewEntities
        {
            get
            {
                return this.newEntities;
            }
            internal set
            {
                this.newEntities = value;
                // Same reason as in ModifiedEntities: stale lists of new entities must not outlive
                // the sequence they came from.
                lock (this.typedNewEntities)
                {
                    this.typedNewEntities.Clear();
                }
            }
        }
        public System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity> RemovedEntities
        {
            get
            {
                return this.removedEntities;
            }
            internal set
            {
                this.removedEntities = value;
                // Same reason as in ModifiedEntities, applied to the removed set.
                lock (this.typedRemovedEntities)
                {
                    this.typedRemovedEntities.Clear();
                }
            }
        }
        /// <summary>
        /// Short-circuits in the order modified, new, removed. Each check that runs may build and
        /// cache the filtered list for T in that set.
        /// </summary>
        public bool AnyChangesOfType<T>() where T : IEntity
        {
            return this.AnyModifiedEntityOfType<T>() || this.AnyNewEntityOfType<T>() || this.AnyRemovedEntityOfType<T>();
        }
        public bool AnyModifiedEntityOfType<T>() where T : IEntity
        {
            return System.Linq.Enumerable.Any<T>(this.ModifiedEntitiesOfType<T>());
        }
        public bool AnyNewEntityOfType<T>() where T : IEntity
        {
            return System.Linq.Enumerable.Any<T>(this.NewEntitiesOfType<T>());
        }
        public bool AnyRemovedEntityOfType<T>() where T : IEntity
        {
            return System.Linq.Enumerable.Any<T>(this.RemovedEntitiesOfType<T>());
        }
        /// <summary>
        /// Follows the same order as ChangedEntities. The three typed lookups run, and fill their
        /// caches, when this method is called, not when the result is enumerated.
        /// </summary>
        public System.Collections.Generic.IEnumerable<T> ChangedEntitiesOfType<T>() where T : IEntity
        {
            return System.Linq.Enumerable.Concat<T>(System.Linq.Enumerable.Concat<T>(this.NewEntitiesOfType<T>(), this.ModifiedEntitiesOfType<T>()), this.RemovedEntitiesOfType<T>());
        }
        public System.Collections.Generic.IEnumerable<T> ModifiedEntitiesOfType<T>() where T : IEntity
        {
            // Example: if modifiedEntities holds 3 entities and 2 of them are T, the first call
            // filters and stores a 2-element list under typeof(T), and a second call gets that
            // list without rescanning until the setter clears it. The "is T" test also matches
            // derived types, so one entity can sit under several keys. ToList takes a snapshot, so
            // later changes to the underlying collection stay hidden until the setter runs. The
            // lock covers only the lookup; Cast is deferred, so the cached list is enumerated
            // outside the lock.
            lock (this.typedModifiedEntities)
            {
                return System.Linq.Enumerable.Cast<T>(this.typedModifiedEntities.GetOrAdd(typeof(T), (System.Type type) => (modifiedEntities ?? System.Linq.Enumerable.Empty<Alrinor.Sprout.Model.IEntity>()).Where(e => e is T).ToList<Alrinor.Sprout.Model.IEntity>()));
            }
        }
        public System.Collections.Generic.IEnumerable<T> NewEntitiesOfType<T>() where T : IEntity
        {
            // Same caching scheme as ModifiedEntitiesOfType, over newEntities and
            // typedNewEntities.
            lock (this.typedNewEntities)
            {
                return System.Linq.Enumerable.Cast<T>(this.typedNewEntities.GetOrAdd(typeof(T), (System.Type type) => (newEntities ?? System.Linq.Enumerable.Empty<Alrinor.Sprout.Model.IEntity>()).Where(e => e is T).ToList<Alrinor.Sprout.Model.IEntity>()));
            }
        }
        public System.Collections.Generic.IEnumerable<T> RemovedEntitiesOfType<T>() where T : IEntity
        {
            // Same caching scheme as ModifiedEntitiesOfType, over removedEntities and
            // typedRemovedEntities.
            lock (this.typedRemovedEntities)
            {
                return System.Linq.Enumerable.Cast<T>(this.typedRemovedEntities.GetOrAdd(typeof(T), (System.Type type) => (removedEntities ?? System.Linq.Enumerable.Empty<Alrinor.Sprout.Model.IEntity>()).Where(e => e is T).ToList<Alrinor.Sprout.Model.IEntity>()));
            }
        }
    }
    /// <summary>
    /// Passes either the catalog id or the source instance straight to GlobalCatalogEventArgs and
    /// adds no state of its own.
    /// </summary>
    public sealed class GlobalCatalogChangedEventArgs : Alrinor.Sprout.Interactivity.GlobalCatalogEventArgs
    {
        public GlobalCatalogChangedEventArgs(string globalCatalogId) : base(globalCatalogId)
        {
        }
        public GlobalCatalogChangedEventArgs(Alrinor.Sprout.Interactivity.GlobalCatalogChangedEventArgs globalCatalogChangedEventArgs) : base(globalCatalogChangedEventArgs)
        {
        }
    }
    public sealed class GlobalCatalogChangingEventArgs : Alrinor.Sprout.Interactivity.GlobalCatalogEventArgs
    {
        /// <summary>
        /// Can be built only inside the assembly, and only from a changed-args instance, so a
        /// changing notification carries the same base state as its changed counterpart.
        /// </summary>
        internal GlobalCatalogChangingEventArgs(Alrinor.Sprout.Interactivity.GlobalCatalogChangedEventArgs globalCatalogChangedEventArgs) : base(globalCatalogChangedEventArgs)
        {
        }
    }
    public class ModelEventArgs : Alrinor.Sprout.Interactivity.PersistenceCatalogEventArgs
    {
        private bool projectActivated;
        private bool reload;
        private ModelChangingSource source;
        private bool resetCamera;
        /// <summary>
        /// Readonly and set only by the constructors. It stays null when the parameterless or
        /// protected default constructor is used.
        /// </summary>
        private readonly Alrinor.Sprout.Operations.Contracts.IOperation operation;
        protected ModelEventArgs()
        {
        }
        /// <summary>
        /// The base default constructor runs implicitly, so the entity sequences stay null and only
        /// the operation is set.
        /// </summary>
        protected ModelEventArgs(Alrinor.Sprout.Operations.Contracts.IOperation operation)
        {
            this.operation = operation;
        }
        /// <summary>
        /// The base copy runs first and brings over the entity sequences and type caches. The flags
        /// go through their property setters, and the operation is assigned directly because it has
        /// no setter.
        /// </summary>
        protected ModelEventArgs(Alrinor.Sprout.Interactivity.ModelEventArgs modelEventArgs) : base(modelEventArgs)
        {
            if (modelEventArgs == null)
            {
                throw new System.ArgumentNullException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3384));
            }
            else
            {
                this.Source = modelEventArgs.Source;
                this.ProjectActivated = modelEventArgs.ProjectActivated;
                this.Reload = modelEventArgs.Reload;
                this.ResetCamera = modelEventArgs.ResetCamera;
                this.operation = modelEventArgs.Operation;
            }
        }
        /// <summary>
        /// Only ProjectActivated has an internal setter. Reload, Source and ResetCamera are public,
        /// so any event handler can change them.
        /// </summary>
        public bool ProjectActivated
        {
            get
            {
                return this.projectActivated;
            }
            internal set
            {
                this.projectActivated = value;
            }
        }
        public bool Reload
        {
            get
            {
                return this.reload;
            }
            set
            {
                this.reload = value;
            }
        }
        public ModelChangingSource Source
        {
            get
            {
                return this.source;
            }
            set
            {
                this.source = value;
            }
        }
        public bool ResetCamera
        {
            get
            {
                return this.resetCamera;
            }
            set
            {
                this.resetCamera = value;
            }
        }
        public Alrinor.Sprout.Operations.Contracts.IOperation Operation
        {
            get
            {
                return this.operation;
            }
        }
    }
    internal sealed class ScanPointIntersectionResult : IntersectionResult, IScanPointIntersectionResult, IIntersectionResult
    {
        /// <summary>
        /// The point is cast to IShape and IIntersectable before the base constructor runs. Its
        /// runtime type must implement both, or the cast throws InvalidCastException. A null point
        /// passes through the casts, and the null checks here run only after the base constructor
        /// has received the values.
        /// </summary>
        public ScanPointIntersectionResult(Alrinor.Sprout.Model.IObjectReference scan, Alrinor.Sprout.Geometry.Contracts.IPoint3 point, double distanceOnRay, double distanceToRay) : base(scan, (Alrinor.Sprout.Geometry.Contracts.IShape)point, (Alrinor.Sprout.Geometry.Contracts.IIntersectable)point, distanceOnRay, distanceToRay)
        {
            if (scan == null)
            {
                throw new System.ArgumentNullException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3416));
            }
            else if (point == null)
            {
                throw new System.ArgumentNullException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(238));
            }
        }
        public Alrinor.Sprout.Geometry.Contracts.IPoint3 Point
        {
            get
            {
                // Reads back the Shape that the constructor stored from the point. The cast goes
                // through object and relies on that constructor path having set Shape.
                return (Alrinor.Sprout.Geometry.Contracts.IPoint3)(object)this.Shape;
            }
        }
        public Alrinor.Sprout.Model.IObjectReference Scan
        {
            get
            {
                // Returns the base Reference, which the constructor filled with scan.
                return this.Reference;
            }
        }
    }
    /// <summary>
    /// Carries no data; raising the event is the whole signal.
    /// </summary>
    public sealed class ShapesHighlightedEventArgs : System.EventArgs
    {
        public ShapesHighlightedEventArgs()
        {
        }
    }
}
