/*
 * Applies the same deletion rules to transformations. The rules are that predefined ones are
 * refused, and so is any transformation still listed by a transformation set in QueryCache.
 * Prepare cascades a transformation into a DeleteContext only after every set that uses it is
 * queued. The instance CanDelete passes operationUnit.QueryCache and Entity to the static check.
 */
namespace Alrinor.Sprout.Operations
{
  using System;
  using System.Linq;
  using Dom.CoordinateSystems;
  using Dom.CoordinateSystems.Transformations;
  using Dom.Persistence;
  using Model;
  using Workspace.Cache;

  [Serializable]
  internal sealed class DeleteTransformationOperation : GenericDeleteOperation<Transformation>
  {
    internal DeleteTransformationOperation(DeleteContext deleteContext)
      : base(deleteContext)
    {
    }

    internal static bool CanDelete(OperationUnit operationUnit, QueryCache queryCache, Transformation transformation)
    {
      if (transformation == null)
      {
        throw new ArgumentNullException("transformation");
      }

      if (TransformationManager.Instance.IsPredefined(transformation))
      {
        return false;
      }

      // For example, a transformation used by two sets yields Count 2 and returns false.
      return queryCache.TransformationToTransformationSets[transformation].Count == 0;
    }

    internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, ITransformation transformation)
    {
      if (operation.Contains(transformation))
      {
        return;
      }

      // With two referencing sets and only one of them in the context, All is false and the
      // transformation stays out.
      if (queryCache.TransformationToTransformationSets[transformation].All(operation.Contains))
      {
        operation.PushBack(transformation.Entity());
      }
    }

    protected override bool CanDelete(OperationUnit operationUnit)
    {
      return CanDelete(operationUnit, operationUnit.QueryCache, Entity);
    }
  }
}
