using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    /// Inner view model for the 2D traverse calculation page.
    /// </summary>
    public sealed class Helmert2DCalculateViewModel : PropertyChangedBase, IWizardScreen
    {
        private readonly TraverseWizardViewModel parent;
        private CoordinateOrder coordinateOrder;

        private BindableCollection<ITechnicalPoint> endControlPoints;

        private bool? isAccuracy1DInTolerance;
        private bool? isCalculatedHeightMisclosureInTolerance;
        private bool isPageValid;
        private bool isVisited;

        private ITechnicalPoint selectedEndPoint;

        private ITechnicalPoint selectedStartPoint;

        private BindableCollection<ITechnicalPoint> startControlPoints;
        private TPSTraverseApplication traverseApplication;

        private EnumViewModel currentHeightBalanceMethod;

        /// <summary>
        /// Initializes a new instance of the <see cref="Helmert2DCalculateViewModel"/> class.
        /// </summary>
        /// <param name="traverseWizardViewModel">traverse wizard view model</param>
        /// <exception cref="ArgumentNullException"> traverse wizard is null</exception>
        public Helmert2DCalculateViewModel(TraverseWizardViewModel traverseWizardViewModel)
        {
            if (traverseWizardViewModel == null) throw new ArgumentNullException("traverseWizardViewModel");

            parent = traverseWizardViewModel;
        }

        /// <summary>
        /// Gets the accuracy1 d.
        /// </summary>
        /// <value>The accuracy1 d.</value>
        public double Accuracy1D
        {
            // The accuracy is shown as an absolute value, matching the absolute comparison in the
            // tolerance check.
            get { return System.Math.Abs(parent.Traverse.Accuracy1D); }
        }

        /// <summary>
        /// Gets the calculated height error.
        /// </summary>
        /// <value>The calculated height error.</value>
        public double CalculatedHeightError
        {
            get { return parent.Traverse.HeightMisclosure; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can show1 d tolerance checks.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can show1 d tolerance checks; otherwise, <c>false</c>.
        /// </value>
        public bool CanShow1DToleranceChecks
        {
            get { return parent.Traverse.Application.Parameter.UseHeightToleranceChecks; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can show station tolerance checks.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can show station tolerance checks; otherwise, <c>false</c>.
        /// </value>
        public bool CanShowStationToleranceChecks
        {
            get { return parent.Traverse.Application.Parameter.UseStationReview; }
        }

        /// <summary>
        /// Gets the computed scale.
        /// </summary>
        public double ComputedScale
        {
            get
            {
                // NaN signals that no transformation has been fitted yet, so the view can tell a
                // missing scale from a real value.
                return ((Traverse) parent.Traverse).TraverseResult.Transformation == null
                    ? double.NaN
                    : ((Traverse) parent.Traverse).TraverseResult.Transformation.Scale;
            }
        }

        /// <summary>
        /// Gets the current height balance method.
        /// </summary>
        public EnumViewModel CurrentHeightBalanceMethod
        {
            get { return currentHeightBalanceMethod; }
            private set { currentHeightBalanceMethod = value; }
        }

        /// <summary>
        /// Gets the control points
        /// </summary>
        public BindableCollection<ITechnicalPoint> EndControlPoints
        {
            get { return endControlPoints ?? (endControlPoints = new BindableCollection<ITechnicalPoint>()); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is accuracy1 d in tolerance.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is accuracy1 d in tolerance; otherwise, <c>false</c>.
        /// </value>
        public bool? IsAccuracy1DInTolerance
        {
            get { return isAccuracy1DInTolerance; }
            set
            {
                isAccuracy1DInTolerance = value;
                NotifyOfPropertyChange("IsAccuracy1DInTolerance");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is calculated height misclosure in tolerance.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is calculated height misclosure in tolerance; otherwise, <c>false</c>.
        /// </value>
        public bool? IsCalculatedHeightMisclosureInTolerance
        {
            get { return isCalculatedHeightMisclosureInTolerance; }
            set
            {
                isCalculatedHeightMisclosureInTolerance = value;
                NotifyOfPropertyChange("IsCalculatedHeightMisclosureInTolerance");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this page state is valid.
        /// </summary>
        /// <value><c>true</c> if this page state is valid; otherwise, <c>false</c>.</value>
        public bool IsPageValid
        {
            get { return isPageValid; }
            set
            {
                if (isPageValid == value) return;
                isPageValid = value;
                NotifyOfPropertyChange("IsPageValid");
            }
        }

        /// <summary>
        /// Gets the max height error.
        /// </summary>
        /// <value>The max height error.</value>
        public double MaxHeightError
        {
            get { return parent.Traverse.MaxHeightError; }
        }

        /// <summary>
        /// Gets the origin east.
        /// </summary>
        public double OriginEast
        {
            get
            {
                if (((Traverse) parent.Traverse).TraverseResult.Transformation != null)
                {
                    var helmert2D = ((Traverse)parent.Traverse).TraverseResult.Transformation as IHelmert2D;
                    // Y of the rotation origin is shown as east and X as north, so the transform
                    // stores north in X; the shift getters follow the same mapping.
                    return helmert2D.RotationOrigin.Y;
                }

                // use misclosure coords
                return parent.Traverse.EastingMisclosure;
            }
        }

        /// <summary>
        /// Gets the origin first ordinate.
        /// </summary>
        public double OriginFirstOrdinate
        {
            // The first and second ordinate properties only reorder the east and north values by
            // project coordinate order; with EN the first is east, otherwise the first is north,
            // and the headers swap in step.
            get { return coordinateOrder == CoordinateOrder.EastingNorthing ? OriginEast : OriginNorth; }
        }

        /// <summary>
        /// Gets the origin first ordinate header.
        /// </summary>
        public string OriginFirstOrdinateHeader
        {
            get
            {
                return coordinateOrder == CoordinateOrder.EastingNorthing
                           ? Resources.Wizard_Traverse_OriginEast
                           : Resources.Wizard_Traverse_OriginNorth;
            }
        }

        /// <summary>
        /// Gets the origin north.
        /// </summary>
        public double OriginNorth
        {
            get
            {
                if (((Alrinor.Sprout.Geomatics.Tps.Traverse)parent.Traverse).TraverseResult.Transformation != null)
                {
                    var helmert2D = ((Traverse)parent.Traverse).TraverseResult.Transformation as IHelmert2D;
                    return helmert2D.RotationOrigin.X;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the origin second ordinate.
        /// </summary>
        public double OriginSecondOrdinate
        {
            get { return coordinateOrder == CoordinateOrder.EastingNorthing ? OriginNorth : OriginEast; }
        }

        /// <summary>
        /// Gets the origin second ordinate header.
        /// </summary>
        public string OriginSecondOrdinateHeader
        {
            get
            {
                return coordinateOrder == CoordinateOrder.EastingNorthing
                           ? Resources.Wizard_Traverse_OriginNorth
                           : Resources.Wizard_Traverse_OriginEast;
            }
        }

        /// <summary>
        /// Gets the rotation angle.
        /// </summary>
        public double RotationAngleResValue
        {
            get
            {
                object rotation = ((Alrinor.Sprout.Geomatics.Tps.Traverse) parent.Traverse).TraverseResult.Transformation;
                if (rotation != null)
                {
                    var helmert2D = ((Traverse)parent.Traverse).TraverseResult.Transformation as IHelmert2D;
                    return helmert2D.Rotation;
                }
                return double.NaN;
            }
        }

        /// <summary>
        /// Gets or sets the selected end point.
        /// </summary>
        public ITechnicalPoint SelectedEndPoint
        {
            get { return selectedEndPoint; }
            set
            {
                // Reselecting the same point does nothing; clearing it to null skips recalculation
                // but still notifies the view.
                if (Equals(selectedEndPoint, value)) return;

                selectedEndPoint = value;

                if (selectedEndPoint != null)
                {
                    ReCalculate();
                }

                NotifyOfPropertyChange(() => SelectedEndPoint);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the height balance method.
        /// </summary>
        public TPSTraverseBalanceMethod SelectedHeightBalanceMethod
        {
            // The value comes from the enum wrapper built in Activate, so this property is only
            // usable after the page has been activated.
            get { return (TPSTraverseBalanceMethod)CurrentHeightBalanceMethod.Value; }

            set
            {
                var tpsTraverseBalanceMethod = (TPSTraverseBalanceMethod)CurrentHeightBalanceMethod.Value;

                // The wrapper is updated only when the value actually changes, avoiding a
                // redundant notification and the recalculation its change handler starts.
                if (!tpsTraverseBalanceMethod.Equals(value))
                {
                    CurrentHeightBalanceMethod.Value = value;
                    NotifyOfPropertyChange(() => SelectedHeightBalanceMethod);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected start point.
        /// </summary>
        public ITechnicalPoint SelectedStartPoint
        {
            get { return selectedStartPoint; }
            set
            {
                if (Equals(selectedStartPoint, value)) return;

                selectedStartPoint = value;

                if (selectedStartPoint != null)
                {
                    ReCalculate();
                }

                NotifyOfPropertyChange(() => SelectedStartPoint);
            }
        }

        /// <summary>
        /// Gets the shift east.
        /// </summary>
        public double ShiftEastValue
        {
            get
            {
                if (((Traverse) parent.Traverse).TraverseResult.Transformation != null)
                {
                    var helmert2D = ((Alrinor.Sprout.Geomatics.Tps.Traverse) parent.Traverse).TraverseResult.
                        Transformation as IHelmert2D;
                    return helmert2D.Shift.Y;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the shift first ordinate.
        /// </summary>
        public double ShiftFirstOrdinate
        {
            get { return coordinateOrder == CoordinateOrder.EastingNorthing ? ShiftEastValue : ShiftNorthValue; }
        }

        /// <summary>
        /// Gets the shift first ordinate header.
        /// </summary>
        public string ShiftFirstOrdinateHeader
        {
            get
            {
                return coordinateOrder == CoordinateOrder.EastingNorthing
                           ? Resources.Wizard_Traverse_ShiftEast
                           : Resources.Wizard_Traverse_ShiftNorth;
            }
        }

        /// <summary>
        /// Gets the shift north.
        /// </summary>
        public double ShiftNorthValue
        {
            get
            {
                if (((Alrinor.Sprout.Geomatics.Tps.Traverse)parent.Traverse).TraverseResult.Transformation != null)
                {
                    var helmert2D = ((Alrinor.Sprout.Geomatics.Tps.Traverse)parent.Traverse).TraverseResult.
                        Transformation as IHelmert2D;
                    return helmert2D.Shift.X;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the shift second ordinate.
        /// </summary>
        public double ShiftSecondOrdinate
        {
            get { return coordinateOrder == CoordinateOrder.EastingNorthing ? ShiftNorthValue : ShiftEastValue; }
        }

        /// <summary>
        /// Gets the shift second ordinate header.
        /// </summary>
        public string ShiftSecondOrdinateHeader
        {
            get
            {
                return coordinateOrder == CoordinateOrder.EastingNorthing
                           ? Resources.Wizard_Traverse_ShiftNorth
                           : Resources.Wizard_Traverse_ShiftEast;
            }
        }

        /// <summary>
        /// Gets the control points
        /// </summary>
        public BindableCollection<ITechnicalPoint> StartControlPoints
        {
            get { return startControlPoints ?? (startControlPoints = new BindableCollection<ITechnicalPoint>()); }
        }

        /// <summary>
        /// Gets the total traverse length.
        /// </summary>
        public double TotalLength
        {
            get { return parent.Traverse.Length; }
        }

        #region IWizardScreen Members

        /// <summary>
        /// Activate this instance.
        /// </summary>
        public void Activate()
        {
            // Project defaults are written into the application only on the first visit of a new
            // traverse, so returning to this page never overwrites a method the user already
            // chose.
            if (!isVisited)
            {
                if (parent.IsNewTraverse)
                {
                    SetTraverseProjectSettings();
                }

                isVisited = true;
            }

            traverseApplication = (TPSTraverseApplication) parent.TraverseApplication;
            var type = typeof (TPSTraverseBalanceMethod);
            var balancemethod = traverseApplication != null
                                    ? traverseApplication.Parameter.HeightBalanceMethod
                                    : default(TPSTraverseBalanceMethod);
            // A new enum wrapper is made on every activation, seeded from the stored parameter so
            // it reflects the current setting; Deactivate detaches the handler from whichever
            // instance is current.
            CurrentHeightBalanceMethod = new EnumViewModel(type, balancemethod,
                                                           TPSTraverseParameterViewModel.FilterTPSTraverseBalanceMethod,
                                                           arg => null, HeightBalanceMethodToolTipSelector);

            // Changing the method in the UI writes it back to the traverse parameters and
            // recalculates.
            CurrentHeightBalanceMethod.PropertyChanged += OnCurrentHeightBalanceMethodPropertyChanged;

            // load start
            ITPSTraverseSetup first = traverseApplication.TraverseSetups.First();
            if (startControlPoints == null) startControlPoints = new BindableCollection<ITechnicalPoint>();
            AddControlPointsToCollection(first, startControlPoints, true);
            // Existing selections are kept across visits; only an empty selection defaults to the
            // first candidate, which may still be null when no control point was found.
            if (selectedStartPoint == null) selectedStartPoint = startControlPoints.FirstOrDefault();

            ITPSTraverseSetup last = traverseApplication.TraverseSetups.Last();
            if (endControlPoints == null) endControlPoints = new BindableCollection<ITechnicalPoint>();
            AddControlPointsToCollection(last, endControlPoints, false);
            // The backing fields are set directly here so that setters do not trigger a
            // recalculation for each end; one recalculation runs at the end of Activate after the
            // coordinate order is known.
            if (selectedEndPoint == null) selectedEndPoint = endControlPoints.FirstOrDefault();

            // Without coordinate system settings the order falls back to east-north.
            coordinateOrder = parent.ProjectSettings.CoordinateSystemSettings != null
                                  ? parent.ProjectSettings.CoordinateSystemSettings.CoordinateOrder
                                  : CoordinateOrder.EastingNorthing;

            ReCalculate();
        }


        /// <summary>
        /// Deactivate this instance.
        /// </summary>
        public void Deactivate()
        {
            if (CurrentHeightBalanceMethod != null)
                CurrentHeightBalanceMethod.PropertyChanged -= OnCurrentHeightBalanceMethodPropertyChanged;
        }

        #endregion

        private static string HeightBalanceMethodToolTipSelector(object arg)
        {
            // Any argument that is not a balance method, including null, yields no tooltip.
            if (!(arg is TPSTraverseBalanceMethod)) return null;

            var method = (TPSTraverseBalanceMethod) arg;
            switch (method)
            {
                case TPSTraverseBalanceMethod.Equally:
                    return Alrinor.Sprout.Windows.Components.Properties.Resources.ToolTip_TPS_Adjustment_HeightBalance_Equally;
                case TPSTraverseBalanceMethod.ByDistance:
                    return Alrinor.Sprout.Windows.Components.Properties.Resources.ToolTip_TPS_Adjustment_HeightBalance_ByDistance;
                case TPSTraverseBalanceMethod.NoDistribution:
                    return Alrinor.Sprout.Windows.Components.Properties.Resources.ToolTip_TPS_Adjustment_HeightBalance_NoDistribution;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Updates the control state with following setup or instrument
        /// </summary>
        /// <param name="setup">The setup.</param>
        /// <param name="collection">The bindable collection.</param>
        /// <param name="isStart">if set to <c>true</c> [is start].</param>
        private void AddControlPointsToCollection(ITPSTraverseSetup setup, BindableCollection<ITechnicalPoint> collection,
                                                  bool isStart)
        {
            // The appender batches the changes to the bound collection; the list is cleared even
            // when the setup is null, so stale points never remain.
            using (var appender = new BindableCollectionAppender<ITechnicalPoint>(collection))
            {
                appender.Clear();

                if (setup == null) return;

                ITechnicalPoint cp = setup.InstrumentSetup.TechnicalPoint;
                // The highest related point is offered only when it is a control point.
                if (cp != null) // add higher point if instrument point is into map (second traverse module cycle or start page)
                {
                    ITechnicalPoint hp = parent.GetHighestPoint(cp);
                    if (hp.IsControl()) appender.Add(hp);
                }

                // For the start, the backsight target is added after the instrument point; for the
                // end, the foresight target.
                if (isStart) // check back sight
                {
                    ITechnicalPoint back = setup.Backsight.TargetTechnicalPoint();
                    if (back != null)
                    {
                        ITechnicalPoint hp = parent.GetHighestPoint(back);
                        if (hp.IsControl())
                        {
                            appender.Add(hp);
                            return;
                        }
                    }
                }
                else // check fore sight
                {
                    ITechnicalPoint fore = setup.Foresight.TargetTechnicalPoint();
                    if (fore != null)
                    {
                        ITechnicalPoint hp = parent.GetHighestPoint(fore);
                        if (hp.IsControl()) appender.Add(hp);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the tolerances to generate indicator state
        /// </summary>
        private void CheckTolerances()
        {
            var traverse = (Traverse) parent.Traverse;

            // Each indicator is reset to null first, so when either input is NaN the indicator
            // shows neither pass nor fail instead of keeping a stale result.
            IsAccuracy1DInTolerance = null;
            if (!double.IsNaN(traverseApplication.Parameter.MinAccuracy1D) && !double.IsNaN(traverse.Accuracy1D))
            {
                // MinAccuracy1D is kept as a denominator, so the limit is its reciprocal; for
                // example a value of 5000 allows an Accuracy1D of at most 0.0002. Both sides are
                // taken as absolute values, so sign does not affect the check.
                IsAccuracy1DInTolerance = System.Math.Abs(traverse.Accuracy1D) <=
                                          System.Math.Abs(1.0 / traverseApplication.Parameter.MinAccuracy1D);
            }

            IsCalculatedHeightMisclosureInTolerance = null;
            if (!double.IsNaN(traverse.MaxHeightError) && !double.IsNaN(traverse.TraverseResult.HeightError))
            {
                // The height check compares the absolute computed height error with the absolute
                // maximum; a value exactly on the limit counts as in tolerance.
                IsCalculatedHeightMisclosureInTolerance = System.Math.Abs(traverse.TraverseResult.HeightError) <=
                                                          System.Math.Abs(traverse.MaxHeightError);
            }
        }

        /// <summary>
        /// Finds the traverse point with the given pointId as first or last setup point
        /// </summary>
        private ITechnicalPoint GetTraverseSelectedPoint(string pointId, bool isStart)
        {
            // The start is matched against the first setup's instrument point, then its backsight
            // target; the end against the last setup's instrument point, then its foresight
            // target. No match returns null.
            if (isStart)
            {
                ITPSTraverseSetup setup = traverseApplication.TraverseSetups.First();

                if (setup != null && string.Equals(pointId, setup.InstrumentSetup.PointId()))
                    return setup.InstrumentSetup.TechnicalPoint;

                var target = (ITechnicalPoint) setup.Backsight.Target.TechnicalPoint;
                if (target != null && string.Equals(pointId, target.PointId()))
                    return target;
            }
            else
            {
                ITPSTraverseSetup setup = traverseApplication.TraverseSetups.Last();

                if (setup != null && string.Equals(pointId, setup.InstrumentSetup.PointId()))
                    return setup.InstrumentSetup.TechnicalPoint;

                var target = (ITechnicalPoint) setup.Foresight.Target.TechnicalPoint;
                if (target != null && string.Equals(pointId, target.PointId()))
                    return target;
            }

            return null;
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        private void IsValid()
        {
            // The start and end must differ by point id; an identical id marks the page invalid
            // even after a successful fit.
            if (selectedStartPoint == null || selectedEndPoint == null ||
                string.Equals(selectedStartPoint.PointId(), selectedEndPoint.PointId()))
                IsPageValid = false;
            else
                IsPageValid = true;
        }

        private void OnCurrentHeightBalanceMethodPropertyChanged(object sender,
                                                                 PropertyChangedEventArgs e)
        {
            // Update the setting 
            object value = CurrentHeightBalanceMethod.Value;
            // A null value leaves the stored method unchanged, but the traverse is still
            // recalculated.
            if (value != null)
                parent.Traverse.Application.Parameter.HeightBalanceMethod = (TPSTraverseBalanceMethod) value;
            ReCalculate();
        }

        /// <summary>
        /// Re-calculate the traverse and update the UI.
        /// </summary>
        private void ReCalculate()
        {
            if (SelectedStartPoint == null || SelectedEndPoint == null)
            {
                return;
            }

            // The selected ids are looked up again in the first and last setups because the start
            // and end lists hold the highest related point, which need not be the setup or target
            // object itself; only the id has to match.
            ITechnicalPoint start = GetTraverseSelectedPoint(SelectedStartPoint.PointId(), true);
            ITechnicalPoint end = GetTraverseSelectedPoint(SelectedEndPoint.PointId(), false);

            if (start == null || end == null)
            {
                IsPageValid = false;
                return;
            }

            // Only the two selected control points are passed as way points; the chosen ids are
            // first checked against the first and last setups, so a point that left the traverse
            // ends makes the page invalid before any fit is attempted.
            var wayPoints = new List<ITechnicalPoint> {SelectedStartPoint, SelectedEndPoint};

            // The tolerance indicators are recomputed only when the fit succeeds; on failure they
            // keep their previous values while the page is marked invalid.
            if (parent.Traverse.TryUpdateHelmert2DTraverse(wayPoints))
            {
                IsValid();

                CheckTolerances();
            }
            else
            {
                IsPageValid = false;
            }

            // An empty property name raises change notification for every bound property, so
            // shift, rotation, scale, origin, misclosures and headers all refresh after one
            // recalculation.
            NotifyOfPropertyChange(string.Empty);
        }

        /// <summary>
        /// Sets the traverse project settings.
        /// </summary>
        private void SetTraverseProjectSettings()
        {
            var application = (TPSTraverseApplication) parent.TraverseApplication;

            // With the Hypothesis adjustment method heights are not distributed at all; any other
            // method takes the project's height balance setting.
            application.Parameter.HeightBalanceMethod =
                application.Parameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.Hypothesis
                    ? TPSTraverseBalanceMethod.NoDistribution
                    : parent.ProjectTPSSettings.HeightBalance;
        }
    }
}
