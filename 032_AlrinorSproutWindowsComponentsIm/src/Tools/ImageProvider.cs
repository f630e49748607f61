/*
 * Reads image bytes through a persistence catalog that is taken at construction from either a
 * perspective or a document context. Full-resolution data is read inside a read unit opened on
 * that catalog and disposed right after the read, and the result is null when the image cannot
 * supply the data. The low-resolution path returns the image's thumbnail property directly without
 * touching the catalog.
 */
namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
   using System;

   using Alrinor.Sprout.Dom.Imaging;
   using Alrinor.Sprout.Dom.Persistence;
   using Alrinor.Sprout.Persistence.Contracts;
   using Alrinor.Sprout.Windows.Components.Contracts;
   using Alrinor.Sprout.Workspace;

   internal sealed class ImageProvider
   {
      public const int ThumbnailMaxEdgeSize = 256;

      private readonly IPersistenceCatalog imageCatalog;

      public ImageProvider(IPerspective perspective)
      {
         if (perspective == null)
         {
            throw new ArgumentNullException("perspective");
         }

         this.imageCatalog = perspective.Catalog;
      }

      public ImageProvider(IDocumentContext documentContext)
      {
         if (documentContext == null)
         {
            throw new ArgumentNullException("documentContext");
         }

         this.imageCatalog = documentContext.Catalog;
      }

      public byte[] GetHighresImageData(IImage image)
      {
         if (image == null)
         {
            throw new ArgumentNullException("image");
         }

         byte[] rawData = null;
         using (ICatalogOperationUnit unit = this.imageCatalog.BeginRead())
         {
            byte[] imageData;
            // When TryGetImage reports failure, the method returns null rather than throwing.
            rawData = image.TryGetImage(unit, out imageData) ? imageData : null;
         }

         return rawData;
      }

      public byte[] GetLowresImageData(IImage image)
      {
         if (image == null)
         {
            throw new ArgumentNullException("image");
         }

         return image.Thumbnail;
      }
   }
}
