/*
 * Computes a point that lies a given distance along the line between two points and a given offset
 * from that line. Distance and offset stay NaN until they are entered, and no calculation runs
 * until both are numbers. Changing the distance, the offset or the start-point choice redraws the
 * indicators and recalculates. The start-point choice travels in the calculation parameter as the
 * sign of the distance and is decoded again when an existing application is loaded. The entered
 * values also drive the preview and result drawings.
 */
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.Misc;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.ViewModels
{
    public class LineOffsetPointViewModel : LineCalculationBaseViewModel
    {
        /// <summary>
        /// Both inputs hold NaN while unset; CanCalculate refuses to run until both are numbers,
        /// and Reset puts them back to NaN.
        /// </summary>
        private double distanceAlongLine;
        private double offset;
        /// <summary>
        /// Holds the choice of which end of the line the distance is measured from, starting at the
        /// first point; exposed through DistanceStartPointStrategyViewModel.
        /// </summary>
        private readonly EnumViewModel hp;


        public LineOffsetPointViewModel(IDocumentContext context, ICogoCalculation calculation, ShapeManager shapeManager)
            : base(context, calculation, shapeManager, ComputePointsMethodKind.LineOffset)
        {

            distanceAlongLine = double.NaN;
            offset = double.NaN;

            this.hp = new EnumViewModel(typeof(DistanceStartPointStrategy), DistanceStartPointStrategy.FirstPoint);

            // Switching the start point changes the result, so the handler redraws and
            // recalculates just as the distance and offset setters do.
            this.DistanceStartPointStrategyViewModel.PropertyChanged += this.OnResultSelectionMethodViewModelChanged;
        }


        public override bool CanInitializeResults => true;

        public double DistanceAlongLine
        {
            get
            {
                return this.distanceAlongLine;
            }
            set
            {

                // Skips near-equal values so that repeated bindings do not trigger a redraw and
                // recalculation.
                if (MathPrecision.AlmostEqual(value, this.distanceAlongLine))
                {
                    return;
                }

                this.distanceAlongLine = value;
                this.NotifyOfPropertyChange(() => this.DistanceAlongLine);

                // Indicators are refreshed before Calculate, which only proceeds if CanCalculate
                // finds both inputs set.
                this.UpdateVisualIndicators();
                this.Calculate();
            }
        }

        public EnumViewModel DistanceStartPointStrategyViewModel
        {
            get
            {
                return this.hp;
            }
        }

        /// <summary>
        /// Gets the calculation method of this view: an offset point on the line.
        /// </summary>
        public CogoCurveCalculationMethod CalculationMethod => CogoCurveCalculationMethod.OffsetPoint;

        public double Offset
        {
            get
            {
                return this.offset;
            }

            set
            {
                if (MathPrecision.AlmostEqual(value, this.offset))
                {
                    return;
                }

                this.offset = value;
                this.NotifyOfPropertyChange(() => this.Offset);

                this.UpdateVisualIndicators();
                this.Calculate();
            }
        }

        public bool ShowParameterSelectionMethod
        {
            get
            {
                // The selector shows only when an existing object is displayed and the view is
                // editable; a new object or a read-only view hides it.
                if (this.IsReadOnly)
                {
                    return false;
                }

                if (this.IsDisplayingExistingObject)
                {
                    return !this.IsReadOnly;
                }

                return false;
            }
        }


        /// <summary>
        /// Adds to the base preview a line from the first point to the entered distance along the
        /// line, once a distance is set.
        /// </summary>
        public override IEnumerable<LayeredStyledShape> GetPreviewShapes(ICogoParameter cogoParameter, Math.Vector3D? mousePosition)
        {
            var list = new List<LayeredStyledShape>();

            var shapes = base.GetPreviewShapes(cogoParameter, mousePosition);

            list.AddRange(shapes);

            if (!double.IsNaN(this.DistanceAlongLine))
            {
                var a = CogoShapeFactory.ToLocalGrid(this.DocumentContext, this.FirstPoint);
                var b = CogoShapeFactory.ToLocalGrid(this.DocumentContext, this.SecondPoint);

                if (a != null && b != null)
                {
                    // Gives the second point the first point's height so the line is measured in
                    // the horizontal plane.
                    b.Z = a.Z;

                    LineSegment referenceLine = CogoShapeFactory.GetLine(this.DocumentContext, a, b, 0);

                    var newInterpolatedLine = CogoShapeFactory.GetLine(this.DocumentContext, a, referenceLine.GetPointAtLength(this.DistanceAlongLine), 0);

                    var shape = CogoShapeFactory.ToCogoExtensionStyle(newInterpolatedLine, this.DocumentContext);

                    list.Add(shape);
                }
            }

            return list.WhereNotNull();
        }

        public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
        {
            var list = new List<LayeredStyledShape>();

            var shapes = base.GetResultShapes(cogoParameter, cogoResult);

            list.AddRange(shapes);

            var gridHeigth = this.ComputeLocalGridHeigth();

            // With the second point as the start, the reference line runs from the second point to
            // the first, so GetPointAtLength measures from the chosen end.
            bool useSecondPointMethod = (DistanceStartPointStrategy)this.DistanceStartPointStrategyViewModel.Value == DistanceStartPointStrategy.SecondPoint;

            var referenceLine = useSecondPointMethod ?
                CogoShapeFactory.Get2DLine(this.DocumentContext, this.SecondPoint, this.FirstPoint, 0, gridHeigth) :
                CogoShapeFactory.Get2DLine(this.DocumentContext, this.FirstPoint, this.SecondPoint, 0, gridHeigth);

            // The null-conditional keeps a null line from throwing here; comparing a distance with
            // a null length yields false, so no extension is drawn.
            IPoint3 pointOnReferenceLine = referenceLine?.GetPointAtLength(this.DistanceAlongLine);
            if (this.distanceAlongLine > referenceLine?.GetLength())
            {
                // Draw a line from start or end point, which are corresponding to that strategy,
                // to the end point of the reference line
                var line = CogoShapeFactory.Get2DLine(
                    this.DocumentContext, useSecondPointMethod ? this.SecondPoint : this.FirstPoint, pointOnReferenceLine, 0, gridHeigth);
                list.Add(CogoShapeFactory.ToCogoExtensionStyle(line, this.DocumentContext));
            }

            // The offset line is drawn from the end point of the reference line to the technical point.
            var markusLineShape = CogoShapeFactory.ToCogoStyleShape(
                CogoShapeFactory.Get2DLine(this.DocumentContext, pointOnReferenceLine, cogoResult.TechnicalPoint, 0, gridHeigth),
                this.DocumentContext);
            // The offset leg runs from the point on the reference line to the computed result
            // point and uses the main style rather than the extension style.
            list.Add(markusLineShape);

            return list.WhereNotNull();
        }

        public override void Reset()
        {
            // The fields are cleared directly, so no property notification, redraw or
            // recalculation runs before base.Reset.
            this.offset = double.NaN;
            this.distanceAlongLine = double.NaN;
            base.Reset();
        }


        protected override bool CanCalculate()
        {
            if (base.CanCalculate())
            {
                // If either input is still NaN, the calculation is blocked.
                if (!(double.IsNaN(this.offset) || double.IsNaN(this.distanceAlongLine)))
                {
                    return true;
                }
            }

            return false;
        }

        protected override ComputePointResultViewModel CreateResultViewModel(ICogoPointResult cogoPointResult, ICogoParameter cogoParameter)
        {
            return new LineCalculationResultViewModel(
                this.DocumentContext,
                cogoPointResult,
                this.ShapeManager,
                cogoParameter,
                this);
        }

        protected override CogoParameterViewModel GetOrCreateParameterVM()
        {
            // The start choice is stored as the sign of Distance: 5 from the first point is sent
            // as 5, and 5 from the second point is sent as -5.
            bool useFirstPointAsReference = (DistanceStartPointStrategy)this.DistanceStartPointStrategyViewModel.SelectedItem.Value == DistanceStartPointStrategy.FirstPoint;

            var vm = (CogoLineSegmentCalculationParameterViewModel)base.GetOrCreateParameterVM();
            vm.Method = CogoCurveCalculationMethod.OffsetPoint;
            vm.Distance = useFirstPointAsReference ? this.DistanceAlongLine : -this.DistanceAlongLine;
            vm.Offset = this.Offset;

            return vm;
        }

        protected override void InitializeStateOverride(ICogoApplication application)
        {
            // Only line segment parameters carry the distance and offset read below; anything else
            // is rejected.
            if (!(application.Parameter is CogoLineSegmentCalculationParameter p))
            {
                throw new ArgumentException(Properties.Resources.CogoParameterUnassignable, nameof(application.Parameter));
            }

            // Decodes the signed distance written by GetOrCreateParameterVM: -5 becomes a distance
            // of 5 measured from the second point, and zero counts as measured from the first
            // point.
            if (p.Distance < 0)
            {
                this.DistanceAlongLine = -p.Distance;
                this.DistanceStartPointStrategyViewModel.Value = DistanceStartPointStrategy.SecondPoint;
            }
            else
            {
                this.DistanceAlongLine = p.Distance;
                this.DistanceStartPointStrategyViewModel.Value = DistanceStartPointStrategy.FirstPoint;
            }

            // Each assignment here fires the same redraw and recalculation as user input; until
            // both inputs are numbers, CanCalculate stops the calculation.
            this.Offset = p.Offset;

            base.InitializeStateOverride(application);

            this.NotifyOfPropertyChange(() => this.CalculationMethod);
        }


        private void OnResultSelectionMethodViewModelChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only changes of the selected value matter; other property notifications from the
            // enum view model are ignored.
            if (e.PropertyName == nameof(EnumViewModel.Value))
            {
                this.UpdateVisualIndicators();
                this.Calculate();
            }
        }
    }
}
