/*
 * Rebuilds the children of several category nodes in the library tree (lines and areas, points,
 * staked points, post-processed GNSS baselines, scan groups, scans, surfaces and traverse
 * applications) from the model in vmContext.DocumentContext.Model. Each update method empties one
 * category node held in a field of this partial class, then walks a model collection, optionally
 * filters it, and adds one child node per item. Nodes come from lookups on vmContext
 * (LineOrAreaNodes, PointNodes, SimpleNodes) or from the CreateScanNode and CreateTraverseNode
 * helpers. UpdateNotifications hands the points node to the shared NotificationCenter instance.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
    internal sealed partial class LibraryTreeBuilder
    {
        private void UpdateAllLineAreas(DomainItemViewModelContext vmContext)
        {
            // Clearing first lets the method run again without duplicating children, since
            // everything below is added afresh.
            linesAreasNode.Children.Clear(raiseEvents: true);

            // The empty FeatureEntity seed fixes the element type of the Concat chain, so Lines
            // and Areas can be joined into one sequence, lines first, then areas, before the
            // library filter runs.
            foreach (var abstractFeature in Enumerable
                .Empty<FeatureEntity>()
                .Concat(vmContext
                    .DocumentContext
                    .Model
                    .Lines)
                .Concat(vmContext
                    .DocumentContext
                    .Model
                    .Areas)
                .Where(FeatureExtensions.IsLibraryObject))
            {
                // The node type follows the runtime type: a Line gets LibraryLine, and any other
                // feature, an area here, gets LibraryArea.
                linesAreasNode
                    .Children.Add(
                    vmContext
                        .LineOrAreaNodes[abstractFeature, abstractFeature is Line ? StandardNodeType.LibraryLine : StandardNodeType.LibraryArea, true]);
            }
        }

        private void UpdateAllPoints(DomainItemViewModelContext vmContext)
        {
            pointsNode.Children.Clear(raiseEvents: true);

            // Only the keys are used; the abstract points themselves become nodes, not their
            // technical points.
            var abstractPointToTechnicalPoints = vmContext.DocumentContext.Model.AbstractPointToLibraryTechnicalPoints;

            // Staked points and points not flagged as library objects are dropped. A point that is
            // neither a Station nor a Reference gets LibraryControl. Lookups that return null are
            // skipped rather than added.
            pointsNode
                .Children.AddRange(
                    abstractPointToTechnicalPoints
                        .Keys
                        .Where(
                            (abstractPoint) => !(abstractPoint is StakedPoint)
                                && abstractPoint.IsLibraryObject)
                        .Select(
                            (abstractPoint) => vmContext
                                .PointNodes[
                                    abstractPoint,
                                    (abstractPoint is Station)
                                        ? StandardNodeType.LibraryStation
                                        : (abstractPoint is Reference)
                                            ? StandardNodeType.LibraryReference
                                            : StandardNodeType.LibraryControl,
                                    true])
                        .Where(
                            (newNode) => newNode != null));

            // Staked points are listed under their own node, filled from a second map in the same
            // way as the points above.
            stakedPointsNode.Children.Clear(raiseEvents: true);

            var abstractPointToStakedTechnicalPoints = vmContext.DocumentContext.Model.AbstractPointToStakedTechnicalPoints;

            // Every key of the staked map is taken, with no library-object check, and uses the
            // same Station, Reference or Control choice as the points node.
            stakedPointsNode
                .Children.AddRange(
                    abstractPointToStakedTechnicalPoints
                        .Keys
                        .Where(
                            (abstractPoint) => true)
                        .Select(
                            (abstractPoint) => vmContext
                                .PointNodes[
                                    abstractPoint,
                                    (abstractPoint is Station)
                                        ? StandardNodeType.LibraryStation
                                        : (abstractPoint is Reference)
                                            ? StandardNodeType.LibraryReference
                                            : StandardNodeType.LibraryControl,
                                    true])
                        .Where(
                            (newNode) => newNode != null));
        }

        private void UpdateAllPostProcessedGNSSBaselines(DomainItemViewModelContext vmContext)
        {
            postProcessedGNSSbaselinesNode.Children.Clear(raiseEvents: true);

            // One node per setup key of the baseline map, with no library filter; null lookups are
            // left out.
            postProcessedGNSSbaselinesNode
                .Children.AddRange(
                    vmContext.DocumentContext.Model.SetupToGNSSBaseline.Keys.Select(
                        (setup) => vmContext
                            .SimpleNodes[
                                setup,
                                StandardNodeType.LibraryPostProcessedGNSSBaseline])
                            .Where(
                                (newNode) => newNode != null));
        }

        private void UpdateAllScanGroups(DomainItemViewModelContext vmContext)
        {
            scanGroupsNode.Children.Clear(raiseEvents: true);

            // Every scan group in the model gets a node, with no library filter and no null check;
            // CreateScanNode is called with the scanGroup argument.
            foreach (var scanGroup in vmContext.DocumentContext.Model.ScanGroups)
            {
                scanGroupsNode
                    .Children
                    .Add(
                        CreateScanNode(
                            vmContext: vmContext,
                            scanGroup: scanGroup));
            }
        }

        private void UpdateAllScans(DomainItemViewModelContext vmContext)
        {
            scansNode.Children.Clear(raiseEvents: true);

            // Same as scan groups, but through the scan argument of CreateScanNode.
            foreach (var scan in vmContext.DocumentContext.Model.Scans)
            {
                scansNode
                    .Children
                    .Add(
                        CreateScanNode(
                            vmContext: vmContext,
                            scan: scan));
            }
        }

        private void UpdateAllSurfaces(DomainItemViewModelContext vmContext)
        {
            surfacesNode.Children.Clear(raiseEvents: true);

            // Only surfaces flagged as library objects are listed.
            foreach (var surface in vmContext.DocumentContext.Model.Surfaces.Where(FeatureExtensions.IsLibraryObject))
            {
                surfacesNode
                    .Children
                    .Add(
                        vmContext
                            .SimpleNodes[
                                surface,
                                StandardNodeType.LibrarySurface,
                                raiseEvents: true]);
            }
        }

        private void UpdateAllTraverseApplications(DomainItemViewModelContext vmContext)
        {
            traverseApplicationsNode.Children.Clear(raiseEvents: true);

            // Every traverse application in the model is added through CreateTraverseNode, with no
            // filter.
            foreach (TPSTraverseApplication tpsTraverse in vmContext.DocumentContext.Model.TPSTraverseApplications)
            {
                traverseApplicationsNode.Children.Add(CreateTraverseNode(vmContext, tpsTraverse));
            }
        }

        private void UpdateNotifications(IDocumentContext context)
        {
            // Passes the document context and the points node to the notification center.
            NotificationCenter.Instance.BeginUpdateNotifications(context, pointsNode);
        }
    }
}
