using System;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// Geoid Model extensions.
    /// </summary>
    public static class GeoidModelExtensions
    {
        /// <summary>
        /// Extension method to copy the GeoidModel from one CatalogOperationUnit to another.
        /// </summary>
        /// <param name="geoidModel">Desired GeoidModel.</param>
        /// <param name="src">Source CatalogOperationUnitProvider.</param>
        /// <param name="dst">Destination CatalogOperationUnit.</param>
        /// <param name="overwrite">Overwrite existing Geoid or not.</param>
        public static void CopyGeoidModel(this IGeoidModel geoidModel, ICatalogOperationUnitProvider src, ICatalogOperationUnit dst, bool overwrite)
        {
            // Only src is checked here; a null geoidModel or dst is rejected by the overload after
            // the read unit has been opened.
            if (src == null) {
                throw new ArgumentNullException("src"); }

            // The read unit is disposed when the copy returns, so dst must not depend on it
            // afterwards.
            using (var srcCatalog = (ICatalogOperationUnit)src.BeginRead()) {
                CopyGeoidModel( geoidModel, srcCatalog, dst, overwrite);
            }
        }

        /// <summary>
        /// Extension method to copy the GeoidModel from one CatalogOperationUnit to another.
        /// </summary>
        /// <param name="geoidModel">Desired GeoidModel.</param>
        /// <param name="src">Source CatalogOperationUnit.</param>
        /// <param name="dst">Destination CatalogOperationUnit.</param>
        /// <param name="overwrite">Overwrite existing Geoid or not.</param>
        public static void CopyGeoidModel(this IGeoidModel geoidModel, ICatalogOperationUnit src, ICatalogOperationUnit dst, bool overwrite)
        {
            // src and dst are not checked here; CopyBlob rejects them when they are null.
            if (geoidModel == null) {
                throw new ArgumentNullException("geoidModel"); }

            // A model with no BlobKey copies nothing, and existing destination data is kept unless
            // overwrite is true.
            src.CopyBlob( dst, geoidModel.BlobKey, overwrite);
        }

        /// <summary>
        /// Get a object including blob info when given the GeoidModel.
        /// </summary>
        /// <param name="geoidModel">Desired GeoidModel.</param>
        /// <param name="operationUnit">CatalogOperationUnit.</param>
        public static Blob LoadGeoidModelBlob(this IGeoidModel geoidModel, ICatalogOperationUnit operationUnit)
        {
            if (geoidModel == null) {
                throw new ArgumentNullException("geoidModel"); }

            if (operationUnit == null) {
                throw new ArgumentNullException("operationUnit"); }

            // A null or empty BlobKey returns null instead of throwing.
            return operationUnit.LoadBlob( geoidModel.BlobKey);
        }

        /// <summary>
        /// Store the GeoidModel with BlobKey which is already updated if geoidModelData exists.
        /// </summary>
        /// <param name="geoidModel">GeoidModel.</param>
        /// <param name="operationUnit">ICatalogOperationUnit.</param>
        /// <param name="geoidModelData">Geoid model data.</param>
        public static void StoreGeoidModel(this IGeoidModel geoidModel, ICatalogOperationUnit operationUnit, byte[] geoidModelData)
        {
            if (geoidModel == null) {
                throw new ArgumentNullException("geoidModel"); }

            if (operationUnit == null) {
                throw new ArgumentNullException("operationUnit"); }

            if (geoidModelData == null) {
                throw new ArgumentNullException("geoidModelData"); }

            // Each store creates a new blob with a new key; the blob previously referenced by
            // BlobKey remains in the unit.
            var geoidModelBlob = new Blob( geoidModelData);
            // BlobKey is assigned before the put, so if the put fails the model refers to a key
            // that may not be stored.
            geoidModel.BlobKey = geoidModelBlob.GenerateAndUpdateId( operationUnit);

            // An empty array is accepted here but will be reported as false by TryGetGeoidModel.
            operationUnit.Put( geoidModelBlob, true);
        }

        /// <summary>
        /// Get Geoid model data(byte type) if given an implenment of IGeoidModel and ICatalogOperationUnit.
        /// </summary>
        /// <param name="geoidModel">Geoid model.</param>
        /// <param name="operationUnit">Catalog Operation Unit.</param>
        /// <param name="geoidModelData">Geoid model data.</param>
        public static bool TryGetGeoidModel( this       IGeoidModel geoidModel, 
                                                        ICatalogOperationUnit operationUnit,
                                             out byte[] geoidModelData)
        {
            if (geoidModel == null) {
                throw new ArgumentNullException("geoidModel"); }

            if (operationUnit == null) {
                throw new ArgumentNullException("operationUnit"); }

            // Returns false when the key is empty, the blob is missing, or its data is null or
            // empty.
            return operationUnit.TryGetBlob( geoidModel.BlobKey, out geoidModelData);
        }
    }
}
