using System;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// ICatalogOperationUnit extensions.
    /// </summary>
    static internal class CatalogOperationUnitExtensions
    {
        /// <summary>
        /// Helper method to copy the Blob from one ICatalogOperationUnit to another.
        /// </summary>
        /// <param name="src">Source ICatalogOperationUnit.</param>
        /// <param name="dst">Destination ICatalogOperationUnit.</param>
        /// <param name="blobKey">Key of the Blob.</param>
        /// <param name="overwrite">Overwrite existing Blob or not.</param>
        static internal void CopyBlob( this      ICatalogOperationUnit src, ICatalogOperationUnit dst,
                                       string    blobKey,
                                       bool      overwrite)
        {
            if (src == null) {
                throw new ArgumentNullException("src"); }
                
            if (dst == null) {
                throw new ArgumentNullException("dst"); }

            // A null or empty key means there is nothing to copy; this is not treated as an error.
            if (string.IsNullOrEmpty(blobKey)) {
                return; }

            // When overwrite is false, an existing destination blob with a non-null value wins and
            // the source is never read.
            if (overwrite == false) {
                var dstBlob = (Blob)dst.LoadBlob( blobKey);
                // A destination blob whose value is null counts as absent and will be replaced.
                if (dstBlob != null && dstBlob.Value != null) {
                    return; }
            }

            var srcBlob = (Blob)src.LoadBlob( blobKey);
            // A missing source blob or one with a null value leaves the destination unchanged
            // rather than clearing it.
            if (srcBlob == null || srcBlob.Value == null) {
                return; }

            // The source blob object itself is put into the destination, so it keeps the same key.
            dst.Put( srcBlob, true);
        }

        /// <summary>
        /// Helper method to load Blob from ICatalogOperationUnit.
        /// </summary>
        /// <param name="operationUnit">ICatalogOperationUnit.</param>
        /// <param name="blobKey">Key of the Blob.</param>
        static internal Blob LoadBlob( this Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit, string    blobKey)
        {
            // An empty or null key returns null without querying the unit.
            if (string.IsNullOrEmpty(blobKey)) {
                return null; }

            return operationUnit.Get<Blob, string>( blobKey);
        }

        /// <summary>
        /// Helper method to get blob data from ICatalogOperationUnit.
        /// </summary>
        /// <param name="operationUnit">ICatalogOperationUnit.</param>
        /// <param name="blobKey">Key of the Blob.</param>
        /// <param name="blobData">Required Blob data.</param>
        static internal bool TryGetBlob( this         ICatalogOperationUnit   operationUnit, 
                                           string                         blobKey,
                                       out byte[]                         blobData)
        {
            var blob = LoadBlob( operationUnit, blobKey);
            // A blob whose value is null yields null data.
            blobData = blob != null ? (byte[])blob.Value : null;

            // An empty array is reported as false even though blobData still holds it.
            return (blobData != null) && (blobData.Length > 0);
        }
    }
}
