/*
 * Builds the object-inspector tree nodes for multi-view-stereo processing results and for an image
 * group's orientation results. CreateMvsProcessingResults reads the results from the query cache
 * and groups them by the id of the result they came from. It then rebuilds the children of
 * mvsProcessingNodeViewModel, either as top-level nodes or nested under a parent's node.
 * CreateOrientationResultsNodeViewModel builds a category holding image nodes from
 * CreateNodeViewModel, at most one interior-orientation node and an optional tie-points node.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Cache;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using Properties;

    internal sealed partial class ImagingTreeBuilder : TreeBuilderBase
    {
        #region Methods
        /// <summary>
        /// Results without both a dense reconstruction result and an application are dropped. The
        /// rest are ordered by CreatedTime, so each group list keeps creation order.
        /// </summary>
        private void CreateMvsProcessingResults(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var orderedMvsProcessingResults = ((IQueryCache)context.Cache).MvsProcessingResults.Where(mvsApplicationResult => mvsApplicationResult.DenseReconstructionResult != null || mvsApplicationResult.MvsApplication != null).OrderBy(x => x.CreatedTime).ToList();

            // Used to resolve a group key (a parent result id) back to the parent result itself.
            var mvsProcessingResults = orderedMvsProcessingResults.ToEntityDictionary();

            var mvsResults = new Dictionary<string, List<MvsProcessingResult>>();

            using (var enumerator = orderedMvsProcessingResults.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var orderedMvsApplicationResult = enumerator.Current;

                    // The parent is the application's input result. If there is none and the step
                    // has reached DenseReconstruction, DenseReconstructionResult is used instead.
                    // A null parent is stored under the empty-string key, which marks root
                    // results.
                    var parentResultId = orderedMvsApplicationResult.MvsApplication?.InputResultId;

                    if (string.IsNullOrEmpty(parentResultId) && orderedMvsApplicationResult.ProcessingStep >= MvsProcessingStep.DenseReconstruction)
                    {
                        parentResultId = orderedMvsApplicationResult.DenseReconstructionResult;
                    }

                    var denseReconstructors = mvsResults.GetOrAdd(parentResultId ?? string.Empty, new List<MvsProcessingResult>());

                    denseReconstructors.Add(orderedMvsApplicationResult);
                }
            }

            var nestedChildrenView = new BindableCollection<NodeViewModel>();

            using (var nodeViewModelListAppender = new NodeViewModelListAppender((NodeViewModelList)mvsProcessingNodeViewModel.Children))
            {
                // The children are rebuilt from scratch on every call.
                nodeViewModelListAppender.Clear();

                // Maps a result id to the node created for it.
                var mvsApplicationNodeViewModels = new Dictionary<string, MvsProcessingResultNodeViewModel>();
                // Maps the id of a result that got no node of its own to the parent node it was
                // nested under. Results derived from it then attach to that same node.
                var denseReconstructorNodeViewModels = new Dictionary<string, MvsProcessingResultNodeViewModel>();

                foreach (var mvsApplicationGroup in mvsResults)
                {
                    // Root results become top-level nodes.
                    if (string.IsNullOrEmpty(mvsApplicationGroup.Key))
                    {
                        var orderedMvsApplicationGroup = mvsApplicationGroup.Value.OrderBy(x => x.CreatedTime);

                        foreach (var mvsApplicationResult in orderedMvsApplicationGroup)
                        {
                            // A root result may already have a node, because a child group met
                            // first created it at the parent lookup below.
                            if (mvsApplicationNodeViewModels.ContainsKey(mvsApplicationResult.Id))
                            {
                                continue;
                            }

                            mvsApplicationNodeViewModels.TryAdd(mvsApplicationResult.Id, CreateAndAddMvsProcessingResultNodeViewModel(context, mvsApplicationResult, nodeViewModelListAppender, nestedChildrenView));

                            cancellationToken.ThrowIfCancellationRequested();
                        }

                        continue;
                    }

                    // A group whose parent result is not among the filtered results is left out of
                    // the tree entirely.
                    if (!mvsProcessingResults.TryGetValue(mvsApplicationGroup.Key, out var parentResult))
                    {
                        continue;
                    }

                    // The parent node is searched among top-level nodes and then among nested
                    // mappings. It is created as a top-level node when this group is seen before
                    // the parent's own group.
                    if (!mvsApplicationNodeViewModels.TryGetValue(mvsApplicationGroup.Key, out var parentNodeViewModel) && !denseReconstructorNodeViewModels.TryGetValue(mvsApplicationGroup.Key, out parentNodeViewModel))
                    {
                        parentNodeViewModel = CreateAndAddMvsProcessingResultNodeViewModel(context, parentResult, nodeViewModelListAppender, nestedChildrenView);

                        mvsApplicationNodeViewModels.TryAdd(mvsApplicationGroup.Key, parentNodeViewModel);

                        cancellationToken.ThrowIfCancellationRequested();
                    }

                    foreach (var mvsApplication in mvsApplicationGroup.Value)
                    {
                        // Only a completed child with at least one output gets its own top-level
                        // node. Example: B with input A, completed with outputs, appears next to
                        // A. If B is still running, it is nested under A, and a later C with input
                        // B also nests under A.
                        if (mvsApplication.ProcessingState == JobResultState.Completed && mvsApplication.Outputs != null && mvsApplication.Outputs.Count > 0)
                        {
                            mvsApplicationNodeViewModels.TryAdd(mvsApplication.Id, CreateAndAddMvsProcessingResultNodeViewModel(context, mvsApplication, nodeViewModelListAppender, nestedChildrenView));
                        }
                        else
                        {
                            // The nested collection is created lazily, so parents without
                            // unfinished children keep a null NestedChildrenView.
                            if (parentNodeViewModel.NestedChildrenView == null)
                            {
                                parentNodeViewModel.NestedChildrenView = new BindableCollection<NodeViewModel>();
                            }

                            CreateAndAddMvsProcessingResultNodeViewModel(context, mvsApplication, nodeViewModelListAppender, parentNodeViewModel.NestedChildrenView);

                            denseReconstructorNodeViewModels.TryAdd(mvsApplication.Id, parentNodeViewModel);
                        }

                        // Cancellation is checked after each node. The using block still disposes
                        // the appender when the check throws.
                        cancellationToken.ThrowIfCancellationRequested();
                    }
                }
            }

            // The finished collection is assigned only after all nodes have been built.
            mvsProcessingNodeViewModel.NestedChildrenView = nestedChildrenView;
        }

        /// <summary>
        /// The node id is the image's id, and the grid view model comes from
        /// GetOrCreateImageGridViewModel.
        /// </summary>
        private NodeViewModel<ImageGridViewModel> CreateNodeViewModel(DomainItemViewModelContext context, CancellationToken cancellationToken, IImage image)
        {
            return new NodeViewModel<ImageGridViewModel>(image.Id(), GetOrCreateImageGridViewModel(context, cancellationToken, image));
        }

        /// <summary>
        /// Returns null when there is no group, no orientation or no images, so callers add the
        /// node only when it exists.
        /// </summary>
        private CategoryNodeViewModel? CreateOrientationResultsNodeViewModel(DomainItemViewModelContext context, CancellationToken cancellationToken, IImageGroup imageGroup)
        {
            if (imageGroup == null)
            {
                return null;
            }

            if (imageGroup.Orientation == null)
            {
                return null;
            }

            var images = new List<NodeViewModel<ImageGridViewModel>>();

            var interiorOrientations = new List<NodeViewModel<InteriorOrientationGridViewModel>>();

            // Each image station is itself a sequence of images, and flattening them yields one
            // node per image across all stations.
            foreach (var image in imageGroup.ImageStations.SelectMany(imageStation => imageStation))
            {
                images.Add(CreateNodeViewModel(context, cancellationToken, image));

                // Only the first image with a camera calibration produces an interior-orientation
                // node, so the list holds zero or one entry.
                if (interiorOrientations.Count == 0 && image.InteriorOrientation.CameraCalibration != null)
                {
                    interiorOrientations.Add(new NodeViewModel<InteriorOrientationGridViewModel>(Guid.NewGuid().ToString(), new InteriorOrientationGridViewModel(context, image)));
                }
            }

            // Interior-orientation nodes are only added inside the image loop, so this is true
            // exactly when the group has no images.
            if (images.Count == 0 && interiorOrientations.Count == 0)
            {
                return null;
            }

            // Category ids are fresh GUIDs on each build, and the tags identify each category's
            // contents.
            var orientationResultsNodeViewModel = new CategoryNodeViewModel(Guid.NewGuid().ToString(), Resources.Inspector_Imaging_OrientationResults, new[] { NodeViewModelTag.OrientationResults });

            var imageStationResultCategoryNodeViewModel = new ImageCategoryNodeViewModel(Guid.NewGuid().ToString(), Resources.Inspector_Imaging_ImageStation_Category, false, new[] { NodeViewModelTag.ExteriorOrientations, NodeViewModelTag.SensorAndFramePoses });

            var interiorOrientationResultCategoryNodeViewModel = new CategoryNodeViewModel(Guid.NewGuid().ToString(), Resources.Inspector_Imaging_InteriorOrientation_Category, new[] { NodeViewModelTag.InteriorOrientations });

            AddItems(cancellationToken, imageStationResultCategoryNodeViewModel, images);
            AddItems(cancellationToken, interiorOrientationResultCategoryNodeViewModel, interiorOrientations);

            orientationResultsNodeViewModel.Children.Add(imageStationResultCategoryNodeViewModel);
            orientationResultsNodeViewModel.Children.Add(interiorOrientationResultCategoryNodeViewModel);
            // The tie-points child follows the two categories, and a null result from
            // CreateTiePointsNodeViewModel is passed to AddIfNotNull.
            orientationResultsNodeViewModel.Children.AddIfNotNull(CreateTiePointsNodeViewModel(context, cancellationToken, imageGroup));

            return orientationResultsNodeViewModel;
        }
        #endregion
    }
}
