/*
 * Works out the segmentation figures shown for a line split into segments, from the calculation
 * parameter and LineLength. The constructor reads the segmentation kind once and fills the segment
 * count, segment length and remaining last length. The properties then expose those fixed values.
 */
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Cogo;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.ViewModels
{
  public class LineSegmentationResultViewModel : LineCalculationResultViewModel
  {
    private readonly bool isSegmenthLength;
    private readonly double lastSegmentLength;
    private readonly int numberOfSegments;
    private readonly double segmentLength;

    public LineSegmentationResultViewModel(IDocumentContext documentContext, ICogoPointResult pointResult,
                                           ShapeManager shapeManager, ICogoParameter parameter, ICogoShapeProvider<ICogoPointResult> shapeProvider)
      : base(documentContext, pointResult, shapeManager, parameter, shapeProvider)
    {
      // The cast throws InvalidCastException unless the parameter is a line-segment calculation
      // parameter.
      var lineSegmentationParameter = (ICogoLineSegmentCalculationParameter) parameter;
      isSegmenthLength = lineSegmentationParameter.CurveSegmentationKind == CogoCurveSegmentationKind.SegmentLength;
      // A kind other than the two handled here leaves the count and both lengths at zero.
      switch (lineSegmentationParameter.CurveSegmentationKind)
      {
        case CogoCurveSegmentationKind.NumberOfSegments:
          numberOfSegments = lineSegmentationParameter.NumberOfSegments;
          // Example: a line of 100 split into 4 segments gives a segment length of 25, and
          // LastSegmentLength stays 0.
          segmentLength = LineLength / lineSegmentationParameter.NumberOfSegments;
          break;
        case CogoCurveSegmentationKind.SegmentLength:
          // Example: a line of 100 with a segment length of 30 gives Ceiling(3.33) = 4 segments
          // and a last segment of 100 % 30 = 10. A line of 90 gives 3 segments and a last length
          // of 0.
          numberOfSegments = (int) System.Math.Ceiling(LineLength / lineSegmentationParameter.SegmentLength);
          lastSegmentLength = LineLength % lineSegmentationParameter.SegmentLength;
          segmentLength = lineSegmentationParameter.SegmentLength;
          break;
      }
    }

    public bool IsSegmenthLength
    {
      get { return isSegmenthLength; }
    }

    public double LastSegmentLength
    {
      get { return lastSegmentLength; }
    }

    /// <summary>
    /// A line cut into N segments has N - 1 points between its two ends, so 4 segments give 3
    /// points.
    /// </summary>
    public int NumberOfPoints
    {
      get { return NumberOfSegments - 1; }
    }

    public int NumberOfSegments
    {
      get { return numberOfSegments; }
    }

    public double SegmentLength
    {
      get { return segmentLength; }
    }
  }
}
