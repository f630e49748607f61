/*
 * Decides whether a user-defined ellipsoid may be deleted and queues it into a shared
 * DeleteContext. The static CanDelete and Prepare both take their reference data from the
 * transformation-set lookup in QueryCache, and the instance override runs the static check on this
 * operation's Entity.
 */
namespace Alrinor.Sprout.Operations
{
  using System;
  using System.Linq;
  using Dom.CoordinateSystems;
  using Dom.Persistence;
  using Model;
  using Workspace.Cache;

  [Serializable]
  internal sealed class DeleteEllipsoidOperation : GenericDeleteOperation<Ellipsoid>
  {
    internal DeleteEllipsoidOperation(DeleteContext deleteContext)
      : base(deleteContext)
    {
    }

    internal static bool CanDelete(OperationUnit operationUnit, QueryCache queryCache, Ellipsoid ellipsoid)
    {
      if (ellipsoid == null)
      {
        throw new ArgumentNullException("ellipsoid");
      }

      if (EllipsoidManager.Instance.IsPredefined(ellipsoid))
      {
        return false;
      }

      // One referencing transformation set is enough to block deletion.
      return queryCache.EllipsoidToTransformationSets[ellipsoid].Count == 0;
    }

    internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, IEllipsoid ellipsoid)
    {
      // An ellipsoid already in the context returns here, so it is never pushed twice.
      if (operation.Contains(ellipsoid))
      {
        return;
      }

      // All is true on an empty collection, so an unreferenced ellipsoid is pushed; if any
      // referencing set is not yet in the context, nothing is added.
      if (queryCache.EllipsoidToTransformationSets[ellipsoid].All(operation.Contains))
      {
        operation.PushBack(ellipsoid.Entity());
      }
    }

    protected override bool CanDelete(OperationUnit operationUnit)
    {
      return CanDelete(operationUnit, operationUnit.QueryCache, Entity);
    }
  }
}
