/*
 * Builds the image-related branches of an object-inspector tree from the context's query cache:
 * georeferenced images, image groups with their lazily built child categories, and images not
 * assigned to any image station. Each top-level builder first sets its parent node's
 * OverrideHasItems flag from the cached list, returns early when that list is empty, and otherwise
 * fills the parent node's children in a Parallel.ForEach that honours the caller's cancellation
 * token. The image-group node defers its stereo-pair, GNSS chain, orientation, epipolar, image and
 * MVS categories to a lazy load function, which runs at once only when the model-change data in
 * the context marks the group as new or modified.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    internal sealed partial class ImagingTreeBuilder : TreeBuilderBase
    {
        /// <summary>
        /// Gives every cached georeferenced image its own category under the georeferenced-images
        /// node, each holding the same five child categories in a fixed order: navigation, GNSS
        /// info, intrinsic parameters and the two GPS flag categories.
        /// </summary>
        private void CreateGeoreferencedImages(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var georeferencedImages = context.QueryCache.GeoreferencedImages.ToList();
            // The flag is set before the early return, so an empty cache still marks the node as
            // having no items instead of leaving its previous value.
            georeferencedImagesNodeViewModel.OverrideHasItems = georeferencedImages.Count > 0;

            if (georeferencedImages.Count <= 0)
                return;

            // When the token is cancelled, Parallel.ForEach stops starting new iterations and
            // throws OperationCanceledException to the caller.
            var parallelOptions = new ParallelOptions { CancellationToken = cancellationToken };
            Parallel.ForEach(georeferencedImages, parallelOptions, georeferencedImage =>
            {
                var georeferencedImageCategory = new GeoreferencedImageCategoryViewModel(context,
                    georeferencedImagesNodeViewModel,
                    georeferencedImage);

                // add the Navigation category
                georeferencedImageCategory.Categories.Add(new NavigationCategoryViewModel(context, georeferencedImage));

                // add the GNSS Info category
                georeferencedImageCategory.Categories.Add(new GNSSCategoryViewModel(context, georeferencedImage));

                // add the intrinsic parameter category
                georeferencedImageCategory.Categories.Add(new IntrinsicParametersCategoryViewModel(context, georeferencedImage));

                // add the gps flags
                georeferencedImageCategory.Categories.Add(new CategoryViewModel(context.Instantiate<GpsFlagsAdvisoryMessagesCategoryViewModel>(georeferencedImage), GpsFlagsAdvisoryMessagesCategoryViewModel.GpsFlagsCategoryDisplayName));

                // add the gps flags advisory messages
                georeferencedImageCategory.Categories.Add(new CategoryViewModel(context.Instantiate<GpsFlagsNoAdvisoryMessagesCategoryViewModel>(georeferencedImage), GpsFlagsNoAdvisoryMessagesCategoryViewModel.GpsFlagsCategoryDisplayName));
            });
        }

        /// <summary>
        /// Returns null when the group has no aerial MVS trajectories, so the caller adds no GNSS
        /// chain category; otherwise it returns a node, even one with no children.
        /// </summary>
        private ImageCategoryNodeViewModel CreateGNSSChainNodeViewModel(DomainItemViewModelContext context, CancellationToken cancellationToken, IImageGroup imageGroup)
        {
            // The cache indexer maps the group to its trajectories, and OfType keeps only the
            // aerial ones.
            var mvsAerialTrajectories = context.QueryCache.ImageGroupToMvsTrajectories[imageGroup].OfType<IMvsAerialTrajectory>().ToList();
            if (mvsAerialTrajectories.Count == 0)
                return null;

            var chains = new EntitySet<GNSSChain>();
            foreach (var mvsTrajectory in mvsAerialTrajectories)
            {
                if (mvsTrajectory.Tracks.Count > 0)
                {
                    // The `as` cast turns a cached value that is not an ISet into null, and
                    // WhereNotNull then drops those tracks.
                    var sets = from track in mvsTrajectory.Tracks select context.QueryCache.GNSSTrackToGNSSChains[track] as ISet<GNSSChain>;
                    foreach (var set in sets.WhereNotNull())
                    {
                        // For each track only the chain that sorts highest under GNSSChainComparer
                        // is kept; FirstOrDefault yields null for an empty set, and AddIfNotNull
                        // skips it.
                        chains.AddIfNotNull(set.OrderByDescending(chain => chain, GNSSChainComparer.Instance).FirstOrDefault());
                    }
                }
            }

            // The id comes from a new GUID, so every call produces a node with a distinct id.
            var nodeViewModel = new ImageCategoryNodeViewModel(Guid.NewGuid().ToString(), Resources.GNSSChainDisplayName,
              new[]
              {
                  ImageGroupDetailsView.GNSSChainsViewKey
              });

            // Aerial trajectories with no chains still yield an empty GNSS chain node instead of
            // null.
            if (chains.Count == 0)
                return nodeViewModel;

            var parallelOptions = new ParallelOptions { CancellationToken = cancellationToken };
            Parallel.ForEach(from chain in chains orderby chain.MaxFixTime select chain, parallelOptions, gnssChain =>
            {
                var gnssCategory = new GNSSChainCategoryViewModel(context, gnssChain);
                nodeViewModel.Categories.Add(gnssCategory);
            });

            return nodeViewModel;
        }

        /// <summary>
        /// Creates the node for one image group and registers a lazy function that builds its child
        /// categories; the children are built immediately only when the group is new or modified.
        /// </summary>
        private NodeViewModel<ImageGroupGridViewModel> CreateImageGroupNodeViewModel(DomainItemViewModelContext context, CancellationToken cancellationToken, ImageGroup imageGroup)
        {
            var imageGroupNode = new NodeViewModel<ImageGroupGridViewModel>(imageGroup.Id, new ImageGroupGridViewModel(context, imageGroup), sortKind: SortKind.Desc,
              details: new[]
              {
                  ImageGroupDetailsView.ImageGroupViewKey
              });

            // if the imagegroup is modified/new, auto-expand the imagegroups node and this node (forcing data load) to bring new items into view
            ModelChangedEventArgs modelChangedEventArgs = null;
            // The persistence capability entry may hold anything, and the `as` cast leaves the
            // args null unless it is ModelChangedEventArgs, so both flags below come out false.
            if (context.Expando.TryGetValue(Capabilities.CapabilitiesKeys.PersistenceCapabilityKey, out var capObject))
            {
                modelChangedEventArgs = capObject as ModelChangedEventArgs;
            }

            // Groups are matched by entity id rather than by reference, so a different instance
            // with the same id still counts as new or modified.
            var isNew = modelChangedEventArgs != null && modelChangedEventArgs.NewEntitiesOfType<ImageGroup>().Contains(imageGroup, EntityIdComparer<IImageGroup>.Instance);
            var isModified = modelChangedEventArgs != null && modelChangedEventArgs.ModifiedEntitiesOfType<ImageGroup>().Contains(imageGroup, EntityIdComparer<IImageGroup>.Instance);

            // The expander state is worked out from the group's own properties without running the
            // lazy load, e.g. a group with no stations but an MVS application still shows as
            // expandable.
            imageGroupNode.OverrideHasItems = imageGroup.ImageStations.Count > 0 || imageGroup.MvsApplication != null || imageGroup.StereoPairApplication != null;

            // Categories are added in a fixed order: stereo-pair results, GNSS chains, orientation
            // results, epipolars, images, then MVS application results; any builder that returns
            // null adds nothing.
            imageGroupNode.AddLazyChildrenLoadFunction(force =>
                {
                    // StereoPairResults ViewModel
                    var stereoPairResultsCategory = CreateStereoPairResultsNodeViewModel(context, cancellationToken, imageGroup);
                    if (stereoPairResultsCategory != null)
                    {
                        imageGroupNode.Categories.Add(stereoPairResultsCategory);
                    }

                    // GNSSChain ViewModel
                    var gnssChainCategory = CreateGNSSChainNodeViewModel(context, cancellationToken, imageGroup);
                    if (gnssChainCategory != null)
                    {
                        imageGroupNode.Categories.Add(gnssChainCategory);
                    }

                    // Orientation Results ViewModel
                    var orientationResultsCategory = CreateOrientationResultsNodeViewModel(context, cancellationToken, imageGroup);
                    if (orientationResultsCategory != null)
                    {
                        imageGroupNode.Categories.Add(orientationResultsCategory);
                    }

                    // EpipolarsCategory
                    var epipolarsCategory = CreateEpipolarsNodeViewModel(context, cancellationToken, imageGroup);
                    if (epipolarsCategory != null)
                    {
                        imageGroupNode.Categories.Add(epipolarsCategory);
                    }

                    // images category
                    var imagesCategory = CreateImagesNodeViewModel(context, cancellationToken, imageGroup);
                    if (imagesCategory != null)
                    {
                        imageGroupNode.Categories.Add(imagesCategory);
                    }

                    // MVS Application results category
                    var mvsApplicationResultsNodeViewModels = CreateMvsApplicationNodeViewModels(context, cancellationToken, imageGroup);
                    // The null-conditional covers CreateMvsApplicationNodeViewModels returning
                    // null when the group has no MVS application.
                    mvsApplicationResultsNodeViewModels?.ForEach(node => imageGroupNode.Categories.Add(node));
                }
              , null);

            // Forcing the load runs the function above now, so the new or changed group's children
            // are already built when it appears.
            if (isNew || isModified)
                imageGroupNode.ForceLoadChildren();

            return imageGroupNode;
        }

        /// <summary>
        /// Adds one image-group node per cached group under the image-groups node; each node's
        /// heavier children are left to its own lazy load.
        /// </summary>
        private void CreateImageGroups(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var imageGroups = context.QueryCache.ImageGroups.ToList();

            imageGroupsNodeViewModel.OverrideHasItems = imageGroups.Count > 0;

            if (imageGroups.Count <= 0)
                return;

            var parallelOptions = new ParallelOptions { CancellationToken = cancellationToken };
            Parallel.ForEach(imageGroups, parallelOptions, imageGroup =>
            {
                var imageGroupNode = CreateImageGroupNodeViewModel(context, cancellationToken, imageGroup);
                imageGroupsNodeViewModel.Nodes.Add(imageGroupNode);
            });
        }

        /// <summary>
        /// Flattens every image of every station into one list; for example, stations holding 3 and
        /// 0 images give 3 image categories, and a group with no images returns null so no Images
        /// category is added.
        /// </summary>
        private ImageCategoryNodeViewModel CreateImagesNodeViewModel(DomainItemViewModelContext context, CancellationToken cancellationToken, IImageGroup imageGroup)
        {
            var images = (from imageStation in imageGroup.ImageStations
                          from image in imageStation.Images
                          select image).ToList();
            if (images.Count == 0)
                return null;

            ImageCategoryNodeViewModel nodeViewModel = new ImageCategoryNodeViewModel(Resources.ImagesDisplayName, Resources.ImagesDescription, new[]
              {
                  ImageGroupDetailsView.InteriorOrientationViewKey,
                  ImageGroupDetailsView.ExteriorOrientationViewKey
              });
            var parallelOptions = new ParallelOptions { CancellationToken = cancellationToken };
            Parallel.ForEach(images, parallelOptions, image =>
            {
                var imageCategory = new ImageCategoryViewModel(context,
                                                                imageGroup,
                                                                image,
                                                                nodeViewModel
                                                                );
                nodeViewModel.Categories.Add(imageCategory);
            });

            return nodeViewModel;
        }

        private void CreateLinkedAndUnlinkedImages(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            // Only images with no image station are taken, so this list holds just the unassigned
            // images.
            var images = context.QueryCache.Images.Where(p => p.ImageStation == null).ToList();

            // Both flags come from the same filtered list, so they are either both true or both
            // false.
            linkedUnlinkedCategory.OverrideHasItems = images.Count > 0;

            notAssignedImagesNodeViewModel.OverrideHasItems = images.Any(p => p.ImageStation == null);

            if (images.Count <= 0)
                return;

            var parallelOptions = new ParallelOptions { CancellationToken = cancellationToken };

            // Each unassigned image appears twice: once under the not-assigned node with no image
            // group, and once under the linked/unlinked category, which also receives every cached
            // image group.
            Parallel.ForEach(images, parallelOptions, image =>
            {
                var notAssignedImageCategory = new ImageCategoryViewModel(context,
                    null,
                    image,
                    notAssignedImagesNodeViewModel
                    );

                notAssignedImagesNodeViewModel.Categories.Add(notAssignedImageCategory);

                var linkedImageCategoryViewModel = new LinkedImageCategoryViewModel(context, linkedUnlinkedCategory,
                    image, context.QueryCache.ImageGroups);
                linkedUnlinkedCategory.Categories.Add(linkedImageCategoryViewModel);
            });
        }

        /// <summary>
        /// Returns null for a null group or one without an MVS application; otherwise returns a
        /// list holding at most the orientation-results node, which is omitted when that builder
        /// returns null.
        /// </summary>
        private IEnumerable<CategoryNodeViewModel> CreateMvsApplicationNodeViewModels(DomainItemViewModelContext context, CancellationToken cancellationToken, IImageGroup imageGroup)
        {
            if (imageGroup?.MvsApplication == null)
                return null;
            var result = new List<CategoryNodeViewModel>();
            result.AddIfNotNull(CreateOrientationResultsNodeViewModel(context, cancellationToken, imageGroup));
            return result;
        }
    }
}
