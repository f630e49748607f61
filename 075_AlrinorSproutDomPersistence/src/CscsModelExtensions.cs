using System;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// ICscsModel extensions.
    /// </summary>
    public static class CscsModelExtensions
    {
        /// <summary>
        /// Store the CscsModel with BlobKey which is already updated if CscsModelData exists.
        /// </summary>
        /// <param name="cscsModel">Horizontal CscsModel.</param>
        /// <param name="operationUnit">ICatalogOperationUnit.</param>
        /// <param name="cscsModelData">CscsModel data.</param>
        public static void StoreCscsModel(this ICscsModel cscsModel, ICatalogOperationUnit operationUnit, byte[] cscsModelData)
        {
            if (cscsModel == null) {
                throw new ArgumentNullException("cscsModel"); }

            if (operationUnit == null) {
                throw new ArgumentNullException("operationUnit"); }

            if (cscsModelData == null) {
                throw new ArgumentNullException("cscsModelData"); }

            // Each store creates a new blob with a new key; the previous blob referenced by
            // BlobKey is not removed here.
            var cscsModelBlob = new Blob( cscsModelData);
            // BlobKey is updated before the put, so if the put fails the model already points to a
            // key that may not be stored.
            cscsModel.BlobKey = cscsModelBlob.GenerateAndUpdateId( operationUnit);

            // Data may be an empty array; only null is rejected, and TryGetCscsModel will later
            // report an empty blob as false.
            operationUnit.Put( cscsModelBlob, true);
        }

        /// <summary>
        /// Extension method to copy the horizontal CscsModel from one CatalogOperationUnitProvider to another.
        /// </summary>
        /// <param name="cscsModel">Desired horizontal CscsModel.</param>
        /// <param name="src">Source CatalogOperationUnitProvider.</param>
        /// <param name="dst">Destination CatalogOperationUnit.</param>
        /// <param name="overwrite">Overwrite existing CSCS or not.</param>
        public static void CopyCscsModel( this ICscsModel cscsModel, ICatalogOperationUnitProvider src, ICatalogOperationUnit dst, bool overwrite)
        {
            // Only src is checked here; a null cscsModel or dst is rejected by the overload after
            // the read unit has been opened.
            if (src == null) {
                throw new ArgumentNullException("src"); }

            // The read unit is disposed as soon as the copy finishes, so dst must not depend on it
            // afterwards.
            using (var srcCatalog = (ICatalogOperationUnit)src.BeginRead()) {
                CopyCscsModel( cscsModel, srcCatalog, dst, overwrite);
            }
        }

        /// <summary>
        /// Extension method to copy the horizontal CscsModel from one CatalogOperationUnit to another.
        /// </summary>
        /// <param name="cscsModel">Desired horizontal CscsModel.</param>
        /// <param name="src">Source CatalogOperationUnit.</param>
        /// <param name="dst">Destination CatalogOperationUnit.</param>
        /// <param name="overwrite">Overwrite existing CSCS or not.</param>
        public static void CopyCscsModel(this ICscsModel cscsModel, ICatalogOperationUnit src, ICatalogOperationUnit dst, bool overwrite)
        {
            // src and dst are not checked here; CopyBlob rejects them, but only when cscsModel is
            // not null.
            if (cscsModel == null) {
                throw new ArgumentNullException("cscsModel"); }

            // A model with no BlobKey copies nothing.
            CatalogOperationUnitExtensions.CopyBlob( src, dst, cscsModel.BlobKey, overwrite);            
       }

        /// <summary>
        /// Get a object including blob info when given the horizontal CscsModel.
        /// </summary>
        /// <param name="cscsModel">Desired coordinate system(CSCS Model).</param>
        /// <param name="operationUnit">CatalogOperationUnit.</param>
        public static Blob LoadCscsModelBlob(this ICscsModel cscsModel, ICatalogOperationUnit operationUnit)
        {
            if (cscsModel == null) {
                throw new ArgumentNullException("cscsModel"); }

            if (operationUnit == null) {
                throw new ArgumentNullException("operationUnit"); }

            // A null or empty BlobKey returns null instead of throwing.
            return operationUnit.LoadBlob( cscsModel.BlobKey);
        }

        /// <summary>
        /// Get CSCSModelData(byte type) if given an implenment of ICscsModel and ICatalogOperationUnit.
        /// </summary>
        /// <param name="cscsModel">Horizontal CscsModel.</param>
        /// <param name="operationUnit">Catalog Operation Unit.</param>
        /// <param name="cscsModelData">Horizontal CscsModelData.</param>
        public static bool TryGetCscsModel( this        ICscsModel           cscsModel, 
                                                        ICatalogOperationUnit operationUnit,
                                            out byte[]                        cscsModelData)
        {
            if (cscsModel == null) {
                throw new ArgumentNullException("cscsModel"); }

            if (operationUnit == null) {
                throw new ArgumentNullException("operationUnit"); }

            // Returns false when the key is empty, the blob is missing, or its data is null or
            // empty.
            return operationUnit.TryGetBlob( cscsModel.BlobKey, out cscsModelData);
        }
    }
}
