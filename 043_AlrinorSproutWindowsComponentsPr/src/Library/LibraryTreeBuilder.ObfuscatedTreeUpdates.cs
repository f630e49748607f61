namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Windows.Components;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;

    /// <summary>
    /// Builder - creates root nodes and child nodes for library Tree View.
    /// This class is not thread safe.
    /// </summary>
    internal sealed partial class LibraryTreeBuilder
    {
        #region private methods

        /// <summary>
        /// Add root nodes to Library Tree View and remove the ones which have no children.
        /// </summary>
        private void AddOrRemoveRootNodes()
        {
            // Runs after the children are filled, so each root is shown or hidden according to its
            // current child count. The order of these calls is the order the roots take in the
            // tree.
            this.AddOrRemoveRootNode(this.pointsNode);
            // The staked points root is only added or removed here, because CreateTrees does not
            // refresh it itself.
            this.AddOrRemoveRootNode(this.stakedPointsNode);
            this.AddOrRemoveRootNode(this.linesAreasNode);
            this.AddOrRemoveRootNode(this.surfacesNode);
            this.AddOrRemoveRootNode(this.cutFillMapsNode);
            this.AddOrRemoveRootNode(this.comparisonMapsNode);
            this.AddOrRemoveRootNode(this.scanGroupsNode);
            this.AddOrRemoveRootNode(this.scansNode);
            this.AddOrRemoveRootNode(this.imageGroupsNode);
            this.AddOrRemoveRootNode(this.georeferencedImagesNode);
            this.AddOrRemoveRootNode(this.postProcessedGNSSbaselinesNode);
            this.AddOrRemoveRootNode(this.gnssChainsNode);
            this.AddOrRemoveRootNode(this.infrastructureNode);
            this.AddOrRemoveRootNode(this.traverseApplicationsNode);
        }

        /// <summary>
        /// Creates Tree with tree nodes, from the specified <see cref="DomainItemViewModelContext"/>.
        /// </summary>
        /// <param name="vmContext">Context containing information regarding document opened and what to do with the data</param>
        private void CreateTrees(DomainItemViewModelContext vmContext)
        {
            // Each root is refreshed from the document's query cache before notification rules are
            // applied.
            this.UpdateAllPoints(vmContext);
            this.UpdateAllLineAreas(vmContext);
            this.UpdateAllSurfaces(vmContext);
            this.UpdateAllCutFillMaps(vmContext);
            this.UpdateAllComparisonMaps(vmContext);
            this.UpdateAllScanGroups(vmContext);
            this.UpdateAllScans(vmContext);
            this.UpdateAllTraverseApplications(vmContext);
            this.UpdateAllImageGroups(vmContext);
            this.UpdateAllGeoreferencedImages(vmContext);
            this.UpdateAllPostProcessedGNSSBaselines(vmContext);
            this.UpdateAllGNSSChains(vmContext);
            this.UpdateAllInfrastructure(vmContext);
            // Notification rules are applied only to the points node, after all roots have been
            // rebuilt.
            ApplyNotificationRules(GetNotificationCenter(), vmContext.DocumentContext, this.pointsNode);
        }

        /// <summary>
        /// Updates nodes relating to all Comparison Maps.
        /// </summary>
        /// <param name="vmContext">Context containing information regarding document opened and what to do with the data</param>
        private void UpdateAllComparisonMaps(DomainItemViewModelContext vmContext)
        {
            // Every update clears its root first, so calling it again rebuilds the children
            // instead of adding duplicates.
            this.comparisonMapsNode.Children.Clear(true, false);
            // Maps are grouped by their reference through ComparisonMapReferenceEqualityComparer,
            // so maps whose references the comparer treats as equal share one node even when the
            // reference objects differ.
            IEnumerable<IGrouping<IComparisonMapReference, ComparisonMap>> comparisonMapGroups = vmContext.DocumentContext.QueryCache.ComparisonMaps.GroupBy(x => x.ComparisonMapReference, ComparisonMapReferenceEqualityComparer.Instance);
            foreach (IGrouping<IComparisonMapReference, ComparisonMap> comparisonMapGrouping in comparisonMapGroups)
            {
                // A grouping for which no node is created is skipped instead of being added as an
                // empty entry.
                this.comparisonMapsNode.Children.AddIfNotNull(this.CreateComparisonMapReferenceNode(vmContext, comparisonMapGrouping));
            }
        }

        /// <summary>
        /// Updates nodes relating to all Cut Fill Maps.
        /// </summary>
        /// <param name="vmContext">Context containing information regarding document opened and what to do with the data</param>
        private void UpdateAllCutFillMaps(DomainItemViewModelContext vmContext)
        {
            this.cutFillMapsNode.Children.Clear(true, false);
            // Cut-fill maps are grouped by the name of their reference surface, so maps on
            // different surfaces with the same name end up under one node.
            IEnumerable<IGrouping<string, CutFillMap>> cutFillMapGroups = vmContext.DocumentContext.QueryCache.CutFillMaps.GroupBy(x => x.ReferenceSurface.Name);
            foreach (IGrouping<string, CutFillMap> cutFillMapGrouping in cutFillMapGroups)
            {
                // A grouping for which no node is created is skipped instead of being added as an
                // empty entry.
                this.cutFillMapsNode.Children.AddIfNotNull(this.CreateCutFillMapReferenceSurfaceNode(vmContext, cutFillMapGrouping));
            }
        }

        /// <summary>
        /// Updates nodes relating to all georeferenced images.
        /// </summary>
        /// <param name="vmContext">Context containing information regarding document opened and what to do with the data</param>
        private void UpdateAllGeoreferencedImages(DomainItemViewModelContext vmContext)
        {
            this.georeferencedImagesNode.Children.Clear(true, false);
            // Ordered by name so the listing stays stable from one refresh to the next.
            foreach (GeoreferencedImage georeferencedImage in vmContext.DocumentContext.QueryCache.GeoreferencedImages.OrderBy(x => x.Name))
            {
                this.georeferencedImagesNode.Children.Add(this.CreateGeoreferencedImageNode(vmContext, georeferencedImage));
            }
        }

        /// <summary>
        /// Updates nodes relating to all GNSS chains.
        /// </summary>
        /// <param name="vmContext">Context containing information regarding document opened and what to do with the data</param>
        private void UpdateAllGNSSChains(DomainItemViewModelContext vmContext)
        {
            this.gnssChainsNode.Children.Clear(true, false);
            foreach (KeyValuePair<IGNSSTrack, ISet<GNSSChain>> gnssTrackToGnssChainsPair in vmContext.DocumentContext.QueryCache.GNSSTrackToGNSSChains)
            {
                // Sorted descending by chain kind, so the chain the comparer ranks highest becomes
                // the parent node shown for the track.
                List<GNSSChain> gnssChains = gnssTrackToGnssChainsPair.Value.OrderByDescending(x => (IGNSSChain)x, GetGnssChainKindComparer()).ToList();
                NodeViewModel parentNodeViewModel;

                // Takes index 0 without a count check, so every set in GNSSTrackToGNSSChains must
                // hold at least one chain or this throws.
                GNSSChain firstGnssChain = gnssChains[0];
                // The third argument is true only for the parent node built from the first chain
                // of each track.
                parentNodeViewModel = this.CreateGNSSChainNode(vmContext, firstGnssChain, true);
                this.gnssChainsNode.Children.Add(parentNodeViewModel);

                // A lone chain is shown only as the parent; with two or more, every chain,
                // including the first, is repeated as a child under it.
                if (gnssChains.Count > 1)
                {
                    foreach (GNSSChain gnssChain in gnssChains)
                    {
                        parentNodeViewModel.Children.Add(this.CreateGNSSChainNode(vmContext, gnssChain, false));
                    }
                }
            }
        }

        /// <summary>
        /// Updates nodes relating to all image groups.
        /// </summary>
        /// <param name="vmContext">Context containing information regarding document opened and what to do with the data</param>
        private void UpdateAllImageGroups(DomainItemViewModelContext vmContext)
        {
            this.imageGroupsNode.Children.Clear(true, false);
            // Ordered by name so the listing stays stable from one refresh to the next.
            foreach (ImageGroup imageGroup in vmContext.DocumentContext.QueryCache.ImageGroups.OrderBy(x => x.Name))
            {
                this.imageGroupsNode.Children.Add(this.CreateImageGroupNode(vmContext, imageGroup));
            }
        }

        /// <summary>
        /// Updates nodes relating to the storage of all infrastructure roads.
        /// </summary>
        /// <param name="vmContext">Context containing information regarding document opened and what to do with the data</param>
        private void UpdateAllInfrastructure(DomainItemViewModelContext vmContext)
        {
            this.infrastructureNode.Children.Clear(true, false);

            // The alignments group is added only when alignments exist, so an empty document shows
            // no empty alignments folder.
            if (vmContext.DocumentContext.QueryCache.Alignments.Count > 0)
            {
                var alignmentsNode = new NavigatorGroupNode(AlignmentsChildNodeId, GetAlignmentsLabel(), LibraryResources.IDS_ALIGNMENTS_CHILD_DESCRIPTION, true);
                // Alignments keep the cache order; unlike images and image groups, they are not
                // sorted by name.
                alignmentsNode.Children.AddRange(vmContext.DocumentContext.QueryCache.Alignments.Select(x => CreateAlignmentNode(vmContext, x)));
                this.infrastructureNode.Children.Add(alignmentsNode);
            }

            // Roads are added directly under the infrastructure root, after the alignments group,
            // not inside it.
            this.infrastructureNode.Children.AddRange(vmContext.DocumentContext.QueryCache.Roads.Select(x => CreateInfrastructureRoadNode(vmContext, x)));
        }
        #endregion
    }
}
