/*
 * Builds the on-screen shapes for COGO results: a point-to-point measurement with its per-axis
 * legs and labels, a computed point's symbol and id text, and directed lines from a COGO
 * application's input points to its result points. It also places elevation labels along contour
 * curves. Each public method casts the Identifyable to its expected type and returns an empty list
 * on a mismatch. Most of them fall back to a predefined layer when none is given. Positions pass
 * through ToLocalGrid, and a point whose conversion fails is skipped. Direction arrows are
 * DynamicSprites over a LineSegment, with their placement and colour supplied as delegates.
 */
#region 

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Interactivity.Cogo;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Resources = Alrinor.Sprout.Interactivity.Properties.Resources;
using Color = Alrinor.Sprout.Media.Color;
using Point2 = Alrinor.Sprout.Geometry.Shapes.Point2;
using TextAlignment = System.Windows.TextAlignment;

#endregion

namespace Alrinor.Sprout.Interactivity
{
  /// <summary>
  /// Builds application-specific shapes, associated with model features. Business logic is encapsulated in the builders.
  /// </summary>
  public partial class StyledShapeFactory : IStyledShapeFactory
  {
    /// <summary>
    /// Returns an empty list unless the input is a PointToPointResult with both endpoints.
    /// Otherwise it adds the main segment, its direction arrow, and the distance and azimuth
    /// labels. It then adds up to three axis-aligned legs, each with a short header label and its
    /// own arrow.
    /// </summary>
    public IList<LayeredStyledShape> GetPointToPointResultShapes(Identifyable identifyable, ILayer layer)
    {
      IList<LayeredStyledShape> resultShapes = new List<LayeredStyledShape>();

      // The fallback layer must be set before the arrow lambdas below capture it, because they
      // read its stroke colour when the arrow is drawn.
      layer = layer ?? Context.PredefinedLayers.COGO;

      var pointToPointResult = identifyable as PointToPointResult;

	    if (pointToPointResult == null || pointToPointResult.StartPoint == null || pointToPointResult.EndPoint == null)
      {
        return resultShapes;
	    }
      
      const int LineThickness = 0;

      FeatureStyle ddXylindictorStyle, dyDzLindictorStyle;

      // Because the leg variables are swapped further down for NorthingEasting, the colours are
      // swapped here as well. In both orders the leg that changes X is blue and the leg that
      // changes Y is red, and the header text follows the displayed ordinate order.
      if (Context.OrdinateProvider.CoordinateOrder == CoordinateOrder.NorthingEasting)
      {
        ddXylindictorStyle = new FeatureStyle { StrokeColor = Color.Red, StrokeThickness = LineThickness };
        dyDzLindictorStyle = new FeatureStyle { StrokeColor = Color.Blue, StrokeThickness = LineThickness };
      }
      else
      {
        ddXylindictorStyle = new FeatureStyle { StrokeColor = Color.Blue, StrokeThickness = LineThickness };
        dyDzLindictorStyle = new FeatureStyle { StrokeColor = Color.Red, StrokeThickness = LineThickness };
      }
       
      var lineSegmentStyle = new FeatureStyle { StrokeColor = Color.Green, StrokeThickness = LineThickness };
      
      var textFillColor = Color.White;

      var lineSegment = new LineSegment(pointToPointResult.StartPoint, pointToPointResult.EndPoint);
      resultShapes.Add(new LayeredStyledShape(lineSegment, layer.Style, layer));
      
      // The colour delegate reads layer.Style at draw time, so the arrow follows later changes to
      // the layer's style.
      var measurementDirectionIndicator = new LayeredStyledShape(
        new DynamicSprite<LineSegment>(
          lineSegment,
          null,
          GetMeasurementDirectionIndicatorPosition,
          DirectionIndicatorInsertionPoint,
          DirectionIndicatorSourceRectangle,
          _ => layer.Style.StrokeColor),
        layer.Style,
        layer);

      resultShapes.Add(measurementDirectionIndicator);           

      // A NaN display value means there is nothing to show, and its label is left out. When both
      // values are present, both labels are attached to the same segment.
      if (!double.IsNaN(pointToPointResult.DisplayDistance))
      {
        string distance = ToFormattedDistance(pointToPointResult.DisplayDistance, true);        

        resultShapes.Add(GetSegmentLabel(lineSegment, distance, layer.Style.StrokeColor, layer));
      }

      if (!double.IsNaN(pointToPointResult.DisplayAzimuth))
      {
        string azimuth = ToFormattedAngle(pointToPointResult.DisplayAzimuth, true);

        resultShapes.Add(GetSegmentLabel(lineSegment, azimuth, layer.Style.StrokeColor, layer));
      }

      // The three legs form a staircase from start to end: X changes at the start's Y and Z, then
      // Y at the end's X, then Z at the end's X and Y. For start (0,0,0) and end (3,4,0), the legs
      // have lengths 3, 4 and 0.
      var ddxylindictor = new LineSegment(new Point3(pointToPointResult.StartPoint.GetX(), pointToPointResult.StartPoint.GetY(), pointToPointResult.StartPoint.GetZ()), new Point3(pointToPointResult.EndPoint.GetX(), pointToPointResult.StartPoint.GetY(), pointToPointResult.StartPoint.GetZ()));
      var dyDzLindictor = new LineSegment(new Point3(pointToPointResult.EndPoint.GetX(), pointToPointResult.StartPoint.GetY(), pointToPointResult.StartPoint.GetZ()), new Point3(pointToPointResult.EndPoint.GetX(), pointToPointResult.EndPoint.GetY(), pointToPointResult.StartPoint.GetZ()));
      var zLindictor = new LineSegment(new Point3(pointToPointResult.EndPoint.GetX(), pointToPointResult.EndPoint.GetY(), pointToPointResult.StartPoint.GetZ()), new Point3(pointToPointResult.EndPoint.GetX(), pointToPointResult.EndPoint.GetY(), pointToPointResult.EndPoint.GetZ()));

      // Zero-length flags are taken before the swap below and trade places along with the
      // swapped variables.
      bool isZeroLength = MathPrecision.AlmostZero(ddxylindictor.GetLength());
      bool isYZeroLength = MathPrecision.AlmostZero(dyDzLindictor.GetLength());
      bool isZeroLength2 = MathPrecision.AlmostZero(zLindictor.GetLength());
      if (Context.OrdinateProvider.CoordinateOrder == CoordinateOrder.NorthingEasting) // Swap first and second line since first and second member of the point are swyped
      {
        var lindictorBuffer = dyDzLindictor;
        dyDzLindictor = ddxylindictor;
        ddxylindictor = lindictorBuffer;

        bool zeroLengthBuffer = isYZeroLength;
        isYZeroLength = isZeroLength;
        isZeroLength = zeroLengthBuffer;
      }

      // A leg is drawn only if it has length and the other two legs are not both zero-length. For
      // start (0,0,0) and end (5,0,0), only the X leg has length, so it would repeat the main
      // segment and is suppressed.
      if (!isZeroLength && !(isYZeroLength && isZeroLength2))
      {
        string text = Context.OrdinateProvider.FirstHeaderShort;
        // Leg header labels use a white fill rather than the layer's stroke colour that the
        // distance and azimuth labels use.
        resultShapes.Add(GetSegmentLabel(ddxylindictor, text, textFillColor, layer));

        var projectiveLindictor = new LayeredStyledShape(
          new DynamicSprite<LineSegment>(
            ddxylindictor,
            null,
            GetMeasurementDirectionIndicatorPosition,
            DirectionIndicatorInsertionPoint,
            DirectionIndicatorSourceRectangle,
            _ => ddXylindictorStyle.StrokeColor),
          ddXylindictorStyle,
          layer);

        resultShapes.Add(new LayeredStyledShape(ddxylindictor, ddXylindictorStyle, layer));
        resultShapes.Add(projectiveLindictor);
      }
      
      // This is the same rule for the second leg, using the swapped zero-length flags so that each
      // flag still matches its leg.
      if (!isYZeroLength && !(isZeroLength && isZeroLength2))
      {
        string text = Context.OrdinateProvider.SecondHeaderShort;
        resultShapes.Add(GetSegmentLabel(dyDzLindictor, text, textFillColor, layer));

        var projectiveLindictor = new LayeredStyledShape(
          new DynamicSprite<LineSegment>(
            dyDzLindictor,
            null,
            GetMeasurementDirectionIndicatorPosition,
            DirectionIndicatorInsertionPoint,
            DirectionIndicatorSourceRectangle,
            _ => dyDzLindictorStyle.StrokeColor),
          dyDzLindictorStyle,
          layer);

        resultShapes.Add(new LayeredStyledShape(dyDzLindictor, dyDzLindictorStyle, layer));
        resultShapes.Add(projectiveLindictor);
      }

      // The Z leg is not affected by the coordinate order, and it always uses the green style for
      // both its line and its arrow.
      if (!isZeroLength2 && !(isYZeroLength && isZeroLength))
      {
        string text = Context.OrdinateProvider.ThirdHeaderShort;        
        resultShapes.Add(GetSegmentLabel(zLindictor, text, textFillColor, layer));

        var projectiveLindictor = new LayeredStyledShape(
          new DynamicSprite<LineSegment>(
            zLindictor,
            null,
            GetMeasurementDirectionIndicatorPosition,
            DirectionIndicatorInsertionPoint,
            DirectionIndicatorSourceRectangle,
            _ => lineSegmentStyle.StrokeColor),
          lineSegmentStyle,
          layer);

        resultShapes.Add(new LayeredStyledShape(zLindictor, lineSegmentStyle, layer));
        resultShapes.Add(projectiveLindictor);
      }
      
      return resultShapes;
    }
    
