/*
 * Deletes transformation sets through a DeleteContext. The instance Prepare fetches the set for
 * the unit and runs the static CanDelete on it. If that passes, it queues the set with the static
 * Prepare before handing over to the base class.
 */
namespace Alrinor.Sprout.Operations
{
  using System;
  using Dom;
  using Dom.CoordinateSystems;
  using Model;
  using NLog;

  [Serializable]
  internal sealed class DeleteTransformationSetOperation : DeleteOperation<TransformationSet>
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    internal DeleteTransformationSetOperation(DeleteContext deleteContext)
      : base(deleteContext)
    {
    }

    internal static bool CanDelete(OperationUnit operationUnit, TransformationSet transformationSet)
    {
      if (transformationSet == null)
      {
        throw new ArgumentNullException("transformationSet");
      }

      // Master sets are never deletable, whether or not they have owners.
      if (transformationSet.IsMaster())
      {
        return false;
      }

      // Any owner blocks deletion.
      return !transformationSet.HasOwners();
    }

    internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, ITransformationSet transformationSet)
    {
      if (operation.Contains(transformationSet))
      {
        return;
      }

      // No reference check is made here, unlike the other delete operations: any set not yet in
      // the context is pushed.
      operation.PushBack(transformationSet.Entity());
    }

    protected override void Prepare(OperationUnit operationUnit)
    {
      var entity = Context.Fetch<TransformationSet>(operationUnit);
      // A refused set is only logged, and nothing is queued for it.
      if (!CanDelete(operationUnit, entity))
      {
        // The lambda form means the message is formatted only when warning logging is on.
        Logger.Warn(() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "Can't delete '{0}' because it is missing.", Entity));
        return;
      }

      // The set is pushed before base.Prepare runs.
      Prepare(Context, operationUnit, entity);
      base.Prepare(operationUnit);
    }
  }
}
