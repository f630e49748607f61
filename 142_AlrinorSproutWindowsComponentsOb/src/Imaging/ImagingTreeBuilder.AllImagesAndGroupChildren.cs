/*
 * Builds the object inspector's tree nodes for imaging data. CreateAllImages fills the all-images
 * node with one node per non-simple image and hands each node AddImageGroupChildren as its expand
 * action. That action later adds the GNSS chain, images, stereo application, MVS, sparse and dense
 * point cloud, digital surface and orthophoto categories, checking cancellation between steps.
 * Stereo pairs from the stereo application and from the MVS ground-control results each become one
 * node with one child per image observation, keyed by fresh GUIDs. Category builders return null
 * when there is nothing to show, and the caller passes them through AddIfNotNull.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Scanning;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using StereoPairGridViewModel = Alrinor.Sprout.Windows.Components.ViewModels.StereoPairGridViewModel;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    internal sealed partial class ImagingTreeBuilder : TreeBuilderBase
    {
        /// <summary>
        /// Builds the MVS control-points category: regular ground control pairs (flag true) first,
        /// then verification pairs (flag false). Returns null only when the group has no MVS
        /// application; if both result lists are null or empty, an empty category is still
        /// returned.
        /// </summary>
        private static CategoryNodeViewModel CreateGroundControlPointsNodeViewModel(object context, CancellationToken cancellationToken, object imageGroup)
        {
            var imageGroup2 = (IImageGroup)imageGroup;
            if (imageGroup2.MvsApplication == null)
            {
                return null;
            }

            var nodeViewModels = new List<NodeViewModel<StereoPairGridViewModel>>();
            // The MVS application is cast to IMvsApplication to reach GroundControlPointsResult,
            // but VerificationGroundControlPointsResult is read without the cast.
            var groundControlPointsStereoPairs = ((IMvsApplication)imageGroup2.MvsApplication).GroundControlPointsResult;
            // A null list makes `?.Count` null, and `null > 0` is false, so null and empty lists
            // are both skipped.
            if (groundControlPointsStereoPairs?.Count > 0)
            {
                nodeViewModels.AddRange(CreateGroundControlPointsNodeViewModels(context, imageGroup, groundControlPointsStereoPairs, true));
            }

            var verificationGroundControlPointsStereoPairs = imageGroup2.MvsApplication.VerificationGroundControlPointsResult;
            if (verificationGroundControlPointsStereoPairs?.Count > 0)
            {
                nodeViewModels.AddRange(CreateGroundControlPointsNodeViewModels(context, imageGroup, verificationGroundControlPointsStereoPairs, false));
            }

            // A new GUID is made on every call, so the category's id differs each time the tree is
            // rebuilt.
            string id = Guid.NewGuid().ToString();
            var nodeViewModel = new CategoryNodeViewModel(id, WindowsComponentsObjectInspectorResources.ImageMvsAppControlPointsHeader,true, 
                ObjectInspectorHierarchyType.ImageMvsAppControlPointsHeader.ToString());
            AddItems(cancellationToken, nodeViewModel, nodeViewModels);
            return nodeViewModel;
        }

        /// <summary>
        /// Returns one node per stereo pair that has a technical point, each with one child per
        /// image observation. Indexes are positions in the source list, so skipped pairs leave
        /// gaps: if pair 1 has no technical point, the nodes carry indexes 0 and 2.
        /// </summary>
        private static IEnumerable<NodeViewModel<StereoPairGridViewModel>> CreateGroundControlPointsNodeViewModels(object context, object imageGroup, IList<IStereoPair> stereoPairs, bool areGroundControlPoint)
        {
            var domContext = (DomainItemViewModelContext)context;
            var nodeViewModels = new List<NodeViewModel<StereoPairGridViewModel>>();
            for (var indexStereoPair = 0; indexStereoPair < stereoPairs.Count; indexStereoPair++)
            {
                var stereoPair = stereoPairs[indexStereoPair];
                if (stereoPair?.TechnicalPoint == null)
                {
                    continue;
                }

                var imageObservationNodeViewModels = new List<NodeViewModel<ImageObservationGridViewModel>>();
                for (var indexImageObservation = 0; indexImageObservation < stereoPair.ImageObservations.Count; indexImageObservation++)
                {
                    var imageObservation = stereoPair.ImageObservations[indexImageObservation];
                    var itemKey = Guid.NewGuid().ToString();
                    imageObservationNodeViewModels.Add(new NodeViewModel<ImageObservationGridViewModel>(itemKey, new ImageObservationGridViewModel(domContext, (IImageGroup)imageGroup, imageObservation, indexStereoPair, indexImageObservation, areGroundControlPoint),ObjectInspectorHierarchyType.ImageObservation.ToString()));
                }

                var stereoPairNodeViewModel = new NodeViewModel<StereoPairGridViewModel>(Guid.NewGuid().ToString(), new StereoPairGridViewModel(domContext, (IImageGroup)imageGroup, stereoPair, indexStereoPair, areGroundControlPoint));
                // The RMS update is started on the thread pool and not awaited, so the node is
                // returned before the update finishes, and any exception stays on that task.
                Task.Run(() => stereoPairNodeViewModel.Value.UpdateImageObservationRmsAsync());
                if (imageObservationNodeViewModels.Count > 0)
                {
                    stereoPairNodeViewModel.Children.AddRange(imageObservationNodeViewModels);
                }

                nodeViewModels.Add(stereoPairNodeViewModel);
            }

            return nodeViewModels;
        }

        /// <summary>
        /// Creates the grid view model for one image and fills its Owners with the image's owners
        /// that are lines, areas, technical points or scans. Other owner types are ignored.
        /// </summary>
        private static ImageGridViewModel CreateImageGridViewModel(object context, CancellationToken cancellationToken, object image)
        {
            var imageGridViewModel = new ImageGridViewModel((DomainItemViewModelContext)context, (IImage)image);
            if (((IImage)image).Owners.Count == 0)
            {
                return imageGridViewModel;
            }

            var items = new List<IDomainItemViewModel>();
            foreach (IDomainObject x in ((IImage)image).Owners.OfType<IDomainObject>())
            {
                if (x is ILine || x is IArea || x is ITechnicalPoint || x is IScan)
                {
                    items.Add(new DomainItemViewModel((DomainItemViewModelContext)context, x, x.Representation(), GetToolTip(x)));
                }

                // Cancellation is checked once per owner, including owners that were not added, so
                // a long owner list can be abandoned partway through.
                cancellationToken.ThrowIfCancellationRequested();
            }

            // If no owner qualified, the appender is never created.
            if (items.Count <= 0)
            {
                return imageGridViewModel;
            }
            // All qualifying owners are added to the Owners collection in one AddRange through the
            // appender. The finally block disposes the appender even if AddRange throws.
            var bindableCollectionAppender = new BindableCollectionAppender<IDomainItemViewModel>(imageGridViewModel.Owners);
            try
            {
                bindableCollectionAppender.AddRange(items);
            }
            finally
            {
                if (bindableCollectionAppender != null)
                {
                    bindableCollectionAppender.Dispose();
                }
            }

            return imageGridViewModel;
        }

        /// <summary>
        /// Returns a sparse point cloud category only when the group's MVS application exposes a
        /// SparsePointCloud that is a Scan. A null group, a missing application or a cloud of
        /// another type all give null.
        /// </summary>
        private static CategoryNodeViewModel CreateSparsePointCloudNodeViewModel(object context, object imageGroup)
        {
            Scan scan;
            if (imageGroup != null)
            {
                var mvsApplication = ((IImageGroup)imageGroup).MvsApplication;
                scan = ((mvsApplication?.SparsePointCloud) as Scan);
                if (scan == null)
                {
                    return null;
                }
            }
            else
            {
                scan = null;
            }

            if (scan == null)
            {
                return null;
            }

            Guid key = Guid.NewGuid();
            var treeNodeBindable = new CategoryNodeViewModel(key.ToString(), ComponentsObjectInspectorResources.GridMvsAppSparsePointCloudHeader,true, ObjectInspectorHierarchyType.ImageSparsePointCloud.ToString());
            // The scan node is keyed by the scan's own Key rather than a new GUID, unlike the
            // category above it.
            treeNodeBindable.Children.Add(new NodeViewModel<ScanGridViewModel>(scan.Key, new ScanGridViewModel((DomainItemViewModelContext)context, scan)));
            return treeNodeBindable;
        }

        /// <summary>
        /// Builds the stereo application category with one node per non-null stereo pair and
        /// returns null when there is no application or it has no pairs. Unlike the ground control
        /// version, there is no technical-point filter, no RMS task and no ground-control flag; the
        /// application itself is passed to each view model instead.
        /// </summary>
        private static ImageCategoryNodeViewModel CreateStereoApplicationNodeViewModel(object context, CancellationToken cancellationToken, object imageGroup)
        {
            var stereoPairNodeViewModels = new List<NodeViewModel<StereoPairGridViewModel>>();
            if (((IImageGroup)imageGroup).StereoPairApplication == null)
            {
                return null;
            }

            if (((IImageGroup)imageGroup).StereoPairApplication.StereoPairs.Count == 0)
            {
                return null;
            }

            // The loop index is the pair's position in StereoPairs, so a null pair keeps its slot
            // and the next pair's index is unchanged.
            for (var indexStereoPair = 0; indexStereoPair < ((IImageGroup)imageGroup).StereoPairApplication.StereoPairs.Count; indexStereoPair++)
            {
                var stereoPair = ((IImageGroup)imageGroup).StereoPairApplication.StereoPairs[indexStereoPair];
                if (stereoPair == null)
                {
                    continue;
                }

                var imageObservationNodeViewModels = new List<NodeViewModel<ImageObservationGridViewModel>>();
                for (var indexImageObservation = 0; indexImageObservation < stereoPair.ImageObservations.Count; indexImageObservation++)
                {
                    var imageObservation = stereoPair.ImageObservations[indexImageObservation];
                    var id = Guid.NewGuid();
                    imageObservationNodeViewModels.Add(new NodeViewModel<ImageObservationGridViewModel>(id.ToString(), new ImageObservationGridViewModel((DomainItemViewModelContext)context, (IImageGroup)imageGroup, ((IImageGroup)imageGroup).StereoPairApplication, imageObservation, indexStereoPair, indexImageObservation), ObjectInspectorHierarchyType.ImageObservation.ToString()));
                }

                var key = Guid.NewGuid();
                var stereoPairNodeViewModel = new NodeViewModel<StereoPairGridViewModel>(key.ToString(), new StereoPairGridViewModel((DomainItemViewModelContext)context, (IImageGroup)imageGroup, ((IImageGroup)imageGroup).StereoPairApplication, stereoPair, indexStereoPair));
                if (imageObservationNodeViewModels.Count > 0)
                {
                    stereoPairNodeViewModel.Children.AddRange(imageObservationNodeViewModels);
                }

                stereoPairNodeViewModels.Add(stereoPairNodeViewModel);
            }

            var id2 = Guid.NewGuid();
            // Even if every pair was null, the category is still returned, with no children.
            var imageCategoryNodeViewModel = new ImageCategoryNodeViewModel(id2.ToString(), ComponentsObjectInspectorResources.ImageStereoAppHeader, ObjectInspectorHierarchyType.ImageStereoAppItemsHeader.ToString());
            AddItems(cancellationToken, imageCategoryNodeViewModel, stereoPairNodeViewModels);
            return imageCategoryNodeViewModel;
        }

        /// <summary>
        /// Gives the translated point role for technical points and an empty string for any other
        /// owner.
        /// </summary>
        private static string GetToolTip(object owner)
        {
            var technicalPoint = owner as ITechnicalPoint;
            if (technicalPoint == null)
            {
                return string.Empty;
            }

            return EnumTranslationProvider.GetTranslation(technicalPoint.PointRole);
        }

        /// <summary>
        /// Expand action for an image group node, building its categories in a fixed order.
        /// Cancellation is checked between the builders, so an abort stops before the next category
        /// and leaves the ones already added in place.
        /// </summary>
        private void AddImageGroupChildren(DomainItemViewModelContext context, CancellationToken cancellationToken, NodeViewModel<ImageGroupGridViewModel> nodeviewModel)
        {
            // Both the node and its value may be null; either case, or a view model without a
            // group, adds nothing.
            var imageGroup = nodeviewModel?.Value?.ImageGroup;
            if (imageGroup == null)
            {
                return;
            }

            nodeviewModel.Children.AddIfNotNull(CreateGNSSChainNodeViewModel(context, cancellationToken, imageGroup));
            nodeviewModel.Children.AddIfNotNull(CreateImagesNodeViewModel(context, cancellationToken, imageGroup));
            cancellationToken.ThrowIfCancellationRequested();
            nodeviewModel.Children.AddIfNotNull(CreateStereoApplicationNodeViewModel(context, cancellationToken, imageGroup));
            cancellationToken.ThrowIfCancellationRequested();
            var mvsNodeViewModels = CreateMvsApplicationNodeViewModels(context, cancellationToken, imageGroup);
            // The MVS builder returns a list that may itself be null; each entry is added
            // separately so null entries are dropped one by one.
            mvsNodeViewModels?.ForEach(delegate(CategoryNodeViewModel nodeViewModel)
            {
                nodeviewModel.Children.AddIfNotNull(nodeViewModel);
            });
            cancellationToken.ThrowIfCancellationRequested();
            nodeviewModel.Children.AddIfNotNull(CreateSparsePointCloudNodeViewModel(context, imageGroup));
            cancellationToken.ThrowIfCancellationRequested();
            nodeviewModel.Children.AddIfNotNull(CreateDensePointCloudNodeViewModel(context, imageGroup));
            cancellationToken.ThrowIfCancellationRequested();
            nodeviewModel.Children.AddIfNotNull(CreateDigitalSurfaceNodeViewModel(context, imageGroup));
            cancellationToken.ThrowIfCancellationRequested();
            nodeviewModel.Children.AddIfNotNull(CreateOrthophotoNodeViewModel(context, cancellationToken, imageGroup));
        }

        /// <summary>
        /// Fills the all-images node from the workspace repository, one node per image, in
        /// parallel. With a cancelled token, Parallel.ForEach stops scheduling new items and throws
        /// OperationCanceledException.
        /// </summary>
        private void CreateAllImages(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var parallelOptions = new System.Threading.Tasks.ParallelOptions { CancellationToken = cancellationToken };

            // SimpleImage instances are excluded. The list is materialized so its count can set
            // HasItems before the parallel loop starts.
            var images = context.Workspace.Repositories.Images.Where(x => !(x is SimpleImage)).ToList();
            allImagesNodeViewModel.OverrideHasItems = (images.Count > 0);

            // Each image is processed on a worker thread, so allImagesNodeViewModel.Add is called
            // concurrently and nodes arrive in no fixed order.
            Parallel.ForEach(images, parallelOptions, delegate(Image image)
            {
                // Nodes are keyed by the image's domain key. Grounded image groups get the MVS
                // group header type and all other images get the image group type.
                var nodeViewModel = new NodeViewModel<ImageGridViewModel>(((IDomainObject)image).Key, CreateImageGridViewModel(context, cancellationToken, image), image is IGroundedImageGroup ? ObjectInspectorHierarchyType.ImageMvsGroupHeader.ToString() : ObjectInspectorHierarchyType.ImageGroup.ToString())
                {
                    AddItemsAction = AddImageGroupChildren
                };
                // Only image groups can expand. Others keep the expand action but are marked as
                // having no items.
                if (!(image is IImageGroup))
                {
                    nodeViewModel.OverrideHasItems = false;
                }

                // The same tooltip is set on the node's value and on any child node values already
                // present.
                string tooltip = GetToolTip(image);
                NodeViewModel<ImageGridViewModel> nodeViewModel2 = nodeViewModel;
                nodeViewModel2.Value.ToolTip = tooltip;
                foreach (NodeViewModel<ImageGridViewModel> child in nodeViewModel2.Children)
                {
                    child.Value.ToolTip = tooltip;
                }

                allImagesNodeViewModel.Add(nodeViewModel);
            });
        }
    }
}