    /// <summary>
    /// The starting list comes from the result's own GetShapes, using the COGO and Highlighting
    /// layers. A point symbol and the point's id text are then appended to that same list. A
    /// non-matching input yields an empty list.
    /// </summary>
    public IList<LayeredStyledShape> GetComputePointResult(Identifyable identifyable, ILayer layer)
    {
      var resultShapes = new List<LayeredStyledShape>();

      var computePointResult = identifyable as ComputePointResult;

      IList<LayeredStyledShape> shapes = computePointResult == null
                                           ? resultShapes
                                           : computePointResult.GetShapes(
                                             Context.PredefinedLayers.COGO,
                                             Context.PredefinedLayers.Highlighting);

      
      if (computePointResult != null)
      {
        IPosition localPosition;

        // Success is judged by whether the output position is null, not by the method's return
        // value.
        ToLocalGrid(computePointResult.Point, out localPosition);

        if (localPosition == null)
        {
          // In this case the result's own shapes are still returned, just without the symbol and
          // id text.
          return shapes; // no local position, nothing to display
        }

        // The sprite is keyed with PointRole.Unknown but draws the control-point image, tinted
        // with the COGO layer's stroke colour.
        var pointSymbolShape = new LayeredStyledShape(
          new StaticSprite<PointRole>(PointRole.Unknown, 
            PointRoleComparer.Instance, 
            localPosition, 
            true,
            PointSymbolInsertionPoint,
            GetPointSymbolSourceRectangle(PointRole.Control),
            0f,
            Context.PredefinedLayers.COGO.Style.StrokeColor),
          predefinedLayers.COGO.Style,
          predefinedLayers.COGO);

        // The id text is offset horizontally by the PointId overlay's OffsetX, with no vertical
        // offset.
        var textShape = new LayeredStyledShape(
          new Text(computePointResult.Point.PointId(),
            localPosition,
            new Sprout.Math.Vector2D(predefinedOverlays.PointId.OverlayStyle.OffsetX, 0)),
          predefinedLayers.COGO.Style,
          predefinedLayers.COGO);

        shapes.Add(pointSymbolShape);
        shapes.Add(textShape);
	    }
      
	    return shapes;
    }

