/*
 * Computes a point where two circles meet, each centred on a picked point with a horizontal
 * distance as its radius. Picks fill the first point, the first distance, the second point and
 * then the second distance, in that order. Each distance setter redraws the indicators and
 * recalculates. A Left or Right choice decides which of the two crossings is used. For a new
 * object that side is worked out from the geometry on save, while for an existing object the
 * user's choice goes into the parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.ViewModels
{
    public class IntersectionDistanceToDistanceMethodViewModel : ComputePointsMethodBaseViewModel
    {
        /// <summary>
        /// NaN means the distance is not entered yet: CanCalculate then refuses, and the preview
        /// circle is built from the mouse position instead.
        /// </summary>
        private double firstHorizontalDistance;
        private double secondHorizontalDistance;
        /// <summary>
        /// Holds the Left/Right choice for which crossing to keep, starting at Right.
        /// </summary>
        private readonly EnumViewModel dl;

        public IntersectionDistanceToDistanceMethodViewModel(IDocumentContext context, ICogoCalculation calculation, ShapeManager shapeManager) : base(context, calculation, shapeManager, ComputePointsMethodKind.IntersectionDistanceAndDistance)
        {
            firstHorizontalDistance = Double.NaN;
            secondHorizontalDistance = Double.NaN;
            dl = new EnumViewModel(typeof(CogoResultSelectionMethod), CogoResultSelectionMethod.Right);
            // Restricts the listed options to Left and Right.
            ResultSelectionMethodViewModel.DisplayPredicate = CogoResultSelectionMethodDisplayPredicate;
            // A change to SelectedItem redraws the indicators and recalculates, so switching the
            // side updates the result at once.
            ResultSelectionMethodViewModel.PropertyChanged += OnResultSelectionMethodViewModelChanged;
        }

        public double FirstHorizontalDistance
        {
            get { return firstHorizontalDistance; }
            set
            {
                // Skips values that are almost equal to the current one, so there is no redundant
                // redraw, notification or recalculation.
                if (MathPrecision.AlmostEqual(value, firstHorizontalDistance))
                    return;
                firstHorizontalDistance = value;
                // Indicators are refreshed and the change is announced before Calculate runs, so
                // the calculation sees the new distance.
                UpdateVisualIndicators();
                NotifyOfPropertyChange("FirstHorizontalDistance");
                Calculate();
            }
        }

        public EnumViewModel ResultSelectionMethodViewModel
        {
            get { return dl; }
        }

        public double SecondHorizontalDistance
        {
            get { return secondHorizontalDistance; }
            set
            {
                if (MathPrecision.AlmostEqual(value, secondHorizontalDistance))
                    return;
                secondHorizontalDistance = value;
                UpdateVisualIndicators();
                NotifyOfPropertyChange("SecondHorizontalDistance");
                Calculate();
            }
        }

        /// <summary>
        /// The Left/Right selector is offered only when an existing object is shown and can be
        /// edited.
        /// </summary>
        public bool ShowParameterSelectionMethod
        {
            get
            {
                if (!IsDisplayingExistingObject)
                    return false;

                return !IsReadOnly;
            }
        }


        public override IEnumerable<LayeredStyledShape> GetPreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
        {
            var l = new List<LayeredStyledShape>();
            // A circle without a distance is built from the mouse position, so the user sees the
            // radius follow the cursor before picking.
            var c1 = double.IsNaN(FirstHorizontalDistance) ? CogoShapeFactory.GetCircleShape(DocumentContext, FirstPoint, mousePosition) : CogoShapeFactory.GetCircleShape(DocumentContext, FirstPoint, FirstHorizontalDistance);
            var c2 = double.IsNaN(SecondHorizontalDistance) ? CogoShapeFactory.GetCircleShape(DocumentContext, SecondPoint, mousePosition) : CogoShapeFactory.GetCircleShape(DocumentContext, SecondPoint, SecondHorizontalDistance);
            l.Add(CogoShapeFactory.ToCogoStyleShape(c1, DocumentContext));
            l.Add(CogoShapeFactory.ToCogoStyleShape(c2, DocumentContext));
            // The base shapes are appended after both circles, and nulls are dropped from both
            // lists.
            l.AddRange(base.GetPreviewShapes(cogoParameter, mousePosition).WhereNotNull());
            return l.WhereNotNull();
        }

        /// <summary>
        /// Returns Undefined without an application or a selected result. Otherwise the points are
        /// moved to the local grid, flattened (Z = 0) and the Z of the cross product is tested.
        /// Example: p1=(0,0), p2=(10,0), result=(5,3) gives 10*3-0*5=30&gt;0, so Left; (5,-3) gives
        /// -30, so Right. A result on the line through both points (0) yields Right.
        /// </summary>
        public CogoResultSelectionMethod GetResultSelectionMethod()
        {
            if (Application == null)
                return CogoResultSelectionMethod.Undefined;

            if (Application.SelectedResult == null)
                return CogoResultSelectionMethod.Undefined;

            IPosition p1 = (IPosition)CogoShapeFactory.ToLocalGrid(DocumentContext, FirstPoint);
            IPosition p2 = (IPosition)CogoShapeFactory.ToLocalGrid(DocumentContext, SecondPoint);
            IPosition p3 = (IPosition)CogoShapeFactory.ToLocalGrid(DocumentContext, Application.SelectedResult.TechnicalPoint);

            Vector3D v1 = Point3.VectorFromPoints(p1, p2);
            v1.Z = 0;

            Vector3D v2 = Point3.VectorFromPoints(p1, p3);
            v2.Z = 0;
            
            Vector3D c = Vector3D.Cross(v1, v2);

            return c.Z > 0 ? CogoResultSelectionMethod.Left : CogoResultSelectionMethod.Right;
        }

        public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
        {
            // The result circles are drawn flat at this local grid height, unlike the preview
            // circles.
            double height = ComputeLocalGridHeigth();

            var l = new List<LayeredStyledShape>();
            var c1 = CogoShapeFactory.Get2DCircleShape(DocumentContext, FirstPoint, FirstHorizontalDistance, height);
            var c2 = CogoShapeFactory.Get2DCircleShape(DocumentContext, SecondPoint, SecondHorizontalDistance, height);
            l.Add(CogoShapeFactory.ToCogoStyleShape(c1, DocumentContext));
            l.Add(CogoShapeFactory.ToCogoStyleShape(c2, DocumentContext));
            l.AddRange(base.GetResultShapes(cogoParameter, cogoResult).WhereNotNull());
            return l.WhereNotNull();
        }

        /// <summary>
        /// Each accepted pick fills the next missing input. Once both distances are set, further
        /// picks fall through to the last branch and replace the second point.
        /// </summary>
        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            if (CanPickItem(item))
            {
                IPoint3 pickedPos;
                IDataSource pickedDataSource;
                GetPickedObject(item, out pickedPos, out pickedDataSource);

                if (pickedPos != null)
                {
                    if (FirstPoint == null)
                    {
                        FirstDataSource = pickedDataSource;
                        FirstPoint = pickedPos;
                    }
                    else if (Double.IsNaN(FirstHorizontalDistance))
                    {
                        // The picked position is used only to measure a radius from the first
                        // point; it is not stored.
                        FirstHorizontalDistance = GetDistance(FirstPoint, pickedPos);
                    }
                    else if (Double.IsNaN(SecondHorizontalDistance) && SecondPoint != null)
                    {
                        SecondHorizontalDistance = GetDistance(SecondPoint, pickedPos);
                    }
                    else
                    {
                        SecondDataSource = pickedDataSource;
                        SecondPoint = pickedPos;
                    }
                }
            }
        }

        public override void Reset()
        {
            // The fields are written directly, bypassing the setters, so clearing them triggers no
            // recalculation or notification of its own.
            firstHorizontalDistance = Double.NaN;
            secondHorizontalDistance = Double.NaN;
            base.Reset();
        }

        /// <summary>
        /// Calculation needs both centres, a document context and both radii; a NaN radius blocks
        /// it.
        /// </summary>
        protected override bool CanCalculate()
        {
            if (!base.CanCalculate())
                return false;
            if (FirstPoint == null)
                return false;
            if (SecondPoint == null)
                return false;
            if (DocumentContext == null)
                return false;
            if (double.IsNaN(firstHorizontalDistance))
                return false;
            return !double.IsNaN(secondHorizontalDistance);
        }

        protected override CogoParameterViewModel GetOrCreateParameterVM()
        {
            CogoIntersectionParameterViewModel parameterVM;
            var appViewModel = Application?.ApplicationViewModel;
            var parameter = appViewModel?.Parameter as CogoIntersectionParameterViewModel;
            // Reuses the application's parameter view model when it has the right type; otherwise
            // a new intersection parameter is boxed.
            parameterVM = parameter ?? SproutDomainViewModel.TryBox<CogoIntersectionParameterViewModel>(new CogoIntersectionParameter());

            parameterVM.DistanceKind = (CogoDistanceKind)((EnumValue)SelectedDistanceType).Value;
            parameterVM.Point1 = CreateParameterPoint(FirstPoint);
            parameterVM.Point2 = CreateParameterPoint(SecondPoint);
            parameterVM.Distance1 = FirstHorizontalDistance;
            parameterVM.Distance2 = SecondHorizontalDistance;
            parameterVM.Method = CogoIntersectionMethod.DistanceAndDistance;
            parameterVM.HeightCalculationKind = (CogoHeightCalculationKind)((EnumValue)HeightKindViewModel.SelectedItem).Value;

            // Only an existing object takes the user's Left/Right here; a new one gets its side
            // from GetResultSelectionMethod in OnSaveOverride.
            if (IsDisplayingExistingObject)
                parameterVM.ResultSelectionMethod = (CogoResultSelectionMethod)((EnumValue)ResultSelectionMethodViewModel.SelectedItem).Value;

            return parameterVM;
        }

        protected override void InitializeStateOverride(ICogoApplication application)
        {
            // Anything other than an intersection parameter is rejected with an ArgumentException.
            var cogoParameter = application.Parameter as CogoIntersectionParameter;
            if (cogoParameter == null)
                throw new ArgumentException("Parameter_MustBeOfType", "application");

            // The side is set before the points and distances, because the distance setters call
            // Calculate, which then already uses the stored side.
            ResultSelectionMethodViewModel.Value = cogoParameter.ResultSelectionMethod;
            FirstPoint = (IPoint3)cogoParameter.Point1;
            SecondPoint = (IPoint3)cogoParameter.Point2;
            FirstHorizontalDistance = cogoParameter.Distance1;
            SecondHorizontalDistance = cogoParameter.Distance2;

            base.InitializeStateOverride(application);
            // Raised after base initialisation so that the view re-reads the selector's
            // visibility.
            NotifyOfPropertyChange("ShowParameterSelectionMethod");
        }

        protected override void OnSaveOverride()
        {
            // For a new object, the side is derived from where the selected result lies relative
            // to the line from the first point to the second, and it is written into the saved
            // parameter.
            base.OnSaveOverride();
            if(IsDisplayingExistingObject)
                return;
            var param = Application.ApplicationViewModel.Parameter as ICogoIntersectionParameter;
            param.ResultSelectionMethod = GetResultSelectionMethod();
        }

        private bool CogoResultSelectionMethodDisplayPredicate(object o)
        {
            // Unboxes the candidate enum value; only Left and Right pass.
            var resultSelectionMethod = (CogoResultSelectionMethod)o;
            switch (resultSelectionMethod)
            {
                case CogoResultSelectionMethod.Right:
                case CogoResultSelectionMethod.Left:
                    return true;
                default:
                    return false;
            }
        }

        private void OnResultSelectionMethodViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes of the selector are ignored.
            if (e.PropertyName == "SelectedItem")
            {
                UpdateVisualIndicators();
                Calculate();
            }
        }
    }
}
