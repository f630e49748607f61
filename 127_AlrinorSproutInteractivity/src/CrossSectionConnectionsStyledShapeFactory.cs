/*
 * Builds the drawable shapes for a road's cross-section view. The next cross section is drawn as
 * line strips through its template construction points, then the current one is drawn shifted
 * along Z. The selected road element gets symbols and labels, and each cross section gets a
 * station label. The Road entry registered in the constructor rebuilds everything in one pass: it
 * clears three shared dictionaries, draws both cross sections, centres the result and turns it a
 * quarter turn about X. While drawing, positions of selected construction points and of centerline
 * points are stored in those dictionaries. When the current cross section has stringline
 * continuity, they are then read to draw connection lines; GetConstructionPointDrawingPosition
 * also exposes the stored point positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity.Properties;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Interactivity
{
    public sealed class CrossSectionConnectionsStyledShapeFactory : StyledShapeFactory
    {
        private readonly ICrossSectionConnectionAdapter connectionAdapter;
        /// <summary>
        /// Drawn position per construction point reference, stored only for points of the selected
        /// road element that have a position. It is cleared at the start of each rebuild and read
        /// by GetConnectionShapes and GetConstructionPointDrawingPosition. It uses the default
        /// equality of the reference type.
        /// </summary>
        private readonly IDictionary<IObjectReference, IPoint3> constructionPointReferenceToPosition;
        /// <summary>
        /// The providers are called during each rebuild, so every rebuild reads their current
        /// values rather than values captured at construction.
        /// </summary>
        private readonly Func<ICrossSection> currentCrossSectionProvider;
        /// <summary>
        /// Centerline point per road element of the current cross section, keyed by instance
        /// identity rather than by Identifyable equality.
        /// </summary>
        private readonly IDictionary<IRoadElement, IPoint3> currentCenterlinePositions;
        private readonly Func<ICrossSection> nextCrossSectionProvider;
        /// <summary>
        /// Same as the current map, but filled while drawing the next cross section.
        /// </summary>
        private readonly IDictionary<IRoadElement, IPoint3> nextCenterlinePositions;
        private readonly Func<string> selectedRoadElementNameProvider;

        public CrossSectionConnectionsStyledShapeFactory(ShapeManagerContext context,
                                                         Func<XnaDrawTransformation> drawTransformationProvider,
                                                         Func<ICrossSection> currentCrossSectionProvider,
                                                         Func<ICrossSection> nextCrossSectionProvider,
                                                         Func<string> selectedRoadElementNameProvider,
                                                         ICrossSectionConnectionAdapter connectionAdapter)
            : base(context, drawTransformationProvider)
        {
            constructionPointReferenceToPosition = new Dictionary<IObjectReference, IPoint3>();
            this.currentCrossSectionProvider = currentCrossSectionProvider;
            currentCenterlinePositions =
                new Dictionary<IRoadElement, IPoint3>(IdentityComparer<IRoadElement>.Instance);
            this.nextCrossSectionProvider = nextCrossSectionProvider;
            nextCenterlinePositions =
                new Dictionary<IRoadElement, IPoint3>(IdentityComparer<IRoadElement>.Instance);
            this.selectedRoadElementNameProvider = selectedRoadElementNameProvider;
            this.connectionAdapter = connectionAdapter;

            // Routes Road entities to the parameterless-layer overload below; assigning through
            // the indexer replaces any earlier Road entry.
            LayeredStyledShapeFactory[typeof(Road)] = GetCrossSectionShapes;
        }

        /// <summary>
        /// Returns null for a reference not stored during the last rebuild, for example one from an
        /// unselected element or one whose position could not be computed.
        /// </summary>
        public IPoint3 GetConstructionPointDrawingPosition(IObjectReference reference)
        {
            if (constructionPointReferenceToPosition.TryGetValue(reference, out IPoint3 position)) return position;

            return null;
        }

        /// <summary>
        /// A fully defined position is kept as (X, Y) with Z 0. A partly NaN position falls back to
        /// a point on a line through the origin with the given slope: X = 2 and Slope = -0.02 give
        /// (2, -0.04). The method returns null when Slope or X is NaN, and callers then leave the
        /// point out. It throws InvalidCastException for anything that is not an
        /// ICrossSectionConstructionPoint.
        /// </summary>
        private static IPoint3 GetConstructionPointPosition(object constructionPoint)
        {
            var position = ((ICrossSectionConstructionPoint)constructionPoint).Position;
            if (!position.IsPartialNaN) return new Point3(position, 0.0, DimensionKind.XY);
            if (double.IsNaN(((ICrossSectionConstructionPoint)constructionPoint).Slope)) return null;
            if (double.IsNaN(((ICrossSectionConstructionPoint)constructionPoint).Position.X)) return null;

            return new Point3(
                ((ICrossSectionConstructionPoint)constructionPoint).Position.X,
                ((ICrossSectionConstructionPoint)constructionPoint).Position.X
                * ((ICrossSectionConstructionPoint)constructionPoint).Slope, 0.0, DimensionKind.XY);
        }

        /// <summary>
        /// Draws one segment from the current to the next centerline point of the selected road
        /// element. It depends on both centerline maps having been filled by the drawing passes of
        /// the same rebuild.
        /// </summary>
        private IEnumerable<LayeredStyledShape> GetCenterlineConnectionShapes(ILayer layer)
        {
            var result = new List<LayeredStyledShape>();

            // A null layer falls back to the predefined cross-section connection layer, and that
            // layer's style is used.
            var crossSectionConnectionLayer = layer ?? Context.PredefinedLayers.CrossSectionConnection;
            var crossSectionConnectionStyle = crossSectionConnectionLayer.Style;

            // The current cross section is not null-checked here; the only caller runs this only
            // after checking it for null.
            var components = currentCrossSectionProvider().Components;
            var groupedComponents =
                components.Where(c => c.Template != null).GroupBy(c => c.RoadElement,
                                                                  IdentifyableComparer<IRoadElement>.Instance)
                          .ToList();

            foreach (var componentGroup in groupedComponents)
            {
                // The group is skipped unless it is the selected element and both maps hold a
                // centerline for this exact key instance.
                if (!string.Equals(((ISurfaceElement)componentGroup.Key).Name,
                                   selectedRoadElementNameProvider()) ||
                    !currentCenterlinePositions.TryGetValue(componentGroup.Key,
                                                            out var currentCenterlinePosition) ||
                    !nextCenterlinePositions.TryGetValue(componentGroup.Key, out var nextCenterlinePosition))

                    continue;

                result.Add(
                    new LayeredStyledShape(

                        new LineSegment(currentCenterlinePosition, nextCenterlinePosition,
                                        DimensionKind.XY),
                        crossSectionConnectionStyle, crossSectionConnectionLayer));
            }

            return result;
        }

        /// <summary>
        /// For each source reference and its outgoing targets from the adapter, draws a segment
        /// between their stored positions. Pairs with either end not stored are skipped, so only
        /// points of the selected element can be connected. The cast to Road throws for other
        /// entity types.
        /// </summary>
        private IList<LayeredStyledShape> GetConnectionShapes(ILayer layer, Identifyable entity)
        {
            var result = new List<LayeredStyledShape>();

            var road = (Road)entity;

            var crossSectionConnectionLayer = layer ?? Context.PredefinedLayers.CrossSectionConnection;
            var crossSectionConnectionStyle = crossSectionConnectionLayer.Style;

            foreach (var connection in connectionAdapter.Connections)
            {
                if (!constructionPointReferenceToPosition.TryGetValue(
                        connection.Key, out var sourcePosition)) continue;

                foreach (var outgoingReference in connection.Value)
                {
                    if (!constructionPointReferenceToPosition.TryGetValue(
                            outgoingReference, out var targetPosition)) continue;

                    // The tag records both endpoints so a picked connection line can be traced
                    // back to its source and target points.
                    var tag = new CrossSectionConnectionTag(connection.Key, outgoingReference);

                    // A new reference is created for each segment, so each line carries its own
                    // tag.
                    var outgoingConnection = ObjectReference.Create(road);
                    outgoingConnection.Tag = tag;

                    result.Add(
                        new LayeredStyledShape(outgoingConnection,
                                               new LineSegment(sourcePosition, targetPosition,
                                                               DimensionKind.XY),
                                               crossSectionConnectionStyle,
                                               crossSectionConnectionLayer));
                }
            }

            return result;
        }

        /// <summary>
        /// Draws one cross section: one strip per template component, plus symbols, labels and
        /// references for the selected element, plus a station label. Every shape is then moved by
        /// offset. Centerline points it inserts are written into the given map.
        /// </summary>
        private IList<LayeredStyledShape> GetCrossSectionShapes(Identifyable entity, ILayer layer,
                                                                ICrossSection crossSection, Vector3D offset,
                                                                IDictionary<IRoadElement, IPoint3>
                                                                    centerlinePositions)
        {
            var result = new List<LayeredStyledShape>();

            // A missing cross section yields no shapes and stores nothing in any map.
            if (crossSection == null)
                return result;

            var road = (Road)entity;

            // A non-null layer overrides all three predefined layers at once, so every shape then
            // lands on that layer.
            var activeCrossSectionLayer = layer ?? Context.PredefinedLayers.CrossSection;
            var crossSectionStyle = activeCrossSectionLayer.Style;
            // Decision: The active road element layer isn't the overriding layer of the CrossSectionConnection.
            var activeRoadElementLayer = layer ?? Context.PredefinedLayers.ActiveRoadElement;
            var activeRoadElementStyle = activeRoadElementLayer.Style;

            // Decision: If no layer is set, the construction point geometry layer is used.
            var crossSectionConstructionPointLayer = layer ?? Context.PredefinedLayers.CrossSectionContructionPoint;
            var crossSectionConstructionPointStyle = crossSectionConstructionPointLayer.Style;

            var alignmentGeometryOverlay = Context.PredefinedOverlays.AlignmentGeometry;
            var lineStyle = new ShapeStyle { StrokeColor = alignmentGeometryOverlay.OverlayStyle.BrushColor };
            var symbolSource = GetPointSymbolSourceRectangle(PointRole.Symbol16);
            var textOffset = new Vector2D(Context.PredefinedOverlays.AlignmentLabel.OverlayStyle.OffsetX, 0.0);

            // The index is found by instance identity and is used inside the reference expressions
            // below. A cross section that is not in the road's list yields no shapes.
            var crossSectionIndex = road.CrossSections.FindIndex(cs => IdentityComparer<ICrossSection>.Instance.Equals(cs, crossSection));
            if (crossSectionIndex < 0) return result;

            var groupedComponents =
                crossSection.Components.Where(c => c.Template != null)
                            .GroupBy(c => c.RoadElement, IdentifyableComparer<IRoadElement>.Instance)
                            .ToList();


            // Collects the bounds of drawn construction points only; the inserted centerline point
            // is not added. The station label is placed from these bounds.
            var bounds = AxisAlignedBox.UndefinedBox;

            foreach (var componentGroup in groupedComponents)
            {
                foreach (var component in componentGroup)
                {
                    // The index is taken in the full Components list, not the filtered groups,
                    // because the references navigate Components by index.
                    var componentIndex =
                        crossSection.Components.FindIndex(co => IdentityComparer<ICrossSectionComponent>.Instance.Equals(co, component));
                    if (componentIndex < 0) continue;

                    var highlightedConstructionPointIndex = -1;

                    // Only center components of elements whose flags equal Coverage exactly get a
                    // centerline point. It is inserted before the first template point with
                    // positive X: X values -3, -1, 1, 3 give index 2, so the strip runs -3, -1,
                    // (0, 0), 1, 3. With no positive X, FindIndex returns -1 and nothing is
                    // inserted.
                    if (component.Side == SideOfAlignment.Center &&
                        componentGroup.Key.RoadElementFlags == RoadElementFlags.Coverage)
                    {
                        highlightedConstructionPointIndex =
                            component.Template.Points.FindIndex(p => p.Position.X > 0.0);
                    }

                    var shape = new LineSegmentStrip(DimensionKind.XY);

                    var constructionPointCount = component.Template.Points.Count;
                    for (var constructionPointIndex = 0;
                         constructionPointIndex < constructionPointCount;
                         constructionPointIndex++)
                    {
                        var constructionPoint = component.Template.Points[constructionPointIndex];
                        // A per-iteration copy is needed because the lambda below captures it, and
                        // a captured for-loop variable would hold its final value.
                        var pointIndex = constructionPointIndex;

                        if (constructionPointIndex == highlightedConstructionPointIndex)
                        {
                            // The centerline sits at the origin of cross-section coordinates.
                            var centerline = new Point3(0.0, 0.0, 0.0, DimensionKind.XY);
                            shape.Add(centerline);

                            if (string.Equals(((ISurfaceElement)componentGroup.Key).Name,
                                              selectedRoadElementNameProvider()))
                            {
                                result.Add(new LayeredStyledShape(
                                               new StaticSprite<PointRole>(
                                                   PointRole.Symbol16,
                                                   PointRoleComparer.Instance,
                                                   centerline,
                                                   true,
                                                   PointSymbolInsertionPoint,
                                                   symbolSource,
                                                   0f,
                                                   Color.White),
                                               crossSectionConstructionPointStyle,
                                               crossSectionConstructionPointLayer));
                                result.Add(new LayeredStyledShape(
                                               new Text(Resources.CrossSection_ConstructionPoint_Centerline,
                                                        centerline, textOffset),
                                               crossSectionConstructionPointStyle,
                                               crossSectionConstructionPointLayer));
                            }

                            // When several components of the same element insert a centerline, the
                            // last one wins.
                            centerlinePositions[componentGroup.Key] = centerline;
                        }

                        // A null position keeps the point out of the strip, the bounds and the
                        // position map, though the reference is still built.
                        var position = GetConstructionPointPosition(constructionPoint);
                        var constructionPointReference =
                            ObjectReference.Create(road, _ => _.CrossSections[crossSectionIndex].Components[componentIndex].Template.Points[pointIndex]);
                        if (position != null)
                        {
                            position.ExtendBoundingBox(ref bounds);

                            shape.Add(position);

                            if (string.Equals(((ISurfaceElement)componentGroup.Key).Name,
                                              selectedRoadElementNameProvider()))
                            {
                                // Only points of the selected element are stored, which limits
                                // which connections GetConnectionShapes can draw.
                                constructionPointReferenceToPosition[constructionPointReference] =
                                    position;

                                result.Add(new LayeredStyledShape(
                                               constructionPointReference,
                                               new StaticSprite<PointRole>(
                                                   PointRole.Symbol16,
                                                   PointRoleComparer.Instance,
                                                   position,
                                                   true,
                                                   PointSymbolInsertionPoint,
                                                   symbolSource,
                                                   0f,
                                                   Color.White),
                                               crossSectionConstructionPointStyle,
                                               crossSectionConstructionPointLayer));
                                result.Add(new LayeredStyledShape(
                                               constructionPointReference,
                                               new Text(constructionPoint.Name, position, textOffset),
                                               crossSectionConstructionPointStyle,
                                               crossSectionConstructionPointLayer));
                                // The point itself is added as a third shape in the active road
                                // element style, alongside its symbol and its name label.
                                result.Add(new LayeredStyledShape(constructionPointReference,
                                                                  position,
                                                                  activeRoadElementStyle,
                                                                  crossSectionConstructionPointLayer));
                            }
                        }
                    }

                    // The strip references its component. The selected element is drawn with the
                    // active road element style and layer, and the other elements with the
                    // cross-section style and layer.
                    var constructionPointTransectShapeReference =
                        ObjectReference.Create(road, _ => _.CrossSections[crossSectionIndex].Components[componentIndex]);
                    if (string.Equals(((ISurfaceElement)componentGroup.Key).Name,
                                      selectedRoadElementNameProvider()))
                    {
                        result.Add(new LayeredStyledShape(
                                       constructionPointTransectShapeReference, shape, activeRoadElementStyle,
                                       activeRoadElementLayer));
                    }
                    else
                    {
                        result.Add(new LayeredStyledShape(
                                       constructionPointTransectShapeReference, shape, crossSectionStyle,
                                       activeCrossSectionLayer));
                    }
                }
            }

            // The station label goes at the left edge of the point bounds, 0.5 above their top,
            // and uses the alignment geometry overlay rather than a layer.
            var crossSectionIndexReference = ObjectReference.Create(road, _ => _.CrossSections[crossSectionIndex]);
            result.Add(new LayeredStyledShape(
                           crossSectionIndexReference,
                           new Text(
                               Conversion.ToStationLabelString(crossSection.DistanceAlong,
                                                               Context.InfrastructureSettings,
                                                               Context.UnitSettings.DistanceUnit),
                               new Point3(bounds.Min.X, bounds.Max.Y + 0.5, 0.0, DimensionKind.XY), textOffset), lineStyle,
                           alignmentGeometryOverlay));

            // A zero offset skips the transform. Otherwise every shape of this cross section, the
            // label included, is translated by one shared matrix and context.
            if (offset.LengthSquared() > 0.0)
            {
                var offsetTransformation = Matrix4D.CreateTranslation(offset);
                var transformationContext = new TransformationContext();
                foreach (var layeredShape in result) layeredShape.Shape.Transform(ref offsetTransformation, transformationContext);
            }

            return result;
        }

        /// <summary>
        /// Each rebuild starts from empty maps, so positions from an earlier rebuild cannot feed
        /// connection lines.
        /// </summary>
        private IList<LayeredStyledShape> GetCrossSectionShapes(Identifyable entity, ILayer layer)
        {
            var result = new List<LayeredStyledShape>();

            constructionPointReferenceToPosition.Clear();
            currentCenterlinePositions.Clear();
            nextCenterlinePositions.Clear();

            var currentCrossSection = currentCrossSectionProvider();

            // The next cross section is drawn first and without offset, because its bounds decide
            // how far the current one is shifted.
            var nextCrossSectionShapes = GetCrossSectionShapes(entity, layer, nextCrossSectionProvider(),
                                                               Vector3D.Zero, nextCenterlinePositions);

            AxisAlignedBox bounds = AxisAlignedBox.UndefinedBox;

            // find max bounds of shape
            foreach (var layeredShape in nextCrossSectionShapes)
                layeredShape.Shape.ExtendBoundingBox(ref bounds);

            // The offset along Z is half the diagonal length of the next cross section's bounds:
            // bounds 12 wide and 5 high give a diagonal of 13, so the offset is Z = 6.5.
            var size = bounds.Max - bounds.Min;

            var offset = new Vector3D(0.0, 0.0, size.Length() / 2);
            var currentCrossSectionShapes = GetCrossSectionShapes(entity, layer, currentCrossSection, offset,
                                                                  currentCenterlinePositions);

            // Check to see if the layered shape bounds are bigger than the max bounds found
            foreach (var layeredShape in currentCrossSectionShapes)
                layeredShape.Shape.ExtendBoundingBox(ref bounds);

            // The next cross section's shapes come before the current one's in the result.
            result.AddRange(nextCrossSectionShapes);
            result.AddRange(currentCrossSectionShapes);

            // align to an origin
            var alignOriginTransform = Matrix4D.CreateTranslation(-bounds.Center);
            var rotationTransform = Matrix4D.CreateRotationX(System.Math.PI / 2.0);
            var transform = default(Matrix4D);
            Matrix4D.Multiply(ref alignOriginTransform, ref rotationTransform, out transform);

            var transformationContext = new TransformationContext();
            foreach (var layeredShape in result)
                layeredShape.Shape.Transform(ref transform, transformationContext);

            // Connection shapes are added after the transform loop, so they are not passed through
            // it. They rely on the maps filled by both drawing passes above, and point connections
            // precede the centerline connection.
            if (currentCrossSection != null && currentCrossSection.StringlineContinuity)
            {
                result.AddRange(GetConnectionShapes(layer, entity));

                // Draw current road element line segment before next road element
                result.AddRange(GetCenterlineConnectionShapes(layer));
            }

            return result;
        }

        /// <summary>
        /// Immutable pair of source and target references attached as the tag of each connection
        /// line; its internal constructor means only this assembly creates it.
        /// </summary>
        public sealed class CrossSectionConnectionTag
        {
            private readonly IObjectReference sourcePoint;
            private readonly IObjectReference targetPoint;

            internal CrossSectionConnectionTag(IObjectReference source, IObjectReference target)
            {
                sourcePoint = source;
                targetPoint = target;
            }

            public IObjectReference SourcePoint
            {
                get { return sourcePoint; }
            }

            public IObjectReference TargetPoint
            {
                get { return targetPoint; }
            }
        }
    }
}
