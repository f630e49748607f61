using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Workspace.Cache;
using NLog;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// This operation is used to delete a <see cref="Panorama"/>.
    /// </summary>
    [Serializable]
    internal sealed class DeletePanoramaOperation : DeleteOperation<Panorama>
    {
        internal DeletePanoramaOperation(DeleteContext deleteContext) : base(deleteContext)
        {
            // The assigned value can never be undone and is not recomputed when the operation is redone, therefore it is undone directly after updating it.
            ModifyLiveUpdateFlags(OperationLiveUpdateFlags.None, OperationLiveUpdateFlags.UpdateAll);
            PushBack(Entity);
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            // Caching is done in prepare because the cache is not yet completely initialized in the constructor.
            QueryCache.AppendBatchQueryTypes(typeof (Image));
            // Only images with at least one owner can reference the panorama, so unowned images
            // are skipped; each match is modified through a writable clone from the operation
            // unit.
            foreach (var image in QueryCache.Images.Where(i => i.Owners != null && i.Owners.Count > 0)
                .Select(operationUnit.GetWritableClone))
            {
                // An image is recorded as modified only when it actually listed the panorama as an
                // owner, so unrelated images stay unchanged.
                if (image.RemoveOwner(Entity))
                    AddModified(image);
            }

            // The base preparation runs after the image links are removed.
            base.Prepare(operationUnit);
        }
    }

    /// <summary> This operation is used to delete an AbstractPoint. </summary>
    [Serializable]
    internal sealed class DeleteAbstractPointOperation : DeleteOperation<AbstractPoint>
    {
        internal DeleteAbstractPointOperation(DeleteContext deleteContext) : base(deleteContext)
            {}

        internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache,
            IAbstractPoint abstractPoint)
        {
            // A point already queued in this context is skipped, which also stops recursion when
            // points are reached again through setups or sub-points.
            if (operation.Contains(abstractPoint))
                return;
            // The point is queued before its dependents are visited, so any nested call that
            // reaches it returns at the check above.
            operation.PushBack(abstractPoint.Entity());
            // Setups are collected into a list first, then deleted before the technical points
            // they hang on.
            queryCache.AbstractPointToTechnicalPoints[abstractPoint]
                .SelectMany(tp => queryCache.TechnicalPointToSetup[tp])
                .ToList()
                .ForEach(s =>
                {
                    DeleteSetupEntityOperation.Prepare(operation, operationUnit, queryCache, s);
                });
            queryCache.AbstractPointToTechnicalPoints[abstractPoint].ToList().ForEach(
                tp =>
                {
                    DeleteTechnicalPointOperation.Prepare(operation, operationUnit, queryCache, tp, null, null, true);
                });
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            var absPoint = Context.Fetch<AbstractPoint>(operationUnit);
            QueryCache.AppendBatchQueryTypes(
                typeof (AbstractPoint), typeof (TechnicalPoint),
                typeof (Measurement), typeof (Image));
            Prepare(Context, operationUnit, operationUnit.QueryCache, absPoint);
            base.Prepare(operationUnit);
        }
    }
}
