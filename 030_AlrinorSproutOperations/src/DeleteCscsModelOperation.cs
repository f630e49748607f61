/*
 * Decides whether a coordinate system model may be deleted and queues it into a DeleteContext for
 * removal.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class DeleteCscsModelOperation : GenericDeleteOperation<CscsModel>
    {
        internal DeleteCscsModelOperation(DeleteContext deleteContext)
            : base(deleteContext)
        {
        }

        internal static bool CanDelete(OperationUnit operationUnit, QueryCache queryCache, CscsModel cscsModel)
        {
            if (cscsModel == null)
            {
                throw new ArgumentNullException("cscsModel");
            }

            // Predefined models are never deletable; any other model is deletable only when no
            // transformation set is mapped to it in the query cache.
            if (!CscsModelManager.Instance.IsPredefinedCscsModel(cscsModel))
            {
                return queryCache.CscsModelToTransformationSets[cscsModel].Count == 0;
            }

            return false;
        }

        internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, ICscsModel cscsModel)
        {
            if (operation.Contains(cscsModel))
            {
                return;
            }

            // The model is queued only once every mapped transformation set is already queued;
            // with none mapped, All returns true and the model is queued. For example, two sets
            // with one not yet queued leave the model out.
            if (queryCache.CscsModelToTransformationSets[cscsModel].All(operation.Contains))
            {
                operation.PushBack(cscsModel.Entity());
            }
        }

        protected override bool CanDelete(OperationUnit operationUnit)
        {
            return CanDelete(operationUnit, operationUnit.QueryCache, Entity);
        }
    }
}
