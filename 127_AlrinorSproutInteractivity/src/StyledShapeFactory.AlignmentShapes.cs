/*
 * Turns an alignment into drawable, layered shapes: the alignment line itself, stationing marks,
 * tick marks with labels at its tangency points, and markers and legs at its tangency
 * intersections. GetAlignmentShapes resolves the alignment and its horizontal and vertical parts,
 * emits the base shape first, and then adds the marks that the related roads allow. The instance
 * wrappers at the end pass the factory's Context into static builders. Each static builder fills
 * one CompositeShape per layer or overlay inside its loop and appends those groups once after the
 * loop.
 */
namespace Alrinor.Sprout.Interactivity
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Media;
    using Properties;
    using Workspace;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using static Alrinor.Sprout.Geometry.CurveUtils;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geomatics.Geospatial;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media.Contracts;
    using Alrinor.Sprout.Media.Styles;
    using Alrinor.Sprout.Model;
    using Point2 = Alrinor.Sprout.Geometry.Shapes.Point2;
    using Point3 = Alrinor.Sprout.Geometry.Shapes.Point3;
    using Rectangle2 = Alrinor.Sprout.Geometry.Rectangle2;
    using Alrinor.Sprout.Dom.Persistence.Settings;

    //
    // Summary:
    //     Encapsulates methods that can create an IShape from an IFeature.
    public partial class StyledShapeFactory : IStyledShapeFactory
    {
        /// <summary>
        /// Returns an empty list when alignment is null. Each tangency intersection point from
        /// ShapeBuilder yields two legs drawn through the intersection, a located Position entry, a
        /// sprite, and optional coordinate and point-of-interest labels. The line and sprite groups
        /// are appended even when no point survives, so callers receive them empty. Label groups
        /// are appended only when their overlay is visible.
        /// </summary>
        internal static IList<LayeredStyledShape> GetAlignmentTangencyIntersectionMarks(ShapeManagerContext context, IAlignment alignment, IHorizontalAlignment horizontal, IVerticalAlignment vertical, ILayer layer, IObjectReference domainObjectReference)
        {
            // Sixteen is only the starting capacity, because the per-point Position entries make
            // the count grow with the number of intersections.
            var shapes = new List<LayeredStyledShape>(16);

            var predefinedLayers = context.PredefinedLayers;
            var predefinedOverlays = context.PredefinedOverlays;
            var ordinateProvider = context.OrdinateProvider;
            var infrastructureSettings = context.InfrastructureSettings;

            if (alignment != null)
            {
                var tangencyLine = new CompositeShape();
                // A caller-supplied layer overrides both the tangency-line layer and the sprite
                // layer, so every group then shares that one layer's style.
                var tangencyLayer = layer ?? predefinedLayers.TangencyLine;
                var tangencyStyle = tangencyLayer.Style;

                var sprites = new CompositeShape();
                var spritesLayer = layer ?? predefinedLayers.AlignmentPointOfInterest;
                var spritesStyle = spritesLayer.Style;

                var labels1 = new CompositeShape();
                // The label styles take only the brush colour of their overlay, so label text
                // follows the overlay colour and not the layer style.
                var labels1Style = new ShapeStyle
                {
                    StrokeColor = predefinedOverlays.AlignmentGeometry.OverlayStyle.BrushColor
                };

                var labels2 = new CompositeShape();
                var labels2Style = new ShapeStyle
                {
                    StrokeColor = predefinedOverlays.AlignmentPointOfInterestLabel.OverlayStyle.BrushColor
                };

                var spriteLayer = layer ?? predefinedLayers.AlignmentPointOfInterest;
                var spriteLayerStyle = spriteLayer.Style;

                var pointLocationSourceRectangle = GetPointSymbolSourceRectangle(PointRole.TangencyIntersection);
                // With EastingNorthing order the first header is paired with X and the second with
                // Y; with any other order the first header is paired with Y. For example, a point
                // (X=500, Y=200) under a non-easting-first order is labelled first header 200,
                // second header 500.
                var pointLocationSwapOrdinates = ordinateProvider.CoordinateOrder == CoordinateOrder.EastingNorthing;
                var labelOffset = new Vector2D(predefinedOverlays.AlignmentLabel.OverlayStyle.OffsetX, 0.0);
                // Every intersection gets the same label, so the label is computed once before the
                // loop; an empty result suppresses every point-of-interest label below.
                var pointOfInterestLabel = PointOfInterest.PI.ToHorizontalPointOfInterestLabelString(infrastructureSettings);

                foreach (var tangencyIntersectionPoint in ShapeBuilder.CreateTangencyIntersectionPoints(horizontal, vertical, alignment.StartDistanceAlong))
                {
                    var tangencyIntersectionPosition = new Point3(tangencyIntersectionPoint.Intersection, DimensionKind.XYZ);
                    var segmentInput = new LineSegment(tangencyIntersectionPoint.Start, tangencyIntersectionPoint.End, DimensionKind.XYZ);
                    var segment1 = new LineSegment(tangencyIntersectionPoint.Start, tangencyIntersectionPosition, DimensionKind.XYZ);
                    var segment2 = new LineSegment(tangencyIntersectionPosition, tangencyIntersectionPoint.End, DimensionKind.XYZ);
                    // The threshold is 100000 times the start-to-end span. With a 2 m span, a leg
                    // longer than 200 km is dropped, which happens when the tangents are nearly
                    // parallel. A zero span sets the threshold to 0, so any point with a non-zero
                    // leg is skipped.
                    var segmentMinimalLength = segmentInput.GetLength() * 100000.0;

                    if (segmentMinimalLength < segment1.GetLength() || segmentMinimalLength < segment2.GetLength())
                    {
                        // Intersection located outside of alignment start and end
                        continue;
                    }

                    tangencyLine.Add(new StyledShape(segment1, tangencyStyle), true);
                    tangencyLine.Add(new StyledShape(segment2, tangencyStyle), true);

                    // These Position entries go straight into the result inside the loop, so they
                    // come ahead of the grouped line, sprite and label shapes in the returned
                    // list.
                    shapes.Add(new LayeredStyledShape(domainObjectReference,
                        new Dom.Position(tangencyIntersectionPosition) { CRS = CoordinateReferenceSystem.LocalGrid },
                        spriteLayerStyle,
                        spriteLayer));

                    sprites.Add(new StyledShape(new StaticSprite<PointRole>(PointRole.TangencyIntersection, PointRoleComparer.Instance, tangencyIntersectionPosition, true, PointSymbolInsertionPoint, pointLocationSourceRectangle, 0f, Color.White), spritesStyle), true);

                    if (predefinedOverlays.AlignmentGeometry.IsVisible)
                    {
                        // The resource format is given four values in order: first header, first
                        // coordinate, second header, second coordinate. The text is anchored at
                        // the intersection and shifted sideways by the overlay's X offset.
                        var label1 = new Text(string.Format(CultureInfo.CurrentUICulture, Resources.HorizontalAlignment_Label1, ordinateProvider.FirstHeaderShort, ToFormattedDistance(context, pointLocationSwapOrdinates ? tangencyIntersectionPosition.GetX() : tangencyIntersectionPosition.GetY(), true), ordinateProvider.SecondHeaderShort, ToFormattedDistance(context, pointLocationSwapOrdinates ? tangencyIntersectionPosition.GetY() : tangencyIntersectionPosition.GetX(), true)), tangencyIntersectionPosition, labelOffset );
                        labels1.Add(new StyledShape(label1, labels1Style), true);
                    }

                    if (!string.IsNullOrEmpty(pointOfInterestLabel) && predefinedOverlays.AlignmentPointOfInterestLabel.IsVisible)
                    {
                        var label = new Text(pointOfInterestLabel, tangencyIntersectionPosition, labelOffset) { RightAligned = true };
                        labels2.Add(new StyledShape(label, labels2Style), true);
                    }
                }

                // The groups are appended after the loop so that each carries every point's shapes
                // under one layer entry.
                shapes.Add(new LayeredStyledShape(domainObjectReference, tangencyLine, tangencyStyle, tangencyLayer));
                shapes.Add(new LayeredStyledShape(domainObjectReference, sprites, spritesStyle, spritesLayer));

                if (predefinedOverlays.AlignmentGeometry.IsVisible)
                {
                    shapes.Add(new LayeredStyledShape(domainObjectReference, labels1, labels1Style, predefinedOverlays.AlignmentGeometry));
                }

                if (predefinedOverlays.AlignmentPointOfInterestLabel.IsVisible)
                {
                    shapes.Add(new LayeredStyledShape(domainObjectReference, labels2, labels2Style, predefinedOverlays.AlignmentPointOfInterestLabel));
                }
            }

            return shapes;
        }

        /// <summary>
        /// Builds nothing unless horizontal is non-null, but alignment is then dereferenced for its
        /// start distance and stationing. For each tangency point it emits a Position entry, a
        /// sprite and an optional point-of-interest name. Only when the point has a tangent does it
        /// also emit a tick, a station label and geometry labels.
        /// </summary>
        internal static IList<LayeredStyledShape> GetAlignmentTangencyMarks(ShapeManagerContext context, IAlignment alignment, IHorizontalAlignment horizontal, IVerticalAlignment vertical, ILayer layer, IObjectReference domainObjectReference)
        {
            var shapes = new List<LayeredStyledShape>(16);

            var predefinedLayers = context.PredefinedLayers;
            var predefinedOverlays = context.PredefinedOverlays;
            var infrastructureSettings = context.InfrastructureSettings;

            if (horizontal != null)
            {
                var tangencyLine = new CompositeShape();
                var tangencyLayer = layer ?? predefinedLayers.TangencyLine;
                var tangencyStyle = tangencyLayer.Style;

                var sprites = new CompositeShape();
                var spritesLayer = layer ?? predefinedLayers.AlignmentPointOfInterest;
                var spritesStyle = spritesLayer.Style;

                // labels1 holds station text for the AlignmentLabel overlay, labels2 holds the
                // curve geometry text for AlignmentGeometry, and labels3 holds point-of-interest
                // names.
                var labels1 = new CompositeShape();
                var labels1Style = new ShapeStyle
                {
                    StrokeColor = predefinedOverlays.AlignmentLabel.OverlayStyle.BrushColor
                };

                var labels2 = new CompositeShape();
                var labels2Style = new ShapeStyle
                {
                    StrokeColor = predefinedOverlays.AlignmentGeometry.OverlayStyle.BrushColor
                };

                var labels3 = new CompositeShape();
                var labels3Style = new ShapeStyle
                {
                    StrokeColor = predefinedOverlays.AlignmentPointOfInterestLabel.OverlayStyle.BrushColor
                };

                var spriteLayer = layer ?? predefinedLayers.AlignmentPointOfInterest;
                var spriteLayerStyle = spriteLayer.Style;

                // The tangency sprites reuse the tangency-intersection symbol rectangle and role,
                // so both kinds of point are drawn with the same sprite.
                var pointLocationSourceRectangle = GetPointSymbolSourceRectangle(PointRole.TangencyIntersection);
                var labelOffset = new Vector2D(predefinedOverlays.AlignmentLabel.OverlayStyle.OffsetX, 0.0);

                foreach (var tangencyPoint in ShapeBuilder.CreateTangencyPoints(horizontal, vertical, alignment.StartDistanceAlong))
                {
                    // Center sprite
                    shapes.Add(new LayeredStyledShape( domainObjectReference,
                        new Dom.Position(tangencyPoint.Position) {CRS = CoordinateReferenceSystem.LocalGrid },
                        spriteLayerStyle,
                        spriteLayer));

                    sprites.Add(new StyledShape(new StaticSprite<PointRole>(PointRole.TangencyIntersection, PointRoleComparer.Instance, tangencyPoint.Position, true, PointSymbolInsertionPoint, pointLocationSourceRectangle, 0f, Color.White), spritesStyle), true);

                    if (predefinedOverlays.AlignmentPointOfInterestLabel.IsVisible)
                    {
                        var label = tangencyPoint.PointOfInterest.ToHorizontalPointOfInterestLabelString(infrastructureSettings);
                        if (!string.IsNullOrEmpty(label))
                        {
                            var labelForPointOfInterest = new Text( label, tangencyPoint.Position, labelOffset ) { RightAligned = true };
                            labels3.Add(new StyledShape(labelForPointOfInterest, labels3Style), true);
                        }
                    }

                    // Points with no tangent keep only their sprite, Position entry and name
                    // label, because the tick direction and the label offsets all depend on the
                    // tangent.
                    if (tangencyPoint.Tangent.HasValue)
                    {
                        // Center tick marks
                        Vector3D tangencyPointPosition = Point3.ToVector3(tangencyPoint.Position);
                        // Z is cleared before normalising, so the tick lies in plan whatever the
                        // grade. The normal (Y, -X) turns the tangent a quarter turn clockwise,
                        // and halving it gives a 0.5-unit tick. For a tangent of (1,0,0) the
                        // normal is (0,-0.5,0), so the tick runs from P to P+(0,0.5,0), which is
                        // the left-hand side when travelling east.
                        Vector3D tangencyTangent = MathUtil.ValueNaNAware(tangencyPoint.Tangent.Value);
                        tangencyTangent.Z = 0.0;
                        tangencyTangent.Normalize();
                        Vector3D tangencyNormal = new Vector3D(tangencyTangent.Y, -tangencyTangent.X, 0.0);
                        tangencyNormal /= 2.0;

                        var line = new LineSegment(tangencyPointPosition, tangencyPointPosition - tangencyNormal, DimensionKind.XYZ);
                        tangencyLine.Add(new StyledShape(line, tangencyStyle), true);

                        // text is first filled with the station string and then overwritten with
                        // geometry text, so the station label must be built before the geometry
                        // branch runs.
                        string text;

                        // Center stationing
                        if (tangencyPoint.DistanceAlong.HasValue && predefinedOverlays.AlignmentLabel.IsVisible)
                        {
                            // The raw distance is passed through the alignment's
                            // AdjustedDistanceAlong before formatting. The label is anchored at
                            // the far end of the tick.
                            var distanceAlong = alignment.AdjustedDistanceAlong(tangencyPoint.DistanceAlong.Value);
                            text = ToFormattedChainage(context, distanceAlong);
                            var label = new Text(text, new Point3(tangencyPointPosition - tangencyNormal, DimensionKind.XYZ), labelOffset);
                            labels1.Add(new StyledShape(label, labels1Style), true);
                        }

                        // Centerline geometry
                        if (tangencyPoint.Flatness.HasValue)
                        {
                            // The priority order is flatness, then K, then incoming radius, and a
                            // point with none of them is labelled straight. Only flatness is
                            // formatted with the false flag.
                            text = Resources.HorizontalAlignmentGeometry_Preffix_A + ToFormattedDistance( context, tangencyPoint.Flatness.Value, false );
                        }
                        else if (tangencyPoint.K.HasValue)
                        {
                            text = Resources.HorizontalAlignmentGeometry_Preffix_K + ToFormattedDistance( context, tangencyPoint.K.Value, true );
                        }
                        else if (tangencyPoint.RadiusIn.HasValue)
                        {
                            text = Resources.HorizontalAlignmentGeometry_Preffix_R + ToFormattedDistance( context, tangencyPoint.RadiusIn.Value, true );
                        }
                        else
                        {
                            text = Resources.HorizontalAlignmentGeometry_Straight;
                        }

                        if (predefinedOverlays.AlignmentGeometry.IsVisible)
                        {
                            // The label for the point's own element sits 0.2 units ahead along the
                            // tangent and is omitted at POE. The predecessor label sits 0.2 units
                            // behind, is top-aligned, and is omitted at POB.
                            if (tangencyPoint.PointOfInterest != PointOfInterest.POE)
                            {
                                var label = new Text(text, new Point3(tangencyPointPosition + tangencyTangent / 5.0, DimensionKind.XYZ), labelOffset);
                                labels2.Add(new StyledShape(label, labels2Style), true);
                            }

                            if (tangencyPoint.PointOfInterest != PointOfInterest.POB)
                            {
                                // The predecessor side follows the same priority as the own side
                                // but uses the predecessor values, including the predecessor's
                                // outgoing radius.
                                if (tangencyPoint.PredecessorFlatness.HasValue)
                                {
                                    text = Resources.HorizontalAlignmentGeometry_Preffix_A + ToFormattedDistance(context, tangencyPoint.PredecessorFlatness.Value, false);
                                }
                                else if (tangencyPoint.PredecessorK.HasValue)
                                {
                                    text = Resources.HorizontalAlignmentGeometry_Preffix_K + ToFormattedDistance( context, tangencyPoint.PredecessorK.Value, true );
                                }
                                else if (tangencyPoint.PredecessorRadiusOut.HasValue)
                                {
                                    text =Resources.HorizontalAlignmentGeometry_Preffix_R + ToFormattedDistance( context, tangencyPoint.PredecessorRadiusOut.Value, true );
                                }
                                else
                                {
                                    text = Resources.HorizontalAlignmentGeometry_Straight;
                                }

                                var label = new Text(text, new Point3(tangencyPointPosition - tangencyTangent / 5.0, DimensionKind.XYZ), labelOffset)
                                {
                                    TopAligned = true,
                                };
                                labels2.Add(new StyledShape(label, labels2Style), true);
                            }
                        }
                    }
                }

                // As in the intersection builder, the line and sprite groups are appended
                // unconditionally, and each label group is appended only when its overlay is
                // visible.
                shapes.Add(new LayeredStyledShape(domainObjectReference, tangencyLine, tangencyStyle, tangencyLayer));
                shapes.Add(new LayeredStyledShape(domainObjectReference, sprites, spritesStyle, spritesLayer));

                if (predefinedOverlays.AlignmentLabel.IsVisible)
                {
                    shapes.Add(new LayeredStyledShape(domainObjectReference, labels1, labels1Style, predefinedOverlays.AlignmentLabel));
                }

                if (predefinedOverlays.AlignmentGeometry.IsVisible)
                {
                    shapes.Add(new LayeredStyledShape(domainObjectReference, labels2, labels2Style, predefinedOverlays.AlignmentGeometry));
                }

                if (predefinedOverlays.AlignmentPointOfInterestLabel.IsVisible)
                {
                    shapes.Add(new LayeredStyledShape(domainObjectReference, labels3, labels3Style, predefinedOverlays.AlignmentPointOfInterestLabel));
                }
            }

            return shapes;
        }

        /// <summary>
        /// Formats a distance as a station label using the station format, separator character and
        /// precision from the infrastructure settings, together with the distance unit from the
        /// unit settings.
        /// </summary>
        internal static string ToFormattedChainage(ShapeManagerContext context, double distanceAlong)
        {
            return Alrinor.Sprout.Math.Units.UnitFormatExtensions.ToStationLabelString( distanceAlong, context.InfrastructureSettings.StationLabelFormat, context.InfrastructureSettings.StationLabelCharacter, context.InfrastructureSettings.StationLabelPrecision, context.UnitSettings.DistanceUnit );
        }

        /// <summary>
        /// Uses the alignment's own Horizontal when present. Otherwise, for a feature whose Shape
        /// is an ICurve, it builds a horizontal alignment from that curve, and in any other case it
        /// returns null. An IAlignment whose Horizontal is null therefore falls through to the
        /// curve path.
        /// </summary>
        private static IHorizontalAlignment GetHorizontalAlignment(object alignment)
        {
            var horizontal = (alignment as Alrinor.Sprout.Dom.Infrastructure.IAlignment)?.Horizontal ?? (((alignment as Alrinor.Sprout.Dom.Features.IFeature)?.Shape is Alrinor.Sprout.Geometry.Contracts.ICurve curve) ? Alrinor.Sprout.Geomatics.Infrastructure.InfrastructureBuilder.CreateHorizontalAlignment(curve) : null);
            return horizontal;
        }

        private static IVerticalAlignment GetVerticalAlignment(object alignment)
        {
            // Falls back to a vertical alignment built from the feature's curve, starting at 0.0.
            // Unlike the horizontal case, the fallback casts directly, so a shape that is not an
            // ICurve throws InvalidCastException.
            var vertical = (alignment as IAlignment)?.Vertical ?? Alrinor.Sprout.Geomatics.Infrastructure.InfrastructureBuilder.CreateVerticalAlignment(0.0, (Alrinor.Sprout.Geometry.Contracts.ICurve)(alignment as IFeature).Shape);
            return vertical;
        }

        /// <summary>
        /// The entity must be an IAlignment or the cast throws. The first road element found for
        /// it, or null, is passed on, and no domain object reference is supplied, so the base shape
        /// creates its own.
        /// </summary>
        private IList<LayeredStyledShape> GetAlignmentShapes(Identifyable entity, ILayer layer)
        {
            var alignment = (IAlignment)entity;
            var road = queryCache.AlignmentToRoadElement[alignment].FirstOrDefault()?.Second;
            return GetAlignmentShapes(alignment, road, layer, null);
        }

        private IList<LayeredStyledShape> GetAlignmentShapes(IAlignment alignment, ISurfaceElement surfaceElement, ILayer layer, IObjectReference domainObjectReference)
        {
            // String lines go down their own path and get none of the marks built below.
            if (alignment.IsStringLine())
            {
                return GetStringLineShapes(alignment, layer);
            }

            var shapes = new List<LayeredStyledShape>(3);

            // An alignment with no shape returns an empty list, because both alignment getters and
            // the base shape need the curve.
            if ((alignment as IFeature)?.Shape != null)
            {
                var horizontal = GetHorizontalAlignment(alignment);
                var vertical = GetVerticalAlignment(alignment);
                // The base shape is added first, and its ObjectReference, not the caller's
                // argument, is given to every mark so that all of them refer to the same object.
                var style = CreateLayeredStyledShape(alignment, layer, domainObjectReference);
                shapes.Add(style);
                var roads = queryCache.AlignmentToFacilityPart[alignment].OfType<Alrinor.Sprout.Dom.Infrastructure.Road.Road>().ToList();
                // Tangency marks are drawn when no road uses the alignment, or when any road has
                // a horizontal centerline geometry or no centerline. Stationing receives the same flag as
                // drawExtra.
                var facilityLayoutIsHorizontal = roads.Count == 0 || roads.Any(r => r.Centerline?.Horizontal != null || r.Centerline == null);
                // Stationing marks are always added, with only their extra content depending on
                // the flag. For example, one road whose centerline exists but has no horizontal
                // part sets the flag to false, which leaves only stationing marks built with
                // drawExtra false.
                shapes.AddRange(GetAlignmentStationingMarks(alignment, horizontal, vertical, drawExtra: facilityLayoutIsHorizontal, layer, style.ObjectReference));
                if (facilityLayoutIsHorizontal)
                {
                    shapes.AddRange(GetAlignmentTangencyMarks(alignment, horizontal, vertical, layer, style.ObjectReference));
                    shapes.AddRange(GetAlignmentTangencyIntersectionMarks(alignment, horizontal, vertical, layer, style.ObjectReference));
                }
            }

            return shapes;
        }

        /// <summary>
        /// The three instance wrappers forward to the static builders with this factory's Context,
        /// so those builders read their layers, overlays and settings from it.
        /// </summary>
        private IList<LayeredStyledShape> GetAlignmentStationingMarks(IAlignment alignment, IHorizontalAlignment horizontal, IVerticalAlignment vertical, bool drawExtra, ILayer layer, IObjectReference domainObjectReference)
        {
            return GetAlignmentStationingMarks(Context, alignment, horizontal, vertical, drawExtra, layer, domainObjectReference);
        }

        private IList<LayeredStyledShape> GetAlignmentTangencyIntersectionMarks(IAlignment alignment, IHorizontalAlignment horizontal, IVerticalAlignment vertical, ILayer layer, IObjectReference domainObjectReference)
        {
            return GetAlignmentTangencyIntersectionMarks(Context, alignment, horizontal, vertical, layer, domainObjectReference);
        }

        private IList<LayeredStyledShape> GetAlignmentTangencyMarks(IAlignment alignment, IHorizontalAlignment horizontal, IVerticalAlignment vertical, ILayer layer, IObjectReference domainObjectReference)
        {
            return GetAlignmentTangencyMarks(Context, alignment, horizontal, vertical, layer, domainObjectReference);
        }
    }
}
