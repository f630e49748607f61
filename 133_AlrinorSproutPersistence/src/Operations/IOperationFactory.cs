using System.Collections.Generic;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Persistence.Operations
{
    /// <summary>
    /// Creates operations.
    /// </summary>
    public interface IOperationFactory
    {
        /// <summary>
        /// Creates an operation that creates the given entity.
        /// </summary>
        IOperation NewCreateOperation(IEntity entity);

        /// <summary>
        /// Creates an operation that deletes the given entity.
        /// </summary>
        IOperation NewDeleteOperation(IEntity entity);

        /// <summary>
        /// Creates an operation that modifies an entity within a catalog operation unit.
        /// </summary>
        IOperation NewModifyOperation(ICatalogOperationUnit catalogOperationUnit, IEntity newEntity);

        /// <summary>
        /// Creates an operation that modifies an entity within a persistence catalog.
        /// </summary>
        IOperation NewModifyOperation(IPersistenceCatalog persistenceCatalog, IEntity newEntity);

        /// <summary>
        /// Creates an operation that modifies an entity from its old to its new state.
        /// </summary>
        IOperation NewModifyOperation(IEntity oldEntity, IEntity newEntity);

        /// <summary>
        /// Creates a single operation or a composite of the given operations.
        /// </summary>
        IOperation NewSingleOrCompositeOperation(IEnumerable<IOperation> operations);

        /// <summary>
        /// Creates a single operation or a composite of the given operations.
        /// </summary>
        IOperation NewSingleOrCompositeOperation(params IOperation[] operations);
    }
}
