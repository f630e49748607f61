/*
 * Builds the drawable shapes for level line applications, measurements (including TPS
 * measurements), TPS traverse applications and alignment stationing marks. Each builder converts
 * domain positions into the local grid through the ToLocalGrid overloads and wraps the geometry in
 * LayeredStyledShape instances that carry an object reference, a style and a layer, with a
 * predefined layer used when the caller passes none. Line segments get a DynamicSprite direction
 * indicator unless the stroke colour is transparent. GetTPSMeasurementShapes only chooses
 * visibility and style before delegating to GetMeasurementShapes, which can also add a lazily
 * built error ellipsoid whose creation is gated by the shared relativeErrorEllipseCache.
 * GetAlignmentStationingMarks is static and reads all its settings from the passed
 * ShapeManagerContext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Level.Applications;
using static Alrinor.Sprout.Dom.Measurement;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using static Alrinor.Sprout.Geometry.CurveUtils;
using Alrinor.Sprout.Geometry.Shapes;
using static Alrinor.Sprout.Geometry.Shapes.Sprite;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;

namespace Alrinor.Sprout.Interactivity
{
	public partial class StyledShapeFactory : IStyledShapeFactory
	{
		/// <summary>
		/// Casts entity to ILevelLineApplication, so any other entity type throws here; returns an
		/// empty list when either end point lacks XY or cannot be converted to the local grid.
		/// </summary>
		private IList<LayeredStyledShape> GetLevelLineApplicationShapes(Identifyable entity, ILayer layer)
		{
			// Store shapes to be rendered
			if (layer == null)
			{
				layer = this.predefinedLayers.LevelObservation;
			}
			var shapes = new List<LayeredStyledShape>(8);

			var la = (ILevelLineApplication) entity;
			if (!la.StartPoint.HasXY() || !la.EndPoint.HasXY())
			{
				return shapes;
			}
			// Calculate start point of line (start point of relative setup)
			IPosition startpoint;
			if (!this.ToLocalGrid(la.StartPoint, out startpoint))
			{
				return shapes;
			}

			// Calculate end point of line (end point of relative setup)
			IPosition endpoint;
			if (!this.ToLocalGrid(la.EndPoint, out endpoint))
			{
				return shapes;
			}

			// Get styling of line
			var lineStyle = new FeatureStyle(layer.Style);

			// Retrieve the feature
			var reference = ObjectReference.Create(entity);
			// The straight start-to-end segment and its indicator are built up front because they
			// are the result both when there are no setups and when any setup fails to convert.
			var lineSegment = new LineSegment(startpoint, endpoint);
			var lineSegmentSprite = new LayeredStyledShape(reference, lineSegment, lineStyle, layer);

			// Direction indicator of line
			var lineSegment1 = new LayeredStyledShape(reference,
				new DynamicSprite<LineSegment>(lineSegment, null, this.GetMeasurementDirectionIndicatorPosition,
					DirectionIndicatorInsertionPoint, DirectionIndicatorSourceRectangle, _ => lineStyle.StrokeColor), lineStyle, layer);

			// Do line
			if (la.LevelSetups.Count == 0)
			{
				shapes.Add(lineSegmentSprite);
				if (!lineStyle.StrokeColor.IsTransparent())
				{
					shapes.Add(lineSegment1);
				}
				return shapes;
			}
			var lineSegments = new List<LayeredStyledShape>(2 * la.LevelSetups.Count);
			for (var i = 0; i < la.LevelSetups.Count; i++)
			{
				var setup = la.LevelSetups[i];

				// Calulate positions
				IPosition sourcePoint, targetPoint;
				// A single unconvertible setup discards everything collected in lineSegments so
				// far; shapes is still empty here, so the result is just the plain start-to-end
				// line and, if visible, its indicator.
				if (!ToLocalGrid(setup, out sourcePoint, out targetPoint))
				{
					shapes.Add(lineSegmentSprite);
					if (!lineStyle.StrokeColor.IsTransparent())
					{
						shapes.Add(lineSegment1);
					}
					return shapes;
				}

				var segments = new List<LineSegment>(2);

				// The first setup starts at the application's start point and the last ends at its
				// end point, while the others use their own source and target; with three setups
				// this gives start→target0, source1→target1 and source2→end, each split in two
				// when a local-grid via point exists.
				var via = setup.Position();
				// No curve
				if (@via == null || !@via.IsLocalGrid())
				{
					// create one linesegments from distancetechnicalpoint to nexttechnicalpoint / target
					segments.Add(new LineSegment(i == 0 ? startpoint : sourcePoint,
						i == la.LevelSetups.Count - 1 ? endpoint : targetPoint));
				}
				else
				{
					// create two linesegments from distancetechnicalpoint to intermediate point and from intermediate point to nexttechnicalpoint / target
					segments.Add(new LineSegment(i == 0 ? startpoint : sourcePoint, via));
					segments.Add(new LineSegment(via, i == la.LevelSetups.Count - 1 ? endpoint : targetPoint));
				}

				foreach (var segment in segments)
				{
					lineSegments.Add(new LayeredStyledShape(reference, segment, lineStyle, layer));

					if (!lineStyle.StrokeColor.IsTransparent())
					{
						lineSegments.Add(new LayeredStyledShape(reference,
							new DynamicSprite<LineSegment>(segment, null, this.GetMeasurementDirectionIndicatorPosition,
								DirectionIndicatorInsertionPoint, DirectionIndicatorSourceRectangle, _ => lineStyle.StrokeColor), lineStyle, layer));
					}
				}
			}

			// Returns lineSegments, not shapes, which stays empty on this path.
			return lineSegments;
		}

		private IList<LayeredStyledShape> GetMeasurementShapes(IMeasurement measurement, ILayer layer)
		{
			// Uses the layer's own style, so layer must not be null here.
			return GetMeasurementShapes(measurement, layer, layer.Style);
		}

		private IList<LayeredStyledShape> GetMeasurementShapes(IMeasurement measurement, ILayer layer, IShapeStyle style)
		{
			var shapes = new List<LayeredStyledShape>(2);

			// Calulate positions
			IPosition sourcePoint, targetPoint;
			ISetupStyle settings;
			// When conversion fails, nothing is drawn and the empty list is returned; settings,
			// when present, only overrides the stroke colour.
			if (this.ToLocalGrid(measurement, out sourcePoint, out settings, out targetPoint))
			{
				if (settings != null)
				{
					// The override is set on a new FeatureStyle built from the incoming style, not
					// on the incoming style object, and the direction indicator's colour lambda
					// reads this replaced style.
					style = new FeatureStyle(style) {StrokeColor = settings.StrokeColor};
				}

				// Retrieve the feature
				var lineSegment = new LineSegment(sourcePoint, targetPoint);
				var reference = ObjectReference.Create(measurement as IEntity);
				shapes.Add(new LayeredStyledShape(reference, lineSegment, style, layer));

				if (!style.StrokeColor.IsTransparent())
				{
					shapes.Add(new LayeredStyledShape(reference,
						new DynamicSprite<LineSegment>(lineSegment, null, this.GetMeasurementDirectionIndicatorPosition,
							DirectionIndicatorInsertionPoint, DirectionIndicatorSourceRectangle, _ => style.StrokeColor), style, layer));
				}

				// Only adjusted measurements can get an error ellipsoid, and only when its layer
				// is visible, its stroke is not transparent and RelativeErrorEllipse returns true.
				if (measurement.AdjustedResult != null)
				{
					// Add Ellipse
					var adjustmentSettings = this.Context.AdjustmentSettings;
					var ellipseLayer = this.predefinedLayers.RelativeErrorEllipse;
					if (ellipseLayer.IsVisible && !ellipseLayer.Style.StrokeColor.IsTransparent() &&
						measurement.RelativeErrorEllipse(out var majorRadius, out var minorRadius, out var heightRadius,
							out var phi))
					{
						// The height radius is passed through ValueNaNAware(0) before it is
						// squared below and used as the z scale; the planar radii are used as
						// returned.
						heightRadius = heightRadius.ValueNaNAware(0);

						// Compares squared lengths instead of taking a square root: radii 0.003,
						// 0.004 and 0 give 0.000025, which equals a threshold of 0.005 squared, so
						// that ellipsoid is drawn.
						if (majorRadius * majorRadius + minorRadius * minorRadius + heightRadius * heightRadius >=
							adjustmentSettings.VisualisationThreshold * adjustmentSettings.VisualisationThreshold)
						{
							// The key joins source and target point ids, with null ids as empty
							// text; a false result from Add skips the ellipsoid, so another
							// measurement A→B adds none while B→A has its own key.
							if (relativeErrorEllipseCache.Add((measurement.SourcePointId() ?? string.Empty) + "_@_" +
							                                  (measurement.TargetPointId() ?? string.Empty)))
							{
								// The ellipsoid is centred on the midpoint of the converted source
								// and target positions.
								var midpoint = new Vector3D((sourcePoint.GetX() + targetPoint.GetX()) / 2,
									(sourcePoint.GetY() + targetPoint.GetY()) / 2, (sourcePoint.GetZ() + targetPoint.GetZ()) / 2);
								// FastLazy defers building the sphere until the shape is needed;
								// the ellipse style keeps the layer colour but shades with alpha
								// 127, about half opaque.
								shapes.Add(new LazyLayeredStyledShape(reference, new FastLazy<IShape>(() =>
								{
									var transform = Matrix4D.CreateScale(majorRadius, minorRadius, heightRadius) * Matrix4D.CreateRotationZ(phi);
									// The unit sphere is scaled to the radii, turned by phi and moved to the midpoint.
									var shape = Solid.CreateSphere(Alrinor.Sprout.Geometry.Contracts.FaceKind.Spherical, p => new Point3N(midpoint + Vector3D.Transform(new Vector3D(p.GetX(), p.GetY(), p.GetZ()), transform), p.Normal, DimensionKind.XYZ));
									return shape;
								}), new FeatureStyle(ellipseLayer.Style)
								{
									ShadingColor = Color.FromArgb((byte) 127, ellipseLayer.Style.StrokeColor.R,
										ellipseLayer.Style.StrokeColor.G, ellipseLayer.Style.StrokeColor.B)
								}, ellipseLayer));
							}
						}
					}
				}
			}

			return shapes;
		}

		private IList<LayeredStyledShape> GetTPSMeasurementShapes(Identifyable entity, ILayer layer)
		{
			// Store shapes to be rendered
			if (layer == null)
			{
				layer = this.predefinedLayers.TPSObservation;
			}
			// Casts entity to TPSMeasurement and its Source to TPSInstrumentSetup; other types
			// throw.
			var tpsMeasurement = (TPSMeasurement) entity;
			// Hide sidesight measurements that are only referenced by traverse applications
			if (!this.predefinedLayers.TPSTraverseApplication.IsVisible && this.queryCache
					.TPSInstrumentSetupToTPSTraverseApplication[(TPSInstrumentSetup)tpsMeasurement.Source].Count > 0)
			{
				// While the traverse layer is hidden, any measurement whose source setup belongs
				// to at least one traverse application produces no shapes.
				return new List<LayeredStyledShape>(0);
			}

			// Measurements used by a traverse application take the traverse layer's stroke colour
			// on a new style; others use the layer style unchanged.
			var style = this
					.queryCache.TPSMeasurementToTPSTraverseApplication[tpsMeasurement].Count > 0
					? new FeatureStyle(layer.Style) {StrokeColor = this.predefinedLayers.TPSTraverseApplication.Style.StrokeColor}
					: layer.Style;
			return this.GetMeasurementShapes(tpsMeasurement, layer, style);
		}

		/// <summary>
		/// Draws one polyline through the backsight target of the first setup, each setup's
		/// technical point and the foresight target of the last setup, so at most setup count plus
		/// two points.
		/// </summary>
		private IList<LayeredStyledShape> GetTPSTraverseApplicationShapes(Identifyable entity, ILayer layer)
		{
			// Store shapes to be rendered
			var shapes = new List<LayeredStyledShape>(1);

			if (layer == null)
			{
				layer = this.predefinedLayers.TPSTraverseApplication;
			}
			var traverseApplication = (ITPSTraverseApplication) entity;
			//Draw lines between the R-S-F of each setup
			if (traverseApplication.TraverseSetups.Count > 0)
			{
				IPosition temp;
				var lineSegmentStrip = new LineSegmentStrip(DimensionKind.Z)
					{Capacity = traverseApplication.TraverseSetups.Count + 2};
				var traverseSetupCount = traverseApplication.TraverseSetups.Count;
				for (var i = 0; i < traverseSetupCount; i++)
				{
					var setup = traverseApplication.TraverseSetups[i];
					if (setup == null)
					{
						// Null setups are skipped, and because the backsight test checks index 0,
						// a null first setup also drops the backsight point.
						continue;
					}
					if (i == 0 && setup.Backsight != null && this.ToLocalGrid(setup.Backsight.TargetTechnicalPoint(), out temp))
					{
						lineSegmentStrip.Add(temp);
					}
					// Points that fail conversion are left out, so the strip joins their
					// neighbours directly.
					if (this.ToLocalGrid(setup.Technicalpoint(), out temp))
					{
						lineSegmentStrip.Add(temp);
					}
					if (i == traverseSetupCount - 1 && setup.Foresight != null &&
						this.ToLocalGrid(setup.Foresight.TargetTechnicalPoint(), out temp))
					{
						lineSegmentStrip.Add(temp);
					}
				}
				// A strip needs at least two points; otherwise the list stays empty.
				if (lineSegmentStrip.Count > 1)
				{
					var reference = ObjectReference.Create(entity as IEntity);
					shapes.Add(new LayeredStyledShape(reference, lineSegmentStrip, layer.Style, layer));
				}
			}

			return shapes;
		}

		internal static IList<LayeredStyledShape> GetAlignmentStationingMarks(ShapeManagerContext context,
			IAlignment alignment, IHorizontalAlignment horizontal, IVerticalAlignment vertical, bool drawExtra, ILayer layer,
			IObjectReference domainObjectReference)
		{
			var shapes = new List<LayeredStyledShape>(16);

			// Get overlays
			var predefinedLayers = context.PredefinedLayers;
			var predefinedOverlays = context.PredefinedOverlays;
			var settings = context.InfrastructureSettings;

			// Get styling
			var stationingMarksComposite = new CompositeShape();
			layer = layer ?? predefinedLayers.AlignmentMark;
			var markStyle = layer.Style;
			var textOverlayComposite = new CompositeShape();
			var overlayLabel = predefinedOverlays.AlignmentLabel;
			var textOverlayStyle = new Media.Styles.ShapeStyle()
			{
				StrokeColor = overlayLabel.OverlayStyle.BrushColor
			};

			// Calculate station interval
			var stationInterval = settings.StationMajorInterval / settings.StationMinorFrequency;

			// Keep track of stations
			var nextStation = settings.StationMinorFrequency;

			// Calculate the offset from last station
			var offsetFromLength = -(alignment.StartDistanceAlong % stationInterval);
			// With major interval 100 and frequency 10 the tick step is 10; a start of 1234 gives
			// offset -4, corrected to 6, and counter 123 % 10 = 3, raised to 4, so ticks fall at
			// 1240, 1250 and so on, with the sixth tick after 1240, at 1300, major.
			var staticIncrement = (int) (alignment.StartDistanceAlong / stationInterval) % nextStation;
			if (offsetFromLength < 0.0)
			{
				offsetFromLength += stationInterval;
				// We have already passed a station
				staticIncrement++;
			}
			var labelOffset = new Vector2D(predefinedOverlays.AlignmentLabel.OverlayStyle.OffsetX, 0);
			// Chainage labels are only produced when the caller asks for them and the label
			// overlay is visible.
			drawExtra = drawExtra && overlayLabel.IsVisible;

			// Capture the chainage annotation
			if (horizontal?.Shape != null)
			{
				// Samples points from the first tick onward in steps of stationInterval along the
				// horizontal and vertical alignments.
				var points = ShapeBuilder.CreatePoints(horizontal, vertical, alignment.StartDistanceAlong,
					alignment.StartDistanceAlong + offsetFromLength, double.MaxValue, stationInterval, 0.0);
				foreach (var p in points)
				{
					// Post-increment tests the counter before advancing it, so every frequency-th
					// tick is major.
					var isMajor = staticIncrement++ % nextStation == 0;

					// Align perpendicular to the tangent
					var upper = Point3.ToVector3(p.Position);
					var tan = p.Tangent.ValueNaNAware(0);
					tan.Normalize();

					// Rotating the unit tangent (x, y) to (y, -x) gives the plan normal; dividing
					// by 2 or 4 makes major ticks one unit long and minor ticks half a unit,
					// centred on the alignment.
					var @normal = new Vector3D(tan.Y, -tan.X, 0);
					var ratio = isMajor ? 2 : 4;
					normal /= ratio;

					var line = new LineSegment(upper + normal, upper - normal);
					stationingMarksComposite.Add(new StyledShape(line, markStyle), true);

					// Add the chainage if needed
					if (isMajor && drawExtra)
					{
						// The label shows the adjusted chainage and sits at the lower end of the
						// tick, shifted by the overlay's OffsetX.
						var distAlong = alignment != null ? alignment.AdjustedDistanceAlong(p.DistanceAlong) : p.DistanceAlong;
						var chainage = new Text(ToFormattedChainage(context, distAlong),
							new Point3(upper - normal, DimensionKind.Z), labelOffset);
						textOverlayComposite.Add(new StyledShape(chainage, textOverlayStyle), true);
					}
				}
			}
			else if (alignment.Shape is ICurve shape)
			{
				// Without a horizontal shape, the alignment's own curve is walked by plan length
				// from the first tick up to and including its end.
				var length = shape.GetLength(DimensionKind.XY);
				Math.Vector3D tangent = default;
				for (var lp = offsetFromLength; lp <= length; lp += stationInterval)
				{
					var isMajor = staticIncrement++ % nextStation == 0;

					// Align perpendicular to the tangent
					var upper = Point3.ToVector3(shape.GetPointAtLength(lp, DimensionKind.XY, out tangent));
					tangent = tangent.ValueNaNAware(0);
					// Dropping the z part keeps the tick in plan even on a sloped curve.
					tangent.Z = 0;
					tangent.Normalize();

					var @normal = new Math.Vector3D(tangent.Y, -tangent.X, 0);
					var ratio = isMajor ? 2 : 4;
					normal /= ratio;

					var line = new LineSegment(upper + normal, upper - normal);
					stationingMarksComposite.Add(new StyledShape(line, markStyle), true);

					// Add the chainage if needed
					if (isMajor && drawExtra)
					{
						// lp is measured from the curve's start, so the start distance is added
						// before adjusting the chainage.
						var distAlong = alignment.AdjustedDistanceAlong(alignment.StartDistanceAlong + lp);
						var chainage = new Text(ToFormattedChainage(context, distAlong),
							new Point3(upper - normal, DimensionKind.Z), labelOffset);
						textOverlayComposite.Add(new StyledShape(chainage, textOverlayStyle), true);
					}
				}
			}
			// The marks composite is added even when no ticks were produced, while labels are
			// added only when drawExtra is true.
			shapes.Add(new LayeredStyledShape(domainObjectReference, stationingMarksComposite, markStyle, layer));
			if (drawExtra)
			{
				shapes.Add(new LayeredStyledShape(domainObjectReference, textOverlayComposite, textOverlayStyle, overlayLabel));
			}

			return shapes;
		}
	}
}
