namespace Alrinor.Sprout.Operations
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// This operation changes the <see cref="Dom.CoordinateSystems.TransformationSet"/> that is assigned to a <see cref="Dom.DataSource"/>.
    /// </summary>
    [Serializable]
    public sealed class SetDataSourceCoordinateSystemOperation : CoordinateSystemOperation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        [DataMember(Name = "ds")]
        private readonly DataSource dataSource;

        [DataMember(Name = "oats")]
        private readonly List<TransformationSet> oldAssignedTransformationSets;

        [DataMember(Name = "ts")]
        private TransformationSet transformationSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetDataSourceCoordinateSystemOperation"/> class.
        /// </summary>
        /// <param name="dataSource">The data source whose transformation set should be set.</param>
        /// <param name="transformationSet">The transformation set to assign to the data source. Can be null.</param>
        public SetDataSourceCoordinateSystemOperation(IDataSource dataSource, ITransformationSet transformationSet)
        {
            // A null data source is rejected outright, although a null transformation set is
            // allowed and means the data source is left without any set.
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            // Only persisted data sources are accepted, because Execute looks up their current
            // sets in the query cache.
            if (dataSource.IsTransient())
            {
                throw new ArgumentException("Assigning a CSU to a new DataSource is not allowed! The given DataSource must already exist at this point.", "dataSource");
            }

            // The transient check applies only to a non-null set; passing null unassigns the data
            // source.
            if (transformationSet != null)
            {
                if (transformationSet.IsTransient())
                {
                    throw new ArgumentException("Assigning a new CSU is not allowed! The given CSU must already exist at this point. This operation is only for assigning existing CSUs to DataSources.", "transformationSet");
                }
            }

            this.dataSource = (DataSource)dataSource;
            this.transformationSet = (TransformationSet)transformationSet;
            // This starts empty and is filled during Execute with every set that lost this data
            // source as owner, so Finalize can renew exactly those.
            this.oldAssignedTransformationSets = new List<TransformationSet>();
        }

        /// <summary>
        /// Gets a value indicating whether this operation can be redone.
        /// </summary>
        public override bool CanRedo
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this operation can be undone. If true, then this operation might be stored to the audit log.
        /// </summary>
        public override bool CanUndo
        {
            get { return true; }
        }

        public override string AuditLogEntryKind
        {
            get { return "CoordinateSystemChanged"; }
        }

        /// <summary>
        /// Adds the affected data source to the transformation set.
        /// </summary>
        /// <param name="operationUnit">The current operation unit.</param>
        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            if (this.dataSource != null)
            {
                // Each set currently owning the data source is made writable first, so owner
                // removal happens on a clone registered with the unit and not on the cached
                // instance.
                foreach (var oldTransformationSet in QueryCache.EntityToTransfomationSets[this.dataSource].Select(operationUnit.GetWritableClone))
                {
                    // Only sets where removal actually happened are updated and remembered; the
                    // others are left untouched.
                    if (oldTransformationSet.RemoveOwner(this.dataSource))
                    {
                        operationUnit.Update(oldTransformationSet);
                        this.oldAssignedTransformationSets.Add(oldTransformationSet);
                    }
                }
            }

            if (this.transformationSet != null)
            {
                if (this.dataSource != null)
                {
                    // The field is replaced by the writable clone, so Finalize later works with
                    // the modified instance that now owns the data source.
                    this.transformationSet = operationUnit.GetWritableClone(this.transformationSet);
                    this.transformationSet.AddOwner(this.dataSource);
                }

                // With a null data source the set is still updated, just without a new owner.
                operationUnit.Update(this.transformationSet);
            }
        }

        /// <summary>
        /// Finalizes the current operation unit. The transformation sets are renewed, the setups are updated
        /// and the averaged points are recalculated.
        /// </summary>
        /// <param name="operationUnit">The current operation unit.</param>
        protected override void Finalize(OperationUnit operationUnit)
        {
            var transformationSets = QueryCache.TransformationSets.ToEntitySet();
            
            // Only old sets that the cache still knows are swapped in; sets missing from the cache
            // are not added back.
            this.oldAssignedTransformationSets
                .Where(t => transformationSets.Contains(t))
                .ForEach(t => transformationSets.Replace(t));

            if (this.transformationSet != null)
            {
                // Local filenames are established before the set enters the provider, so the
                // renewed sets carry resolved files.
                this.transformationSet.EstablishLocalFilenames(operationUnit);
                transformationSets.Replace(this.transformationSet);
            }

            // The provider receives the whole cached collection with the changed sets substituted,
            // not only the changed ones.
            operationUnit.TransformationSetProvider.Value.Renew(transformationSets);

            // Setups must be updated after the renewal so they see the new assignment; if any
            // setup changed, the completed flag is reset so the averaged points are fully
            // recalculated.
            if (Diagnostics.ExecuteAndLogTime(() => UpdateSetups(operationUnit), "Updating setups", Logger, LogLevel.Info).Count > 0)
            {
                ((OperationLiveUpdate)operationUnit.LiveUpdate).ResetRecalculateAveragedPointsCompleted();
            }
            ((OperationLiveUpdate)operationUnit.LiveUpdate).ReCalculateAveragedPoints();
        }
    }
}
