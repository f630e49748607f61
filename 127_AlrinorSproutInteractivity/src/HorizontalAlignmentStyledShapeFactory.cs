/*
 * Builds the drawable, layered shapes for an alignment's horizontal geometry, either for a
 * standalone alignment or for one alignment of a road picked by an index supplied at draw time.
 * The constructor registers two handlers in the base factory's per-type table, keyed by IAlignment
 * and Road. Each handler resolves an alignment and an object reference, then calls one shared
 * private builder. String-line alignments get only their per-segment curves. Other alignments also
 * get station-equation marks, plus tangency and tangency-intersection marks when the alignment is
 * a road centerline, locates a road element, or belongs to no road.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
    public sealed class HorizontalAlignmentStyledShapeFactory : StyledShapeFactory
    {
        #region Fields (1)

        /// <summary>
        /// Called on each road draw to choose which of the road's alignments to show; an
        /// out-of-range value yields no shapes.
        /// </summary>
        private readonly Func<int> alignmentIndexProvider;

        #endregion Fields

        #region Constructors (1)

        public HorizontalAlignmentStyledShapeFactory(ShapeManagerContext context, Func<XnaDrawTransformation> drawTransformationProvider, Func<int> alignmentIndexProvider)
            : base(context, drawTransformationProvider)
        {
            // The base factory dispatches by entity type through this table, passing the entity
            // and the layer being drawn to the registered handler.
            LayeredStyledShapeFactory[typeof(IAlignment)] = this.GetHorizontalAlignmentShapes;
            LayeredStyledShapeFactory[typeof(Road)] = this.GetRoadHorizontalAlignmentShapes;

            this.alignmentIndexProvider = alignmentIndexProvider;
        }

        #endregion Constructors

        #region Methods (7)

        // Public Methods (2) 

        public IList<LayeredStyledShape> GetHorizontalAlignmentShapes(Identifyable entity, ILayer layer)
        {
            IAlignment alignment = (IAlignment)entity;
            // The reference points directly at the alignment object, cast to the concrete
            // Alignment class.
            IObjectReference objectReference = ObjectReference.Create((Alignment)alignment);

            return this.GetHorizontalAlignmentShapes(alignment, layer, objectReference);
        }

        public IList<LayeredStyledShape> GetRoadHorizontalAlignmentShapes(Identifyable entity, ILayer layer)
        {
            Road road = (Road)entity;
            // Read once per call, so the lambda below captures this value rather than whatever the
            // provider returns later.
            int alignmentIndex = this.alignmentIndexProvider();
            if (alignmentIndex >= 0 && alignmentIndex < road.Alignments.Count)
            {
                IAlignment alignment = road.Alignments[alignmentIndex];
                // The reference resolves through the road's Alignments list at the captured index,
                // so it follows whatever alignment occupies that position when resolved.
                IObjectReference objectReference = ObjectReference.Create<Road, IAlignment>(road, r => r.Alignments[alignmentIndex]);

                return this.GetHorizontalAlignmentShapes(alignment, layer, objectReference);
            }

            // Reached for an index of -1, or an index equal to or above Alignments.Count.
            return new List<LayeredStyledShape>();
        }

        private List<LayeredStyledShape> CreateHorizontalAlignmentStyledShapes(IHorizontalAlignment horizontalAlignment, IObjectReference objectReference)
        {
            List<LayeredStyledShape> shapes = new List<LayeredStyledShape>();

            // Polyline shapes are split into their curves; any other shape type leaves null here.
            List<ICurve> parts = (horizontalAlignment.Shape as Polyline)?.Curves.ToList();
            // Workaround for migrated empty or one liner shapes
            // If the horizontal alignment is reduced to its shape - hardly a curve - we use the shape as part
            if (parts == null)
            {
                parts = new List<ICurve>();
                parts.Add(horizontalAlignment.Shape);
            }

            // Parts are indexed by segment position, so the i-th curve is drawn as the i-th
            // segment, and curves beyond the segment count are not drawn.
            for (int i = 0; i < horizontalAlignment.Segments.Count; i++)
            {
                ICurve part = parts[i];
                ILayer layer;
                // Transition curves go to the spiral layer, arcs to the curve layer, and every
                // other curve to the straight layer.
                if (part as TransitionCurve != null)
                {
                    layer = Context.PredefinedLayers.AlignmentSpiral;
                }
                else if (part as ArcBase != null)
                {
                    layer = Context.PredefinedLayers.AlignmentCurve;
                }
                else
                {
                    layer = Context.PredefinedLayers.AlignmentStraight;
                }
                shapes.Add(new LayeredStyledShape(objectReference, part, layer.Style, layer));
            }

            return shapes;
        }

        private IEnumerable<LayeredStyledShape> GetChainageTransitionPoints(IAlignment alignment, IHorizontalAlignment horizontal, ILayer layer, IObjectReference objectReference)
        {
            var shapes = new List<LayeredStyledShape>();

            if (horizontal != null)
            {
                // A null or empty equation list produces no marks at all.
                if (alignment.StationEquations?.Any() == true)
                {
                    var compositeShape = new CompositeShape();
                    // The caller's layer wins; without one, the predefined chainage transition
                    // layer is used.
                    ILayer alignmentLayer = layer ?? Context.PredefinedLayers.AlignmentChainageTransitionMarks;
                    IFeatureStyle style = alignmentLayer.Style;
                    // Labels are shifted sideways by the alignment label overlay's X offset.
                    var horizontalShift = new Vector2D(Context.PredefinedOverlays.AlignmentLabel.OverlayStyle.OffsetX, 0.0);
                    IStationEquation previous = null;
                    // Running length along the horizontal shape at which the current equation
                    // falls.
                    double measure = 0;
                    foreach (var station in alignment.StationEquations)
                    {
                        IPoint3 pointPreviousAhead;
                        Vector3D tangent = new Vector3D();
                        // Overlap case: the previous ahead chainage is past this station's back
                        // chainage, e.g. previous ahead 1200 and station 1100 gives measure +=
                        // 100.
                        if (previous?.DistanceAhead > station.Distance)
                        {
                            measure += previous.DistanceAhead - station.Distance;
                            pointPreviousAhead = horizontal.Shape.GetPointAtLength(measure, DimensionKind.XY, out tangent);
                        }
                        else
                        {
                            if (previous == null)
                            {
                                // First equation: offset from the alignment start, e.g. start 1000
                                // and equation at 1250 gives measure 250.
                                measure = (station.Distance - alignment.StartDistanceAlong);
                            }
                            else
                            {
                                // Gap between the previous ahead chainage and this back chainage,
                                // e.g. 1300 then 1450 adds 150.
                                measure += station.Distance - previous.DistanceAhead;
                            }
                            pointPreviousAhead = horizontal.Shape.GetPointAtLength(measure, DimensionKind.XY, out tangent);
                        }
                        previous = station;

                        Vector3D point = pointPreviousAhead.ToVector3();
                        double length = horizontal.Shape.GetLength();
                        // The tangent rotated a quarter turn in XY, scaled to 1/25 of the whole
                        // shape length, so a 500-unit alignment gets a tick half-length of 20.
                        Vector3D normal = new Vector3D(tangent.Y, -tangent.X, 0.0);
                        normal.Normalize();
                        normal *= length / 25.0;
                        // Tick crosses the alignment, centred on the equation point.
                        IShape shape = new LineSegment(point + normal, point - normal, DimensionKind.XYZ);
                        compositeShape.Add(new StyledShape(shape, style), true);

                        // The back and ahead chainage labels are both anchored at the same end of
                        // the tick.
                        shape = new Text(StyledShapeFactory.ToFormattedChainage(this.Context, station.Distance), new Point3(point + normal, DimensionKind.XYZ), horizontalShift);
                        compositeShape.Add(new StyledShape(shape, style), true);

                        shape = new Text(StyledShapeFactory.ToFormattedChainage(this.Context, station.DistanceAhead), new Point3(point + normal, DimensionKind.XYZ), horizontalShift);
                        compositeShape.Add(new StyledShape(shape, style), true);
                    }
                    // All ticks and labels of every equation go into one composite shape on the
                    // chosen layer.
                    shapes.Add(new LayeredStyledShape(objectReference, compositeShape, style, alignmentLayer));
                }
            }

            return shapes;
        }

        private IList<LayeredStyledShape> GetHorizontalAlignmentShapes(IAlignment alignment, ILayer layer, IObjectReference objectReference)
        {
            // String lines skip the station-equation and tangency marks.
            bool isStringLine = alignment.IsStringLine();
            if (isStringLine)
            {
                if (alignment.Horizontal?.Shape != null)
                {
                    return this.CreateHorizontalAlignmentStyledShapes(alignment.Horizontal, objectReference);
                }
                return new List<LayeredStyledShape>();
            }

            List<LayeredStyledShape> shapes = new List<LayeredStyledShape>(3);
            // Roads among the facility parts that use this alignment, looked up in the document's
            // query cache.
            List<Road> roads = this.Context.DocumentContext.QueryCache.AlignmentToFacilityPart[alignment].OfType<Road>().ToList();

            // whether the alignment is a Road's Centerline or locates any of its road elements
            bool isContainingCenterline = roads.Count == 0 || roads.Any(r => r.IsCenterline(alignment) || r.RoadElements.Any(e => e.IsLocatedBy(alignment)));

            IHorizontalAlignment horizontal = alignment.Horizontal;
            if (horizontal != null)
            {
                shapes.AddRange(this.CreateHorizontalAlignmentStyledShapes(horizontal, objectReference));
                shapes.AddRange(this.GetChainageTransitionPoints(alignment, horizontal, layer, objectReference));
                if (isContainingCenterline)
                {
                    shapes.AddRange(this.GetHorizontalAlignmentTangencyMarks(alignment, layer, objectReference));
                    shapes.AddRange(this.GetHorizontalAlignmentTangencyIntersectionMarks(alignment, layer, objectReference));
                }
            }

            return shapes;
        }

        private IList<LayeredStyledShape> GetHorizontalAlignmentTangencyIntersectionMarks(IAlignment alignment, ILayer layer, IObjectReference objectReference)
        {
            if (alignment.Horizontal != null)
            {
                // The vertical alignment is passed as null so that only plan-view intersection
                // marks are produced.
                return GetAlignmentTangencyIntersectionMarks(this.Context, alignment, alignment.Horizontal, (IVerticalAlignment)null, layer, objectReference);
            }

            return new List<LayeredStyledShape>(0);
        }

        private IList<LayeredStyledShape> GetHorizontalAlignmentTangencyMarks(IAlignment alignment, ILayer layer, IObjectReference objectReference)
        {
            if (alignment.Horizontal != null)
            {
                // Same null-vertical call, producing only the plan-view tangency marks.
                return GetAlignmentTangencyMarks(this.Context, alignment, alignment.Horizontal, (IVerticalAlignment)null, layer, objectReference);
            }

            return new List<LayeredStyledShape>(0);
        }

        #endregion Methods
    }
}
