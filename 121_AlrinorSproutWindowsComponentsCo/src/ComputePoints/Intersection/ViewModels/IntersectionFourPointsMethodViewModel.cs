/*
 * Holds the state for computing an intersection point from two lines, each given by a pair of
 * points and an offset: the first and second points live in the base class, and the third and
 * fourth points live here. Viewport picks fill the points in order, or fill a whole pair at once
 * when a line is picked. Every point or offset setter refreshes the visual indicators and calls
 * Calculate. CanCalculate needs all four points and a document context. The preview and result
 * shapes draw both offset lines, and GetOrCreateParameterVM copies this state into an intersection
 * parameter view model that uses the Points method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.ViewModels
{
    public class IntersectionFourPointsMethodViewModel : ComputePointsMethodBaseViewModel
    {
        /// <summary>
        /// Offset applied to the line through FirstPoint and SecondPoint. It is passed to
        /// CogoShapeFactory.GetLine with them, and Reset sets it to NaN rather than zero.
        /// </summary>
        double firstOffset;

        /// <summary>
        /// The 4th point
        /// </summary>
        IPoint3 fourthPoint;

        /// <summary>
        /// The second offset
        /// </summary>
        double secondOffset;

        /// <summary>
        /// The 3rd point
        /// </summary>
        IPoint3 thirdPoint;

        /// <summary>
        /// Initializes a new instance of the <see cref="IntersectionFourPointsMethodViewModel"/> class.
        /// </summary>
        public IntersectionFourPointsMethodViewModel(IDocumentContext context, ICogoCalculation calculation, ShapeManager shapeManager)
            : base(context, calculation, shapeManager, ComputePointsMethodKind.IntersectionPoints)
        {
        }

        /// <summary>
        /// Gets or sets the first offset.
        /// </summary>
        /// <value>The first offset.</value>
        public double FirstOffset
        {
            get { return firstOffset; }
            set
            {
                // A value within MathPrecision tolerance of the current one changes nothing, so no
                // indicator refresh, notification or recalculation runs.
                if(MathPrecision.AlmostEqual(value, firstOffset))
                    return;

                firstOffset = value;
                UpdateVisualIndicators(null);
                NotifyOfPropertyChange(() => FirstOffset);
                // Here the change is announced before recalculating. The point setters do the
                // reverse and call Calculate before notifying.
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the 4th point.
        /// </summary>
        /// <value>The 4th point.</value>
        public IPoint3 FourthPoint
        {
            get { return fourthPoint; }
            set
            {
                if(Equals(value, fourthPoint)) return;
                fourthPoint = value;
                // Only a point that is an ITechnicalPoint carries a data source. Any other point
                // leaves SecondDataSource unchanged.
                var dataSource = fourthPoint as ITechnicalPoint;
                if(dataSource != null)
                {
                    // The fourth point's data source is stored in SecondDataSource, not in a field
                    // of its own. A later third or fourth point with a data source replaces it.
                    SecondDataSource = (IDataSource) dataSource.DataSource;
                }
                UpdateVisualIndicators(null);
                Calculate();
                NotifyOfPropertyChange(() => FourthPoint);
            }
        }

        /// <summary>
        /// Gets or sets the second offset.
        /// </summary>
        /// <value>The second offset.</value>
        public double SecondOffset
        {
            get { return secondOffset; }
            set
            {
                if(MathPrecision.AlmostEqual(value, secondOffset)) return;
                secondOffset = value;
                UpdateVisualIndicators(null);
                NotifyOfPropertyChange(() => SecondOffset);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the 3rd point.
        /// </summary>
        /// <value>The 3rd point.</value>
        public IPoint3 ThirdPoint
        {
            get { return thirdPoint; }
            set
            {
                if(Equals(value, thirdPoint)) return;
                thirdPoint = value;
                var dataSource = thirdPoint as ITechnicalPoint;
                if(dataSource != null)
                {
                    // Like FourthPoint, the third point's data source goes to SecondDataSource.
                    // Whichever of the two is set last decides the value.
                    SecondDataSource = (IDataSource) dataSource.DataSource;
                }
                UpdateVisualIndicators(null);
                Calculate();
                NotifyOfPropertyChange(() => ThirdPoint);
            }
        }

        /// <summary>
        /// Determines whether this instance can pick the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        ///   <c>true</c> if this instance can pick the specified item; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanPickItem(IIntersectionResult item)
        {
            // The base class rules are checked first. Only items it rejects fall through to the
            // line test below.
            if(base.CanPickItem(item)) return true;

            if(item == null)
                return false;

            var identifier = item.Reference;
            // A missing Reference or RootType leaves rootType null, so such items are rejected
            // instead of throwing.
            var rootType = ((identifier == null) ? (null) : (identifier.RootType));
            if (rootType != null)
            {
                // Any item whose root type implements ILine can be picked. PickItem then resolves
                // it to a whole line.
                return typeof(ILine).IsAssignableFrom(item.Reference.RootType);
            }
            return false;
        }

        /// <summary>
        /// Gets the preview shapes.
        /// </summary>
        /// <param name="cogoParameter">The cogo parameter.</param>
        /// <param name="mousePosition">The mouse position in world coordinates.</param>
        /// <returns>
        /// A list of shapes.
        /// </returns>
        public override IEnumerable<LayeredStyledShape> GetPreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
        {
            // The preview shows markers for the third and fourth points, plus both lines shifted
            // by their offsets. The base preview shapes are appended after these.
            var shape3 = CogoShapeFactory.GetPreviewPointShape(
                DocumentContext, ThirdPoint, Resources.Cogo_Shape_Third).ToCogoStyleShape(DocumentContext);
            var shape4 = CogoShapeFactory.GetPreviewPointShape(
                DocumentContext, FourthPoint, Resources.Cogo_Shape_Fourth).ToCogoStyleShape(DocumentContext);
            var line1 = CogoShapeFactory.GetLine(DocumentContext, FirstPoint, SecondPoint, firstOffset)
                .ToCogoStyleShape(DocumentContext);
            var line2 = CogoShapeFactory.GetLine(DocumentContext, ThirdPoint, FourthPoint, secondOffset)
                .ToCogoStyleShape(DocumentContext);
            var previewShapes = new List<LayeredStyledShape>()
                                    {
                                        shape3,
                                        shape4,
                                        line1,
                                        line2
                                    };
            // Nulls are filtered from the base shapes here and again from the whole list on
            // return. That also drops any null shape built above, for example when a point is
            // still unset.
            previewShapes.AddRange(base.GetPreviewShapes(cogoParameter, mousePosition).WhereNotNull());

            return previewShapes.WhereNotNull();
        }

        /// <summary>
        /// Gets the result shapes.
        /// </summary>
        /// <param name="cogoParameter">The cogo parameter.</param>
        /// <param name="cogoResult">The cogo result.</param>
        /// <returns>
        /// A list of shapes.
        /// </returns>
        public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
        {
            var shape3 = CogoShapeFactory.GetPreviewPointShape(
                DocumentContext, ThirdPoint, Resources.Cogo_Shape_Third).ToCogoStyleShape(DocumentContext);
            var shape4 = CogoShapeFactory.GetPreviewPointShape(
                DocumentContext, FourthPoint, Resources.Cogo_Shape_Fourth).ToCogoStyleShape(DocumentContext);
            // These lines are not converted to styled shapes. Only their Start and End are used to
            // build lines that are stretched toward the result point.
            var line1 = CogoShapeFactory.GetLine(DocumentContext, FirstPoint, SecondPoint, firstOffset);
            var line2 = CogoShapeFactory.GetLine(DocumentContext, ThirdPoint, FourthPoint, secondOffset);
            // The grid height is computed once and shared by both stretched lines, so they are
            // drawn at the same height.
            var gridHeight = ComputeLocalGridHeigth();
            // GetMaxLengthLine takes the offset line's ends and cogoResult.TechnicalPoint, so
            // cogoResult must be non-null here.
            var line1Shape = CogoShapeFactory.GetMaxLengthLine(DocumentContext,
                line1.Start,
                line1.End,
                cogoResult.TechnicalPoint,
                gridHeight)
                .ToCogoStyleShape(DocumentContext);
            var line2Shape = CogoShapeFactory.GetMaxLengthLine(DocumentContext,
                line2.Start,
                line2.End,
                cogoResult.TechnicalPoint,
                gridHeight)
                .ToCogoStyleShape(DocumentContext);
            var resultShapes = new List<LayeredStyledShape>()
                                    {
                                        shape3,
                                        shape4,
                                        line1Shape,
                                        line2Shape
                                    };
            resultShapes.AddRange(base.GetResultShapes(cogoParameter, cogoResult).WhereNotNull());

            return resultShapes.WhereNotNull();
        }

        /// <summary>
        /// Picks the item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="worldRay">The world ray.</param>
        /// <param name="worldPos">The world pos.</param>
        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            // Items rejected by CanPickItem are ignored, so the line branch below only sees items
            // that passed either the base test or the ILine test.
            if(!CanPickItem(item))
                return;

            if(item.Reference != null && typeof(ILine).IsAssignableFrom(item.Reference.RootType))
            {
                // The line is looked up in the perspective's query cache by RootId, which is cast
                // to string. PickLine then fills a pair of points from it.
                var line = DocumentContext.Perspective.QueryCache.Lines.Find((string)item.Reference.RootId);
                PickLine(line);
                return;
            }

            IPoint3 picked;
            IDataSource dataSource;
            // GetPickedObject returns the point and its data source. A null point means nothing
            // usable was hit and the pick is dropped.
            GetPickedObject(item, out picked, out dataSource);
            if(picked == null)
                return;

            // Points fill in order: first, second, third, fourth. Once all four are set, every
            // further pick replaces only the fourth point.
            if(FirstPoint == null)
            {
                FirstDataSource = dataSource;
                FirstPoint = picked;
            }
            else if(SecondPoint == null)
            {
                SecondDataSource = dataSource;
                SecondPoint = picked;
            }
            else if(ThirdPoint == null)
            {
                // The dataSource from GetPickedObject is not used for the third and fourth points.
                // Their setters take SecondDataSource from the point itself when it is a technical
                // point.
                ThirdPoint = picked;
            }
            else
            {
                FourthPoint = picked;
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public override void Reset()
        {
            // The fields are written directly, bypassing the setters, so no recalculation or
            // change notification happens before base.Reset runs.
            firstOffset = Double.NaN;
            fourthPoint = null;
            secondOffset = Double.NaN;
            thirdPoint = null;
            base.Reset();
        }

        /// <summary>
        /// Determines whether this instance can calculate the point.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can calculate the point; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanCalculate()
        {
            // All four points must be set. A partly picked state, for example three points, never
            // passes this check.
            return base.CanCalculate() &&
                FirstPoint != null && 
                SecondPoint != null && 
                ThirdPoint != null && 
                FourthPoint != null && 
                DocumentContext != null;
        }

        /// <summary>
        /// Computes the local grid heigth.
        /// </summary>
        /// <returns>The local gird height.</returns>
        protected override double ComputeLocalGridHeigth()
        {
            // The height comes from all four points and the kind selected in HeightKindViewModel.
            // SelectedItem is assumed to be an EnumValue whose Value maps onto
            // CogoHeightCalculationKind.
            return CogoShapeFactory.ComputeLocalGridHeight(DocumentContext,
                new List<IPoint3>() { FirstPoint, SecondPoint, ThirdPoint, FourthPoint },
                (CogoHeightCalculationKind)((EnumValue)HeightKindViewModel.SelectedItem).Value);
        }

        /// <summary>
        /// Gets the or create parameter VM.
        /// </summary>
        /// <returns></returns>
        protected override CogoParameterViewModel GetOrCreateParameterVM()
        {
            // The application's current parameter view model is reused when it is a
            // CogoIntersectionParameterViewModel. Otherwise a new CogoIntersectionParameter is
            // wrapped in one.
            var parameterVm = Application?.ApplicationViewModel?.Parameter as
                CogoIntersectionParameterViewModel
                ??
                SproutDomainViewModel.TryBox<CogoIntersectionParameterViewModel>(new CogoIntersectionParameter());

            // SelectedDistanceType is unboxed through EnumValue into a CogoDistanceKind, the same
            // way the height kind is read below.
            parameterVm.DistanceKind = (CogoDistanceKind)((EnumValue)SelectedDistanceType).Value;

            parameterVm.Point1 = CreateParameterPoint(FirstPoint);
            parameterVm.Point2 = CreateParameterPoint(SecondPoint);
            parameterVm.Point3 = CreateParameterPoint(ThirdPoint);
            parameterVm.Point4 = CreateParameterPoint(FourthPoint);

            parameterVm.Offset1 = FirstOffset;
            parameterVm.Offset2 = SecondOffset;
            // Setting Method to Points marks this parameter as the four-point form of
            // intersection.
            parameterVm.Method = CogoIntersectionMethod.Points;
            parameterVm.HeightCalculationKind = (CogoHeightCalculationKind)((EnumValue)HeightKindViewModel.SelectedItem).Value;

            return parameterVm;
        }

        /// <summary>
        /// Initializes the state.
        /// </summary>
        /// <param name="application">The context.</param>
        /// <remarks>Only called, when applied. Not when resubscribed during edit.</remarks>
        protected override void InitializeStateOverride(ICogoApplication application)
        {
            // The stored parameter must be a CogoIntersectionParameter. Any other type stops
            // initialisation with an ArgumentException.
            var dimensionParameter = application.Parameter as CogoIntersectionParameter;
            if(dimensionParameter == null)
                throw new ArgumentException(nameof(application), "No CogoIntersectionParameter in CogoApplication.");

            // These assignments go through the setters, so each one refreshes the indicators and
            // calls Calculate. CanCalculate only holds once all four points have been assigned.
            FirstPoint = dimensionParameter.Point1;
            SecondPoint = dimensionParameter.Point2;
            ThirdPoint = dimensionParameter.Point3;
            FourthPoint = dimensionParameter.Point4;
            FirstOffset = dimensionParameter.Offset1;
            SecondOffset = dimensionParameter.Offset2;

            // The base initialisation runs after this view model's own state has been restored.
            base.InitializeStateOverride(application);
        }

        #region Private Methods

        /// <summary>
        /// Picks the line.
        /// </summary>
        /// <param name="line">The line.</param>
        private void PickLine(ILine line)
        {
            // The line's points are materialised once, so First and Last below read the same
            // sequence. A line without points changes nothing.
            var points = line.QueryPoints().ToList();
            if(!points.Any())
                return;

            // A picked line fills the first pair while FirstPoint is unset. Otherwise it fills the
            // third and fourth points, replacing any values they already had.
            if(FirstPoint == null)
            {
                // The line's first and last points become its two ends. A line with a single point
                // gives the same point for both.
                FirstPoint = points.First();
                SecondPoint = points.Last();
                // Each end's data source comes from the point when it is a technical point with a
                // data source, and from the line otherwise.
                var firstDataSource = (FirstPoint as ITechnicalPoint)?.DataSource ?? line.DataSource;
                FirstDataSource = (IDataSource)firstDataSource;
                var secondDataSource = (SecondPoint as ITechnicalPoint)?.DataSource ?? line.DataSource;
                SecondDataSource = (IDataSource)secondDataSource;
            }
            else
            {
                // No data source is set explicitly for the second pair. The ThirdPoint and
                // FourthPoint setters copy a technical point's data source into SecondDataSource.
                ThirdPoint = points.First();
                FourthPoint = points.Last();
            }
        }

        #endregion
    }
}
