/*
 * Holds the static setup and small helpers for the shape manager. A static constructor builds two
 * fixed sets of predefined layer ids and stores Type handles for five model types. Instance
 * helpers forward to the current Context, the graphics view model and the query cache. Visibility
 * predicates turn an EntityVisibilityState into a bool. IsShapeVisible combines shape type,
 * view-model visibility and the layer's highlighting setting into a single test.
 */
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Scanning;
namespace Alrinor.Sprout.Interactivity
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Caliburn.Micro;
    using Geometry;
    using Geometry.Shapes;
    using Graphics.Xna.Contracts;
    using Graphics.Xna.Geometry;
    using Math;
    using Media;
    using Media.Styles;
    using NLog;
    using Overlay;
    using Dom;
    using Dom.Extended;
    using Dom.Features;
    using Dom.Tps;
    using Dom.Tps.Applications;
    using Model;
    using Utility.Collections;
    using Windows.Components.Contracts;
    using Windows.Controls.Primitives;
    using static Extensions;
    using Workspace;

    public partial class ShapeManager : IDisposable, IShapeManager, IIntersectionProvider
    {
        /// <summary>
        /// Runs once per type before first use, so the logger, the layer-id sets and the cached
        /// types are all in place before any instance code reads them.
        /// </summary>
        static ShapeManager()
        {
            Logger = NLog.LogManager.GetCurrentClassLogger();
            // The set is filled in a local and only then assigned, so
            // NonBoundingBoxExtendingLayerIds is set once and already holds all sixteen ids.
            var nonBoundingBoxExtendingLayerIds = new StringIdSet();
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.CrossSectionPlan);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.CrossSectionCenterlineGrid);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.MaterialLayer);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.CrossSectionContructionPoint);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.CrossSectionActiveVerticalOrdinate);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.CrossSectionActiveHorizontalOrdinate);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.TrackingTargetPositions);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.TrackingAllTelescopePositions);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.CrossSection);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.NominalHeights);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.MvsSparsePointCloud);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.MvsDensePointCloud);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.ActiveRoadElement);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.AlignmentGeometry);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.STP3DAlignmentGeometry);
            nonBoundingBoxExtendingLayerIds.Add(PredefinedLayerIds.STP2DAlignmentGeometry);
            NonBoundingBoxExtendingLayerIds = nonBoundingBoxExtendingLayerIds;
            
            // TrackingAllTelescopePositions is in both this set and the bounding-box set above.
            var nonEntityVisibleLayerIds = new StringIdSet();
            nonEntityVisibleLayerIds.Add(PredefinedLayerIds.Scan);
            nonEntityVisibleLayerIds.Add(PredefinedLayerIds.TrackingAllTelescopePositions);
            NonEntityVisibleLayerIds = nonEntityVisibleLayerIds;

            // Type handles for Road, RoadElement, Scan, ScanGroup and Surface are resolved here
            // once and kept in static members.
            TypeOfRoad = typeof(Road);
            TypeOfRoadElement = typeof(RoadElement);
            TypeOfScan = typeof (Scan);
            TypeOfScanGroup = typeof (ScanGroup);
            TypeOfSurface = typeof (Surface);
        }
        
        /// <summary>
        /// Read through Context on every access, so it follows whatever Context currently holds.
        /// </summary>
        private LayerProvider LayerProvider => this.Context.LayerProvider;

        private PredefinedLayers ContextPredefinedLayers => this.Context.PredefinedLayers;

        private IDocumentContext DocumentContext => this.Context.DocumentContext;

        /// <summary>
        /// The group's key is the entity reference. Any EntityVisibilityState other than Visible
        /// counts as not visible.
        /// </summary>
        private bool IsGroupVisible(IGrouping<IObjectReference, LayeredStyledShape> g) => IsEntityVisible(g.Key) == EntityVisibilityState.Visible;
        /// <summary>
        /// Asks the graphics view model about the shape itself rather than the group key.
        /// </summary>
        private bool IsParentVisible(LayeredStyledShape lss) => this.graphicsViewModel.IsShapeVisible(lss) == EntityVisibilityState.Visible;

        private bool IsGroupEntityVisible(IGrouping<IObjectReference, LayeredStyledShape> g) => IsEntityVisible(g.Key) == EntityVisibilityState.Visible;

        private bool IsLayeredShapeVisible(LayeredStyledShape lss) => this.graphicsViewModel.IsShapeVisible(lss) == EntityVisibilityState.Visible;

        private IEnumerable<TPSTraverseApplication> GetTraverseApplicationFromMeasurement(TPSMeasurement m)
        {
            return this.context.QueryCache.TPSMeasurementToTPSTraverseApplication[m];
        }

        private bool LayerModifiedSpecific(IPredefinedLayer l)
        {
            // Wraps the single layer in a one-element array so the view model's multi-layer check
            // can be reused with fixed flags.
            return this.graphicsViewModel.AnyLayerModified(new[] { l }, false, true, false);
        }

        private void UnhideEntity(IEntity e)
        {
            this.hiddenEntities.Remove(e.Id);
        }

        private void OnShapesCleared()
        {
            ShapesCleared.Invoke(this, new ShapesClearedEventArgs());
        }

        private void OnShapesHighlighted()
        {
            this.ShapesHighlighted.Invoke(this, new ShapesHighlightedEventArgs());
        }

        /// <summary>
        /// Example: a CompositeShape whose view-model state is Visible, on a layer that ignores
        /// highlighting, still returns false at the last step.
        /// </summary>
        private bool IsShapeVisible(LayeredStyledShape lss)
        {
            // Image tiles return false before any other check.
            if (lss.Shape is ImageTile)
            {
                return false;
            }
            // Only composite shapes are checked against the view model. Other shapes go straight
            // to the layer test.
            if (lss.Shape is CompositeShape)
            {
                if (this.graphicsViewModel.IsShapeVisible(lss) != EntityVisibilityState.Visible)
                    return false;
            }
            // Returns true exactly when the shape's layer does not ignore highlighting.
            return !GraphicsViewModel.GetLayerIgnoreHighlighting(lss.LayerId);
        }
    }
}
