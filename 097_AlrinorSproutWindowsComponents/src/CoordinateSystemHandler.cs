#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Components
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;

    using global::Alrinor.Sprout.Dom;
    using global::Alrinor.Sprout.Dom.CoordinateSystems;
    using global::Alrinor.Sprout.Model;
    using global::Alrinor.Sprout.Workspace;
    using global::Alrinor.Sprout.Workspace.Session;
    using global::Alrinor.Sprout.Operations;
    using global::Alrinor.Sprout.Operations.Contracts;

    /// <summary>
    /// Handles master coordinate system changes for the active session.
    /// </summary>
    public sealed class CoordinateSystemHandler
    {
        /// <summary>
        /// Instance holder.
        /// </summary>
        private static readonly Lazy<CoordinateSystemHandler> InstanceField = new Lazy<CoordinateSystemHandler>(() => new CoordinateSystemHandler());

        /// <summary>
        /// Cached active session.
        /// </summary>
        private Session activeSession;

        /// <summary>
        /// Loaded global transformation sets.
        /// </summary>
        private EntitySet<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> globalTransformationSets;

        /// <summary>
        /// Constructor.
        /// </summary>
        private CoordinateSystemHandler()
        {
        }

        /// <summary>
        /// Singleton accessor.
        /// </summary>
        public static CoordinateSystemHandler Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        /// <summary>
        /// Gets the active session instance.
        /// </summary>
        private Session ActiveSession
        {
            get
            {
                // The session is read from the manager each time; when it changes, the cached
                // global sets of the previous session are dropped.
                Session current = SessionManager.Instance.ActiveSession;
                if (!ReferenceEquals(current, this.activeSession))
                {
                    this.activeSession = current;
                    this.globalTransformationSets = null;
                }

                return this.activeSession;
            }
        }

        /// <summary>
        /// Loads the global transformation sets from the global catalog. Needed to determine global/local status.
        /// </summary>
        /// <returns>List of Global GCS</returns>
        public IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> LoadGlobalCoordinatesSystems()
        {
            return Model.MetadataProviderExtensions.ToEntitySet(((Perspective<IGlobalCatalog>)this.ActiveSession[GlobalCatalogId.CoordinateSystems]).QueryCache.TransformationSets);
        }

        /// <summary>
        /// Sets the provided <see cref="ITransformationSet"/> as Master.
        /// </summary>
        /// <param name="transformationSet">Instance of a GCS</param>
        public void UpdateMaster(ITransformationSet transformationSet)
        {
            this.UpdateMaster(transformationSet, null, OperationNotificationOptions.None);
        }

        /// <summary>
        /// Sets the provided <see cref="ITransformationSet"/> as Master.
        /// </summary>
        /// <param name="transformationSet">Instance of a GCS</param>
        /// <param name="notification">Notification to be performed on the set operation.</param>
        /// <param name="operationNotificationOptions">Notification on evaluation options.</param>
        public void UpdateMaster(ITransformationSet transformationSet, Action<IOperation> notification, OperationNotificationOptions operationNotificationOptions)
        {
            // Nothing is done for a null set or one that is already master, so no empty operation
            // reaches the undo history.
            if (transformationSet == null || transformationSet.IsMaster())
            {
                return;
            }

            // A transient set is passed as null to the operation and never gets a source catalog.
            SetMasterCoordinateSystemOperation op = new SetMasterCoordinateSystemOperation(transformationSet.IsTransient() ? null : transformationSet);

            if (!transformationSet.IsTransient())
            {
                // Read before the cache, so the global sets of a previous session are dropped first.
                Session session = this.ActiveSession;

                // The global sets are loaded on first use only and reused afterwards, so catalog
                // changes made later in the session are not reflected.
                if (this.globalTransformationSets == null)
                {
                    this.globalTransformationSets = Model.MetadataProviderExtensions.ToEntitySet(this.LoadGlobalCoordinatesSystems());
                }

                // Only a set found in the global catalog gets that catalog recorded as its source;
                // any other set is left without one.
                if (this.globalTransformationSets.Contains<ITransformationSet>(transformationSet))
                {
                    op.SourceCatalog = ((Perspective<IGlobalCatalog>)session[GlobalCatalogId.CoordinateSystems]).Catalog;
                }
            }

            // Running through the history makes the change undoable and lets the caller's
            // notification run with the given options.
            Operation.History.Do(op, notification, operationNotificationOptions);
        }
    }
}
