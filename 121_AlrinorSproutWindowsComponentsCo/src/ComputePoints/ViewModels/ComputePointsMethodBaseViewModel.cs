/*
 * Provides the shared view-model logic for cogo methods that compute new points from a first and a
 * second picked point. Setting either point, or a change reported by the height-kind view model,
 * redraws the preview shapes and runs Calculate. Calculate asks the injected calculation for
 * results and hands them to SetCalculatedResults, which builds or updates the Application view
 * model, names the new points and swaps their shapes in the shape manager. InitializeStateOverride
 * instead loads an existing application and switches to display mode, where results are updated in
 * place rather than created. Save copies the quality from the two quality fields onto the selected
 * result and runs a create or modify operation through the catalog history, whose success callback
 * resets the state.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Cogo;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels
{
    /// <summary>
    /// Base class for the Create Points cogo methods.
    /// </summary>
    public abstract class ComputePointsMethodBaseViewModel : CogoMethodBaseViewModel, ICogoShapeProvider<ICogoPointResult>
    {
        #region Fields

        /// <summary>
        /// Used only to log exceptions thrown while building or showing preview shapes.
        /// </summary>
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Null until a calculation succeeds or an existing application is loaded; Reset,
        /// OnSaveSucceeded and ClearResults for new objects set it back to null.
        /// </summary>
        private ComputePointApplicationViewModel application;
        private IPoint3 firstPoint;
        /// <summary>
        /// Both quality fields start at 0.03 in the constructor and feed the Quality property
        /// written on save; loading an existing point without computable quality sets them to NaN.
        /// </summary>
        private double heightQuality;
        /// <summary>
        /// Set only when loading an application whose source is a hidden point; such applications
        /// stay editable while other loaded ones become read-only.
        /// </summary>
        private bool isCOGOHiddenPoint;
        private bool isHeightQualityReadOnly;
        private double positionQuality;
        private IPoint3 secondPoint;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the application view model holding the results.
        /// </summary>
        public ComputePointApplicationViewModel Application
        {
            get { return application; }
            set
            {
                // Reassigning the same instance returns early, so no change notification is
                // raised.
                if (Equals(application, value)) return;
                application = value;
                NotifyOfPropertyChange(nameof(Application));
            }
        }

        /// <summary>
        /// Gets whether numeric values can be calculated with the picker.
        /// </summary>
        public bool CanCalculateNumericValuesWithPicker
        {
            // Numeric picking is offered only while the method is editable and not showing a
            // hidden point.
            get { return !IsCOGOHiddenPoint && !IsReadOnly; }
        }

        /// <summary>
        /// Gets the filter for selectable technical points.
        /// </summary>
        public Func<ITechnicalPoint, bool> Filter
        {
            // Hands the private selection test to pickers as a delegate, so only technical points
            // with XY and a local-grid position in the current perspective are offered.
            get { return IsSelectablePoint; }
        }

        /// <summary>
        /// Gets or sets the first point.
        /// </summary>
        public IPoint3 FirstPoint
        {
            get { return firstPoint; }
            set
            {
                // Reassigning the same point returns early, so no preview redraw or recalculation
                // runs.
                if (Equals(value, firstPoint)) return;
                firstPoint = value;

                // Only technical points carry a data source; for plain coordinates FirstDataSource
                // keeps its previous value, and GetOffsetPoint pairs that value with the position.
                var technicalPoint = firstPoint as ITechnicalPoint;
                if (technicalPoint != null)
                    FirstDataSource = technicalPoint.DataSource;

                // The preview is redrawn before calculating; once Application holds results,
                // UpdateVisualIndicators clears the temporary shapes instead of drawing them.
                UpdateVisualIndicators(null);
                Calculate();
                NotifyOfPropertyChange(nameof(FirstPoint));
            }
        }

        /// <summary>
        /// Gets the view model of the height calculation kind.
        /// </summary>
        public EnumViewModel HeightKindViewModel { get; }

        /// <summary>
        /// Gets or sets the height quality.
        /// </summary>
        public double HeightQuality
        {
            get { return heightQuality; }
            set
            {
                // AlmostEqual treats values within the library's precision as unchanged, so tiny
                // differences raise no notification.
                if (MathPrecision.AlmostEqual(value, heightQuality)) return;
                heightQuality = value;
                NotifyOfPropertyChange(nameof(HeightQuality));
            }
        }

        /// <summary>
        /// Gets or sets whether the displayed application is a hidden point.
        /// </summary>
        public bool IsCOGOHiddenPoint
        {
            get { return isCOGOHiddenPoint; }
            protected set
            {
                if (isCOGOHiddenPoint == value) return;
                isCOGOHiddenPoint = value;
                // Refresh raises change notifications for all properties, which also updates the
                // derived flags CanCalculateNumericValuesWithPicker and IsHeightKindReadOnly that
                // read this value.
                Refresh();
            }
        }

        /// <summary>
        /// Gets whether an existing object is displayed.
        /// </summary>
        public bool IsDisplayingExistingObject { get; private set; }

        /// <summary>
        /// Gets whether the height kind is read only.
        /// </summary>
        public bool IsHeightKindReadOnly
        {
            get { return IsCOGOHiddenPoint || IsReadOnly; }
        }

        /// <summary>
        /// Gets or sets whether the height quality is read only.
        /// </summary>
        public bool IsHeightQualityReadOnly
        {
            get { return isHeightQualityReadOnly; }
            set
            {
                // No equality check, so every assignment raises a notification even when the value
                // is unchanged.
                isHeightQualityReadOnly = value;
                NotifyOfPropertyChange(nameof(IsHeightQualityReadOnly));
            }
        }

        /// <summary>
        /// Gets the specific method kind.
        /// </summary>
        public ComputePointsMethodKind MethodKind { get; }

        /// <summary>
        /// Gets or sets the position quality.
        /// </summary>
        public double PositionQuality
        {
            get { return positionQuality; }
            set
            {
                // Same tolerance rule as HeightQuality: values within the library's precision
                // count as unchanged.
                if (MathPrecision.AlmostEqual(value, positionQuality)) return;
                positionQuality = value;
                NotifyOfPropertyChange(nameof(PositionQuality));
            }
        }

        /// <summary>
        /// Gets or sets the second point.
        /// </summary>
        public IPoint3 SecondPoint
        {
            get { return secondPoint; }
            set
            {
                if (Equals(value, secondPoint)) return;
                secondPoint = value;

                // Mirrors FirstPoint: only a technical point replaces SecondDataSource.
                var technicalPoint = secondPoint as ITechnicalPoint;
                if (technicalPoint != null)
                    SecondDataSource = technicalPoint.DataSource;

                UpdateVisualIndicators(null);
                Calculate();
                NotifyOfPropertyChange(nameof(SecondPoint));
            }
        }

        /// <summary>
        /// Gets the selected distance type.
        /// </summary>
        public EnumValue SelectedDistanceType
        {
            // A new EnumValue is built on every read and is horizontal in every state.
            get { return new EnumValue(CogoDistanceKind.Horizontal); }
        }

        /// <summary>
        /// Gets whether the results should be shown.
        /// </summary>
        public bool ShouldShowResults
        {
            get
            {
                // CanInitializeResults gates everything. A read-only display then shows results
                // even when the list is empty, while an editable method shows them only when
                // Application holds at least one result. Example: editable with Application null
                // gives a null from the chain, which is not equal to true, so false.
                if (!CanInitializeResults) return false;
                if (IsReadOnly) return true;
                return Application?.Results?.Any() == true;
            }
        }

        /// <summary>
        /// Gets or sets the id of the first result point.
        /// </summary>
        public virtual string StartPointId { get; set; }

        /// <summary>
        /// Gets the tool tip of the method.
        /// </summary>
        public string ToolTip { get; }

        /// <summary>
        /// Gets or sets the data source of the first point.
        /// </summary>
        protected IDataSource FirstDataSource { get; set; }

        /// <summary>
        /// Gets or sets whether the point id is editable.
        /// </summary>
        protected bool IsPointIdEditable { get; set; }

        /// <summary>
        /// Gets the quality built from the height and position quality.
        /// </summary>
        protected QualityViewModel Quality
        {
            get
            {
                // Builds a new quality on each read. Q11 and Q22 each get half the squared
                // position quality and Q33 the squared height quality, with mean error 1. Example:
                // position 0.03 gives 0.0009 / 2 = 0.00045 for each of Q11 and Q22, so the two sum
                // to 0.0009; height 0.03 gives Q33 = 0.0009.
                var quality = new Quality();
                quality.MeanError = 1d;
                quality.Q33 = HeightQuality * HeightQuality;
                quality.Q11 = PositionQuality * PositionQuality / 2d;
                quality.Q22 = quality.Q11;
                return (QualityViewModel)SproutDomainViewModel.Box(quality);
            }
        }

        /// <summary>
        /// Gets or sets the data source of the second point.
        /// </summary>
        protected IDataSource SecondDataSource { get; set; }

        /// <summary>
        /// Gets or sets whether the overlay is shown on selection.
        /// </summary>
        protected bool ShowOverlayOnSelection { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="documentContext">The <see cref="IDocumentContext"/>.</param>
        /// <param name="calculation">The <see cref="ICogoCalculation"/> to use.</param>
        /// <param name="shapeManager"></param>
        /// <param name="method">The specific method kind.</param>
        protected ComputePointsMethodBaseViewModel(IDocumentContext documentContext, ICogoCalculation calculation, ShapeManager shapeManager, ComputePointsMethodKind method)
            : base(documentContext, calculation, shapeManager)
        {
            // Writing the fields directly sets the defaults without raising change notifications.
            heightQuality = 0.03d;
            positionQuality = 0.03d;
            // New applications let the point id be edited; InitializeStateOverride turns this off
            // on the loaded Application.
            IsPointIdEditable = true;

            ToolTip = ContextMenuItemFactory.GetCogoToolTip(method);

            // New methods start by using the height difference from the first point.
            HeightKindViewModel = new EnumViewModel(typeof(CogoHeightCalculationKind), CogoHeightCalculationKind.UseHeightDifferencePoint1);
            // Restricts which height-calculation kinds the selector lists; see DisplayPredicate.
            HeightKindViewModel.DisplayPredicate = DisplayPredicate;

            // Any property change on the height-kind view model is filtered in
            // OnHeightKindViewModelChanged before it can trigger a recalculation.
            HeightKindViewModel.PropertyChanged += OnHeightKindViewModelChanged;
            MethodKind = method;
            // The display name is the translated name of the method kind, so it follows the enum
            // translation rather than the class.
            DisplayName = Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(MethodKind);

            // New result view models get the overlay-on-selection flag when
            // CreateComputeApplicationViewModel builds them.
            ShowOverlayOnSelection = true;
        }

        /// <summary>
        /// Gets or creates the parameter view model of the method.
        /// </summary>
        /// <returns>The <see cref="CogoParameterViewModel"/>.</returns>
        protected abstract CogoParameterViewModel GetOrCreateParameterVM();

        private bool DisplayPredicate(object o)
        {
            // The item must be a boxed CogoHeightCalculationKind; any other type makes the cast
            // throw.
            var cogoHeightCalculationKind = (CogoHeightCalculationKind) o;
            // Only the four listed kinds are shown; every other value of the enum is hidden from
            // the selector.
            switch (cogoHeightCalculationKind)
            {
                case CogoHeightCalculationKind.GivenValue:
                case CogoHeightCalculationKind.ComputedLocalGridPoint:
                case CogoHeightCalculationKind.UseHeightDifferencePoint1:
                case CogoHeightCalculationKind.UseHeightDifferencePoint2:
                    return true;
            }
            return false;
        }

        private bool IsSelectablePoint(ITechnicalPoint p)
        {
            // A point qualifies only when it is non-null, has XY and can be placed in the local
            // grid of the current perspective.
            return p != null && p.HasXY() && ExtendedTechnicalPoint.HasLocalGridPosition(p, DocumentContext.Perspective);
        }

        /// <inheritdoc/>
        public override bool CanPickItem(IIntersectionResult item)
        {
            // Scan-point hits are accepted before the null test. The later checks accept
            // references rooted in technical points, then raw 3D or 2D intersectables, matching
            // the branches of GetPickedObject.
            if (item is IScanPointIntersectionResult) return true;
            if (item == null) return false;
            if (item.Reference != null && typeof(ITechnicalPoint).IsAssignableFrom(item.Reference.RootType)) return true;
            if (item.Intersectable is IPoint3) return true;
            return item.Intersectable is IPoint2;
        }

        /// <inheritdoc />
        public override bool CanSave()
        {
            // Saving needs an Application with at least one result and a selected result.
            if (Application == null || !Application.Results.Any() || Application.SelectedResult == null)
                return false;

            // When the boxed application is read-only, saving is allowed only while displaying an
            // existing object.
            if (Application.ApplicationViewModel.BoxedObject.IsReadOnly() && !IsDisplayingExistingObject)
                return false;

            // Validation is switched on here, so errors are evaluated when saving is checked; any
            // error blocks the save.
            Application.SelectedResult.ValidationContext.EnableValidation();
            return !Application.SelectedResult.ValidationContext.HasAnyErrors;
        }

        /// <inheritdoc/>
        public virtual void ClearResults()
        {
            // Graphical results are collected before Application is cleared or nulled so their
            // shapes can still be removed below; with Application null the list is null.
            List<Identifyable> results = Application?.Results.Select(x => x.GraphicalResult).ToList();

            // An existing object keeps its Application and only loses its result rows; a new
            // calculation drops the whole Application.
            if (IsDisplayingExistingObject)
            {
                Application.Results.Clear();
                Application.SelectedResult = null;
            }
            else
            {
                Application = null;
            }
            CanShowReport = false;
            HasValidResults = false;

            // The collected shapes go in the third argument, the same slot SetCalculatedResults
            // uses for the shapes it replaces.
            ShapeManager?.UpdateShapes(null, null, results);

            // Overlay shapes are cleared on the global display manager, not only on this method's
            // ShapeManager.
            Alrinor.Sprout.Interactivity.ProjectDisplayManager.ShapeManager.ClearVirtualOverlayShapes();

            // Redraws the previews; with results gone, the point markers return.
            UpdateVisualIndicators(null);
        }

        /// <summary>
        /// Provides an enumeration of the preview shapes.
        /// </summary>
        /// <param name="cogoParameter">
        /// The parameter for the <see cref="CogoLineItem"/> to create preview shapes for.
        /// </param>
        /// <param name="mousePosition">The position of the mouse.</param>
        /// <returns>
        /// An <see cref="IEnumerable{LayeredStyledShape}"/>.
        /// </returns>
        public virtual IEnumerable<LayeredStyledShape> GetPreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
        {
            // Only points already chosen get a marker, labelled first or second. The parameter and
            // mouse position are not read here, but overrides receive them.
            if (FirstPoint != null)
                yield return CogoShapeFactory.ToCogoStyleShape(
                    CogoShapeFactory.GetPreviewPointShape(DocumentContext, FirstPoint, Resources.Cogo_Shape_First),
                    DocumentContext);
            if (SecondPoint != null)
                yield return CogoShapeFactory.ToCogoStyleShape(
                    CogoShapeFactory.GetPreviewPointShape(DocumentContext, SecondPoint, Resources.Cogo_Shape_Second),
                    DocumentContext);
        }

        /// <summary>
        /// Get preview shapes from a parameter system.
        /// </summary>
        /// <param name="cogoParameter"></param>
        /// <param name="cogoResult"></param>
        /// <returns></returns>
        public virtual IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
        {
            // Draws the same two input markers as the preview; the computed point is drawn through
            // its GraphicalResult in SetCalculatedResults.
            if (FirstPoint != null)
                yield return CogoShapeFactory.ToCogoStyleShape(
                    CogoShapeFactory.GetPreviewPointShape(DocumentContext, FirstPoint, Resources.Cogo_Shape_First),
                    DocumentContext);
            if (SecondPoint != null)
                yield return CogoShapeFactory.ToCogoStyleShape(
                    CogoShapeFactory.GetPreviewPointShape(DocumentContext, SecondPoint, Resources.Cogo_Shape_Second),
                    DocumentContext);
        }

        /// <summary>
        /// Removes a <see cref="ICogoResultViewModel"/> from the results collection.
        /// </summary>
        /// <param name="result">
        /// The result view model to remove.
        /// </param>
        public override void RemoveResult(ICogoResultViewModel result)
        {
            // Only a request naming the current Application clears results; any other view model
            // is ignored.
            if (!Equals(Application, result)) return;
            ClearResults();
        }

        /// <inheritdoc/>
        public override void Reset()
        {
            // Assigning the backing fields skips the point setters, which would otherwise redraw
            // and recalculate for each one.
            firstPoint = null;
            secondPoint = null;
            FirstDataSource = null;
            SecondDataSource = null;

            ShapeManager?.ClearTemporaryShapes();

            // The shapes are captured before Application is set to null; the query is lazy but
            // runs inside UpdateShapes while Application still exists.
            IEnumerable<Identifyable> results = Application?.Results.Select(x => x.GraphicalResult);
            ShapeManager?.UpdateShapes(null, null, results);

            Alrinor.Sprout.Interactivity.ProjectDisplayManager.ShapeManager.ClearVirtualOverlayShapes();

            // A new calculation starts from scratch after a reset, even for a method that
            // displayed an existing object.
            Application = null;
            CanShowReport = false;
            HasValidResults = false;

            // One Refresh notifies all bound properties, including the points whose setters were
            // bypassed.
            Refresh();
        }

        /// <inheritdoc/>
        public override ICogoApplication Save()
        {
            // OnSaveOverride runs first so the quality is on the selected result before either
            // save path reads it; both paths need a non-null Application, which CanSave checks.
            OnSaveOverride();

            // A loaded application is saved as a modify operation on its own view model; a new one
            // is unboxed and created.
            if (IsDisplayingExistingObject)
                return SaveExistingApplication(Application.ApplicationViewModel);
            return SaveNewApplication(Application.GetCogoApplication(false));
        }

        /// <summary>
        /// Redraws the indicators without a mouse position.
        /// </summary>
        protected void UpdateVisualIndicators() => UpdateVisualIndicators(null);

        /// <inheritdoc/>
        public override void UpdateVisualIndicators(Vector3D? mousePosition)
        {
            // Nothing is drawn while the base class blocks indicator updates.
            if (!CanUpdateVisualIndicators) return;

            // Once results exist, the preview markers are removed so only the result shapes
            // remain.
            if (Application?.Results.Any() == true)
            {
                ShapeManager.ClearTemporaryShapes();
                return;
            }

            // Any exception while building or showing the previews is logged and swallowed, so the
            // point setters and the height-kind handler that call this are not interrupted.
            try
            {
                // ToList runs the lazy preview iterator inside the try block, so exceptions thrown
                // while yielding shapes are caught too; WhereNotNull drops empty shapes.
                ShapeManager.ShowTemporaryShapes(GetPreviewShapes(GetOrCreateParameterVM(), mousePosition).WhereNotNull().ToList());
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Tries to calculate the results of the cogo method.
        /// </summary>
        protected virtual void Calculate()
        {
            // In read-only or initializing states nothing is recalculated and CanShowReport is not
            // re-notified.
            if (CanCalculate())
            {
                CogoParameterViewModel parameter = GetOrCreateParameterVM();
                List<ICogoResult> results = null;

                // On failure the stale results are cleared rather than left on screen.
                if (Calculation.TryCalculate(DocumentContext.Perspective.TransformationSetProvider, parameter, out results))
                {
                    SetCalculatedResults(parameter, results);
                }
                else
                {
                    ClearResults();
                }

                // Raised after both branches, because both set CanShowReport.
                NotifyOfPropertyChange(nameof(CanShowReport));
            }
        }

        /// <summary>
        /// Determines whether the method has sufficient parameters to calculate the results.
        /// </summary>
        /// <returns>
        /// Returns true if a non-read only parameter is loaded and the method is not in the initial state; otherwise, false.
        /// </returns>
        protected virtual bool CanCalculate()
        {
            // Loaded read-only applications and the initializing phase both skip calculation.
            return !IsReadOnly && !IsInitializingState;
        }

        /// <summary>
        /// Computes the local grid height of the result elements.
        /// </summary>
        /// <returns>
        /// The grid height as a <see cref="double"/>.
        /// </returns>
        protected virtual double ComputeLocalGridHeigth()
        {
            // Both points go into the list even when one is still null; the height kind picks
            // which point or value is used.
            var pointList = new List<IPoint3> { FirstPoint, SecondPoint };
            // SelectedItem is an EnumValue wrapping a CogoHeightCalculationKind; the double cast
            // unwraps it.
            return CogoShapeFactory.ComputeLocalGridHeight(DocumentContext, pointList, (CogoHeightCalculationKind)((EnumValue)HeightKindViewModel.SelectedItem).Value);
        }

        /// <inheritdoc/>
        protected override IPoint3 CreateParameterPoint(IPoint3 point)
        {
            // For hidden points the point is boxed as is instead of going through the base
            // conversion.
            if (IsCOGOHiddenPoint)
                return SproutDomainViewModel.TryBox<IPoint3>(point);

            return base.CreateParameterPoint(point);
        }

        /// <summary>
        /// Creates a result view model.
        /// </summary>
        /// <param name="cogoPointResult">Result to create view model for.</param>
        /// <param name="cogoParameter">Parameter to create view model for.</param>
        /// <returns>Result view model.</returns>
        protected virtual ComputePointResultViewModel CreateResultViewModel(ICogoPointResult cogoPointResult, ICogoParameter cogoParameter)
        {
            // Passes this view model as the owner, so result view models can reach back into the
            // method.
            return new ComputePointResultViewModel(DocumentContext, cogoPointResult, ShapeManager, cogoParameter, this);
        }

        /// <summary>
        /// Gets the distance between 2 <see cref="IPoint3"/>s.
        /// </summary>
        /// <param name="first">First point.</param>
        /// <param name="second">Second point.</param>
        /// <returns>Distance between the 2 points or 0 if one of the local grid positions is not available.</returns>
        protected double GetDistance(IPoint3 first, IPoint3 second)
        {
            // Each point is converted to the local grid; if either has no local-grid position the
            // distance is reported as 0.
            IPosition firstLocalPosition = CogoShapeFactory.ToLocalGrid(DocumentContext, first);
            IPosition secondLocalPosition = CogoShapeFactory.ToLocalGrid(DocumentContext, second);
            if (firstLocalPosition == null || secondLocalPosition == null)
                return 0;

            // Only X and Y are used, so the distance is horizontal. Example: local (0, 0) and (3,
            // 4) give the vector (3, 4) with length 5.
            var referenceVector = new Vector2D(secondLocalPosition.X - firstLocalPosition.X,
                                               secondLocalPosition.Y - firstLocalPosition.Y);
            return referenceVector.Length();
        }

        /// <summary>
        /// Gets a reference and input value for the specified <see cref="CogoDistanceKind"/>.
        /// </summary>
        /// <param name="first">
        /// First point.
        /// </param>
        /// <param name="second">
        /// Second point.
        /// </param>
        /// <param name="distanceKind">
        /// The <see cref="CogoDistanceKind"/>.
        /// </param>
        /// <param name="offset">
        /// The offset from the reference value.
        /// </param>
        /// <param name="length">
        /// The length of the line.
        /// </param>
        /// <returns>
        /// An <see cref="IPoint3"/>.
        /// </returns>
        protected IPosition GetOffsetPoint(IPoint3 first, IPoint3 second, CogoDistanceKind distanceKind, double offset,
                                         double length)
        {
            // Without both points there is no line to offset from.
            if (first == null || second == null)
                return null;

            // Technical points contribute their stored position; plain coordinates are wrapped as
            // local-grid positions.
            IPosition firstLocalPosition = (first as ITechnicalPoint)?.Position ??
                                       new Position(CoordinateReferenceSystem.LocalGrid, first);
            IPosition secondLocalPosition = (second as ITechnicalPoint)?.Position ??
                                         new Position(CoordinateReferenceSystem.LocalGrid, second);

            IPosition offsetPosition = null;
            // Each position is paired with the data source remembered for that point, and the
            // calculation returns the offset position through its out parameter, which is returned
            // as is.
            CogoLineSegmentCalculation.ComputeLineOffsetPosition(
                DocumentContext.Perspective.TransformationSetProvider,
                new DataSourcedPosition(FirstDataSource, firstLocalPosition),
                new DataSourcedPosition(SecondDataSource, secondLocalPosition),
                length,
                offset,
                CogoDistanceKind.Horizontal,
                out offsetPosition);
            return offsetPosition;
        }

        /// <summary>
        /// Gets the picked object hit point and DataSource.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="point"></param>
        /// <param name="dataSource"></param>
        protected void GetPickedObject(IIntersectionResult item, out IPoint3 point, out IDataSource dataSource)
        {
            // Starts with no data source; only some branches below find one.
            dataSource = null;

            var cogoShapeResultItem = item as IScanPointIntersectionResult;
            // Scan hits take the point from the intersection and the data source from the
            // referenced scan, if that object can be resolved.
            if (cogoShapeResultItem != null && typeof(IScan).IsAssignableFrom(item.Reference.RootType))
            {
                dataSource = (item.Reference.TryGetObject() as IScan)?.DataSource;
                point = cogoShapeResultItem.Point;
                return;
            }

            if (item.Reference != null && typeof(ITechnicalPoint).IsAssignableFrom(item.Reference.RootType))
            {
                // Technical points are looked up by their root id in the perspective's query
                // cache, so the returned point is the cached instance rather than the hit
                // coordinate.
                point = DocumentContext.Perspective.QueryCache.TechnicalPoints.Find(item.Reference.RootId as string);
                dataSource = (point as ITechnicalPoint)?.DataSource;
                return;
            }

            var element = item.Intersectable as IPoint3;
            // Any other hit is copied into a new Point3; a 2D intersectable becomes a Point3 built
            // from its XY.
            point = element != null ? new Point3(element) : new Point3((IPoint2) item.Intersectable);

            // A data source is read only for 3D hits that carry a reference; 2D hits keep null.
            if (element == null || item.Reference == null)
                return;

            dataSource = (item.Reference.TryGetObject() as IGroupable)?.DataSource;
        }

        /// <inheritdoc/>
        protected override void InitializeStateOverride(ICogoApplication application)
        {
            // A null application or one without a CogoCalculationParameter is rejected before any
            // state changes.
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }

            CogoCalculationParameter parameter = application.Parameter as CogoCalculationParameter;
            if (parameter == null)
            {
                throw new ArgumentException(Resources.Cogo_Argument_NoCalculationParameter, Resources.Cogo_Message_Title_Error);
            }

            // From here on SetCalculatedResults updates results in place and ClearResults keeps
            // the Application object.
            IsDisplayingExistingObject = true;
            // The hidden-point flag is set before IsReadOnly because read-only is derived from it:
            // only hidden points stay editable.
            IsCOGOHiddenPoint = application.ApplicationSource == CogoApplicationSource.COGOHiddenPoint;
            IsReadOnly = !IsCOGOHiddenPoint;
            // Setting the kind raises change notifications on the height-kind view model, which
            // OnHeightKindViewModelChanged filters.
            HeightKindViewModel.Value = parameter.HeightCalculationKind;

            // Height quality cannot be edited when the display is read-only or the height is a
            // given value.
            IsHeightQualityReadOnly = IsReadOnly || (CogoHeightCalculationKind)((EnumValue)HeightKindViewModel.SelectedItem).Value == CogoHeightCalculationKind.GivenValue;

            // Built from the stored application and its parameter, so the view model wraps the
            // loaded object.
            Application = CreateComputeApplicationViewModel(application, application.Parameter);
            // Ids of loaded points are fixed; new calculations keep the editable setting from the
            // constructor.
            Application.IsPointIdEditable = false;

            // Results are only loaded when the stored application has some and the base class
            // allows result initialization.
            if (application.Results != null && application.Results.Any() && CanInitializeResults)
            {
                SetCalculatedResults(application.Parameter, application.Results);

                var result = Application.Results.FirstOrDefault();
                if (result != null)
                {
                    Application.SelectedResult = result;
                    // StartPointId follows the first loaded point, so CreateApplicationResults
                    // would number from it.
                    StartPointId = result.PointId;

                    double x;
                    double y;
                    double z;
                    // The first out value becomes the position quality and the second the height
                    // quality; a second value below double.Epsilon, such as 0, is shown as NaN. If
                    // no quality can be computed, both become NaN.
                    if (result.TechnicalPoint.Position.ComputeCoordinateQuality(out x, out y, out z))
                    {
                        PositionQuality = x;
                        HeightQuality = y < double.Epsilon ? double.NaN : y;
                    }
                    else
                    {
                        PositionQuality = double.NaN;
                        HeightQuality = double.NaN;
                    }
                }
            }

            // Both notifications are raised even when no results were loaded, so bindings pick up
            // the new display state.
            NotifyOfPropertyChange(nameof(CanShowReport));
            NotifyOfPropertyChange(nameof(Application));
        }

        /// <summary>
        /// Modifies object before it gets saved.
        /// </summary>
        protected virtual void OnSaveOverride()
        {
            // Requires Application and its SelectedResult to be set; the Quality getter builds a
            // new view model from the current quality fields.
            Application.SelectedResult.TechnicalPoint.Position.Quality = Quality;
        }

        /// <summary>
        /// Invoked after saving.
        /// </summary>
        /// <param name="operation">The saving operation.</param>
        protected virtual void OnSaveSucceeded(IOperation operation)
        {
            // Reset application state.
            Reset();
            Application = null;

            // Reset graphical
            ProjectGraphicalViewModeManager.Instance.SetDefaultMode();
        }

        /// <summary>
        /// Sets the calculated results on the <see cref="Application"/>.
        /// </summary>
        /// <param name="parameter">The parameters that wer used in the calculation.</param>
        /// <param name="results">The results.</param>
        protected virtual void SetCalculatedResults(ICogoParameter parameter, IList<ICogoResult> results)
        {
            // Shapes of the current results are captured before the results are replaced, so they
            // can be removed in the final UpdateShapes call.
            var temporaryShapes = Application?.Results?.Select(x => x.GraphicalResult).WhereNotNull().ToList();

            // An empty or null result list returns early and leaves the previous results and
            // shapes untouched.
            if (results == null || results.Any() != true)
                return;

            // Overlay shapes are cleared only once real results are known.
            Alrinor.Sprout.Interactivity.ProjectDisplayManager.ShapeManager.ClearVirtualOverlayShapes();

            // A new calculation gets a fresh, empty application wrapping the parameter.
            if (Application == null)
                Application = CreateComputeApplicationViewModel(new CogoApplication(), parameter);

            // Each result is boxed into a view model; entries that come back null are skipped by
            // both loops below.
            List<ICogoPointResult> newResults = results.Select(SproutDomainViewModel.TryBox<ICogoPointResult>).ToList();
            if (IsDisplayingExistingObject)
                UpdateApplicationResults(parameter, newResults);
            else
                CreateApplicationResults(parameter, newResults);

            HasValidResults = true;
            CanShowReport = true;

            // The first result becomes the selection, so a single-result method always shows that
            // point.
            Application.SelectedResult = Application.Results.FirstOrDefault();
            NotifyOfPropertyChange(nameof(Application));

            // Shapes are swapped only when the selected point has a local-grid position; otherwise
            // the old shapes stay on screen.
            if (ExtendedTechnicalPoint.HasLocalGridPosition(Application.SelectedResult.TechnicalPoint, DocumentContext.Perspective))
            {
                ShapeManager.UpdateShapes(Application.Results.Select(x => x.GraphicalResult), null, temporaryShapes);
            }
        }

        /// <summary>
        /// Updates the visual states of the result view model elements.
        /// </summary>
        /// <param name="result">
        /// The <see cref="ComputePointResultViewModel"/> to update.
        /// </param>
        protected virtual void UpdateResultElementsState(ComputePointResultViewModel result)
        {
            // Detail sections such as code, role and layer are shown only for new results, since
            // loaded ones keep their stored values.
            result.ShowCommonProperties = !IsDisplayingExistingObject;
            result.ShowCodeInfo = !IsDisplayingExistingObject;
            result.ShowPointRole = !IsDisplayingExistingObject;
            result.ShowLayerInfo = !IsDisplayingExistingObject;

            if (IsDisplayingExistingObject)
            {
                // Loaded results never allow ortho height edits; the local position is shown when
                // the point has one, otherwise the global position, and neither is shown when
                // read-only.
                result.IsOrthoHeightReadOnly = true;
                result.ShowLocalPosition = !IsReadOnly && result.TechnicalPoint != null && ExtendedTechnicalPoint.HasLocalGridPosition(result.TechnicalPoint, DocumentContext.Perspective);
                result.ShowGlobalPosition = !IsReadOnly && !result.ShowLocalPosition;
            }
            else
            {
                // New results always show their local position, since the calculation works in the
                // local grid.
                result.ShowLocalPosition = true;
            }

            result.ShowResultParameters = true;
        }

        private void CreateApplicationResults(ICogoParameter parameter, IList<ICogoPointResult> newResults)
        {
            // One free name is reserved per result, starting from StartPointId, so names match
            // result indexes.
            var freePointNames = GetFreePointNames(newResults.Count, StartPointId);
            Application.Results.Clear();
            // Names are assigned by index, so a null result still consumes its name and leaves a
            // gap in the numbering.
            for (int i = 0; i < newResults.Count; i++)
            {
                var pointId = freePointNames[i];
                var result = newResults[i];
                if (result != null)
                {
                    // Each new point gets its id, is marked user-entered and a control point, and
                    // is stamped with the current local time.
                    result.TechnicalPoint.AbstractPoint = (IAbstractPoint)new AbstractPoint(pointId).Box();
                    result.TechnicalPoint.DataSource = DataSource.UserEntered;
                    result.TechnicalPoint.DateTime = DateTime.Now;
                    result.TechnicalPoint.PointRole = PointRole.Control;

                    var extendedObj = result.TechnicalPoint as IContainsExtendedDomainObject;
                    // Prepares the extended object for the current perspective when the point
                    // supports one, such as for local-grid positions.
                    extendedObj?.PrepareExtended(DocumentContext.Perspective);

                    var resultViewModel = CreateResultViewModel(result, parameter);
                    Application.Results.Add(resultViewModel);
                    // Visibility flags are set after the view model is added, using the current
                    // display mode.
                    UpdateResultElementsState(resultViewModel);
                }
            }
        }

        private ComputePointApplicationViewModel CreateComputeApplicationViewModel(ICogoApplication application, ICogoParameter parameter)
        {
            // The application must be a domain object; the parameter may be either a parameter
            // view model or a domain object that is boxed.
            IDomainObject domainObject = application as IDomainObject;
            IDomainObject iDomainObject = parameter as IDomainObject;
            CogoParameterViewModel viewModelParameter = parameter as CogoParameterViewModel;
            if (domainObject == null)
            {
                throw new ArgumentException(Resources.Cogo_Argument_NoDomainObject);
            }
            if (iDomainObject == null && viewModelParameter == null)
            {
                throw new ArgumentException(Resources.Cogo_Argument_NoDomainObject);
            }

            var entity = (CogoApplicationViewModel) domainObject.Box();
            // An existing parameter view model is used as is; otherwise the domain object is
            // boxed.
            var cogoParameter = (CogoParameterViewModel) (viewModelParameter ?? iDomainObject.Box());
            entity.Parameter = cogoParameter;

            // The current point-id and overlay flags are captured when the view model is built.
            return new ComputePointApplicationViewModel(DocumentContext, entity, IsPointIdEditable, ShowOverlayOnSelection);
        }

        private void OnHeightKindViewModelChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of the property named SelectedResult triggers a redraw and
            // recalculation; all other notifications are ignored.
            if (e.PropertyName != nameof(ComputePointApplicationViewModel.SelectedResult))
                return;
            UpdateVisualIndicators(null);
            Calculate();
        }

        private void RefreshExtendedDomainObject(TechnicalPointViewModel technicalPointViewModel)
        {
            technicalPointViewModel.BoxingContext.ValidationContext.ClearValidationsOfRoot(technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(DocumentContext.Perspective));
            technicalPointViewModel.Refresh("LocalGridPosition");
        }

        private ICogoApplication SaveExistingApplication(CogoApplicationViewModel cogoApplicationViewModel)
        {
            // The shapes of the previously saved points are removed before the results are
            // replaced.
            IEnumerable<Identifyable> previousShapes = cogoApplicationViewModel.Results
                .OfType<CogoPointResultViewModel>()
                .Select(x => x.TechnicalPoint.Identifyable());
            ShapeManager?.UpdateShapes(null, null, previousShapes);

            // After saving, the application holds only the selected result, even if more were
            // calculated.
            cogoApplicationViewModel.Results.Clear();
            cogoApplicationViewModel.Results.Add(Application.SelectedResult.PointResult);

            // Changes are committed to the boxed object before the modify operation is created
            // from it.
            cogoApplicationViewModel.Commit();

            Operation operation = Alrinor.Sprout.Operations.Operation.Factory.NewModifyOperation(cogoApplicationViewModel);
            // OnSaveSucceeded is called only when the operation succeeds, which resets this view
            // model.
            DocumentContext.Catalog.History.Do(operation, OnSaveSucceeded, OperationNotificationOptions.OnSuccess);

            return cogoApplicationViewModel;
        }

        private ICogoApplication SaveNewApplication(CogoApplication cogoAplication)
        {
            // The new application goes through history as a create operation; the same instance is
            // returned to the caller.
            var insertOperation = Alrinor.Sprout.Operations.Operation.Factory.NewCreateOperation(cogoAplication);
            DocumentContext.Catalog.History.Do(insertOperation, OnSaveSucceeded, OperationNotificationOptions.OnSuccess);
            return cogoAplication;
        }

        private void UpdateApplicationResults(ICogoParameter parameter, IList<ICogoPointResult> newResults)
        {
            // The displayed rows are rebuilt while the stored result objects are kept and updated.
            Application.Results.Clear();
            var cogoResults = Application.ApplicationViewModel.Results;
            for (int i = 0; i < newResults.Count; i++)
            {
                var result = newResults[i];
                if (result != null)
                {
                    // just update the position for now, the result id does not change for this method
                    CogoPointResultViewModel cogoPointResultViewModel = (CogoPointResultViewModel)cogoResults[i];
                    // Only the position is copied, so the stored point keeps its id and other
                    // attributes.
                    cogoPointResultViewModel.TechnicalPoint.Position = result.TechnicalPoint.Position;
                    var extendedObj = cogoPointResultViewModel.TechnicalPoint as IContainsExtendedDomainObject;
                    extendedObj?.PrepareExtended(DocumentContext.Perspective);

                    // The view model wraps the stored result rather than the new one, so saving
                    // modifies the existing point.
                    var resultViewModel = CreateResultViewModel(cogoPointResultViewModel, parameter);
                    Application.Results.Add(resultViewModel);
                    UpdateResultElementsState(resultViewModel);
                }
            }
        }

        #endregion
    }
}
