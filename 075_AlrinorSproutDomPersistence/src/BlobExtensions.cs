/*
 * Assigns a blob a new Id made of Blob.IdPrefix followed by an id the operation unit generates,
 * and returns that Id.
 */
using System;

namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// Blob(s) extensions.    
    /// </summary>
    public static class BlobExtensions
    {
        public static string GenerateAndUpdateId(this Blob blob, Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit)
        {
            if (blob == null) {
                throw new ArgumentNullException("blob"); }

            if (operationUnit == null) {
                throw new ArgumentNullException("operationUnit"); }

            // Any existing Id on the blob is replaced, so repeated calls yield different keys.
            blob.Id = Blob.IdPrefix + operationUnit.GenerateId();

            return blob.Id;
        }
    }
}
