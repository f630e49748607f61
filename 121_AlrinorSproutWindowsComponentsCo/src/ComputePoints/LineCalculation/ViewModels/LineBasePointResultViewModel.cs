/*
 * Holds the along-line distance and offset of a point computed from a line and turns them back
 * into a stored domain result. The constructor copies both values from the incoming result once.
 * GetPointResult writes them, with the technical point, into a new boxed curve-calculation result
 * and commits it before unwrapping it.
 */
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Cogo;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.ViewModels
{
  public class LineBasePointResultViewModel : LineCalculationResultViewModel
  {
    private readonly double distanceAlong;
    private readonly double offset;

    public LineBasePointResultViewModel(IDocumentContext documentContext, ICogoPointResult pointResult, ShapeManager shapeManager, ICogoParameter parameter, ICogoShapeProvider<ICogoPointResult> shapeProvider)
      : base(documentContext, pointResult, shapeManager, parameter, shapeProvider)
    {
      // The cast throws InvalidCastException unless the result is a curve-calculation result, so
      // this view model only fits line base-point results.
      var cogoCurveCalculationResult = (ICogoCurveCalculationResult) pointResult;
      distanceAlong = cogoCurveCalculationResult.DistanceAlong;
      offset = cogoCurveCalculationResult.Offset;
    }

    public double DistanceAlong
    {
      get { return distanceAlong; }
    }

    public double Offset
    {
      get { return offset; }
    }

    protected override CogoPointResult GetPointResult()
    {
      // A new domain object is wrapped in its view model so that the values below are set through
      // the view model rather than on the raw object.
      var cogoCurveResult = (CogoCurveCalculationResultViewModel) SproutDomainViewModel.Box(new CogoCurveCalculationResult());

      // A NaN height means the point has no usable Z, so the position is marked as XY only instead
      // of keeping NaN as a third coordinate.
      if (double.IsNaN(TechnicalPoint.Position.Z))
        TechnicalPoint.Position.Dimension = DimensionKind.XY;

      cogoCurveResult.TechnicalPoint = TechnicalPoint;
      cogoCurveResult.DistanceAlong = DistanceAlong;
      cogoCurveResult.Offset = Offset;

      // Commit runs before unwrapping so that the values set above are applied to the object that
      // is returned.
      cogoCurveResult.Commit();
      return cogoCurveResult.BoxedObject<CogoCurveCalculationResult>();
    }
  }
}
