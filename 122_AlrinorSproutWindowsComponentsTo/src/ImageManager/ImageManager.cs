using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
// (namespace in no part) using Alrinor.Sprout.Caliburn;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
// (namespace in no part) using Alrinor.Sprout.UI.Properties;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.ImageManager.Views;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Tools.ImageManager
{
    /// <summary>
    /// This class manages functionalities related to <see cref="Image"/>s.
    /// </summary>
    public abstract class ImageManager
    {
        #region Copy
         /// <summary>
        /// Copies the specified <see cref="Image"/>s from one active <see cref="IPerspective"/> to another. 
        /// </summary>
        /// <param name="images">The image to copy to another perspective.</param>
        /// <param name="fromPerspective">The source perspective of the import.</param>
        /// <param name="toPerspective">The perspective to import the image to.</param>
        /// <param name="notification">Notification callback inovked when the transfer has completed.</param>
        public static void Copy(IEnumerable<Image> images, IPerspective fromPerspective, IPerspective toPerspective, Action<IOperation> notification = null)
        {
            if (images == null)
            {
                throw new ArgumentNullException(nameof(images));
            }

            if (fromPerspective == null)
            {
                throw new ArgumentNullException(nameof(fromPerspective));
            }

            if (toPerspective == null)
            {
                throw new ArgumentNullException(nameof(toPerspective));
            }

            // Every accepted image becomes one CreateImageOperation here, and they are all applied
            // to the target catalog as a single history step after the read unit and busy ticket
            // are released.
            var importedImages = new List<Operation>();

            using (BusyManager.Instance.GetTicket(typeof(ImageManager), "Copying images"))
            {
                // The image bytes are read inside this read unit of the source catalog, so every
                // TryGetImage call must happen before it is disposed.
                using (var fromPerspectiveCatalogOperationUnit = fromPerspective.Catalog.BeginRead())
                {
                    // One cloning context is shared by all clones of this call, so the whole copy
                    // is made in one cloning pass.
                    var cloningContext = new CloningContext();

                    // query the images already present in the target perspective
                    var existingImages = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(toPerspective.QueryCache.Images);

                    // Images of the target perspective that are identical to a source image are
                    // skipped, so repeated copies add no duplicates. Clones made in this loop are
                    // not added to the set, so duplicates within the input are not filtered.
                    foreach (var image in images.Where(image => CanCopy(image, existingImages)))
                    {
                        byte[] bytes;
                        // An image whose binary cannot be read is skipped without notice and
                        // produces no operation.
                        if (image.TryGetImage(fromPerspectiveCatalogOperationUnit, out bytes))
                        {
                            // clone the image
                            var newImage = CloneFactory.Default.Clone<Image>(cloningContext, image);

                            // clear the Owners-Collection
                            newImage.Owners.Clear();

                            // reset the InstrumentSetup
                            newImage.InstrumentSetup = null;

                            // clear mvs processing results
                            newImage.MvsProcessingResult = null;

                            // clear camera calibration from interior orientations
                            if (newImage.InteriorOrientation?.CameraCalibration != null)
                            {
                                // Owners, instrument setup, MVS results and camera calibrations
                                // are cleared because they belong to the source perspective, and
                                // the copy must not point back into it.
                                newImage.InteriorOrientation.CameraCalibration = null;
                            }

                            if (newImage.SourceInteriorOrientation?.CameraCalibration != null)
                            {
                                newImage.SourceInteriorOrientation.CameraCalibration = null;
                            }

                            // create operation with cloned image & binary
                            importedImages.Add(new CreateImageOperation(newImage, bytes));
                        }
                    }
                }
            }

            // If no image qualified, the list passed here is empty. The operation is done on the
            // target catalog, which is the one the user can undo.
            toPerspective.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(importedImages), notification);
        }

        /// <summary>
        /// Returns true only for an IImage that has no identical entry in the target set. A null
        /// image or a null set yields false, so nothing is copied.
        /// </summary>
        private static bool CanCopy(object image, ICollection<Image> exisitingImages)
        {
            var sourceImage = image as IImage;
            if (sourceImage == null || exisitingImages == null)
            {
                return false;
            }

            // An empty target set cannot hold a duplicate, so the scan is skipped.
            if (exisitingImages.Count == 0)
            {
                return true;
            }

            return !exisitingImages.Any(
                i => i != null && i.IsIdentical(sourceImage));
        }
        #endregion Copy

        #region Delete
        /// <summary>
        /// Deletes <see cref="Image"/>s from the perspective.
        /// </summary>
        /// <param name="perspective">Perspective in which images should be deleted.</param>
        /// <param name="imagesToDelete">The images to be deleted.</param>
        /// <param name="suppressFeedback">Suppresses status or progress bar.</param>
        public static void DeleteImages(IPerspective perspective, IEnumerable<Image> imagesToDelete, bool suppressFeedback)
        {
            // The images are not checked against the perspective, and the deletion runs as one
            // undoable operation.
            var deleteOperation = Operation.Factory.NewDeleteOperation(imagesToDelete);
            deleteOperation.SuppressFeedback = suppressFeedback;
            perspective.Catalog.History.Do(deleteOperation);
        }

        /// <summary>
        /// Deletes <see cref="Image"/>s from the perspective.
        /// </summary>
        /// <param name="perspective">Perspective in which images should be deleted.</param>
        /// <param name="imagesToDelete">The images to be deleted.</param>
        public static void DeleteImages(IPerspective perspective, IEnumerable<Image> imagesToDelete)
        {
            DeleteImages(perspective, imagesToDelete, false);
        }
        #endregion Delete

        #region Export
        /// <summary>
        /// Exports the currently selected <see cref="Image"/>s.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="imagesToExport">The selected images.</param>
        /// <param name="selectedPath">The selected path.</param>
        /// <param name="linearUnit">The linear unit.</param>
        /// <param name="parentWindow">The parent window.</param>
        public static void ExportGeoreferencedImages(IDocumentContext documentContext, IEnumerable<Image> imagesToExport, string selectedPath, LinearUnit linearUnit, Func<System.Windows.Window> parentWindow)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (imagesToExport == null)
            {
                throw new ArgumentNullException(nameof(imagesToExport));
            }

            var imageExporters = ServiceProvider.Current.GetExports<IDataExport>().Select(export =>
                export.Value).OfType<IImageExport>().ToList();
            // Single throws unless exactly one exporter's name contains the tag, so a missing or
            // ambiguous exporter aborts the export before any dialog is shown.
#if OTHER_DOMAIN_VERSION
            var imageExporter = imageExporters.Single(e => e.Name.Contains(StringTable.TagExportGeoreferenceOrientationCenterpoints));
#endif

            // The images are materialized once, because the overwrite check and the export loop
            // both enumerate them.
            var imagesLocal = imagesToExport.ToList();
#if OTHER_DOMAIN_VERSION
            var attendant = new Data.DataExportFileOverwritingDescriptor((currentExportPath, solutionId, dataContext) =>
            {
                foreach (var image in imagesLocal)
                {
                    // The counter is reset for each image, so the limits below apply to the file
                    // set of one image rather than the total.
                    var existingFiles = 0;
                    var fileNames = imageExporter.GetImageFileNames(documentContext.Perspective, new GeoreferencedImageExportOptions { LinearUnit = linearUnit }, image, selectedPath);

                    foreach (var fileName in fileNames)
                    {
                        if (File.Exists(fileName))
                        {
                            existingFiles++;

                            // When a second existing file is found for one image, the check stops
                            // and all files are overwritten without asking.
                            if (existingFiles > 1)
                            {
                                // multiple files exists, overwrite all
                                return DataExportFileOverwritingKind.OverwriteAll;
                            }
                        }
                    }

                    // If exactly one file of an image exists, the user is asked once. Images with
                    // no existing file fall through to the next one.
                    if (existingFiles == 1)
                    {
                        // one file exists, ask once
                        return DataExportFileOverwritingKind.AskForOverwritingOnce;
                    }
                }

                // no file exists, overwrite not relevant
                return DataExportFileOverwritingKind.NotRelevant;
            }, (currentExportPath, solutionId) => { }).CreateAttendant(parentWindow, string.Empty, selectedPath);
#endif

            // cancellation requested?
#if OTHER_DOMAIN_VERSION
            if (attendant == null)
            {
                // A null attendant means the overwrite dialog was cancelled, and nothing is
                // written.
                return;
            }
#endif

            // The merge to the destination path runs only after every image has been exported. If
            // any export throws, the merge is skipped, but the attendant is still disposed.
            try
            {
                // iterate through each image
                foreach (var image in imagesLocal)
                {
                    // export the current image
#if OTHER_DOMAIN_VERSION
                    imageExporter.Export(documentContext.Perspective, new GeoreferencedImageExportOptions { LinearUnit = linearUnit }, image, selectedPath, true);
#endif
                }

                // finish
#if OTHER_DOMAIN_VERSION
                attendant.MergeToDestinationPath();
#endif
            }
            finally
            {
#if OTHER_DOMAIN_VERSION
                attendant.Dispose();
#endif
            }
        }
        #endregion Export

        #region Import
        /// <summary>
        /// This function imports multiple images an adds them in bulk to the destination catalog.
        /// </summary>
        /// <param name="catalog">The destination catalog.</param>
        public static void ImportImages(IPersistenceCatalog catalog)
        {
            // start import
            var importers = ServiceProvider.Current.GetExports<IDataImport>().Select(export =>
                export.Value).Where(importer => importer is IImageImport).ToList();

            // Without any image importer the call is a no-op and the catalog stays unchanged.
            if (importers.Count == 0)
            {
                return;
            }

            ImageDataManager.Instance.Import(catalog, importers);
        }
        #endregion Import
    }
}
