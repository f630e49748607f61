namespace Alrinor.Sprout.Interactivity
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Dom;
    using Dom.Analysis;
    using Windows.Components.Contracts;
    using Dom.Coding;
    using Dom.Extended;
    using Dom.Features;
    using Dom.Persistence.Settings;
    using Dom.Windows;
    using Geometry;
    using Geometry.Contracts;
    using Geomatics.Contracts.CoordinateSystems;
    using Geometry.Mutators;
    using Geometry.Shapes;
    using Graphics.Xna.Contracts;
    using Geomatics.Imaging;
    using Math;
    using Media;
    using Media.Contracts;
    using Model;
    using NLog;
    using Utility;
    using Utility.Collections;
    using Windows.Components;
    using Workspace;
    using Workspace.Cache;
    using Workspace.Project;

    /// <summary>The styled shape factory.</summary>
    public partial class StyledShapeFactory : IStyledShapeFactory
    {
        /// <summary>
        /// Insertion point for point symbols.
        /// </summary>
        protected internal static readonly Point2 PointSymbolInsertionPoint;

        /// <summary>
        /// Insertion point for point decorator labels upper left position.
        /// </summary>
        protected internal static readonly Point2 PointDecoratorUpperLeftInsertionPoint;

        /// <summary>
        /// Insertion point for direction indicator (size 9).
        /// </summary>
        protected static readonly Point2 DirectionIndicatorSymbolInsertionPoint;

        /// <summary>
        /// Size of the direction indicator symbol.
        /// </summary>
        protected const double DirectionIndicatorSymbolSize = 9;

        /// <summary>
        /// Source rectangle of the direction indicator symbol.
        /// </summary>
        protected static readonly Rectangle2 DirectionIndicatorSymbolSourceRectangle;

        private static readonly Logger Logger;

        /// <summary>
        /// A lazily computed forward intersection.
        /// </summary>
        private readonly FastLazy<ForwardIntersection> forwardIntersection;

        /// <summary>The shape manager context.</summary>
        private readonly ShapeManagerContext shapeManagerContext;

        /// <summary>
        /// Provides the CodeInfo instance to use for a feature.
        /// </summary>
        private readonly CodeInfoFactory codeInfoFactory;

        /// <summary>
        /// Provides <see cref="XnaDrawTransformation"/> instances.
        /// </summary>
        private readonly System.Func<XnaDrawTransformation> drawTransformationProvider;

        /// <summary>
        /// Provides access to the infrastructure settings.
        /// </summary>
        private readonly IInfrastructureSettings infrastructureSettings;

        /// <summary>
        /// An object that provides layer independent system resources.
        /// </summary>
        private readonly ILayerFactory layerFactory;

        /// <summary>
        /// An object that provides workspace defined layers.
        /// </summary>
        private readonly LayerProvider layerProvider;

        /// <summary>
        /// Provides read access to lazy loaded ordinates.
        /// </summary>
        private readonly OrdinateProvider ordinateProvider;

        /// <summary>
        /// An object providing predefined layers.
        /// </summary>
        private readonly PredefinedLayers predefinedLayers;

        /// <summary>
        /// An object providing predefined overlays.
        /// </summary>
        private readonly PredefinedOverlays predefinedOverlays;

        /// <summary>
        /// Provides queries accessing the application's/project's base data.
        /// </summary>
        private readonly QueryCache queryCache;

        /// <summary>
        /// A cache for the ids of the provisional error ellipses created so far.
        /// </summary>
        private readonly StringIdSet relativeErrorEllipseCache;

        /// <summary>
        /// An object that creates shape styles.
        /// </summary>
        private readonly ShapeStyleFactory shapeStyleFactory;

        /// <summary>
        /// Provides <see cref="ITransformationSet"/> instances.
        /// </summary>
        private readonly ITransformationSetProvider transformationSetProvider;

        /// <summary>
        /// A lazy dependency for the gnss backSight established event in the current window scope.
        /// </summary>
        private readonly System.Lazy<IGNSSProposedBaselineEstablisher> gnssProposedBaselineEstablisher;

        /// <summary>The shape creation map.</summary>
        private readonly Dictionary<System.Type, System.Func<Identifyable, ILayer, IList<LayeredStyledShape>>> shapeCreationMap;

        /// <summary>Gets the layered styled guiding shapes for a shape being mutated.</summary>
        /// <param name="shape">The shape location.</param>
        /// <param name="position">The mutated position.</param>
        /// <param name="shapeInsertionCurveIndex">The shape insertion curve index.</param>
        /// <param name="shapeInsertionIndex">The shape insertion index.</param>
        /// <returns>The guiding shapes, or null if there are not enough points.</returns>
        public IList<LayeredStyledShape> GetLayeredStyledGuidingShapes(
            IShape shape,
            ShapeMutator.MutationReference position = ShapeMutator.MutationReference.End,
            int shapeInsertionCurveIndex = -1,
            int shapeInsertionIndex = -1)
        {
            // Collects up to three vertices around the edited spot: the fixed back point, the
            // corner being measured and the moving point, in that order.
            IList<IPoint3> points = PreparePointList(shape, position, shapeInsertionCurveIndex, shapeInsertionIndex, out var previousLineIsCurved, out var currentLineIsCurved);
            // With fewer than three points no angle can be formed, so no guide shapes are made and
            // null is returned to the caller.
            if (points != null && points.Count >= 3)
            {
                // Only the first three points are used; the third argument is the point moving
                // with the mouse, and the insert flag tells the label builder that a vertex is
                // being placed between two others.
                return GetLayeredShapesFor3Points(this.Context, points.ElementAt(0), points.ElementAt(1), points.ElementAt(2), previousLineIsCurved, currentLineIsCurved, position == ShapeMutator.MutationReference.Before);
            }

            return null;
        }

        /// <summary>
        /// Gets the azimuth and slope angle between Points A and C at point B (which is usually the last point of the curve).
        /// </summary>
        /// <param name="a">The a.</param>
        /// <param name="b">The b.</param>
        /// <param name="c">The c.</param>
        /// <param name="hzAngle">The hz angle.</param>
        /// <param name="vAngle">The v angle.</param>
        private static void ComputeHorizontalAndVerticalAngles(IPoint3 a, IPoint3 b, IPoint3 c, out double hzAngle, out double vAngle)
        {
            // The back point is moved to the height of the corner so that the horizontal angle is
            // measured in the plane through the corner, not along the slope.
            Point3 originalPoint = new Point3(
                a.GetX(),
                a.GetY(),
                b.GetZ(),
                DimensionKind.XYZ);

            // The moving point is flattened to the corner height as well; segment2 then has the
            // horizontal distance as its length, which the vertical angle below needs.
            Point3 otherPoint = new Point3(
                c.GetX(),
                c.GetY(),
                b.GetZ(),
                DimensionKind.XYZ);

            var segment1 = new Segment3(b, originalPoint);
            var segment2 = new Segment3(b, otherPoint);
            var unitZ = Vector3D.UnitZ;
            // The angle is measured about the Z axis, so it is the horizontal angle from the back
            // direction to the moving direction.
            hzAngle = Segment3.AngleBetween(ref segment1, ref segment2, ref unitZ);
            // Vertical angle from height difference over horizontal distance; for example a rise
            // of 1 over a horizontal run of 1 gives Atan2(1, 1), a quarter of pi. Atan2 still
            // yields a value when the horizontal distance is zero.
            vAngle = System.Math.Atan2(c.GetZ() - b.GetZ(), segment2.Length);
        }

        /// <summary>
        /// Creates a half triangle arc.
        /// </summary>
        /// <param name="center">The center.</param>
        /// <param name="backPoint">THe back point.</param>
        /// <param name="mousePosition">THe moouse position.</param>
        /// <param name="cw">flag if calculation shall be cw.</param>
        /// <returns>An arc.</returns>
        private static Arc CreateArcFromPoints(IPoint3 center, IPoint3 backPoint, IPoint3 mousePosition, bool cw = false)
        {
            // The center is given three dimensions so that the segments and arc below are built in
            // 3D like the other points.
            center = new Point3(center, DimensionKind.XYZ);
            var referenceDistance_TwoPoints = new LineSegment(center, backPoint, DimensionKind.XYZ);
            var referenceDistance_TwoPointsMouse = new LineSegment(center, mousePosition, DimensionKind.XYZ);
            // The shorter of the two legs sets the radius so the arc stays inside both segments;
            // legs of 9 and 30 give a radius of 3.
            var distance = System.Math.Min(referenceDistance_TwoPoints.GetLength(), referenceDistance_TwoPointsMouse.GetLength());
            // The arc starts and ends a third of the shorter leg away from the center, on each
            // leg.
            var p1 = referenceDistance_TwoPoints.GetPointAtLength(distance / 3, DimensionKind.XYZ);
            var p3 = referenceDistance_TwoPointsMouse.GetPointAtLength(distance / 3, DimensionKind.XYZ);
            return new Arc(p1, center, p3, cw, DimensionKind.XYZ);
        }

        /// <summary>
        /// Builds the guide shapes for a corner at b between back point a and moving point c:
        /// optional straight chords for curved legs, the angle arc and its label, and the distance
        /// labels.
        /// </summary>
        private static IList<LayeredStyledShape> GetLayeredShapesFor3Points(ShapeManagerContext context, IPoint3 a, IPoint3 b, IPoint3 c, bool abIsCurved, bool bcIsCurved, bool newPointInBetween)
        {
            List<LayeredStyledShape> returnList = new List<LayeredStyledShape>();

            var guideLineLayer = context.PredefinedLayers.GuideLine;
            var cogoLayer = context.PredefinedLayers.COGO;

            var lineSegmentAB = new LineSegment(a, b, DimensionKind.XYZ);
            var lineSegmentBC = new LineSegment(b, c, DimensionKind.XYZ);

            // A curved leg has no straight line of its own on screen, so its chord from a to b is
            // drawn as a guide line to show what the angle refers to.
            if (abIsCurved)
            {
                returnList.Add(new LayeredStyledShape(lineSegmentAB, guideLineLayer.Style, guideLineLayer));
            }

            if (bcIsCurved)
            {
                returnList.Add(new LayeredStyledShape(lineSegmentBC, guideLineLayer.Style, guideLineLayer));
            }

            // The angle shapes come last in the list so far, so when the arc was drawn its label
            // is now the last entry.
            returnList.AddRange(GetLayeredShapesForAngle(context, b, a, c, guideLineLayer));

            // When the arc was skipped for a zero or undefined angle, the last entry may be a
            // chord instead of a label, and the test below leaves it unchanged.
            if (returnList.Count > 0)
            {
                // Only a text entry is extended; the Hz and V lines go below the arc angle inside
                // the same label.
                if (returnList[returnList.Count - 1].Shape is Text textShape)
                {
                    ComputeHorizontalAndVerticalAngles(a, b, c, out var horizontalAngle, out var verticalAngle);
                    textShape.Value += "\nHz " + ToFormattedAngle(context, horizontalAngle, true);
                    // When a vertex is inserted between two points, the vertical angle is left out
                    // and only the horizontal angle is shown.
                    if (!newPointInBetween)
                    {
                        textShape.Value += "\nV " + ToFormattedAngle(context, verticalAngle, true);
                    }
                }
            }

            // A distance label on a curved leg takes the guide line color and layer, otherwise the
            // COGO layer, so it matches the line drawn for that leg.
            var bcLayer = bcIsCurved ? guideLineLayer : cogoLayer;
            returnList.Add(GetSegmentLabel(lineSegmentBC, ToFormattedDistance(context, lineSegmentBC.GetLength(), true), bcLayer.Style.StrokeColor, bcLayer));

            // When a vertex is inserted, both neighbouring legs change length, so the first leg
            // gets a distance label as well.
            if (newPointInBetween)
            {
                var abLayer = abIsCurved ? guideLineLayer : cogoLayer;
                returnList.Add(GetSegmentLabel(lineSegmentAB, ToFormattedDistance(context, lineSegmentAB.GetLength(), true), abLayer.Style.StrokeColor, abLayer));
            }

            return returnList;
        }

        /// <summary>
        /// Gets the shapes showing the angle at a point.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="center">The center.</param>
        /// <param name="backPoint">The back point.</param>
        /// <param name="mousePosition">The mouse position.</param>
        /// <param name="layer">The layer</param>
        /// <returns>The shapes.</returns>
        private static IList<LayeredStyledShape> GetLayeredShapesForAngle(ShapeManagerContext context, IPoint3 center, IPoint3 backPoint, IPoint3 mousePosition, IPredefinedLayer layer)
        {
            List<LayeredStyledShape> returnList = new List<LayeredStyledShape>();
            var arc = CreateArcFromPoints(center, backPoint, mousePosition);
            // Coincident or collinear points give a zero or NaN sector angle; no arc or label is
            // drawn then, and an empty list is returned.
            if (MathPrecision.AlmostZero(arc.SectorAngle) || double.IsNaN(arc.SectorAngle))
            {
                return returnList;
            }

            returnList.Add(new LayeredStyledShape(arc, layer.Style, layer));
            // The sector angle can be negative depending on the direction of turn, so its absolute
            // value is shown; the label is placed halfway along the arc.
            Text textShape = new Text(ToFormattedAngle(context, System.Math.Abs(arc.SectorAngle), true), arc.GetPointAtLength(0.5 * arc.GetLength()));
            returnList.Add(new LayeredStyledShape(textShape, layer.Style, layer));

            return returnList;
        }

        /// <summary>Prepares the point list.</summary>
        /// <param name="shape">The shape.</param>
        /// <param name="position">The mutated position.</param>
        /// <param name="shapeInsertionCurveIndex">Index of the shape insertion.</param>
        /// <param name="shapeInsertionIndex">The shape insertion index.</param>
        /// <param name="previousLineIsCurved">if the previoud line is curved.</param>
        /// <param name="currentLineIsCurved">If the current line is curved.</param>
        /// <returns>The point list.</returns>
        private static IList<IPoint3> PreparePointList(IShape shape, ShapeMutator.MutationReference position, int shapeInsertionCurveIndex, int shapeInsertionIndex, out bool previousLineIsCurved, out bool currentLineIsCurved)
        {
            // A plain curve is used as it is; a polyline or polygon is reduced below to the curve
            // next to the edited position.
            var geometry = shape as ICurve;
            var polyline = shape as Polyline;
            ICurve secondLineSegment = null;
            IList<IPoint3> originalPointList = null;

            if (shape is Polygon polygon)
            {
                // For a polygon only its first outer boundary is used for the guide shapes.
                polyline = polygon.OuterBoundaries.First();
            }

            if (polyline != null)
            {
                if (position == ShapeMutator.MutationReference.Start)
                {
                    geometry = polyline.Curves.FirstOrDefault();
                    if (polyline.Curves.Count() > 1)
                    {
                        secondLineSegment = polyline.Curves.ElementAt(1);
                        // Editing at the start: the vertices of the second curve, without the
                        // point it shares with the first curve, are kept to fill up the list when
                        // the first curve has too few points.
                        originalPointList = secondLineSegment.GetConstructionVertices().Skip(1).ToList();
                    }
                }
                else if (position == ShapeMutator.MutationReference.Before)
                {
                    // An index out of range leaves geometry as the shape itself, which is null for
                    // a polyline, so no list is built.
                    if (shapeInsertionCurveIndex >= 0 && shapeInsertionCurveIndex < polyline.Curves.Count())
                    {
                        geometry = polyline.Curves.ElementAt(shapeInsertionCurveIndex);
                    }
                }
                else
                {
                    geometry = polyline.Curves.LastOrDefault();
                    if (polyline.Curves.Count() > 1)
                    {
                        secondLineSegment = polyline.Curves.ElementAt(polyline.Curves.Count() - 2);
                        // Editing at the end: the previous curve's vertices are reversed so the
                        // nearest one comes first, and the shared end vertex is skipped.
                        originalPointList = secondLineSegment.GetConstructionVertices().Reverse().Skip(1).ToList();
                    }
                }
            }

            IList<IPoint3> pointList = null;
            previousLineIsCurved = false;
            currentLineIsCurved = false;

            if (geometry != null)
            {
                var shapeVertices = geometry.GetConstructionVertices();

                if (geometry is Spline || geometry is Arc)
                {
                    currentLineIsCurved = true;
                    // A curve with more than two construction vertices also has a curved leg
                    // before the edited vertex.
                    previousLineIsCurved = shapeVertices.Count() > 2;
                }

                if (position == ShapeMutator.MutationReference.Start)
                {
                    // At the start the first three vertices are reversed so the edited first
                    // vertex ends up last, in the moving point position.
                    pointList = shapeVertices.Take(System.Math.Min(3, shapeVertices.Count())).Reverse().ToList();
                }
                else if (position == ShapeMutator.MutationReference.Before)
                {
                    // An inserted vertex needs a neighbour on each side, so the first and last
                    // index are rejected and the result is null.
                    if (shapeInsertionIndex > 0 && shapeInsertionIndex < shapeVertices.Count() - 1)
                    {
                        pointList = shapeVertices.Skip(shapeInsertionIndex - 1).Take(3).ToList();
                    }
                }
                else
                {
                    // At the end the last three vertices are taken; fewer are taken when the curve
                    // is shorter.
                    pointList = shapeVertices.Skip(System.Math.Max(0, shapeVertices.Count() - 3)).ToList();
                }

                // A short list is filled at the front from the neighbouring curve; its kind then
                // decides whether the leg before is curved.
                if (pointList != null && pointList.Count < 3 && secondLineSegment != null)
                {
                    previousLineIsCurved = secondLineSegment is Spline || secondLineSegment is Arc;
                    while (pointList != null && pointList.Count < 3 && originalPointList.Any())
                    {
                        pointList.Insert(0, originalPointList.First());
                        originalPointList.RemoveAt(0);
                    }
                }
            }

            // With only two points there is no back point, so one is made 200 units along +X from
            // the first point. It counts as curved so that no distance label is placed on this
            // made-up leg.
            if (pointList != null && pointList.Count == 2)
            {
                previousLineIsCurved = true;
                IPoint3 point1 = new Point3(pointList[0].GetX() + 200, pointList[0].GetY(), pointList[0].GetZ(), DimensionKind.XYZ);
                pointList.Insert(0, point1);
            }

            return pointList;
        }

        /// <summary>
        /// Shows the contour lines in the view window.
        /// </summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <param name="contourIndex">Index of the contour.</param>
        /// <param name="spacing">The label spacing.</param>
        /// <param name="layer">The comparison map layer</param>
        /// <returns>The contour shapes.</returns>
        private IEnumerable<LayeredStyledShape> CreateContourShapes(IContainsContours comparisonMap, int contourIndex, double spacing, ILayer layer)
        {
            // The contour lines make one shape on the contour's layer; their labels make one more
            // on the cut or fill contour label overlay, yielded only when both are visible.
            IContour contour = comparisonMap.Contours[contourIndex];
            IShapeStyle style;
            // With no layer passed in, both the layer and the style come from the factories; with
            // a layer, its own style is used.
            if (layer == null)
            {
                layer = this.layerFactory.GetLayer(contour, out _);
                style = this.shapeStyleFactory.GetShapeStyle(contour, out _);
            }
            else
            {
                style = (IShapeStyle)layer.Style;
            }

            var isLayerVisible = layer.IsVisible;
            var contourShape = new CompositeShape();
            var labelShape = new CompositeShape();
            IPredefinedLayer labelLayer = contour.ContourKind == ContourKind.CutContour ? this.predefinedOverlays.CutContourLabel : this.predefinedOverlays.FillContourLabel;
            // Without an overlay style the labels reuse the contour style; with one, a fresh style
            // carries only the overlay's brush colour as its stroke colour.
            IShapeStyle labelStyle = labelLayer.OverlayStyle == null
                ? style
                : new Alrinor.Sprout.Media.Styles.ShapeStyle { StrokeColor = labelLayer.OverlayStyle.BrushColor };
            foreach (ICurve contourLine in contour.ContourLines)
            {
                contourShape.Add(new StyledShape((IShape)contourLine, style), true);
                if (isLayerVisible && labelLayer.IsVisible)
                {
                    this.CreateContourLabels(contour, contourLine, spacing, labelShape, labelStyle);
                }
            }

            // Only the concrete map type can create an object reference; the contour shape and its
            // labels share it.
            var map = comparisonMap as ComparisonMap;
            IObjectReference contourReference = map == null ? null : map.CreateObjectReference(contourIndex);
            yield return new LayeredStyledShape(contourReference, (IShape)contourShape, style, layer);
            if (isLayerVisible && labelLayer.IsVisible)
            {
                yield return new LayeredStyledShape(contourReference, (IShape)labelShape, labelStyle, labelLayer);
            }
        }

        /// <summary>
        /// Gets the shapes representing the content of a surface comparison map to display in the map view.
        /// </summary>
        private IList<LayeredStyledShape> GetComparisonMapShapes(Identifyable entity, ILayer layer)
        {
            // Room is made for the feature outline; more capacity is added once the number of
            // contours is known.
            var dbList = new List<LayeredStyledShape>(1);
            if (TryGetFeatureShape(entity as IFeature, layer, out var featureShape))
            {
                dbList.Add(featureShape);
            }

            IComparisonMap comparisonMap = (IComparisonMap)entity;

            if (comparisonMap.Contours != null)
            {
                if (comparisonMap.Contours.Count > 0)
                {
                    // Create the shape for each contour line in the comparison map result so that the
                    // user has the chance to distinguish between single contour lines (this is needed
                    // both when viewing in plan view or when rotating the plane in 3D).
                    dbList.Capacity = dbList.Count + comparisonMap.Contours.Count;
                    // Label spacing is a third of the diagonal of the feature's bounding box; an
                    // extent of 30 by 40 gives 50 / 3, about 16.7.
                    var bb = ((IFeature)comparisonMap).Shape.GetBoundingBox();
                    var extend = bb.Extend;
                    var spacing = new Vector2D(extend.X, extend.Y).Length() / 3;

                    for (int i = 0; i < comparisonMap.Contours.Count; i++)
                    {
                        IContour contour = comparisonMap.Contours[i];
                        // Contours that are null or have no lines are skipped, so they add no
                        // shapes.
                        if (contour?.ContourLines != null && contour.ContourLines.Count > 0)
                        {
                            dbList.AddRange(this.CreateContourShapes(comparisonMap, i, spacing, layer));
                        }
                    }
                }
            }

            // The reference plane is always added last, after the outline and the contours, when
            // one is present.
            dbList.AddRange(this.GetReferencePlaneShapes(comparisonMap, layer));

            return dbList;
        }

        /// <summary>
        /// Gets the shapes representing the reference plane to display in the map view.
        /// </summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <param name="layer">The layer.</param>
        /// <returns>The reference plane shapes.</returns>
        private IEnumerable<LayeredStyledShape> GetReferencePlaneShapes(IComparisonMap comparisonMap, ILayer layer)
        {
            // The planes of the map's references, sized to the map, with the points they were
            // measured through.
            return this.GetShapes(comparisonMap, layer);
        }

        /// <summary>Creates a layered styled shape.</summary>
        /// <param name="feature">The feature.</param>
        /// <param name="shape">The shape.</param>
        /// <param name="layer">The parent layer.</param>
        /// <param name="objectReference">The object reference.</param>
        /// <returns>The layered styled shape.</returns>
        protected LayeredStyledShape CreateLayeredStyledShape(IFeature feature, IShape shape, ILayer layer, IObjectReference objectReference = null)
        {
            IShapeStyle shapeStyle;

            if (layer != null)
            {
                // With a given layer, the feature's own explicit style is resolved against that
                // layer's local style.
                shapeStyle = (IShapeStyle)feature.GetExplicitFeatureStyle(layer.GetLocalStyle(), FeatureStyleSource.Layer);
                if (shape is CompositeShape compositeShape)
                {
                    ApplyShapeStyle(compositeShape, shapeStyle);
                }
            }
            else
            {
                ShapeStyleQueryResult styleQueryResult;
                // Without a layer, the style query also picks the layer, and that layer is used
                // for the result.
                shapeStyle = this.CreateShapeStyle(feature, out layer, out styleQueryResult);

                if (shape is CompositeShape compositeShape)
                {
                    // Styles are only applied to the parts of a composite shape when the query
                    // picked a stroke or shading color.
                    if (ShapeStyleQueryResult.IsStylePicked(styleQueryResult.StrokeColor) || ShapeStyleQueryResult.IsStylePicked(styleQueryResult.ShadingColor))
                    {
                        ApplyPickedShapeStyle(compositeShape, shapeStyle, styleQueryResult);
                    }
                }
            }

            IEntity entity = feature as IEntity;

            if (objectReference == null)
            {
                Surface surface;
                if ((surface = entity as Surface) != null)
                {
                    // For a surface the reference points at its unconstrained mesh and not at the
                    // surface itself.
                    objectReference = ObjectReference.Create(surface, s => s.UnconstrainedMesh);
                }
                else if (entity != null)
                {
                    objectReference = ObjectReference.Create(entity);
                }
            }

            // Features that are not entities and come without a reference give a shape with no
            // object reference.
            return objectReference == null
                                ? new LayeredStyledShape(shape, shapeStyle, layer)
                                : new LayeredStyledShape(objectReference, shape, shapeStyle, layer);
        }

        /// <summary>Creates a layered styled shape.</summary>
        /// <param name="feature">The feature.</param>
        /// <param name="layer">The parent layer.</param>
        /// <param name="objectReference">The object reference.</param>
        /// <returns>The layered styled shape.</returns>
        private LayeredStyledShape CreateLayeredStyledShape(IFeature feature, ILayer layer, IObjectReference objectReference = null)
        {
            return this.CreateLayeredStyledShape(feature, feature.Shape, layer, objectReference);
        }
    }
}
