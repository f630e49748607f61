using System.Collections.Generic;
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using NLog;

namespace Alrinor.Sprout.Persistence.Operations
{
    /// <summary>
    /// EventArgs of succeeded operation event.
    /// </summary>
    public sealed class OperationSucceededEventArgs : EventArgs
    {
        /// <summary>
        /// One logger shared by every instance of this class, created once per type.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private readonly EntitySet<Entity> newEntites;
        private readonly EntitySet<Entity> removedEntites;
        private readonly Lazy<IEnumerable<Entity>> newOrModifiedEntites;
        private readonly EntitySet<Entity> modifiedEntites;
        private readonly Lazy<IEnumerable<Entity>> removedOrModifiedEntites;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationSucceededEventArgs"/> class.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="operation">The operation.</param>
        /// <param name="mode">The operation mode.</param>
        public OperationSucceededEventArgs(ITrackingCatalogOperationUnit operationUnit, IOperation operation, OperationMode mode)
        {
            Mode = mode;
            Operation = operation;
            PersistenceCatalog = operationUnit;
            
            // The unit is read here, unlike in the other stage event args, so a null unit throws
            // at construction. The cast requires the unit to return an EntitySet of Entity; any
            // other collection type throws an InvalidCastException.
            newEntites = (EntitySet<Entity>)operationUnit.GetNewEntities<Entity>();
            removedEntites = (EntitySet<Entity>)operationUnit.GetRemovedEntities<Entity>();
            modifiedEntites = (EntitySet<Entity>)operationUnit.GetModifiedEntities<Entity>();

            // The combined lists are built on first access and then reused, so the cost is paid
            // only by handlers that ask for them.
            newOrModifiedEntites = new Lazy<IEnumerable<Entity>>(GetNewOrModifiedEntities);
            removedOrModifiedEntites = new Lazy<IEnumerable<Entity>>(GetRemovedOrModifiedEntities);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the count of changed entites.
        /// </summary>
        /// <value>The count.</value>
        public int ChangedCount
        {
            // Plain sum of the three set sizes. For example, 2 new, 3 modified and 1 removed gives
            // 6. An entity held in more than one set is counted once per set.
            get { return modifiedEntites.Count + removedEntites.Count + newEntites.Count; }
        }

        /// <summary>
        /// Gets the operation mode.
        /// </summary>
        /// <value>The mode.</value>
        public OperationMode Mode { get; private set; }

        /// <summary>
        /// Gets the modified entites.
        /// </summary>
        /// <value>The modified entites.</value>
        public IEnumerable<Entity> ModifiedEntities { get { return modifiedEntites; } }

        /// <summary>
        /// Gets the new entites.
        /// </summary>
        /// <value>The new entites.</value>
        public IEnumerable<Entity> NewEntities { get { return newEntites; } }

        /// <summary>
        /// Gets the new or modified entites.
        /// </summary>
        /// <value>The new or modified entites.</value>
        public IEnumerable<Entity> NewOrModifiedEntities { get { return newOrModifiedEntites.Value; } }

        /// <summary>
        /// Gets the operation.
        /// </summary>
        /// <value>The operation.</value>
        public IOperation Operation { get; private set; }

        /// <summary>
        /// Gets the persistence catalog.
        /// </summary>
        /// <value>The persistence catalog.</value>
        public IPersistenceCatalog PersistenceCatalog { get; private set; }

        /// <summary>
        /// Gets the removed entites.
        /// </summary>
        /// <value>The removed entites.</value>
        public IEnumerable<Entity> RemovedEntities { get { return removedEntites; } }

        /// <summary>
        /// Gets the removed or modified entites.
        /// </summary>
        /// <value>The removed or modified entites.</value>
        public IEnumerable<Entity> RemovedOrModifiedEntities { get { return removedOrModifiedEntites.Value; } }
        #endregion

		#region Methods
        private IEnumerable<Entity> GetNewOrModifiedEntities()
        {
            // ToList takes a snapshot on first access. Later changes to the sets are not seen,
            // because the Lazy keeps this first result. New entities come before modified ones in
            // the list.
            return newEntites.Concat(modifiedEntites).ToList();
        }

        private IEnumerable<Entity> GetRemovedOrModifiedEntities()
        {
            // Same snapshot rule as the new-or-modified list, but removed entities come first,
            // followed by modified ones.
            return removedEntites.Concat(modifiedEntites).ToList();
        }
        #endregion
    }
}
