/*
 * Holds two static command handlers of the Assembly class. One detaches the given images from
 * every image group they belong to and hands all the changes to the catalog history as one
 * operation. The other notifies the shared image observation coordinator after an operation that
 * carries a context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Imaging
{
    public abstract partial class Assembly
    {
        /// <summary>
        /// Unlinks the images from the destination image groups
        /// </summary>
        /// <param name="obj">Method parameter</param>
        static void UnlinkImages(object obj)
        {
            // Any argument that is not ImagesParameters, or that has no image list, makes the
            // command do nothing.
            var docParameters = obj as ImagesParameters;
            if (docParameters?.Images == null)
                return;

            var queryCache = docParameters.DocumentContext?.QueryCache;
            if (queryCache == null)
                return;

            // Only images the query cache maps to at least one group are kept, and ToList fixes
            // that set before any view model is changed.
            IEnumerable<IImage> images = docParameters.Images.
                Where(image => queryCache.ImageToImageGroup[image].Count() > 0).ToList();

            var operations = new List<Operation>();
            foreach (IImage image in images)
            {
                var imageViewModel = EntityViewModel.TryBoxEntityAware<ImageViewModel>(image);

                // remove owners from images
                imageViewModel.Owners.RemoveAll(s => { return true;  });

                // Each image is committed before its modify operation is built, so the operation
                // wraps the view model with its owners already removed.
                imageViewModel.Commit();

                operations.Add(Operation.Factory.NewModifyOperation(imageViewModel));
            }

            Operation operation =
                Operation.Factory.NewSingleOrCompositeOperation(operations);

            var perspectiveCatalog = (IPersistenceCatalog)docParameters.DocumentContext.Catalog;

            // execute the operation
            perspectiveCatalog.History.Do(operation);
        }

        /// <summary>
        /// Updates the image observation coordinator
        /// </summary>
        /// <param name="o">Method parameter</param>
        static void UpdateImageObservationCoordinator(object o)
        {
            OperationContext operationContext = null;

            // Only an Operation whose Context is not null triggers the notification; any other
            // argument is ignored.
            if (o is Operation operation)
            {
                operationContext = operation.Context;
            }
            
            if (operationContext != null)
            {
                var observationManager = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IImageObservationCoordinator>().Value;

                observationManager.NotifyViewModelUpdated();
            }
        }
    }
}
