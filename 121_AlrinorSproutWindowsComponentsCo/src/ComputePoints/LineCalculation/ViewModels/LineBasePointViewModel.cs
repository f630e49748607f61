/*
 * Drives the interactive base-point calculation on a line: the user picks a first and second point
 * for the line, then an offset point. The computed point is the foot on that line, described by
 * distance along and offset. Setting OffsetPoint refreshes the indicators and recalculates at
 * once, and calculation waits until the offset point exists as well as the base line state.
 * Preview and result shapes add the offset point marker, a line from it to the result, and an
 * extension when the foot falls outside the segment. The parameter view model carries the offset
 * point and the BasePoint method, and a stored application restores it.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.ViewModels
{
  public class LineBasePointViewModel : LineCalculationBaseViewModel
  {
    /// <summary>
    /// Reset clears this field directly instead of through the setter, so clearing it triggers no
    /// recalculation or change notification.
    /// </summary>
    private IPoint3 offsetPoint;

    public LineBasePointViewModel(IDocumentContext context, ICogoCalculation calculation, ShapeManager shapeManager)
      : base(context, calculation, shapeManager, ComputePointsMethodKind.LineBasePoint)
    {
    }

    public override bool CanInitializeResults
    {
      get
      {
        return true;
      }
    }

    public IPoint3 OffsetPoint
    {
      get { return offsetPoint; }
      set
      {
        // Assigning the same point again returns early, so it does not recalculate or raise a
        // change notification.
        if (object.Equals(value, offsetPoint))
          return;

        offsetPoint = value;
        // Indicators are refreshed and the result recalculated before observers are told that
        // OffsetPoint changed.
        UpdateVisualIndicators();
        Calculate();
        NotifyOfPropertyChange(nameof(OffsetPoint));
      }
    }

    public override IEnumerable<LayeredStyledShape> GetPreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
    {
      List<LayeredStyledShape> shapes = new List<LayeredStyledShape>();
      var baseShapes = base.GetPreviewShapes(cogoParameter, mousePosition);
      shapes.AddRange(baseShapes);

      //Add Offset Point
      var shape =
        CogoShapeFactory.GetPreviewPointShape(DocumentContext, OffsetPoint, Resources.Cogo_Shape_Offset_Point).
          ToCogoStyleShape(DocumentContext);
      shapes.Add(shape);

      return shapes.WhereNotNull();
    }

    public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
    {
      List<LayeredStyledShape> shapes = new List<LayeredStyledShape>();
      var baseShapes = base.GetResultShapes(cogoParameter, cogoResult);
      shapes.AddRange(baseShapes);

      var gridHeight = ComputeLocalGridHeigth();
      var lineFirstSecond = CogoShapeFactory.Get2DLine(DocumentContext, FirstPoint, SecondPoint, 0, gridHeight);

      // A missing or non-curve result gives NaN, and every comparison with NaN is false, so no
      // extension is drawn.
      var distanceAlong = (cogoResult as ICogoCurveCalculationResult)?.DistanceAlong ?? double.NaN;

      // A null line makes the lifted comparison false too. Example: on a 10-unit segment, a
      // distance along of 12 or of -3 lies off the segment, so an extension is drawn.
      if (distanceAlong > lineFirstSecond?.GetLength() || distanceAlong < 0)
      {
        //Add extension
        var basePoint = lineFirstSecond?.GetPointAtLength(distanceAlong);
        // The extension starts at FirstPoint and reaches the base point, so it covers the segment
        // and the part past its end.
        var extension = CogoShapeFactory.Get2DLine(DocumentContext, FirstPoint, basePoint, 0, gridHeight);
        shapes.Add(extension.ToCogoExtensionStyle(DocumentContext));
      }

      //Add Offset Line (from Offset Point to new Point)
      var offsetLine =
        CogoShapeFactory.Get2DLine(DocumentContext, OffsetPoint, cogoResult.TechnicalPoint, 0, gridHeight).
          ToCogoStyleShape(DocumentContext);
      shapes.Add(offsetLine);

      //Add Visual Indicator
      var offsetShape =
        CogoShapeFactory.GetPreviewPointShape(DocumentContext, OffsetPoint, Resources.Cogo_Shape_Offset_Point).
          ToCogoStyleShape(DocumentContext);
      shapes.Add(offsetShape);

      return shapes.WhereNotNull();
    }

    public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
    {
      if (!CanPickItem(item))
        return;

      IDataSource source;
      IPoint3 selectedPoint;

      GetPickedObject(item, out selectedPoint, out source);

      // Picks that resolve to no point are ignored entirely.
      if (selectedPoint == null) return;

      // Picks fill the line's first point, then its second point, through the base class; only a
      // third pick sets the offset point.
      if (FirstPoint == null)
      {
        base.PickItem(item, worldRay, worldPos);
        return;
      }

      if (SecondPoint == null)
      {
        base.PickItem(item, worldRay, worldPos);
        return;
      }

      // The setter recalculates here, before the base class handles the same pick.
      OffsetPoint = selectedPoint;
      base.PickItem(item, worldRay, worldPos);
    }

    public override void Reset()
    {
      offsetPoint = null;
      base.Reset();
    }

    protected override bool CanCalculate()
    {
      if (base.CanCalculate() && OffsetPoint != null)
        return true;

      return false;
    }

    protected override double ComputeLocalGridHeigth()
    {
      // The offset point is included with both line points, so it also affects the grid height
      // used for every drawn line.
      return CogoShapeFactory.ComputeLocalGridHeight(DocumentContext,
                                                     new List<IPoint3>() {FirstPoint, SecondPoint, OffsetPoint},
                                                     (CogoHeightCalculationKind)HeightKindViewModel.SelectedItem.Value);
    }

    protected override ComputePointResultViewModel CreateResultViewModel(ICogoPointResult cogoPointResult,
                                                                          ICogoParameter cogoParameter)
    {
      // This view model is passed as the shape provider, so the result view model gets its shapes
      // from the overrides above.
      return new LineBasePointResultViewModel(DocumentContext, cogoPointResult, ShapeManager, cogoParameter, this);
    }

    protected override CogoParameterViewModel GetOrCreateParameterVM()
    {
      var vm = (CogoLineSegmentCalculationParameterViewModel)base.GetOrCreateParameterVM();

      // The offset point and the BasePoint method are what set this parameter apart from other
      // line-segment calculations.
      vm.Point = CreateParameterPoint(OffsetPoint);
      vm.Method = CogoCurveCalculationMethod.BasePoint;

      return vm;
    }

    protected override void InitializeStateOverride(ICogoApplication application)
    {
      var parameterVM = application.Parameter as CogoLineSegmentCalculationParameter;

      // Only line-segment calculation parameters can restore this state; any other parameter type
      // is rejected with ArgumentException.
      if (parameterVM == null)
        throw new ArgumentException(@"Unsupported paramter", @"application");

      // The offset point is restored through its setter before the base class restores the rest,
      // so its recalculation runs first.
      OffsetPoint = (IPoint3)parameterVM.Point;
      base.InitializeStateOverride(application);
    }
  }
}
