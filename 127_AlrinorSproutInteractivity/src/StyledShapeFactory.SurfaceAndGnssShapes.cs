/*
 * Builds the styled shapes drawn for surfaces, GNSS baselines, GNSS chains and proposed GNSS
 * baselines, each as one or more LayeredStyledShape values tagged with the entity and a layer.
 * Each Get…Shapes method falls back to its own predefined layer when none is passed, then converts
 * entity coordinates into geometry and picks a style. Arrow sprites for chains and proposed
 * baselines are placed per frame by callbacks. Those callbacks use IntersectLineSegment to clip a
 * world segment to the camera frustum and project it to screen space. The arrow position and
 * rotation are then derived from the projected segment.
 */
namespace Alrinor.Sprout.Interactivity
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Geomatics;
  using Alrinor.Sprout.Graphics.Xna;
  using Alrinor.Sprout.Graphics.Xna.Geometry;
  using Alrinor.Sprout.Interactivity.Properties;
  using Alrinor.Sprout.Media;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Persistence.Contracts;
  using Alrinor.Sprout.Windows.ViewModels;
  using Alrinor.Sprout.Geometry.Shapes;
  using Alrinor.Sprout.Graphics.Xna.Contracts;
  using Alrinor.Sprout.Branding;
  using Alrinor.Sprout.Dom.Imaging;
  using Alrinor.Sprout.Media.Styles;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Utility.Comparer;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

  public partial class StyledShapeFactory : IStyledShapeFactory
  {
    /// <summary>
    /// Returns the surface's feature shape, if TryGetFeatureShape yields one, followed by any
    /// contour shapes, so the list can be empty.
    /// </summary>
    private IList<LayeredStyledShape> GetSurfaceShapes(Identifyable entity, ILayer layer)
    {
      var shapes = new List<LayeredStyledShape>(1);
      var surface = (ISurface)entity;
      if (this.TryGetFeatureShape(surface, layer, out var result1))
      {
        // An orthophoto texture is applied only when the surface is the DSM of its image group's
        // MVS application and that application has an orthophoto. In every other case the plain
        // feature shape is kept.
        if (surface.ColorSchema != null && surface.ColorSchema.ColorMode == SurfaceColorMode.Orthophoto)
        {
          var imageGroup = this.Context.DocumentContext.QueryCache.SurfaceToImageGroup[surface];
          if (imageGroup != null)
          {
            if (surface.IsIdentical(imageGroup.MvsApplication?.DSM))
            {
              if (imageGroup.MvsApplication?.Orthophoto != null)
              {
                var texture = this.GetTexture(imageGroup.MvsApplication.Orthophoto);
                if (texture != null)
                {
                  // The style is copied with the texture set, so the style object returned by
                  // TryGetFeatureShape is not changed.
                  result1 = new LayeredStyledShape(result1, new ShapeStyle(result1.ShapeStyle) { Texture = texture });
                }
              }
            }
          }
        }

        shapes.Add(result1);
      }

      if (surface.Contours != null && surface.Contours.Count > 0)
      {
        shapes.Capacity = shapes.Count + surface.Contours.Count;

        var boundingBox = surface.Shape.GetBoundingBox();
        var size = boundingBox.Extend;
        // The contour step is a third of the horizontal diagonal of the bounding box: an extent of
        // 30 by 40 gives a diagonal of 50 and a step of about 16.67.
        var step = new Vector2D(size.X, size.Y).Length() / 3.0;

        for (var i = 0; i < surface.Contours.Count; i++)
        {
          var contourSetting = surface.Contours[i];
          // Contour settings that are null or have no lines are skipped, but their index i is
          // still passed on for the ones that remain.
          if (contourSetting?.ContourLines != null && contourSetting.ContourLines.Count > 0)
          {
            shapes.AddRange(CreateContourShapes(surface, i, step, layer));
          }
        }
      }

      return shapes;
    }

    /// <summary>
    /// Converts both ends of the segment into render space and reports whether the segment meets
    /// the camera frustum. Only when it does are start and end replaced by their screen
    /// projections.
    /// </summary>
    private static bool IntersectLineSegment(object renderViewport, object drawTransformation,
                                             object lineSegment, out Vector3D start, out Vector3D end)
    {
      var segment = (LineSegment)lineSegment;
      var transformation = (XnaDrawTransformation)drawTransformation;

      start = default(Vector3D);
      segment.Start.ToVector3(transformation, ref start);

      end = default(Vector3D);
      segment.End.ToVector3(transformation, ref end);

      var camera = ((IXnaRenderViewport)renderViewport).RenderCamera;

      // In clamp-to-ground mode both ends are moved to the camera's look-at height, so the frustum
      // test and projection ignore the segment's own heights.
      if (camera.CameraMode.IsClampToGround())
      {
        var z = camera.LookAt.Z;
        start.Z = z;
        end.Z = z;
      }

      if (camera.BoundingFrustum.Intersects(ref start, ref end))
      {
        start = camera.ScreenProject(start);
        end = camera.ScreenProject(end);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Places a direction arrow two thirds of the way along the projected segment, pointing from
    /// start to end; isWCS is false on every path. It returns null with rotation 0 when param is
    /// not an XNA viewport, when the segment misses the frustum, or when it is too short on screen.
    /// </summary>
    public IPoint3 GetMeasurementDirectionIndicatorPosition(DynamicSprite<LineSegment> sprite, object param,
                                                            out bool isWCS,
                                                            out float rotation)
    {
      isWCS = false;
      var renderViewport = param as IXnaRenderViewport;
      if (renderViewport == null)
      {
        rotation = 0;
        return null;
      }

      Vector3D start;
      Vector3D end;
      if (!IntersectLineSegment(renderViewport, this.drawTransformationProvider(), sprite.Value, out start, out end))
      {
        rotation = 0;
        return null;
      }

      var direction = end - start;
      // Projected segments shorter than 63 get no arrow: an end at (90,0) from a start at (0,0)
      // has length 90, so the arrow sits at (60,0) with rotation 0.
      if (direction.Length() < 63.0)
      {
        rotation = 0;
        return null;
      }

      var arrowPosition = start + 2.0/3.0 * direction;
      rotation = (float)Math.Atan2(direction.Y, direction.X);
      return new Point3(arrowPosition.X, arrowPosition.Y, arrowPosition.Z, DimensionKind.XYZ);
    }

    /// <summary>
    /// Hidden GNSS measurements yield an empty list. Any other entity is drawn through the general
    /// measurement path on the GNSS observation layer by default.
    /// </summary>
    private IList<LayeredStyledShape> GetGNSSBaselineShapes(Identifyable entity, ILayer layer)
    {
      if (layer == null)
      {
        layer = this.predefinedLayers.GNSSObservation;
      }

      var measurement = entity as IGNSSMeasurement;
      if (measurement != null && measurement.IsHidden())
      {
        return new List<LayeredStyledShape>();
      }

      return GetMeasurementShapes(entity as IMeasurement, layer);
    }

    /// <summary>
    /// Unlike the measurement indicator, the arrow sits at the projected start of the segment and
    /// has no minimum length, so any segment inside the frustum gets one.
    /// </summary>
    private IPoint3 GetGNSSChainDirectionIndicatorPosition(DynamicSprite<LineSegment> sprite, object param, out bool isWCS, out float rotation)
    {
      isWCS = false;
      var renderViewport = param as IXnaRenderViewport;
      if (renderViewport == null)
      {
        rotation = 0;
        return null;
      }

      Vector3D start;
      Vector3D end;
      if (!IntersectLineSegment(renderViewport, this.drawTransformationProvider(), sprite.Value, out start, out end))
      {
        rotation = 0;
        return null;
      }

      var direction = end - start;
      rotation = (float)Math.Atan2(direction.Y, direction.X);
      return new Point3(start.X, start.Y, start.Z, DimensionKind.XYZ);
    }

    /// <summary>
    /// Splits the chain's positions into polyline strips at PositionId gaps and adds one line shape
    /// per strip of two or more points. Strips whose bounding box is large enough also get a
    /// composite of evenly spaced arrows along their length.
    /// </summary>
    private IList<LayeredStyledShape> GetGNSSChainShapes(Identifyable entity, ILayer layer)
    {
      if (layer == null)
      {
        layer = this.predefinedLayers.GNSSChain;
      }

      var shapes = new List<LayeredStyledShape>(16);
      var gnssChain = (IGNSSChain)entity;

      if (gnssChain.Positions.Count > 1)
      {
        var reference = gnssChain.Reference;
        var dataSource = gnssChain.Track.DataSource();
        IPosition referencePosition = null;
        // With a reference, positions are its WGS84 Cartesian coordinates plus each DX/DY/DZ, and
        // a failed conversion yields no shapes. With no reference, offsets are used as absolute
        // coordinates only for the two 5-band chain kinds.
        if (reference == null || ToWGS84Cartesian(reference, out referencePosition))
        {
          IFeatureStyle style;
          if (reference?.SetupStyle == null)
          {
            style = layer.Style;
          }
          else
          {
            var @new = new FeatureStyle(layer.Style);
            @new.StrokeColor = reference.SetupStyle.StrokeColor;
            style = @new;
          }

          var reference2 = ObjectReference.Create(entity);
          var gnssPosition = new Position
          {
            CRS = CoordinateReferenceSystem.WGS84Cartesian,
          };

          bool zERelativeToDOP = gnssChain.ChainKind() == GNSSChainKind.GNSSBy5BandsInstrument || gnssChain.ChainKind() == GNSSChainKind.GNSSBy5BandsINSInstrument;
          // The outer and inner loops share i: each outer pass starts a new strip at the current
          // position and the inner loop consumes positions until a gap or the end.
          for (var i = 0; i < gnssChain.Positions.Count; i++)
          {
            var line = new LineSegmentStrip(DimensionKind.XYZ)
            {
              Capacity = gnssChain.Positions.Count,
            };
            
            var directions = new List<Vector3D>(gnssChain.Positions.Count - 1);
            var distances = new List<double>(gnssChain.Positions.Count);
            var boundingBox = AxisAlignedBox.UndefinedBox;

            var p0 = Vector3D.Zero;
            var distance = 0.0;
            var lastPositionId = -1;
            var j = 0;
            for (; i < gnssChain.Positions.Count; i++)
            {
              var measurement = gnssChain.Positions[i];
              if (referencePosition != null)
              {
                gnssPosition.X = referencePosition.X + measurement.DX;
                gnssPosition.Y = referencePosition.Y + measurement.DY;
                gnssPosition.Z = referencePosition.Z + measurement.DZ;
              }
              else if (zERelativeToDOP)
              {
                gnssPosition.X = measurement.DX;
                gnssPosition.Y = measurement.DY;
                gnssPosition.Z = measurement.DZ;
              }
              else continue;

              var processingResult = measurement.GNSSProcessingResult;
              // A jump of more than 10 in PositionId against the previous position counts as a
              // gap and ends the current strip. The position that is found after the gap starts
              // the next strip.
              if (j > 0 && processingResult != null && processingResult.PositionId - 10 > lastPositionId)
              {
                // Stepping i back lets the outer loop's increment land on the gap position again,
                // so it becomes the first point of the next strip.
                i--;
                break;
              }

              var localGridPosition = this.transformationSetProvider.Convert(dataSource, gnssPosition).LocalGridPosition;
              if (localGridPosition == null)
              {
                // A position that has no local-grid result ends the whole method: strips already
                // added are kept and the current strip is dropped.
                return shapes;
              }

              line.Add(localGridPosition);
              localGridPosition.ExtendBoundingBox(ref boundingBox);

              // distances holds one cumulative length per point and directions one unit vector per
              // segment, so index k of directions belongs to the segment from point k to point
              // k+1.
              if (j++ == 0)
              {
                Point3.ToVector3(localGridPosition, out p0);
                distances.Add(0);
              }
              else
              {
                var p1 = Vector3D.Zero;
                Point3.ToVector3(localGridPosition, out p1);

                var direction = p1 - p0;
                var length = direction.Length();
                // Coincident points add a zero direction and repeat the last distance, keeping
                // both lists aligned with the points without dividing by zero.
                if (length > double.Epsilon)
                {
                  directions.Add(direction/length);
                  distance += length;
                  distances.Add(distance);
                  p0 = p1;
                }
                else
                {
                  directions.Add(Vector3D.Zero);
                  distances.Add(distance);
                }
              }

              lastPositionId = measurement.GNSSProcessingResult?.PositionId ?? -1;
            }

            if (line.Count > 1)
            {
              shapes.Add(new LayeredStyledShape(reference2, line, style, layer));

              var size = boundingBox.Extend;
              // Arrow spacing is an eighth of the strip's horizontal diagonal: an extent of 80 by
              // 60 gives 100 and a step of 12.5.
              var step = new Vector2D(size.X, size.Y).Length()/8.0;
              var positions = line.Points;
              if (positions.Count > 1 && !style.StrokeColor.IsTransparent() && step > 0.25)
              {
                var arrows = new CompositeShape();
                var d1 = distances[0];
                var i1 = 0;
                for (j = i1 + 1; j < positions.Count; j++)
                {
                  var d2 = distances[j];
                  // d1 carries across segments, so spacing continues along the whole strip: with
                  // step 12.5 and a first segment from 0 to 30, arrows start at 12.5 and 25, and
                  // the next one is at 37.5 on a later segment.
                  while ((d2 - d1) >= step)
                  {
                    Point3.ToVector3(positions[i1], out p0);
                    d1 += step;
                    // The arrow start is interpolated along segment i1 from its first point by the
                    // distance still left past that point.
                    p0 += (d1 - distances[i1])*directions[i1];

                    // Each sprite runs from the arrow start to the segment end point, which gives
                    // the chain indicator callback its direction.
                    arrows.Add(new StyledShape(new DynamicSprite<LineSegment>(new LineSegment(new Point3(p0, DimensionKind.XYZ), positions[j], DimensionKind.XYZ),
                      null, GetGNSSChainDirectionIndicatorPosition,
                      DirectionIndicatorInsertionPoint,
                      DirectionIndicatorSourceRectangle,
                      _ => Invert(style.StrokeColor,
                        color => color.Invert())
                      ), style), true);
                  }

                  ++i1;
                }

                if (arrows.ShapeCount > 0)
                {
                  shapes.Add(new LayeredStyledShape(reference2, arrows, style, layer));
                }
              }
            }
          }
        }
      }

      return shapes;
    }

    /// <summary>
    /// Returns a line between the two local-grid positions of the proposed baseline and, when a VRS
    /// is used, a direction arrow sprite too; if ToLocalGrid fails the list is empty.
    /// </summary>
    private IList<LayeredStyledShape> GetGNSSProposedBaselineShapes(Identifyable entity, ILayer layer)
    {
      var shapes = new List<LayeredStyledShape>(2);
      if (layer == null)
      {
        layer = this.predefinedLayers.GNSSProposedBaselines;
      }

      var proposedBaseline = (GNSSProposedBaseline)entity;
      var gnssPosition = proposedBaseline.Position;
      var style = layer.Style;
      // Only the two listed processing tools replace the stroke colour. Other tools keep the layer
      // style unchanged.
      switch (proposedBaseline.ProcessingTool)
      {
        case ProcessingTool.GeoOfficeTilt:
          style = new FeatureStyle(style) { StrokeColor = this.predefinedLayers.GNSSObservation.Style.StrokeColor };
          break;
        case ProcessingTool.GNSSDataProcessingToolPlus:
          style = new FeatureStyle(style) { StrokeColor = Color.FromRgb(0x87, 0xCE, 0xEB /*"SkyBlue"*/) };
          break;
      }

      var edges = new HashSet<Pair<ITechnicalPoint>>(new SymmetricPairComparer<ITechnicalPoint>(IdentityComparer<ITechnicalPoint>.Instance));

      IPosition p0, p1;
      ISetupStyle setupStyle;
      if (ToLocalGrid(gnssPosition, out p0, out setupStyle, out p1))
      {
        var shape = new LineSegment(p0, p1, DimensionKind.XYZ);
        var reference = ObjectReference.Create(entity);

        var sourceTechnicalPoint = gnssPosition.SourceTechnicalPoint();
        var targetTechnicalPoint = gnssPosition.TargetTechnicalPoint();

        // A VRS counts as used for the tilt tool, for a baseline from a control point to a
        // non-control point, or when the source setup carries VRS info.
        var isVRSUsed = proposedBaseline.ProcessingTool == ProcessingTool.GeoOfficeTilt ||
                        (sourceTechnicalPoint.IsControl() &&
                         !targetTechnicalPoint.IsControl()) ||
                        gnssPosition.SourceGNSSInstrumentSetup()?.VRSInfo != null;

        ILayer layer2;
        // The non-short-circuit | makes the pair always reach the set. The line goes to the hidden
        // layer only when that source–target pair, compared in either order by identity, was
        // already present and no VRS is used.
        if (!(edges.Add(new Pair<ITechnicalPoint>(sourceTechnicalPoint, targetTechnicalPoint)) | isVRSUsed))
        {
          ILayer layer1 = PredefinedLayers.Default.Hidden;
          layer2 = layer1;
        }
        else layer2 = layer;

        var layer3 = layer2;
        shapes.Add(new LayeredStyledShape(reference, shape, style, layer3));
        if (isVRSUsed)
        {
          shapes.Add(new LayeredStyledShape(reference,
            new DynamicSprite<LineSegment>(shape, null, GetMeasurementDirectionIndicatorPosition,
              DirectionIndicatorInsertionPoint,
              DirectionIndicatorSourceRectangle,
              _ => Invert(style.StrokeColor,
                col => col.Invert(), col => col.Invert())),
            style, layer3));
        }
      }

      return shapes;
    }
  }
}
