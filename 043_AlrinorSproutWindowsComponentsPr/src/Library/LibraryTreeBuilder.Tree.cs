using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.Properties;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Loader;
using NavResources = Alrinor.Sprout.Windows.Components.ProjectNavigator.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
    /// <summary>
    /// The library tree's groups and building, written for this build: the first-commit pieces that held them
    /// (LibraryTreeBuilder.cs, .2-.5, .7, .9) are obfuscator output or another domain generation (see the csproj).
    /// Kept from them: the fourteen groups under one library node, each group shown only while it has items,
    /// a first build while every group is empty and a merge (.6 UpdateTrees) afterwards, notifications on the points group.
    /// </summary>
    internal sealed partial class LibraryTreeBuilder
    {
        private readonly object libraryRootSync = new object();
        private readonly NavigatorGroupNode libraryNode;
        private readonly RootContainerViewModel rootContainer;
        private readonly NavigatorGroupNode pointsNode, stakedPointsNode, linesAreasNode, surfacesNode, cutFillMapsNode, comparisonMapsNode,
            scanGroupsNode, scansNode, traverseApplicationsNode, imageGroupsNode, georeferencedImagesNode, postProcessedGNSSbaselinesNode,
            gnssChainsNode, infrastructureNode;

        /// <summary>Every group once, in the order they are shown; Clear and the merge in UpdateTrees pair groups by index.</summary>
        private readonly NavigatorGroupNode[] allNodes;

        public LibraryTreeBuilder()
        {
            // The group image keys are hidden texts (numbered lookups of the original build), read through the stand-in.
            this.libraryNode = new NavigatorGroupNode(NavResources.Library, NativeLoader.DecryptResourceText(588), false);
            this.rootContainer = new RootContainerViewModel(this.libraryNode, NativeLoader.DecryptResourceText(588));
            this.pointsNode = new NavigatorGroupNode(NavResources.Points, NativeLoader.DecryptResourceText(1372), true, 1);
            this.stakedPointsNode = new NavigatorGroupNode(NavResources.StakedPoints, NativeLoader.DecryptResourceText(1432), true, 2);
            this.linesAreasNode = new NavigatorGroupNode(NavResources.Lines_and_areas, NativeLoader.DecryptResourceText(1504), true, 3);
            this.scanGroupsNode = new NavigatorGroupNode(NavResources.ScanGroups, NativeLoader.DecryptResourceText(1568), true, 4);
            this.scansNode = new NavigatorGroupNode(NavResources.Scans, NativeLoader.DecryptResourceText(1642), true, 5);
            this.surfacesNode = new NavigatorGroupNode(NavResources.Surfaces, NativeLoader.DecryptResourceText(1706), true, 6);
            this.cutFillMapsNode = new NavigatorGroupNode(NavResources.CutFillMaps, NativeLoader.DecryptResourceText(1746), true, 7);
            this.comparisonMapsNode = new NavigatorGroupNode(NavResources.ComparisonMaps, NativeLoader.DecryptResourceText(1792), true, 8);
            this.traverseApplicationsNode = new NavigatorGroupNode(NavResources.Traverses, NativeLoader.DecryptResourceText(1844), true, 9);
            this.imageGroupsNode = new NavigatorGroupNode(NavResources.ImageGroups, NativeLoader.DecryptResourceText(1886), true, 10);
            this.georeferencedImagesNode = new NavigatorGroupNode(NavResources.Georeferenced, NativeLoader.DecryptResourceText(1956), true, 11);
            this.postProcessedGNSSbaselinesNode = new NavigatorGroupNode(NavResources.PostProcessedGNSSbaselines, NativeLoader.DecryptResourceText(2018), true, 12);
            this.gnssChainsNode = new NavigatorGroupNode(NavResources.GNSSChains, NativeLoader.DecryptResourceText(2124), true, 13);
            this.infrastructureNode = new NavigatorGroupNode(NavResources.Infrastructure, NativeLoader.DecryptResourceText(2198), true, 14);

            this.allNodes = new[]
            {
                this.pointsNode, this.stakedPointsNode, this.linesAreasNode, this.surfacesNode, this.cutFillMapsNode, this.comparisonMapsNode,
                this.scanGroupsNode, this.scansNode, this.imageGroupsNode, this.georeferencedImagesNode, this.postProcessedGNSSbaselinesNode,
                this.gnssChainsNode, this.infrastructureNode, this.traverseApplicationsNode
            };

            // The groups, not the library node, are registered with the visibility manager.
            foreach (var node in this.allNodes)
            {
                EntityVisibilityManager.Instance.RegisterRootNode(node);
            }
        }

        public RootContainerViewModel LibraryRoot => this.rootContainer;

        public void CreateOrUpdateTrees(ModelChangedEventArgs modelChangedEventArgs, IDocumentContext documentContext)
        {
            lock (this.libraryRootSync)
            {
                var context = DomainItemViewModelContextProvider.Instance.GetViewModelContext(documentContext);

                // First build while every group is empty; later changes merge a fresh build into the shown tree.
                if (this.allNodes.All(node => node.Children.Count == 0))
                {
                    this.CreateTrees(context);
                    this.UpdateNotifications(documentContext);
                }
                else
                {
                    this.UpdateTrees(context, modelChangedEventArgs);
                }

                this.AddOrRemoveRootNodes();
            }
        }

        /// <summary>Empties the groups (they stay registered), so the next change builds afresh.</summary>
        public void Clear()
        {
            lock (this.libraryRootSync)
            {
                foreach (var node in this.allNodes)
                {
                    node.Children.Clear(true, true);
                }
            }
        }

        private void CreateTrees(DomainItemViewModelContext vmContext)
        {
            var cache = vmContext.DocumentContext.QueryCache;
            // The points group lists every point with a technical point that is not staked (the workspace's query cache
            // registers no AbstractPointToLibraryTechnicalPoints rule); staked points have their own group.
            Fill(vmContext, this.pointsNode, cache.AbstractPointToTechnicalPoints.Where(pair => pair.Value.Any(point => !point.IsStaked())).Select(pair => pair.Key));
            Fill(vmContext, this.stakedPointsNode, cache.AbstractPointToStakedTechnicalPoints.Keys);
            Fill(vmContext, this.linesAreasNode, cache.LibraryLines.Cast<object>().Concat(cache.LibraryAreas));
            Fill(vmContext, this.surfacesNode, cache.LibrarySurfaces);
            Fill(vmContext, this.cutFillMapsNode, cache.CutFillMaps);
            Fill(vmContext, this.comparisonMapsNode, cache.ComparisonMaps);
            Fill(vmContext, this.scanGroupsNode, cache.ScanGroups);
            Fill(vmContext, this.scansNode, cache.Scans);
            Fill(vmContext, this.traverseApplicationsNode, cache.TPSTraverseApplications);
            Fill(vmContext, this.imageGroupsNode, cache.ImageGroups);
            Fill(vmContext, this.georeferencedImagesNode, cache.GeoreferencedImages);
            Fill(vmContext, this.postProcessedGNSSbaselinesNode, cache.GNSSBaselines);
            Fill(vmContext, this.gnssChainsNode, cache.GNSSChains);
            Fill(vmContext, this.infrastructureNode, cache.Roads.Cast<object>().Concat(cache.Alignments));
        }

        /// <summary>Replaces a group's items with one node per domain object (anything else is skipped).</summary>
        private static void Fill(DomainItemViewModelContext vmContext, NavigatorGroupNode group, IEnumerable<object> items)
        {
            group.Children.Clear(true, false);
            foreach (var domainObject in items.OfType<IDomainObject>())
            {
                group.Children.Add(NavigatorItemNode.Create(vmContext, domainObject, true));
            }
        }

        /// <summary>Shows each group under the library node only while it has items, in the groups' order.</summary>
        private void AddOrRemoveRootNodes()
        {
            foreach (var rootNode in this.allNodes)
            {
                if (rootNode.Children.Count > 0)
                {
                    if (!this.libraryNode.Children.Contains(rootNode))
                    {
                        this.libraryNode.Children.Add(rootNode);
                    }
                }
                else
                {
                    this.libraryNode.Children.Remove(rootNode);
                }

                EntityVisibilityManager.Instance.ValidateNode(rootNode);
            }
        }

        /// <summary>Notification overlays are checked on the points group only.</summary>
        private void UpdateNotifications(IDocumentContext context)
        {
            NotificationCenter.Instance.CheckRulesAndUpdateImageKey(context, this.pointsNode);
        }
    }
}
