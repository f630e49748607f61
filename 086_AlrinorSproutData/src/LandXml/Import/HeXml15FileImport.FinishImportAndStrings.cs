namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// The members the other HeXml15FileImport pieces call and no piece holds: the end of the import and
    /// the texts they read.
    /// </summary>
    internal sealed partial class HeXml15FileImport
    {
        /// <summary>Closes the operation unit BeginImport opened, as the other HeXML imports do.</summary>
        private void FinishImport(ICatalogOperationUnit operationUnit)
        {
            operationUnit.Dispose();
        }

        private static class Strings
        {
            /// <summary>File type of a referenced image that names none.</summary>
            internal const string DefaultImageFileType = "jpg";

            /// <summary>Folder of the referenced images, relative to the file, when the reference names none.</summary>
            internal const string ImagesFolder = "ReferencedImages";

            /// <summary>Image file name from the image name ({0}) and the file type ({1}).</summary>
            internal const string HexagonImageFileNameFormat = "{0}.{1}";

            internal const string AttributesCrossSectionSurfRrVertexConnectionsToeTo = "toeTo";

            internal const string AttributesCrossSectionSurfRrVertexConnectionShoulderTo = "shoulderTo";

            internal const string AttributesCrossSectionSurfRrVertexConnectionDitchTo = "ditchTo";
        }
    }
}
