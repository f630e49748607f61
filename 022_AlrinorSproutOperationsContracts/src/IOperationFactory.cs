/*
 * Declares how callers build operations. Create and delete take one entity, and the three modify
 * overloads differ only in how the prior state is given. The composite overloads group several
 * operations into one result.
 */
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using System.Collections.Generic;

namespace Alrinor.Sprout.Operations.Contracts
{
    public interface IOperationFactory
    {
        IOperation NewCreateOperation(IEntity entity);

        IOperation NewDeleteOperation(IEntity entity);

        IOperation NewModifyOperation(ICatalogOperationUnit catalogOperationUnit, IEntity newEntity);

        IOperation NewModifyOperation(ICatalogOperationUnitProvider operationUnitProvider, IEntity newEntity);

        IOperation NewModifyOperation(IEntity oldEntity, IEntity newEntity);

        IOperation NewSingleOrCompositeOperation(IEnumerable<IOperation> operations);

        /// <summary>
        /// Groups operations the same way as the enumerable overload, but takes them as a params
        /// argument list.
        /// </summary>
        IOperation NewSingleOrCompositeOperation(params IOperation[] operations);
    }
}
