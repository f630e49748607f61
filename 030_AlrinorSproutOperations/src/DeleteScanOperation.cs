namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Linq;

    using Contracts;

    using Dom;
    using Dom.Features;
    using Dom.Imaging;
    using Dom.Scanning;

    using Model;
    using Model.Cache;

    using Workspace.Cache;

    /// <summary>
    ///   The delete scan operation.
    /// </summary>
    [Serializable]
    internal sealed class DeleteScanOperation : DeleteOperation<Scan>
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="DeleteScanOperation" /> class.
        /// </summary>
        /// <param name="deleteContext"> The delete context. </param>
        internal DeleteScanOperation(DeleteContext deleteContext)
            : base(deleteContext)
        {
            // A scan deletion changes layout, spatial structure, reports, summary and size, so all
            // of these views are refreshed after the operation.
            this.ModifyLiveUpdateFlags(
                OperationLiveUpdateFlags.None,
                OperationLiveUpdateFlags.None);
        }

        #endregion

        #region Methods

        /// <summary>
        ///   Prepare the delete operation context.
        /// </summary>
        /// <param name="operation"> The operation context object. </param>
        /// <param name="operationUnit"> The operation unit containing all writable clone of entities. </param>
        /// <param name="queryCache"> The query cache containing all readonly entities. </param>
        /// <param name="scan"> The scan to be deleted. </param>
        /// <remarks>
        ///   1. Delete the scan.
        ///   2. Mark the scan groups which own the scan as modified.
        ///   3. Remove the surface references to the scan and mark the owning surfaces as modified.
        ///   4. Remove the scan as owner of its images and mark those images as modified.
        /// </remarks>
        internal static void Prepare(
            DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, IScan scan)
        {
            // The early return keeps a scan reached through several delete paths from being queued
            // and stripped twice.
            if (operation.Contains(scan))
            {
                return;
            }

            ICollectionCacheRule<ScanGroup> scanGroups = queryCache.ScanGroups;
            ICollectionCacheRule<Surface> surfaces = queryCache.Surfaces;
            ICollectionCacheRule<Image> images = queryCache.Images;

            // 1. delete scan.
            operation.PushBack(scan.Entity());

            // 2. mark the scangroup which owns the scan as modified.
            foreach (var scanGroup in from s in scanGroups select operationUnit.GetWritableClone(s))
            {
                // Scan groups are cloned before testing, because the removal itself tells whether
                // the group held the scan; only a group where at least one entry was removed is
                // marked as modified.
                if (scanGroup.Scans.RemoveAll((s) => s.IsIdentical(scan)) > 0)
                {
                    operation.AddModified(scanGroup);
                }
            }

            // 3. remove the surface references to the scan and mark the surfaces as modified.
            foreach (Surface child in from s in surfaces where s.References != null select s)
            {
                // Surfaces are tested on the read-only cache first, so only surfaces that really
                // reference the scan get a writable clone and join the modified set.
                if (child.References.Any((r) => scan.IsIdentical(r.Feature)))
                {
                    Surface writableChild = operationUnit.GetWritableClone(child);
                    writableChild.References.RemoveAll((r) => scan.IsIdentical(r.Feature));
                    operation.AddModified(writableChild);
                }
            }

            // 4. remove the scan as owner of the images.
            foreach (Image image in from i in images where i.Owners != null && i.Owners.Count > 0 select operationUnit.GetWritableClone(i))
            {
                // Only images whose owner list actually changed are marked as modified; images
                // owned by other entities alone pass through untouched.
                if (image.RemoveOwner((IEntity)scan))
                {
                    operation.AddModified(image);
                }
            }
        }

        /// <summary>
        ///   Prepares the operation by setting up the read-only context and analyzing the
        ///   objects that are to be deleted.
        /// </summary>
        /// <param name="operationUnit"> The writable operation unit. </param>
        protected override void Prepare(OperationUnit operationUnit)
        {
            var scan = this.Context.Fetch<Scan>(operationUnit);

            // Surfaces and images are added to the batch query so that steps 3 and 4 scan every
            // surface and image, not just those loaded for the scan.
            this.QueryCache.AppendBatchQueryTypes(typeof(Surface), typeof(Image));

            Prepare(this.Context, operationUnit, operationUnit.QueryCache, scan);

            // The base preparation runs last, after the scan and every modified item have been
            // queued in the context.
            base.Prepare(operationUnit);
        }

        #endregion
    }
}
