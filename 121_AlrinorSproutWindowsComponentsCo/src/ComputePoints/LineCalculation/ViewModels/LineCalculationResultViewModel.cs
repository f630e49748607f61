/*
 * Exposes the length and bearing of a line-segment calculation's curve alongside the base
 * point-result state. The constructor casts the parameter and moves a clone of its curve from
 * user-entered coordinates into the local grid. It measures the curve once, and the properties
 * return those stored numbers.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Cogo;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.ViewModels
{
    public class LineCalculationResultViewModel : ComputePointResultViewModel
    {
        private readonly double lineBearing;
        private readonly double lineLength;
        
        public LineCalculationResultViewModel(
            IDocumentContext documentContext,
            ICogoPointResult pointResult,
            ShapeManager shapeManager,
            ICogoParameter parameter,
            ICogoShapeProvider<ICogoPointResult> shapeProvider)
            : base(documentContext, pointResult, shapeManager, parameter, shapeProvider)
        {
            // The cast throws InvalidCastException unless the parameter is a line-segment
            // calculation parameter.
            var calculationParameter = (ICogoLineSegmentCalculationParameter)parameter;
            // The transform maps user-entered coordinates to the local grid, so the length and
            // bearing below are measured in grid terms.
            var transform = new ShapeTransform(DataSource.UserEntered, CoordinateReferenceSystem.LocalGrid, documentContext.Perspective.TransformationSetProvider);

            // The transform is applied to the clone, not to the parameter's own Curve.
            var curve = calculationParameter.Curve.Clone();
            curve.Transform(transform);

            lineLength = curve?.GetLength() ?? 0 ;
            lineBearing = curve?.GetTangentIn().ToVector2D().Angle ?? double.NaN;
        }
        public double LineBearing => lineBearing;

        public double LineLength => lineLength;
    }
}
