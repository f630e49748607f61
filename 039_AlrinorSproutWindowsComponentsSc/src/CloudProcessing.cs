/*
 * Registers four project commands and implements them as undoable edits to the document's
 * point-cloud scans. The edits are reducing scan density, cleaning selected scans or scan groups,
 * removing points inside or outside a selected frustum, and switching how clouds are colored. Each
 * command handler checks its parameter and returns early when there is nothing to do. It then
 * builds one operation per affected scan and passes them, combined into one operation, to the
 * document catalog's history. The cleanup and remove commands also check a scanning license in
 * both their availability predicates and their handlers.
 */
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Scanning
{
    internal abstract class CloudProcessing
    {
        /// <summary>
        /// Only the cleanup and remove commands get an availability predicate and are re-evaluated
        /// on every selection change, because whether they apply depends on what is selected.
        /// Filter and color-mode commands are registered without a predicate.
        /// </summary>
        public static void RegisterCommands()
        {
            ProjectCommandEnforcer.CreateAndRegister(ComponentText.FilterCloudsCommandLabel, Filter);
            ProjectCommandEnforcer.CreateAndRegister(ComponentText.SetColorModeCommandLabel, SetColorMode);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(ComponentText.CleanPointCloudsCommandLabel, CleanPoints, CanCleanPoints));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(ComponentText.RemovePointsCommandLabel, RemovePoints, CanRemovePoints));
        }

        #region commands

        #region reduce point clouds

        /// <summary>
        /// Acts on every scan in the query cache, not on the selection, creating one
        /// ReduceScanOperation per scan with the same reduction factor and display-only flag. A
        /// null or empty scan list returns before any operation is built, so the history is not
        /// touched.
        /// </summary>
        internal static void ReduceClouds(ReduceCloudsCommandParameter reduceCloudsCommandParameter)
        {
            var scans = reduceCloudsCommandParameter.DocumentContext.QueryCache.Scans;

            if (scans == null || !scans.Any())
            {
                return;
            }

            var operation = Operation.Factory.NewSingleOrCompositeOperation(scans.Select(s => new ReduceScanOperation(s, reduceCloudsCommandParameter.ReductionFactor, reduceCloudsCommandParameter.DisplayOnly)));

            reduceCloudsCommandParameter.DocumentContext.Catalog.History.Do(operation);
        }

        #endregion reduce point clouds

        #region point cloud cleanup

        /// <summary>
        /// Availability predicate for cleanup: false for a non-document parameter or when the
        /// scanning license cannot be checked out, otherwise true when at least one Scan or
        /// ScanGroup is selected.
        /// </summary>
        private static bool CanCleanPoints(object obj)
        {
            var doc = obj as IDocumentContext;

            if (doc == null)
            {
                return false;
            }

            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Scanning))
            {
                return false;
            }

            return doc.IsTypeSelected<Scan>() || doc.IsTypeSelected<ScanGroup>();
        }

        /// <summary>
        /// Unlike the predicate, a wrong parameter type throws here instead of returning false,
        /// while a failed license check silently does nothing.
        /// </summary>
        private static void CleanPoints(object obj)
        {
            var doc = obj as IDocumentContext;

            if (doc == null)
            {
                throw new ArgumentNotOfExceptedTypeException(ComponentText.CommandParameterTypeMismatchError, typeof(IDocumentContext));
            }

            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Scanning))
            {
                return;
            }

            var scanGroupSelection = doc.GetSelectedWithScanFromScanGroup<ScanGroup>();
            var scansSelection = doc.GetSelectedWithScanFromScanGroup<Scan>();
            List<Operation> operations = new List<Operation>();
            Alrinor.Sprout.Operations.Contracts.IOperation operation;
            EntitySet<IScan> uniqueScansToClean = new EntitySet<IScan>();
            // Collects individually selected scans, then drops every scan that belongs to a
            // selected group, so a scan covered by a group cleanup is not cleaned a second time on
            // its own. Example: group G holds scans A and B, and the selection is G, A and C; this
            // yields CleanScanGroup(G) plus CleanScan(C) only.
            scansSelection.ForEach(s => ((HashSet<IScan>)uniqueScansToClean).Add(s));
            scanGroupSelection.ForEach(sg => sg.Scans.ForEach(s => ((HashSet<IScan>)uniqueScansToClean).Remove(s)));

            operations.AddRange(scanGroupSelection.Select(s => new CleanScanGroupOperation(s)));
            operations.AddRange(uniqueScansToClean.Select(s => new CleanScanOperation(s)));

            // Nothing selected that qualifies means no operation is recorded.
            if (!operations.Any())
            {
                return;
            }

            operation = Operation.Factory.NewSingleOrCompositeOperation(operations);

            doc.Catalog.History.Do(operation);
        }

        #endregion point cloud cleanup

        #region point cloud remove

        /// <summary>
        /// Availability predicate for point removal: requires a document parameter, a scanning
        /// license and a SelectedFrustum among the selected items.
        /// </summary>
        private static bool CanRemovePoints(object obj)
        {
            var doc = obj as IDocumentContext;

            if (doc == null)
            {
                return false;
            }

            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Scanning))
            {
                return false;
            }

            return doc.IsTypeSelected<SelectedFrustum>();
        }

        private static void RemovePoints(object obj)
        {
            var doc = obj as IDocumentContext;

            if (doc == null)
            {
                throw new ArgumentNotOfExceptedTypeException(ComponentText.CommandParameterTypeMismatchError, typeof(IDocumentContext));
            }

            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Scanning))
            {
                return;
            }

            // Only the first selected frustum is used; further frustum selections are ignored.
            var selectedItem = doc.SelectionManager.SelectedItems.FirstOrDefault(item => item.IsInstanceOf<SelectedFrustum>());
            if (selectedItem == null)
            {
                return;
            }

            var frustum = (SelectedFrustum)selectedItem.Value;

            List<Operation> operations = new List<Operation>();
            // Picks the scans the removal can affect. With an inverted selection, these are scans
            // not entirely inside the frustum, since they have points outside it. Otherwise they
            // are scans that intersect the frustum. Hidden scans are then excluded. The query is
            // lazy and runs when the loop enumerates it.
            var scans = doc.QueryCache.Scans
                .Where(s => frustum.InvertedSelection
                    ? !ProjectDisplayManager.ShapeManager.InsideFrustum(ObjectReference.Create(s), frustum.Frustum)
                    : ProjectDisplayManager.ShapeManager.IntersectsFrustum(ObjectReference.Create(s), frustum.Frustum))
                .Where(s => ProjectDisplayManager.ShapeManager.IsEntityVisible(s) == EntityVisibilityState.Visible);
            foreach (var scan in scans)
            {
                // Each scan gets its own filter. The filter keeps the Outside/Inside choice in
                // step with the inversion flag used to pick the scan.
                var filter = new RegionFilter();

                filter.FrustumFilterKind = frustum.InvertedSelection ? RegionFilterKind.Outside : RegionFilterKind.Inside;
                filter.Frustum = frustum.Frustum;
                // Active clip planes are passed along so the removal also respects them. If the
                // provider value or its clip-plane manager is null, the whole chain yields null
                // and no clip planes are set.
                filter.ClipPlanes = ServiceProvider.Current.GetExport<IProjectDocumentProvider>().Value?.ClipPlaneManager?.GetActivePlanes().ToList();
                var operation = new RemoveFromScanOperation(scan, filter);
                operations.Add(operation);
            }

            // No qualifying visible scan means nothing is recorded.
            if (!operations.Any())
            {
                return;
            }

            doc.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        #endregion point cloud remove

        #region filter point clouds

        /// <summary>
        /// Entry point for the filter command: any parameter that is not a
        /// ReduceCloudsCommandParameter is ignored, and the rest is delegated to ReduceClouds.
        /// </summary>
        private static void Filter(object o)
        {
            var filterPointClouds = o as ReduceCloudsCommandParameter;

            if (filterPointClouds == null)
            {
                return;
            }

            ReduceClouds(filterPointClouds);
        }

        #endregion filter point clouds

        #region set color mode

        private static void SetColorMode(object o)
        {
            var colorModeCommandParameter = o as ColorModeCommandParameter;

            if (colorModeCommandParameter == null)
            {
                return;
            }

            // Applies to every scan in the query cache. A missing document context, null scans or
            // an empty list ends the command before any mode-specific method runs.
            var scans = colorModeCommandParameter.DocumentContext?.QueryCache.Scans;

            if (scans == null || !scans.Any())
            {
                return;
            }

            // Dispatches on the requested mode. Any mode not listed here falls through the switch
            // and changes nothing.
            switch (colorModeCommandParameter.ColorMode)
            {
                case PointCloudColorMode.Rgb:
                    SetColorMode(scans, colorModeCommandParameter);
                    break;

                case PointCloudColorMode.Intensity:
                    SetIntensityColorMode(scans, colorModeCommandParameter);
                    break;

                case PointCloudColorMode.SingleColor:
                    SetSingleColorMode(scans, colorModeCommandParameter);
                    break;

                case PointCloudColorMode.Snr:
                    SetSnrColorMode(scans, colorModeCommandParameter);
                    break;
            }
        }

        /// <summary>
        /// RGB handler: only scans whose point cloud is not already in the requested mode are
        /// changed and recorded. Scans whose view-model shape is not a PointCloud are skipped. The
        /// operation list can therefore be empty when every cloud already matches.
        /// </summary>
        private static void SetColorMode(IEnumerable<Scan> scans, object colorModeCommandParameter)
        {
            var operations = new List<Operation>();
            foreach (var scan in scans)
            {
                var scanViewModel = EntityViewModel.TryBoxEntityAware<ScanViewModel>(scan);
                var pointCloud = scanViewModel.Shape as PointCloud;
                if (pointCloud != null && pointCloud.ColorSchema.ColorMode != ((ColorModeCommandParameter)colorModeCommandParameter).ColorMode)
                {
                    pointCloud.ColorSchema.ColorMode = ((ColorModeCommandParameter)colorModeCommandParameter).ColorMode;
                    // Each changed view model is committed before a modify operation is created
                    // from it, so the change and its history entry are formed per scan in that
                    // order.
                    scanViewModel.Commit();
                    operations.Add(Operation.Factory.NewModifyOperation(scanViewModel));
                }
            }

            ((ColorModeCommandParameter)colorModeCommandParameter).DocumentContext.Catalog.History
                .Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        /// <summary>
        /// Intensity handler: every point-cloud scan is switched and recorded, even if it is
        /// already in intensity mode.
        /// </summary>
        private static void SetIntensityColorMode(IEnumerable<Scan> scans, object colorModeCommandParameter)
        {
            var operations = new List<Operation>();
            foreach (var scan in scans)
            {
                var scanViewModel = EntityViewModel.TryBoxEntityAware<ScanViewModel>(scan);
                var pointCloud = scanViewModel.Shape as PointCloud;
                if (pointCloud != null)
                {
                    // A null ramp keeps the cloud's current intensity ramp. Otherwise each ramp
                    // item is copied into a new position object, preserving color, position and
                    // order.
                    if (((ColorModeCommandParameter)colorModeCommandParameter).ColorRamp != null)
                    {
                        pointCloud.ColorSchema.IntensityColorRamp = ((ColorModeCommandParameter)colorModeCommandParameter).ColorRamp.Select(colorRampItem =>
                        {
                            var rampPosition = new PointCloudColorRampPosition();
                            rampPosition.Color = colorRampItem.Color;
                            rampPosition.Position = colorRampItem.Position;

                            return rampPosition;
                        }).ToList();
                    }

                    pointCloud.ColorSchema.ColorMode = ((ColorModeCommandParameter)colorModeCommandParameter).ColorMode;
                    scanViewModel.Commit();
                    operations.Add(Operation.Factory.NewModifyOperation(scanViewModel));
                }
            }

            ((ColorModeCommandParameter)colorModeCommandParameter).DocumentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        /// <summary>
        /// Single-color handler. Besides the mode and color, it decides per scan whether the color
        /// comes from the scan's own style or from the default.
        /// </summary>
        private static void SetSingleColorMode(IEnumerable<Scan> scans, object colorModeCommandParameter)
        {
            if (((ColorModeCommandParameter)colorModeCommandParameter)?.DocumentContext == null)
            {
                return;
            }

            var operations = new List<Operation>();
            foreach (var scan in scans)
            {
                var scanViewModel = EntityViewModel.TryBoxEntityAware<ScanViewModel>(scan);
                var pointCloud = scanViewModel.Shape as PointCloud;
                if (pointCloud != null)
                {
                    // A scan with no style first gets one created from the requested stroke color,
                    // so the style assignment below has an object to work on.
                    if (scan.Style == null)
                    {
                        // set default style based on point cloud color
                        var style = scanViewModel.TryBoxAdditional<IFeatureStyle>(new FeatureStyle { StrokeColor = ((ColorModeCommandParameter)colorModeCommandParameter).StrokeColor });
                        scanViewModel.Style = style;
                    }

                    // if stroke color is default (== scanLayer stroke color) then use point cloud color otherwise use scan style color
                    if (((ColorModeCommandParameter)colorModeCommandParameter).DocumentContext.Perspective is ProjectPerspective perspective &&
                        ((ColorModeCommandParameter)colorModeCommandParameter).StrokeColor != perspective.PredefinedLayers.Scan.Style.StrokeColor)
                    {
                        // A color different from the predefined scan layer's stroke color is
                        // stored on the scan's style, and the cloud is marked to take its single
                        // color from that style.
                        scanViewModel.Style.StrokeColor = ((ColorModeCommandParameter)colorModeCommandParameter).StrokeColor;
                        pointCloud.ColorSchema.SingleColorSource = FeatureStyleSource.Inherited;
                    }
                    else
                    {
                        // A color equal to the layer default clears the scan's own style and marks
                        // the color source as Default. This branch is also taken when the
                        // perspective is not a ProjectPerspective.
                        scanViewModel.Style = null;
                        pointCloud.ColorSchema.SingleColorSource = FeatureStyleSource.Default;
                    }

                    pointCloud.ColorSchema.ColorMode = ((ColorModeCommandParameter)colorModeCommandParameter).ColorMode;
                    // The requested color is always written to the color schema as well, whichever
                    // source was chosen above.
                    pointCloud.ColorSchema.SingleColor = ((ColorModeCommandParameter)colorModeCommandParameter).StrokeColor;
                    scanViewModel.Commit();
                    operations.Add(Operation.Factory.NewModifyOperation(scanViewModel));
                }
            }

            ((ColorModeCommandParameter)colorModeCommandParameter).DocumentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        /// <summary>
        /// SNR handler: mirrors the intensity handler but writes the SNR ramp. A null ramp keeps
        /// the existing SNR ramp, while the mode is still set and recorded for every point-cloud
        /// scan.
        /// </summary>
        private static void SetSnrColorMode(IEnumerable<Scan> scans, object colorModeCommandParameter)
        {
            var operations = new List<Operation>();
            foreach (var scan in scans)
            {
                var scanViewModel = EntityViewModel.TryBoxEntityAware<ScanViewModel>(scan);
                var pointCloud = scanViewModel.Shape as PointCloud;
                if (pointCloud != null)
                {
                    if (((ColorModeCommandParameter)colorModeCommandParameter).ColorRamp != null)
                    {
                        pointCloud.ColorSchema.SnrColorRamp = ((ColorModeCommandParameter)colorModeCommandParameter).ColorRamp.Select(colorRampItem => new PointCloudColorRampPosition
                        { Color = colorRampItem.Color, Position = colorRampItem.Position }).ToList();
                    }

                    pointCloud.ColorSchema.ColorMode = ((ColorModeCommandParameter)colorModeCommandParameter).ColorMode;
                    scanViewModel.Commit();
                    operations.Add(Operation.Factory.NewModifyOperation(scanViewModel));
                }
            }

            ((ColorModeCommandParameter)colorModeCommandParameter).DocumentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        #endregion set color mode

        #endregion commands
    }
}
