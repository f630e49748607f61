namespace Alrinor.Sprout.Operations
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;
    using NLog;
    using Alrinor.Sprout.Persistence.Contracts;    
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model.Windows;
    using System.Collections.Generic;
    using System;
    using System.Globalization;
    using System.Linq;

    public sealed class OperationFactory : IOperationFactory
    {
        #region Construction

        internal OperationFactory()
        {
        }

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        #endregion Construction

        #region Composite operation

        /// <summary>
        /// Creates a <see cref="CompositeOperation"/> from the given operations.
        /// Returns null if no operations are given.
        /// </summary>
        /// <param name="operations"></param>
        /// <returns></returns>
        public Operation NewCompositeOperation(IEnumerable<Operation> operations)
        {
            if (operations == null)
                throw new ArgumentNullException("operations");
            return this.NewCompositeOperation(operations.ToArray());
        }

        /// <summary>
        /// Creates a <see cref="CompositeOperation"/> from the given operations.
        /// Returns null if no operations are given.
        /// </summary>
        /// <param name="operations"></param>
        /// <returns></returns>
        public Operation NewCompositeOperation(params Operation[] operations)
        {
            if (operations == null)
                throw new ArgumentNullException("operations");
            // An empty array gives null, not an empty composite, so callers must check for null.
            if (operations.Length == 0)
                return null;
            return new CompositeOperation(operations);
        }

        #endregion Composite operation

        #region Create

        /// <summary>
        /// Creates an <see cref="Operation"/> that can add a single entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public Operation NewCreateOperation(IEntity entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            OperationContext operationContext = new OperationContext(entity);

            Func<OperationContext, CreateOperation> operationFactory;
            // A registered factory for the concrete runtime type replaces the generic create; base
            // types are not looked up here.
            if (OperationProviders.TryGet(entity.GetType(), out operationFactory))
                return operationFactory(operationContext);

            return new CreateEntityOperation(operationContext);
        }

        IOperation IOperationFactory.NewCreateOperation(IEntity entity)
        {
            return NewCreateOperation(entity);
        }

        #endregion Create

        #region Delete

        /// <summary>
        /// Creates an <see cref="Operation"/> that entirely removes an entity, i.e. deletes its persistent representation.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public Operation NewDeleteOperation(IEntity entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            // A transient entity has no persistent form to delete, so it is refused rather than
            // ignored.
            if (entity.IsTransient())
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unsaved changes : cannot delete a transient object {0}.", entity), "entity");

            DeleteContext operationContext = new DeleteContext(entity);

            Func<DeleteContext, DeleteOperation> operationFactory;
            if (OperationProviders.TryGet(entity.GetType(), out operationFactory))
                return operationFactory(operationContext);

            // Unlike create, delete has no generic fallback; every deletable type needs a
            // registered factory.
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Entity type of \"{0}\" not supported.", entity));
        }

        IOperation IOperationFactory.NewDeleteOperation(IEntity entity)
        {
            return NewDeleteOperation(entity);
        }

        /// <summary>
        /// Creates an <see cref="Operation"/> that entirely removes a series of entities, i.e. deletes their persistent representation.
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public Operation NewDeleteOperation(IEnumerable<IEntity> entities)
        {
            if (entities == null)
                throw new ArgumentNullException("entities");

            // All per-entity contexts are built from this one context, which the composite also
            // receives, so the batch shares one delete state.
            DeleteContext sharedDeleteContext = new DeleteContext();
            List<DeleteOperation> deleteOperations = entities
                .Where(e => e != null && !e.IsTransient())
                .Select(e =>
                {
                    DeleteOperation deleteOp;
                    DeleteContext operationContext;

                    Func<DeleteContext, DeleteOperation> operationFactory;
                    if (OperationProviders.TryGet(e.GetType(), out operationFactory))
                    {
                        operationContext = new DeleteContext(sharedDeleteContext, e);
                        deleteOp = operationFactory(operationContext);
                    }
                    else
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Entity type of \"{0}\" not supported.", e));

                    // Every delete but the last is silenced, so a batch gives feedback once rather
                    // than once per entity.
                    deleteOp.SuppressFeedback = true;

                    return deleteOp;
                })
                .ToList();
            // An input with no non-null, non-transient entities yields null, not an empty
            // composite.
            if (deleteOperations.Count == 0)
                return null;
            else
                deleteOperations.Last().SuppressFeedback = false;
            if (deleteOperations.Count <= 1)
                return deleteOperations[0];
            else
                return new CompositeOperation(deleteOperations, sharedDeleteContext);
        }

        #endregion Delete

        #region Modify

        /// <summary>
        /// Creates an <see cref="Operation"/> that modifies an existing entity according to a new value of an entity.
        /// </summary>
        /// <param name="entity">
        /// The entity whose original instance given as <see cref="ISproutDomainViewModel.OriginalObject"/>
        /// is compared against the current <see cref="ISproutDomainViewModel.BoxedObject"/>
        /// in order to create the operation.
        /// </param>
        /// <returns></returns>
        public Operation NewModifyOperation(ISproutDomainViewModel entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            // The view model itself must implement IEntity, but the diff runs on its original and
            // boxed objects, cast to IEntity.
            if (entity is IEntity)
                return NewModifyOperation((IEntity)entity.OriginalObject, (IEntity)entity.BoxedObject);
            else
                throw new ArgumentException("Only ISproutEntityViewModel can be modified", "entity");
        }

        /// <summary>
        /// Creates an <see cref="Operation"/> that modifies an existing entity according to a new value of an entity.
        /// </summary>
        /// <param name="catalogOperationUnit">Used to fetch the old object state from persistence</param>
        /// <param name="newEntity">The new state of the entity that shall be persisted</param>
        /// <returns></returns>
        public Operation NewModifyOperation(ICatalogOperationUnit catalogOperationUnit, IEntity newEntity)
        {
            if (catalogOperationUnit == null)
                throw new ArgumentNullException("catalogOperationUnit");
            if (newEntity == null)
                throw new ArgumentNullException("newEntity");

            // Use internal OperationUnit class to bypass the shallow clone -> otherwise, Delete/Create will not work correctly!
            IEntity oldEntity;
            // A stored original is cloned, so the diff and the resulting operations never hold the
            // unit's own instance.
            Entity storedEntity = null;
            var opUnit = catalogOperationUnit as OperationUnit;
            if (opUnit != null && opUnit.TryGetOriginalEntity(newEntity.Id, out storedEntity))
            {
                storedEntity = storedEntity.Clone();
            }
            else
                storedEntity = null;

            // Without an original from an OperationUnit, the entity is reloaded by type and id; a
            // missing row is treated as a version conflict, not as a new entity.
            oldEntity = storedEntity ?? (IEntity)catalogOperationUnit.Get(newEntity.GetType(), newEntity.Id);
            if (oldEntity == null)
                throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture, "Cannot get {0} ({1}) from store, version conflict detected!", newEntity.GetType(), newEntity.Id));

            return NewModifyOperation(oldEntity, newEntity);
        }

        IOperation IOperationFactory.NewModifyOperation(ICatalogOperationUnit catalogOperationUnit, IEntity newEntity)
        {
            return NewModifyOperation(catalogOperationUnit, newEntity);
        }


        /// <summary>
        /// Uses a new OperationUnit in order to determine the old state of an entity, and creates a ModifyOperation to persist the newEntity state.
        /// </summary>
        /// <param name="operationUnitProvider"></param>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        /// <exception cref="StaleObjectStateException"/>
        public Operation NewModifyOperation(ICatalogOperationUnitProvider operationUnitProvider, IEntity newEntity)
        {
            if (operationUnitProvider == null)
                throw new ArgumentNullException("operationUnitProvider");
            if (newEntity == null)
                throw new ArgumentNullException("newEntity");

            IEntity oldEntity;
            using (var opUnit = operationUnitProvider.BeginRead())
            {
                oldEntity = (IEntity)opUnit.Get(newEntity.GetType(), newEntity.Id);
            }
            if (oldEntity == null)
                throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture, "Cannot get {0} ({1}) from store, version conflict detected!", newEntity.GetType(), newEntity.Id));

            return NewModifyOperation(oldEntity, newEntity);
        }

        IOperation IOperationFactory.NewModifyOperation(ICatalogOperationUnitProvider operationUnitProvider, IEntity newEntity)
        {
            return NewModifyOperation(operationUnitProvider, newEntity);
        }

        /// <summary>
        /// Creates an <see cref="Operation"/> that modifies an existing entity according to a new value of an entity instance.
        /// </summary>
        /// <param name="oldEntity">
        /// The old state of the entity whose new state is given in newEntity.
        /// This instance is used to detect changes and create a ModifiedProperty itself.  
        /// </param>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">oldEntity or newEntity is null</exception>
        /// <exception cref="ArgumentException">the entities have different metadata, are invalid, or newEntity is read only</exception>
        public Operation NewModifyOperation(IEntity oldEntity, IEntity newEntity)
        {
            // Validate arguments.
            if (oldEntity == null)
                throw new ArgumentNullException("oldEntity");
            if (newEntity == null)
                throw new ArgumentNullException("newEntity");

            // Same type?
            if (oldEntity.Metadata != newEntity.Metadata)
                throw new ArgumentException("Cannot create diff of modified objects of different types!", "newEntity");

            // Special Case: both old and new entity reference the same object
            if (oldEntity == newEntity)
                return null;

            if (!oldEntity.IsValid)
                throw new ArgumentException("original object instance is invalid (i.e. was not properly initialized)", "oldEntity");
            if (!newEntity.IsValid)
                throw new ArgumentException("modified object instance is invalid (i.e. was not properly initialized)", "newEntity");
            // Only the new state is checked for read only, since only it gets written; the old
            // state just has to be valid.
            if (newEntity.IsReadOnly())
                throw new ArgumentException("modified object instance is read only and may not be written", "newEntity");

            List<Operation> operations = new List<Operation>();
            var operationContext = new OperationContext(oldEntity);
            ModifiedTypeOperation modifiedTypeOperation = null;

            Func<ModifiedType, OperationContext, ModifiedTypeOperation> modifiedTypeOperationFactory;
            // The type-specific operation is added first, so in a composite it comes before the
            // property and generic modify operations.
            if (OperationProviders.TryGet(oldEntity.GetType(), out modifiedTypeOperationFactory))
            {
                ModifiedType modifiedType = new ModifiedType(oldEntity.Metadata.InterfaceType, oldEntity, newEntity);
                modifiedTypeOperation = modifiedTypeOperationFactory(modifiedType, operationContext);
                operations.Add(modifiedTypeOperation);
            }

            // A type-specific operation can take over the entity completely by refusing generic
            // modify; then only that operation is returned.
            if (modifiedTypeOperation == null || modifiedTypeOperation.PermitGenericModify)
            {
                // Immutable properties are not compared
                List<TreeNode<DomainObjectDifference>> differences;
                // Differences on immutable properties are filtered out, so a change only to
                // immutable properties counts as no change and yields null.
                if (Operation.AreEqual(oldEntity, newEntity, difference => !difference.ModifiedProperty.Property.IsImmutable, out differences))
                {
                    Logger.Info(() => string.Format(CultureInfo.InvariantCulture, "No changes detected for {0}.", newEntity.GetType()));
                    return null;
                }

                // Do not visit any difference twice
                HashSet<DomainObjectDifference> visitedDifferences = new HashSet<DomainObjectDifference>();

                // ensure topological iteration over difference tree
                foreach (TreeNode<DomainObjectDifference> node in differences.OrderBy(n => n.MinimalLeafDepth))
                {
                    // Stays true only if every difference under this node was already visited;
                    // such a node adds no modified property.
                    bool ignoreNode = true;
                    node.TraverseDepth(difference =>
                    {
                        // The set is shared by all nodes, so a difference in several subtrees
                        // yields at most one operation.
                        if (!visitedDifferences.Add(difference))
                            return false;

                        ModifiedProperty property = difference.ModifiedProperty;
                        ignoreNode = false;
                        // A difference claimed by a property-specific operation gives false, so
                        // the walk does not go on into its children.
                        if (TryAddOperation(operationContext, modifiedTypeOperation, difference, operations))
                            return false;

                        // Same reference means the change lies deeper, so the walk continues.
                        // Otherwise a replaced sub-entity is compared by identity, and the walk
                        // continues only into the same entity's changed state.
                        if (property.OldValue == property.NewValue)
                            return true;

                        // handle subobject change
                        return (property.OldValue as IEntity).IsIdentical((Identifyable)(property.NewValue as IEntity));
                    });
                    if (ignoreNode)
                        continue;

                    Logger.Debug(() => string.Format(CultureInfo.InvariantCulture, "Detected difference: {0}", DomainObject.FormatDifference(node)));
                    // The node's root property is recorded even when only descendants differ, so
                    // the generic modify updates that top-level property as a whole.
                    operationContext.ModifiedProperties.Add(node.Value.ModifiedProperty);
                }

                // Nothing is added when all differences became property operations or were already
                // visited.
                if (operationContext.ModifiedProperties.Count > 0)
                {
                    Func<OperationContext, ModifyEntityOperation> modifyEntityOperationFactory;
                    // Types without a registered factory fall back to the generic entity modify.
                    if (!OperationProviders.TryGet(oldEntity.GetType(), out modifyEntityOperationFactory))
                        modifyEntityOperationFactory = ctx => new ModifyEntityOperation(ctx);
                    operations.Add(modifyEntityOperationFactory(operationContext));
                }
            }

            // Several operations share the one context that holds the modified properties. One
            // operation is returned unwrapped, and none gives null, even when differences existed.
            if (operations.Count > 1)
                return new CompositeOperation(operations, operationContext);
            if (operations.Count > 0)
                return operations.First();
            return null;
        }

        IOperation IOperationFactory.NewModifyOperation(IEntity oldEntity, IEntity newEntity)
        {
            return NewModifyOperation(oldEntity, newEntity);
        }

        #endregion Modify

        #region Generic factory methods

        ///<summary>
        /// Creates an <see cref="Operation"/> that comprises multiple operations of any kind.
        ///</summary>
        ///<param name="operations"></param>
        ///<returns></returns>
        public Operation NewSingleOrCompositeOperation(IEnumerable<Operation> operations)
        {
            if (operations == null)
                throw new ArgumentNullException("operations");
            // Null entries are dropped before counting, so null inputs give null and a single
            // survivor is returned unwrapped.
            return this.NewSingleOrCompositeOperation(operations.Where(o => o != null).ToArray());
        }

        ///<summary>
        /// Creates an <see cref="Operation"/> that comprises multiple operations of any kind.
        ///</summary>
        ///<param name="operations"></param>
        ///<returns></returns>
        public Operation NewSingleOrCompositeOperation(params Operation[] operations)
        {
            if (operations == null)
                throw new ArgumentNullException("operations");

            var nonNullOperations = operations.WhereNotNull().ToList();
            if (nonNullOperations.Count == 0)
                return null;
            else if (nonNullOperations.Count == 1)
                return nonNullOperations[0];

            return new CompositeOperation(nonNullOperations);
        }

        IOperation IOperationFactory.NewSingleOrCompositeOperation(IEnumerable<IOperation> operations)
        {
            if (operations == null)
                throw new ArgumentNullException("operations");
            // OfType keeps only Operation instances; other IOperation implementations and nulls
            // are dropped without error.
            return NewSingleOrCompositeOperation(operations.OfType<Operation>());
        }

        IOperation IOperationFactory.NewSingleOrCompositeOperation(params IOperation[] operations)
        {
            if (operations == null)
                throw new ArgumentNullException("operations");
            return NewSingleOrCompositeOperation(operations.OfType<Operation>());
        }

        #endregion Generic factory methods

        #region Internals

        private static bool TryAddOperation(object operationContext, object modifiedTypeOperation, DomainObjectDifference difference, ICollection<Operation> operations)
        {
            Func<string, ModifiedProperty, OperationContext, ModifiedPropertyOperation> createOperation;

            // Differences whose old instance is not an Entity never get a property-specific
            // operation and fall through to the generic path.
            Entity entity = difference.OldInstance as Entity;
            if (entity == null)
                return false;
            ModifiedProperty property = difference.ModifiedProperty;
            // A type-specific operation can veto property-specific operations for individual
            // properties.
            if (modifiedTypeOperation == null || ((ModifiedTypeOperation)modifiedTypeOperation).PermitModifiedPropertyOperation(property))
            {

                if (OperationProviders.TryGet(property.Property, out createOperation))
                {
                    // IdNoThrow is used because the differing instance may be a sub-object without
                    // a usable id.
                    var entityId = difference.OldInstance.IdNoThrow();
                    ModifiedPropertyOperation modifiedPropertyOperation = createOperation(entityId, property, (OperationContext)operationContext);
                    // A factory may return null to decline; the difference is then left to the
                    // generic modify.
                    if (modifiedPropertyOperation != null)
                    {
                        operations.Add(modifiedPropertyOperation);
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion internals
    }
}