    /// <summary>
    /// Returns shapes only for an application whose source is Results and that has at least one
    /// result. Each CogoPointResult is connected to each input technical point, and both ends must
    /// convert to the local grid. For example, 2 results and 3 inputs give 6 lines and 12 shapes.
    /// Results of other types are ignored.
    /// </summary>
    public IList<LayeredStyledShape> GetCogoApplicationShapes(Identifyable identifyable, ILayer layer)
    {
      var result = new List<LayeredStyledShape>();

      var windApplication = identifyable as CogoApplication;

      if (windApplication == null ||
          windApplication.ApplicationSource != CogoApplicationSource.Results ||
          !windApplication.Results.Any())
      {
        return result;
      }

      // This fallback differs from the point-to-point method: it defaults to the hidden-points
      // COGO layer.
      layer = layer ?? Context.PredefinedLayers.COGOHiddenPoints;

      var applicationReference = ObjectReference.Create(windApplication);

      foreach (ITechnicalPoint point in windApplication.Results.OfType<CogoPointResult>().Select(r => r))
      {
        IPosition targetPosition;
        if (ToLocalGrid(point, out targetPosition))
        {
          foreach (TechnicalPoint inputNode in windApplication.Parameter.TechnicalPoints())
          {
            IPosition sourcePosition;
            if (ToLocalGrid(inputNode, out sourcePosition))
            {
              result.AddRange(CreateDirectedLineShapes(applicationReference, layer, sourcePosition, targetPosition));
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Yields the line first, then its arrow. Because the method is an iterator, both shapes are
    /// created only when AddRange enumerates it. The arrow is placed by GetTargetPosition rather
    /// than by the measurement-indicator placement used for point-to-point results.
    /// </summary>
    private IEnumerable<LayeredStyledShape> CreateDirectedLineShapes(IObjectReference objectReference, ILayer layer, IPosition sourcePosition, IPosition targetPosition)
    {
      var lineSegment = new LineSegment(sourcePosition, targetPosition);

      var dynamicSprite = new DynamicSprite<LineSegment>(
        lineSegment,
        null,
        GetTargetPosition,
        DirectionIndicatorInsertionPoint,
        DirectionIndicatorSourceRectangle,
        _ => layer.Style.StrokeColor);

      yield return new LayeredStyledShape(lineSegment, layer.Style, layer);
      yield return new LayeredStyledShape(dynamicSprite, layer.Style, layer);
    }    

    /// <summary>
    /// Repeats one elevation label at each position returned by GetPointsOnCurve for the given
    /// spacing, adding each label to the composite.
    /// </summary>
    private void CreateContourLabels(IContour contour, ICurve curve, double spacing, CompositeShape labels, IShapeStyle style)
    {
      var polygon = curve as ContourLine2;
      // A ContourLine2 with at least two points is labelled with its own Elevation, and the method
      // returns early. Any other curve, including a ContourLine2 with fewer points, falls through
      // and uses the contour's Level instead.
      if (polygon != null && polygon.Count > 1)
      {
        string polygonLabel = ToFormattedDistance(polygon.Elevation, true);

        foreach (var position in polygon.GetPointsOnCurve(spacing))
        {
          var polygonText = new Text(polygonLabel, position);
          labels.Add(new StyledShape(polygonText, style), true);
        }

        return;
      }

      double interval = contour.Level;
      // A NaN level produces no labels at all.
      if (double.IsNaN(interval))
      {
        return;
      }

      string label = ToFormattedDistance(interval, true);

      foreach (var position in curve.GetPointsOnCurve(spacing))
      {
        var text = new Text(label, position);
        labels.Add(new StyledShape(text, style), true);
      }
    }
  }
}
