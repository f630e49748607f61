/*
 * Sorts images into the builder's category nodes in parallel, creating one node view model per
 * image and adding it to a child collection that all loop iterations share. The folder pass puts
 * images under the panoramas node, while the by-owner pass picks a node from each image's owners.
 * Both loops check the ParallelOptions token after each image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.ViewModels;
using Image = Alrinor.Sprout.Dom.Imaging.Image;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    internal sealed partial class ImagingTreeBuilder : TreeBuilderBase
    {
        #region Methods

        /// <summary>
        /// Visits only direct children of imagingFolder that are Image instances; child folders are
        /// not descended into here.
        /// </summary>
        private void BuildImagingFolderRecursive(DomainItemViewModelContext context, CancellationToken cancellationToken, ParallelOptions parallelOptions)
        {
            Parallel.ForEach(imagingFolder.Children.OfType<Image>(), parallelOptions, image =>
            {
                // Every image found here lands under the panoramas node, whatever its owners are.
                panoramasImagesNodeViewModel.Children.Add(CreateNodeViewModel(context, cancellationToken, image));
                parallelOptions.CancellationToken.ThrowIfCancellationRequested();
            });
        }

        /// <summary>
        /// Each image gets at most one node: the geometry node, the scan node, or the not-assigned
        /// node.
        /// </summary>
        private void BuildImagesByOwner(IEnumerable<Image> images, DomainItemViewModelContext context, CancellationToken cancellationToken, ParallelOptions parallelOptions)
        {
            Parallel.ForEach(images, parallelOptions, image =>
            {
                if (image.Owners.Count > 0)
                {
                    // Owners that are not IDomainObject are ignored, and the first matching owner
                    // decides the category through the breaks. An image whose owners all fail both
                    // checks is added nowhere.
                    foreach (var owner in image.Owners.OfType<IDomainObject>())
                    {
                        // Line, area and technical point owners are tested before scan, so an
                        // owner matching both groups goes to geometry.
                        if (owner is ILine || owner is IArea || owner is ITechnicalPoint)
                        {
                            geometryImagesNodeViewModel.Children.Add(CreateNodeViewModel(context, cancellationToken, image));
                            break;
                        }

                        if (owner is IScan)
                        {
                            scanImagesCategoryNodeViewModel.Children.Add(CreateNodeViewModel(context, cancellationToken, image));
                            break;
                        }
                    }
                }
                else
                {
                    // Only images with an empty Owners collection reach this branch.
                    notAssignedImagesNodeViewModel.Children.Add(CreateNodeViewModel(context, cancellationToken, image));
                }

                // Checks the ParallelOptions token rather than the cancellationToken parameter, so
                // stopping depends on the token placed in parallelOptions.
                parallelOptions.CancellationToken.ThrowIfCancellationRequested();
            });
        }

        /// <summary>
        /// Returns a deferred factory, so the grid view model is built only when the returned
        /// function is invoked.
        /// </summary>
        private static Func<string, ImageGridViewModel> CreateImageGridViewModelFactory(DomainItemViewModelContext context, CancellationToken cancellationToken, IImage image)
        {
            // The string argument is ignored; every call builds a new grid from the captured
            // context, token and image.
            return _ => CreateImageGridViewModel(context, cancellationToken, image);
        }

        #endregion
    }
}
