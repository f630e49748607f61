namespace Alrinor.Sprout.Operations.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Event args for <see cref="IOperation.Succeeded"/>
    /// </summary>
    [CLSCompliant(false)]
    public sealed class OperationSucceededEventArgs : OperationEventArgs
    {
        private readonly IAuditLogEntry auditLogEntry;
        private readonly Lazy<IEnumerable<Entity>> changedEntities;
        private readonly EntitySet<Entity> modifiedEntities;
        private readonly EntitySet<Entity> newEntities;
        private readonly Lazy<IEnumerable<Entity>> newOrModifiedEntities;
        private readonly EntitySet<Entity> removedEntities;
        private readonly Lazy<IEnumerable<Entity>> removedOrModifiedEntities;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationSucceededEventArgs"/> class.
        /// </summary>
        /// <param name="operationUnit">The tracking catalog operation unit during whose context the operation is executed.</param>
        /// <param name="operation">The operation which has executed successfully.</param>
        /// <param name="mode">The mode of execution of the operation.</param>
        /// <param name="auditLogEntry">The audit log entry as created by the root audit log entry.</param>
        /// <param name="newEntities">The new entities created during the execution of the operation.</param>
        /// <param name="modifiedEntities">The existing entities modified during the execution of the operation.</param>
        /// <param name="removedEntities">The existing entities removed during the execution of the operation.</param>
        public OperationSucceededEventArgs(
            ITrackingCatalogOperationUnit operationUnit,
            IOperation operation,
            OperationMode mode,
            IAuditLogEntry auditLogEntry,
            EntitySet<Entity> newEntities,
            EntitySet<Entity> modifiedEntities,
            EntitySet<Entity> removedEntities)
            : base(operationUnit, operation, mode)
        {
            // The audit log entry may be null; only the three entity sets are required.
            this.auditLogEntry = auditLogEntry;
            this.newEntities = newEntities ?? throw new ArgumentNullException(nameof(newEntities));
            this.modifiedEntities = modifiedEntities ?? throw new ArgumentNullException(nameof(modifiedEntities));
            this.removedEntities = removedEntities ?? throw new ArgumentNullException(nameof(removedEntities));
            // The combined views are built once, on first read, and copied into lists. Later
            // changes to the entity sets do not show in them, while NewEntities and the others
            // return the live sets.
            this.newOrModifiedEntities = new Lazy<IEnumerable<Entity>>(() => this.newEntities.Concat(this.modifiedEntities).ToList());
            // Removed entities come first here, then modified ones.
            this.removedOrModifiedEntities = new Lazy<IEnumerable<Entity>>(() => this.removedEntities.Concat(this.modifiedEntities).ToList());
            // Order is new, then modified, then removed. An entity held in more than one set
            // appears more than once, which matches ChangedCount.
            this.changedEntities = new Lazy<IEnumerable<Entity>>(() => this.newEntities.Concat(this.modifiedEntities).Concat(this.removedEntities).ToList());
        }

        /// <summary>
        /// Gets the audit log entry.
        /// </summary>
        public IAuditLogEntry AuditLogEntry
        {
            get
            {
                return this.auditLogEntry;
            }
        }

        /// <summary>
        /// Gets the number of changed entities.
        /// </summary>
        public int ChangedCount
        {
            get
            {
                // This sums the three set sizes without removing duplicates, so it is always equal
                // to the number of items in ChangedEntities.
                return this.newEntities.Count + this.modifiedEntities.Count + this.removedEntities.Count;
            }
        }

        /// <summary>
        /// Gets the changed entities.
        /// </summary>
        public IEnumerable<Entity> ChangedEntities
        {
            get
            {
                return this.changedEntities.Value;
            }
        }

        /// <summary>
        /// Gets the modified entities.
        /// </summary>
        public IEnumerable<Entity> ModifiedEntities
        {
            get
            {
                return this.modifiedEntities;
            }
        }

        /// <summary>
        /// Gets the new entities.
        /// </summary>
        public IEnumerable<Entity> NewEntities
        {
            get
            {
                return this.newEntities;
            }
        }

        /// <summary>
        /// Gets the new or modified entities.
        /// </summary>
        public IEnumerable<Entity> NewOrModifiedEntities
        {
            get
            {
                return this.newOrModifiedEntities.Value;
            }
        }

        /// <summary>
        /// Gets the removed entities.
        /// </summary>
        public IEnumerable<Entity> RemovedEntities
        {
            get
            {
                return this.removedEntities;
            }
        }

        /// <summary>
        /// Gets the removed or modified entities.
        /// </summary>
        public IEnumerable<Entity> RemovedOrModifiedEntities
        {
            get
            {
                return this.removedOrModifiedEntities.Value;
            }
        }
    }
}
