/*
 * Guards and queues deletion of user-defined projections. A projection is deletable only when it
 * is not predefined and no transformation set refers to it. Prepare pulls it into a DeleteContext
 * once every referencing set is already there.
 */
namespace Alrinor.Sprout.Operations
{
  using System;
  using System.Linq;
  using Dom.CoordinateSystems.Projections;
  using Dom.Persistence;
  using Model;
  using Workspace.Cache;

  [Serializable]
  internal sealed class DeleteProjectionOperation : GenericDeleteOperation<Projection>
  {
    internal DeleteProjectionOperation(DeleteContext deleteContext)
      : base(deleteContext)
    {
    }

    internal static bool CanDelete(OperationUnit operationUnit, QueryCache queryCache, Projection projection)
    {
      if (projection == null)
      {
        throw new ArgumentNullException("projection");
      }

      // Predefined projections are refused before the cache is consulted.
      if (ProjectionManager.Instance.IsPredefined(projection))
      {
        return false;
      }

      // The check passes only when the reverse lookup from projection to transformation sets is
      // empty.
      return queryCache.ProjectionToTransformationSets[projection].Count == 0;
    }

    internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, IProjection projection)
    {
      if (operation.Contains(projection))
      {
        return;
      }

      // A projection whose sets are all already queued for deletion goes into the context too, so
      // it cascades with them.
      if (queryCache.ProjectionToTransformationSets[projection].All(operation.Contains))
      {
        operation.PushBack(projection.Entity());
      }
    }

    protected override bool CanDelete(OperationUnit operationUnit)
    {
      return CanDelete(operationUnit, operationUnit.QueryCache, Entity);
    }
  }
}
