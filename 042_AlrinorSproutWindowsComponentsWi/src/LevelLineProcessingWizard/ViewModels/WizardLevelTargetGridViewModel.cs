/*
 * Grid row view model for one level target in the level line processing wizard. It clears and
 * refills its measurement and statistics cells from a level target and the result of its level
 * setup, and flags which values lie within the tolerances of the level line parameters. It also
 * builds a flyout for picking a replacement technical point. The start and end point flags exclude
 * each other through their setters and drive the flyout title, the button automation id and the
 * position shown. Accepting a picked point raises LevelLineApplicationConstraintsChanged while
 * either flag is set.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Windows.Components.Wizards.Properties;
    using System;
    using System.Threading;
    using System.Windows.Input;

    /// <summary>
    /// Represents a case of a grid view model for level targets handling.
    /// </summary>
    public sealed partial class WizardLevelTargetGridViewModel : WizardLevelBookingSheetGridViewModel
    {
        /// <summary>
        /// When true, SetLevelTarget copies the result of the level setup at IndexLevelSetup into
        /// the statistics cells.
        /// </summary>
        private readonly bool hasStatistics;
        /// <summary>
        /// While null, IsLevelLineTurningPoint returns false for every point, so the flyout filter
        /// then excludes no turning points.
        /// </summary>
        private readonly IQueryCache queryCache;
        /// <summary>
        /// Set together with isStartPoint only through the property setters, which keep at most one
        /// of the two true.
        /// </summary>
        private bool isEndPoint;
        private bool isFlyoutOpen;
        private bool isStartPoint;
        /// <summary>
        /// Backing delegate for LevelLineApplicationConstraintsChanged; OnAcceptPoint invokes it
        /// directly.
        /// </summary>
        private EventHandler<EventArgs> levelLineApplicationConstraintsChanged;
        private readonly ICommand acceptPointCommand;
        private readonly ICommand cancelSelectPointCommand;
        /// <summary>
        /// Backing field of LevelTarget, written only through SetLevelTarget.
        /// </summary>
        private ILevelTarget type;
        /// <summary>
        /// Replaced by a new instance on each SetLevelTarget call with a non-null target.
        /// </summary>
        private SelectTechnicalPointFlyoutViewModel selectTechnicalPointFlyout;

        internal event EventHandler<EventArgs> LevelLineApplicationConstraintsChanged
        {
            add
            {
                // Lock-free subscribe: combine the handler with the delegate read, and store the
                // result only if the field still holds that delegate; if another thread changed it
                // meanwhile, CompareExchange returns the newer value and the loop retries with it.
                var act = this.levelLineApplicationConstraintsChanged;
                EventHandler<EventArgs> eventHandler3;
                do
                {
                    eventHandler3 = act;
                    EventHandler<EventArgs> eventHandler4 = (EventHandler<EventArgs>)Delegate.Combine(eventHandler3, value);
                    act = Interlocked.CompareExchange(ref this.levelLineApplicationConstraintsChanged, eventHandler4, eventHandler3);
                }
                while (act != eventHandler3);
            }

            remove
            {
                // Same compare-and-swap retry loop as add, using Delegate.Remove; removing a
                // handler that is not subscribed leaves the list unchanged.
                EventHandler<EventArgs> act = this.levelLineApplicationConstraintsChanged;
                EventHandler<EventArgs> eventHandler3;
                do
                {
                    eventHandler3 = act;
                    EventHandler<EventArgs> eventHandler4 = (EventHandler<EventArgs>)Delegate.Remove(eventHandler3, value);
                    act = Interlocked.CompareExchange(ref this.levelLineApplicationConstraintsChanged, eventHandler4, eventHandler3);
                }
                while (act != eventHandler3);
            }
        }

        /// <summary>
        /// Gets the command for the accceptance of the selected point.
        /// </summary>
        public ICommand AcceptPointCommand
        {
            get { return this.acceptPointCommand; }
        }

        /// <summary>
        /// Gets the command for the cancellation of the selected point.
        /// </summary>
        public ICommand CancelSelectPointCommand
        {
            get { return this.cancelSelectPointCommand; }
        }

        /// <summary>
        /// Gets a value indicating whether a technical point can be selected.
        /// </summary>
        public override bool CanSelectTechnicalPoint
        {
            // True while the row stands for either the start or the end point of the level line.
            get 
            {
                if (this.isEndPoint)
                {
                    return true;
                }

                return this.isStartPoint;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current selected technical point is the end point.
        /// </summary>
        public bool IsEndPointPoint
        {
            get
            {
                return this.isEndPoint;
            }

            set
            {
                // Only a real change updates state and raises notifications.
                if (!Equals(value, this.isEndPoint))
                {
                    this.isEndPoint = value;

                    if (this.isEndPoint)
                    {
                        // Clears the start flag so both flags are never true. The IsStartPoint
                        // setter receives false, skips its own branch and does not set this
                        // property back, so there is no recursion.
                        this.IsStartPoint = !this.isEndPoint;

                        // The shown position moves to the application's end point; if there is no
                        // application or end point, the previous position stays.
                        var levelApp = this.LevelLineApplication;
                        if (levelApp != null && levelApp.EndPoint != null)
                        {
                            this.ExtendedPosition = new ExtendedPosition(this.LevelLineApplication.EndPoint, this.DocumentContext.Perspective);
                            this.NotifyOfPropertyChange("SelectTechnicalPointButtonAutomationId");
                            this.NotifyOfPropertyChange("TitleSelectTechnicalPointFlyout");
                        }
                    }

                    // Raised on every change, including a change to false, so bindings to the
                    // derived properties refresh as well.
                    this.NotifyOfPropertyChange("IsEndPointPoint");
                    this.NotifyOfPropertyChange("CanSelectTechnicalPoint");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the flyout is open.
        /// </summary>
        public bool IsFlyoutOpen
        {
            get
            {
                return this.isFlyoutOpen;
            }

            set
            {
                if (this.isFlyoutOpen != value)
                {
                    this.isFlyoutOpen = value;
                    this.NotifyOfPropertyChange("IsFlyoutOpen");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current selected technical point is the start point.
        /// </summary>
        public bool IsStartPoint
        {
            get
            {
                return this.isStartPoint;
            }

            set
            {
                // Returns early when unchanged, so the mutual reset with IsEndPointPoint stops
                // after one step.
                if (Equals(value, this.isStartPoint))
                {
                    return;
                }

                this.isStartPoint = value;

                if (this.isStartPoint)
                {
                    // Mirrors IsEndPointPoint: setting start clears end, and the position switches
                    // to the application's start point when it exists.
                    this.IsEndPointPoint = !this.isStartPoint;

                    var levelApp = this.LevelLineApplication;
                    if (levelApp != null && levelApp.StartPoint != null)
                    {
                        this.ExtendedPosition = new ExtendedPosition(this.LevelLineApplication.StartPoint, this.DocumentContext.Perspective);
                        this.NotifyOfPropertyChange("SelectTechnicalPointButtonAutomationId");
                        this.NotifyOfPropertyChange("TitleSelectTechnicalPointFlyout");
                    }
                }

                this.NotifyOfPropertyChange("IsStartPoint");
                this.NotifyOfPropertyChange("CanSelectTechnicalPoint");
            }
        }

        /// <summary>
        /// Gets the level target.
        /// </summary>
        public ILevelTarget LevelTarget
        {
            get
            {
                return this.type;
            }

            private set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Gets the automation id of the select technical point button.
        /// </summary>
        public string SelectTechnicalPointButtonAutomationId
        {
            get
            {
                // Start is checked before end; when neither flag is set the id carries the setup
                // index, e.g. IndexLevelSetup 3 gives "SELECT_POINT_BUTTON_LEVELSETUP_3".
                if (this.isStartPoint)
                {
                    return "PT_START";
                }

                if (this.isEndPoint)
                {
                    return "PT_ENDPOINT";
                }

                return string.Format("SELECT_POINT_BUTTON_LEVELSETUP_{0}", this.IndexLevelSetup);
            }
        }

        /// <summary>
        /// Gets the select technical point flyout view model.
        /// </summary>
        public SelectTechnicalPointFlyoutViewModel SelectTechnicalPointFlyout
        {
            get
            {
                return this.selectTechnicalPointFlyout;
            }

            private set
            {
                this.selectTechnicalPointFlyout = value;
            }
        }

        /// <summary>
        /// Gets the title of SelectTechnicalPointFlyout
        /// </summary>
        public string TitleSelectTechnicalPointFlyout
        {
            get
            {
                // Same precedence as the automation id: start, then end, then the generic title.
                if (this.isStartPoint)
                {
                    return Resources.Wizard_LevelLineProcessing_Calculation_SelectStartPoint;
                }
                else if (this.isEndPoint)
                {
                    return Resources.Wizard_LevelLineProcessing_Calculation_SelectEndPoint;
                }
                else
                {
                    return Resources.Wizard_LevelLineProcessing_Calculation_SelectPoint;
                }
            }
        }

        /// <summary>
        /// Decides whether a point is an intermediate turning point of the line. The line's start
        /// and end points never count. Setups are scanned in order, and the first measurement that
        /// targets the point decides the result, so a match in an excluded position returns false
        /// even if the point appears later.
        /// </summary>
        private bool IsLevelLineTurningPoint(ITechnicalPoint technicalPoint)
        {
            if (this.queryCache == null || this.LevelLineApplication == null || technicalPoint == null)
            {
                return false;
            }

            if (this.LevelLineApplication.StartPoint != null && this.LevelLineApplication.StartPoint.IsIdentical(technicalPoint))
            {
                return false;
            }

            if (this.LevelLineApplication.EndPoint != null && this.LevelLineApplication.EndPoint.IsIdentical(technicalPoint))
            {
                return false;
            }

            // Null setups and null measurements are skipped; a measurement without a target point
            // is ignored.
            var levelSetups = this.LevelLineApplication.LevelSetups;

            for (var i = 0; i < levelSetups.Count; ++i)
            {
                var levelSetup = levelSetups[i];
                if (levelSetup == null)
                {
                    continue;
                }

                foreach (var measurement in levelSetup.Measurements.WhereNotNull())
                {
                    var tpIndex = measurement.TargetTechnicalPoint();
                    if (tpIndex == null)
                    {
                        continue;
                    }

                    // In the first setup the backsight targets the line's start. With the start
                    // flag, or with the end flag on a loop line, that backsight target is not
                    // treated as a turning point.
                    if (i == 0 && (this.isStartPoint || (this.isEndPoint && this.LevelLineApplication.IsLoop())))
                    {
                        if (measurement.IsBacksightMeasurement() && technicalPoint.IsIdentical(tpIndex))
                        {
                            return false;
                        }
                    }

                    // In the last setup the foresight targets the line's end. With the end flag,
                    // or with the start flag on a loop line, that foresight target is not treated
                    // as a turning point.
                    if (i == levelSetups.Count - 1 && (this.isEndPoint || (this.isStartPoint && this.LevelLineApplication.IsLoop())))
                    {
                        if (measurement.IsForesightMeasurement() && technicalPoint.IsIdentical(tpIndex))
                        {
                            return false;
                        }
                    }

                    // Any other measurement that targets the point marks it as a turning point.
                    if (technicalPoint.IsIdentical(tpIndex))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Raises the constraints event only when a point is selected and the row is the start or
        /// end point, then closes the flyout. It deactivates the flyout with close set to true.
        /// </summary>
        private void OnAcceptPoint(object sender)
        {
            if (this.SelectTechnicalPointFlyout.SelectedTechnicalPoint != null && this.CanSelectTechnicalPoint)
            {
                this.levelLineApplicationConstraintsChanged(this, EventArgs.Empty);
            }

            this.IsFlyoutOpen = false;

            var selectTechnicalPointFlyoutViewModel = this.SelectTechnicalPointFlyout;
            if (selectTechnicalPointFlyoutViewModel == null)
            {
                return;
            }

            ((IDeactivate)selectTechnicalPointFlyoutViewModel).Deactivate(true);
        }

        /// <summary>
        /// Closes and deactivates the flyout without raising the constraints event.
        /// </summary>
        private void OnCancelSelectPoint(object sender)
        {
            this.IsFlyoutOpen = false;

            var selectTechnicalPointFlyoutViewModel = this.SelectTechnicalPointFlyout;
            if (selectTechnicalPointFlyoutViewModel != null)
            {
                ((IDeactivate)selectTechnicalPointFlyoutViewModel).Deactivate(true);
            }
        }

        /// <summary>
        /// Empties every cell: NaN marks a missing number, which the tolerance checks in
        /// SetLevelTarget treat as within tolerance. The tolerance flags themselves are not touched
        /// here.
        /// </summary>
        private void ResetLevelTarget()
        {
            this.Kind = string.Empty;
            this.MeasureMode = string.Empty;
            this.PointId = string.Empty;
            this.Azimuth = double.NaN;
            this.Backsight = double.NaN;
            this.Foresight = double.NaN;
            this.Spread = double.NaN;
            this.StandardDeviation = double.NaN;
            this.MeanStandardDeviation = double.NaN;
            this.HeightDifference = double.NaN;
            this.HeightDifferenceCorrection = double.NaN;
            this.DistanceBalance = double.NaN;
            this.StationDifference = double.NaN;
            this.StationForesightsDifference = double.NaN;
            this.StationBacksigthsDifference = double.NaN;
            this.NumberOfMeasurements = double.NaN;
            this.Distance = double.NaN;
            this.Rise = double.NaN;
            this.Fall = double.NaN;
            this.SequentialHeightDifference = double.NaN;
            this.Intermediate = double.NaN;
            this.TotalDistance = double.NaN;
            this.TotalStationDifference = double.NaN;
            this.TotalDistanceBalance = double.NaN;
            this.Temperature = double.NaN;
            this.CalibrationTemperature = double.NaN;
            this.ExpansionCoefficient = double.NaN;
            this.ApplyEarthCurvatureCorrection = false;
            this.ApplyEarthCurvatureCorrectionInfo = string.Empty;
            this.IsActive = false;
            this.ExtendedPosition = null;
        }

        private void SetLevelTarget(ILevelTarget newLevelTarget)
        {
            // Clearing first keeps values of the previous target from surviving into the new one.
            // A null target leaves the row blank and keeps the flyout created earlier.
            this.ResetLevelTarget();

            this.LevelTarget = newLevelTarget;

            if (this.LevelTarget == null)
            {
                return;
            }

            ITechnicalPoint technicalPoint = this.LevelTarget.TechnicalPoint;
            if (technicalPoint != null)
            {
                // Without a technical point the position stays null from the reset.
                this.ExtendedPosition = new ExtendedPosition(technicalPoint, this.DocumentContext.Perspective);
            }

            if (this.hasStatistics)
            {
                // Reads the setup at IndexLevelSetup, so that index must be valid for LevelSetups.
                // Without a result, the statistics cells stay NaN.
                var result = this.LevelLineApplication.LevelSetups[this.IndexLevelSetup].Result;
                if (result != null)
                {
                    HeightDifference = result.HeightDifference;
                    HeightDifferenceCorrection = result.HeightDifferenceCorrection;
                    DistanceBalance = result.StationDistanceBalance;
                    TotalDistanceBalance = result.TotalDistanceBalance;
                    TotalDistance = result.TotalDistance;
                    // Backsight, foresight and station differences exist only for methods with
                    // multiple sights; otherwise they stay NaN.
                    if (LevelLineApplication.Method.HasMultipleSights())
                    {
                        StationBacksigthsDifference = result.StationBacksigthsDifference;
                        StationForesightsDifference = result.StationForesigthsDifference;
                        StationDifference = result.StationDifference;
                        TotalStationDifference = result.TotalStationDifference;
                    }
                }
            }

            // Without a parameter the tolerance flags are not assigned and keep their previous
            // values.
            var levelLineParameter = this.LevelLineApplication.Parameter;
            if (levelLineParameter != null)
            {
                if (LevelLineApplication.Method.HasMultipleSights())
                {
                    // Each check passes when it is disabled, when the value is NaN, or when the
                    // absolute value is strictly below the maximum. For example, with a maximum of
                    // 5, a value of -5 fails because 5 is not less than 5.
                    var isStationBacksightsDifferenceValid = !levelLineParameter.UseDoubleObservationDifference
                                                             || double.IsNaN(this.StationBacksigthsDifference)
                                                             || Math.Abs(this.StationBacksigthsDifference) < levelLineParameter.MaxDoubleObservationDifference;
                    StationBacksigthsDifferenceInTolerance = isStationBacksightsDifferenceValid;

                    var isStationForesightsDifferenceValid = !levelLineParameter.UseDoubleObservationDifference
                                                             || double.IsNaN(this.StationForesightsDifference)
                                                             || Math.Abs(this.StationForesightsDifference) < levelLineParameter.MaxDoubleObservationDifference;
                    StationForesightsDifferenceInTolerance = isStationForesightsDifferenceValid;

                    var isStationDifferenceValid = !levelLineParameter.UseStationDifference
                                                   || double.IsNaN(this.StationDifference)
                                                   || Math.Abs(this.StationDifference) < levelLineParameter.MaxStationDifference;
                    StationDifferenceInTolerance = isStationDifferenceValid;
                }

                var isDistanceBalanceValid = !levelLineParameter.UseDistanceBalance
                                             || double.IsNaN(this.DistanceBalance)
                                             || Math.Abs(this.DistanceBalance) < levelLineParameter.MaxDistanceBalance;
                DistanceBalanceInTolerance = isDistanceBalanceValid;

                var isHeightErrorValid = !levelLineParameter.UseHeightError
                                         || double.IsNaN(this.HeightDifferenceCorrection)
                                         || Math.Abs(this.HeightDifferenceCorrection) < levelLineParameter.MaxHeightError;
                HeightErrorInTolerance = isHeightErrorValid;
            }

            // Filter for the flyout's candidate points. A candidate must have the same point id as
            // the technical point targeted by this level target, have an orthometric height in the
            // current perspective, and not be a turning point. The lambda reads LevelTarget and
            // the start and end flags when it runs, not when it is created.
            this.SelectTechnicalPointFlyout = new SelectTechnicalPointFlyoutViewModel(tp =>
            {
                return string.Equals(tp.PointId(), LevelLineApplication.TargetTechnicalPoint(LevelTarget).PointId())
                && ExtendedTechnicalPoint.HasOrthometricHeight(tp, DocumentContext.Perspective)
                && !IsLevelLineTurningPoint(tp);
            });
        }
    }
}
