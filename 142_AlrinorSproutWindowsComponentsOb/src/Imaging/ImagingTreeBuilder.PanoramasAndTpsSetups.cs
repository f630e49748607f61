/*
 * Builds parts of the imaging inspector tree: an orthophoto category node, panorama image nodes,
 * per-setup category nodes for TPS images, and a cached grid view model per image. The panorama
 * and TPS methods read images from the context's query cache. TPS setup nodes are matched by setup
 * id against the existing children, so known setups are relabeled, new ones added and stale ones
 * removed, and then each setup's image children are rebuilt. Image nodes come from
 * CreateNodeViewModel, and grid view models are kept in imageViewModels, keyed by image id.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    internal sealed partial class ImagingTreeBuilder : TreeBuilderBase
    {
        private ImageCategoryNodeViewModel CreateOrthophotoNodeViewModel(
            DomainItemViewModelContext context,
            CancellationToken cancellationToken,
            IImageGroup imageGroup)
        {
            // A missing group, MVS application or orthophoto each end in null, so callers get no
            // node and must handle that.
            var orthophoto = (imageGroup?.MvsApplication)?.Orthophoto;
            if (orthophoto == null)
            {
                return null;
            }

            // The id is a new random Guid on each call, so a rebuilt orthophoto node never keeps
            // the id of an earlier one.
            var id = Guid.NewGuid();
            var orthophotoNodeViewModel = new ImageCategoryNodeViewModel(
                id.ToString(),
                Resources.Inspector_Imaging_GroundControlPoints,
                true,
                CultureInfo.CurrentUICulture.Name,
                UnitPreferenceConfiguration.ActiveUnitPreference.Tag);

            orthophotoNodeViewModel.Children.Add(
                CreateNodeViewModel(context, cancellationToken, orthophoto));
            
            return orthophotoNodeViewModel;
        }

        private void CreatePanoramaImages(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            // ToList takes one snapshot, so the count check and the parallel loop see the same
            // images.
            var panoramaImages = context.QueryCache.Images.Where(image => image.IsPanorama).ToList();

            // This is set before the early return, so an empty result also clears the flag.
            panoramasImagesNodeViewModel.OverrideHasItems = panoramaImages.Count > 0;

            if (panoramaImages.Count <= 0)
            {
                return;
            }

            var parallelOptions = new ParallelOptions { CancellationToken = cancellationToken };

            // The nodes are built in parallel and not added to any children here; a cancelled
            // token makes Parallel.ForEach throw OperationCanceledException.
            Parallel.ForEach(panoramaImages, parallelOptions, image => CreateNodeViewModel(context, cancellationToken, image));
        }

        private void CreateTPSSetupImages(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var images = context.QueryCache.Images.Where(image => image.IsTPSImage);
            // EntityIdComparer is used for both the grouping and the dictionary keys, so each
            // setup gives one entry with its list of images.
            var tpsImages = images.GroupBy(image => image.Setup, EntityIdComparer<ISetup>.Instance)
                .ToDictionary(g => g.Key, g => g.ToList(), EntityIdComparer<ISetup>.Instance);

            // Ids of the existing setup nodes; any left in this set after the loop below have no
            // images and count as stale.
            var tpsImageViewModelIds = tpsSetupImagesNodeViewModel.Children.OfType<ImageCategoryNodeViewModel>().Select(vm => vm.Id).ToHashSet();

            foreach (var tpsImageKey in tpsImages.Keys)
            {
                // Example: existing nodes {A, B} and setups {A, C}: A is found and relabeled, C
                // gets a new node, and B stays in the set and is removed.
                if (tpsImageViewModelIds.Remove(tpsImageKey.Id()))
                {
                    if (tpsSetupImagesNodeViewModel.Children.TryGetValue(tpsImageKey.Id(), out var existingNodeViewModel))
                    {
                        ((SimpleCategoryViewModel)existingNodeViewModel.ValueViewModel).Label = tpsImageKey.AsEntity().Label;
                    }
                }
                else
                {
                    var setupNodeViewModel = new ImageCategoryNodeViewModel(
                        tpsImageKey.Id(),
                        tpsImageKey.AsEntity().Label,
                        CultureInfo.CurrentUICulture.Name,
                        UnitPreferenceConfiguration.ActiveUnitPreference.Tag);
                    tpsSetupImagesNodeViewModel.Children.Add(setupNodeViewModel);
                }
            }

            foreach (var tpsIdToRemove in tpsImageViewModelIds)
            {
                tpsSetupImagesNodeViewModel.Children.Remove(tpsIdToRemove);
            }

            foreach (var tpsImage in tpsImages)
            {
                if (!tpsSetupImagesNodeViewModel.Children.TryGetValue(tpsImage.Key.Id(), out var setupNodeViewModel))
                {
                    continue;
                }

                // Setup nodes that are not CategoryNodeViewModel keep their children untouched.
                var categoryNode = setupNodeViewModel as CategoryNodeViewModel;
                if (categoryNode != null)
                {
                    var actuallyTpsImages = tpsImage.Value.Where(x => x.IsTPSImage);
                    // Clearing before the rebuild stops images from the last pass from being
                    // duplicated.
                    categoryNode.Children.Clear();
                    foreach (var image in actuallyTpsImages)
                    {
                        categoryNode.Children.Add(CreateNodeViewModel(context, cancellationToken, image));
                        // Checking after each image lets a cancellation stop a long setup midway.
                        cancellationToken.ThrowIfCancellationRequested();
                    }
                    cancellationToken.ThrowIfCancellationRequested();
                }
            }
        } 

        private ImageGridViewModel GetOrCreateImageGridViewModel(
            DomainItemViewModelContext context,
            CancellationToken cancellationToken,
            IImage image)
        {
            // The view model stored under the image id is reused; only when none exists is a new
            // one built with this call's context and token.
            return imageViewModels.GetOrAdd(image.Id(), _ =>
                new ImageGridViewModel(context, image, cancellationToken));
        }
    }
}
