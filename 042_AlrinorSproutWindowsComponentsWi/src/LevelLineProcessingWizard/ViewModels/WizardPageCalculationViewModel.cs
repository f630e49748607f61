/*
 * Runs a level line adjustment for a wizard page, then shows the result as a flat list of
 * booking-sheet grid rows and two tolerance flags. Each time the page activates, it reads the
 * multiple-sights and staff-correction flags, turns validation off and recalculates. CanGoNext
 * turns validation back on and allows moving on only after a successful calculation with no
 * validation errors. Calculate converts the start and end points to local grid positions and runs
 * the adjustment. Only if that succeeds does it rebuild the rows and tolerance flags. When a row's
 * point-selection flyout is opened, a constraint-change handler is attached; once a point is
 * picked it updates the context, recalculates and detaches.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    using Math = System.Math;
    /// <summary>
    /// Wizard page for the calculation step of level line processing; the wizard context supplies
    /// the application, perspective, unit settings and query cache.
    /// </summary>
    public sealed class WizardPageCalculationViewModel : WizardPageViewModelBase
    {
        #region Fields

        private readonly LevelLineProcessingWizardContext levelLineProcessingWizardContext;
        private readonly BindableCollection<WizardLevelBookingSheetGridViewModel> bookingSheetItems;
        /// <summary>
        /// Set by every Calculate call; when the adjustment fails, the rows and tolerance flags
        /// keep whatever the last successful run produced.
        /// </summary>
        private bool hasCalculationSucceeded;
        /// <summary>
        /// Stays false until UpdateToleranceChecks runs, which happens only after a successful
        /// calculation.
        /// </summary>
        private bool levelLineHeightErrorInTolerance;
        private bool levelLineMisclosureInTolerance;
        private bool useMultipleSightsResults;
        private bool useStaffCorrections;

        #endregion

        /// <summary>
        /// Requires a non-null context, since every property and calculation reads through it.
        /// </summary>
        public WizardPageCalculationViewModel(LevelLineProcessingWizardContext levelLineProcessingWizardContext)
        {
            if (levelLineProcessingWizardContext == null)
                throw new ArgumentNullException("levelLineProcessingWizardContext");

            this.levelLineProcessingWizardContext = levelLineProcessingWizardContext;
            this.DisplayName = Resources.Wizard_LevelLineProcessing_Calculation_PageName;
            // Created once and refilled in place by UpdateBookingSheetItems, so bound views keep
            // the same collection instance.
            bookingSheetItems = new BindableCollection<WizardLevelBookingSheetGridViewModel>();
        }

        #region Properties

        public BindableCollection<WizardLevelBookingSheetGridViewModel> BookingSheetItems => bookingSheetItems;

        public LevelLineApplicationViewModel LevelLineApplicationViewModel => levelLineProcessingWizardContext.LevelLineApplicationViewModel;

        public bool LevelLineHeightErrorInTolerance
        {
            get { return levelLineHeightErrorInTolerance; }
            set
            {
                // Raises the change notification only when the value actually changes, so repeated
                // recalculations with equal results stay silent.
                if (levelLineHeightErrorInTolerance.Equals(value))
                    return;

                levelLineHeightErrorInTolerance = value;
                NotifyOfPropertyChange(nameof(LevelLineHeightErrorInTolerance));
            }
        }

        public bool LevelLineMisclosureInTolerance
        {
            get { return levelLineMisclosureInTolerance; }
            set
            {
                if (levelLineMisclosureInTolerance.Equals(value))
                    return;

                levelLineMisclosureInTolerance = value;
                NotifyOfPropertyChange(nameof(LevelLineMisclosureInTolerance));
            }
        }

        /// <summary>
        /// Resolved through Current on each read rather than cached, so it reflects whatever the
        /// settings currently hold.
        /// </summary>
        public IUnitSettings UnitSettings => levelLineProcessingWizardContext.UnitSettings.Current;

        public bool UseMultipleSightsResults
        {
            get { return useMultipleSightsResults; }
            // Set only in OnActivate and raises no change notification.
            private set { useMultipleSightsResults = value; }
        }

        public bool UseStaffCorrections
        {
            get { return useStaffCorrections; }
            private set { useStaffCorrections = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calling this has a side effect: it re-enables validation, so errors disabled in
        /// OnActivate become visible from the first check on.
        /// </summary>
        public override bool CanGoNext()
        {
            LevelLineApplicationViewModel.BoxingContext.ValidationContext.EnableValidation();
            // Both conditions are needed; a failed adjustment blocks the page even when no
            // validation errors exist.
            return hasCalculationSucceeded && !LevelLineApplicationViewModel.BoxingContext.ValidationContext.HasAnyErrors;
        }

        /// <summary>
        /// Receives the row object from the view; anything other than a target grid row, or a row
        /// without a selection flyout, is ignored.
        /// </summary>
        public void OnConstraintChange(object o)
        {
            var gridElement = o as WizardLevelTargetGridViewModel;

            SelectTechnicalPointFlyoutViewModel selectionFlyuot = null;
            if (gridElement != null)
                selectionFlyuot = gridElement.SelectTechnicalPointFlyout;

            if (selectionFlyuot == null)
                return;

            // The flyout is marked open before it is activated, so the view shows it with its
            // selection already live.
            gridElement.IsFlyoutOpen = true;

            var activateable = (IActivate)gridElement.SelectTechnicalPointFlyout;
            if (activateable == null)
                return;

            activateable.Activate();

            // Each call adds one subscription, and the handler removes one once it gets as far as
            // applying a selected point.
            gridElement.LevelLineApplicationConstraintsChanged += OnLevelLineApplicationConstraintsChanged;
        }

        /// <summary>
        /// Runs on every activation of the page, so the adjustment and the rows are rebuilt each
        /// time the user comes back to this step.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            UseMultipleSightsResults = LevelLineApplicationViewModel.Method.HasMultipleSights();
            var parameter = LevelLineApplicationViewModel.Parameter;
            if (parameter != null)
                UseStaffCorrections = parameter.UseLevelStaffCorrection;

            // Validation is held off while the page recalculates; CanGoNext switches it back on.
            LevelLineApplicationViewModel.BoxingContext.ValidationContext.DisableValidation();

            Calculate();
        }

        /// <summary>
        /// Returns null for a missing point and the point's own position when it is already in the
        /// local grid. Otherwise it converts through ExtendedPosition using the perspective.
        /// Arguments arrive as object and are cast.
        /// </summary>
        private static IPosition ToLocalGridPosition(object technicalPoint, object perspective)
        {
            if (technicalPoint == null)
                return null;

            var refPosition = ((ITechnicalPoint)technicalPoint).Position;
            if (refPosition.IsLocalGrid())
                return refPosition;

            return new ExtendedPosition((ITechnicalPoint)technicalPoint, (IPerspective)perspective).LocalGridPosition;
        }

        private void Calculate()
        {
            // Start and end positions may be null when the application has no such point.
            var adjustment = new LevelLineAdjustment((ILevelLineApplication)LevelLineApplicationViewModel,
                ToLocalGridPosition(LevelLineApplicationViewModel.StartPoint, levelLineProcessingWizardContext.Perspective),
                ToLocalGridPosition(LevelLineApplicationViewModel.EndPoint, levelLineProcessingWizardContext.Perspective));

            // Without parameters the balance method falls back to None.
            hasCalculationSucceeded = adjustment.TryCalculate(LevelLineApplicationViewModel.Parameter?.BalanceMethod ?? LevelLineBalanceMethod.None);
            // On failure nothing further is updated; the flag alone blocks CanGoNext.
            if (!hasCalculationSucceeded)
                return;

            UpdateBookingSheetItems();
            UpdateToleranceChecks();
        }

        /// <summary>
        /// Applies a point chosen in a row's flyout, but only for rows that allow point selection
        /// and when a point has actually been selected.
        /// </summary>
        private void OnLevelLineApplicationConstraintsChanged(object sender, EventArgs e)
        {
            var gridElement = sender as WizardLevelTargetGridViewModel;

            SelectTechnicalPointFlyoutViewModel flyout = null;
            if (gridElement != null)
                flyout = gridElement.SelectTechnicalPointFlyout;

            if (flyout == null)
                return;

            if (!gridElement.CanSelectTechnicalPoint)
                return;

            var selectedPoint = (ITechnicalPoint)gridElement.SelectTechnicalPointFlyout.SelectedTechnicalPoint;
            if (selectedPoint == null)
                return;

            ITechnicalPoint startPoint = null;
            ITechnicalPoint endPoint = null;
            // A start row sets only the start point and an end row sets only the end point. A row
            // marked as neither leaves both null, so the context is not updated, although the
            // adjustment still reruns below.
            if (gridElement.IsStartPoint)
                startPoint = selectedPoint;
            else if (gridElement.IsEndPointPoint)
                endPoint = selectedPoint;

            if (startPoint != null || endPoint != null)
                levelLineProcessingWizardContext.UpadateLevelLineApplication(startPoint, endPoint);

            Calculate();

            // Detaching here pairs with the subscription in OnConstraintChange; the early returns
            // above leave the handler attached.
            gridElement.LevelLineApplicationConstraintsChanged -= OnLevelLineApplicationConstraintsChanged;
        }

        /// <summary>
        /// Rebuilds every booking-sheet row from the level setups in measurement order, then
        /// notifies the view.
        /// </summary>
        private void UpdateBookingSheetItems()
        {
            using (var appender = new BindableCollectionAppender<WizardLevelBookingSheetGridViewModel>(BookingSheetItems))
            {
                // Clearing first means rows from any earlier run are discarded, not merged.
                appender.Clear();

                var perspective = levelLineProcessingWizardContext.Perspective;
                var representationProvider = (EntityRepresentationProvider)perspective.RepresentationProvider;
                var startPoint = LevelLineApplicationViewModel.StartPoint;
                var endPoint = LevelLineApplicationViewModel.EndPoint;

                EntityRepresentation startPointRepresentation = null;
                string startPointRoleName = string.Empty;
                // The start label falls back to Resources.Unknown when the point has no id; the
                // image comes from the perspective's representation provider.
                if (startPoint != null)
                {
                    var startPointLabel = startPoint.PointId() ?? Resources.Unknown;
                    startPointRepresentation = new EntityRepresentation(startPointLabel, ((EntityRepresentation)representationProvider.GetRepresentation((IMetadataProvider)startPoint)).ImageKey);
                    startPointRoleName = Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(startPoint.PointRole);
                }

                EntityRepresentation endPointRepresentation = null;
                string endPointRoleName = string.Empty;
                if (endPoint != null)
                {
                    var endPointLabel = endPoint.PointId() ?? Resources.Unknown;
                    endPointRepresentation = new EntityRepresentation(endPointLabel, ((EntityRepresentation)representationProvider.GetRepresentation((IMetadataProvider)endPoint)).ImageKey);
                    endPointRoleName = Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(endPoint.PointRole);
                }

                var levelSetups = LevelLineApplicationViewModel.LevelSetups;
                for (int i = 0; i < levelSetups.Count; ++i)
                {
                    WizardLevelTargetGridViewModel current = null;
                    var measurements = levelSetups[i].Measurements;

                    // Only the first setup gets a start row, built from its first backsight
                    // measurement.
                    if (i == 0)
                    {
                        for (int j = 0; j < measurements.Count; ++j)
                        {
                            if (!measurements[j].IsBacksightMeasurement())
                                continue;

                            var backsight = measurements[j];
                            var level = ((IMeasurement)backsight).Target as ILevelTarget;
                            if (level != null)
                            {
                                // When the application has no start point, the start row is
                                // labelled from the backsight's own target point instead.
                                if (startPoint == null)
                                {
                                    var technicalPoint = ((IMeasurement)backsight).TargetTechnicalPoint();
                                    var technicalPointId = technicalPoint.PointId() ?? Resources.Unknown;
                                    startPointRepresentation = new EntityRepresentation(technicalPointId, ((EntityRepresentation)representationProvider.GetRepresentation((IMetadataProvider)technicalPoint)).ImageKey);
                                    startPointRoleName = Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(technicalPoint.PointRole);
                                }

                                // The start row is marked as both turning point and start point,
                                // and is passed false for the final constructor flag.
                                var target = new WizardLevelTargetGridViewModel(levelLineProcessingWizardContext, level, startPointRepresentation, LevelLineApplicationViewModel, i, j, startPointRoleName, levelLineProcessingWizardContext.QueryCache, false)
                                {
                                    IsActive = backsight.IsActive,
                                    IsTurningPoint = true,
                                    IsStartPoint = true
                                };
                                appender.Add(target);
                            }
                            // The loop stops at the first backsight even when its target is not a
                            // level target, so that case produces no start row.
                            break;
                        }
                    }

                    // Every measurement other than the Backsight and None kinds gets a measurement
                    // row.
                    for (int j = 0; j < measurements.Count; ++j)
                    {
                        var measurement = measurements[j];
                        if (measurement.Kind == LevelMeasurementKind.Backsight)
                            continue;
                        if (measurement.Kind == LevelMeasurementKind.None)
                            continue;

                        var techPoint = ((IMeasurement)measurement).TargetTechnicalPoint();
                        var techPointId = techPoint.PointId() ?? Resources.Unknown;
                        var pointRepresentation = new EntityRepresentation(techPointId, ((EntityRepresentation)representationProvider.GetRepresentation((IMetadataProvider)techPoint)).ImageKey);
                        string name = Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(techPoint.PointRole);

                        // In the first setup, a measurement the extension reports as a backsight
                        // takes the start point's label and role.
                        if (i == 0 && measurement.IsBacksightMeasurement())
                        {
                            pointRepresentation = startPointRepresentation;
                            name = startPointRoleName;
                        }
                        else if (i == levelSetups.Count - 1 && measurement.IsForesightMeasurement() && endPoint != null)
                        {
                            pointRepresentation = endPointRepresentation;
                            name = endPointRoleName;
                        }

                        // This measurement row is added before any target row for the same setup.
                        appender.Add(new WizardLevelMeasurementGridViewModel(levelLineProcessingWizardContext, measurement, pointRepresentation, LevelLineApplicationViewModel, i, j, name));

                        // Target kinds always qualify for a target row, and Instrument kinds
                        // qualify only under a multiple-sights method. Because current is
                        // overwritten, the last qualifying measurement in the setup wins.
                        if ((LevelLineApplicationViewModel.Method.HasMultipleSights() && measurement.Kind == LevelMeasurementKind.Instrument)
                            || measurement.Kind == LevelMeasurementKind.Target)
                        {
                            var targetPoint = ((IMeasurement)measurement).Target as ILevelTarget;
                            if (targetPoint != null)
                            {
                                current = new WizardLevelTargetGridViewModel(levelLineProcessingWizardContext, targetPoint, pointRepresentation, LevelLineApplicationViewModel, i, j, name, levelLineProcessingWizardContext.QueryCache, j != 0)
                                {
                                    IsActive = measurement.IsActive,
                                    IsTurningPoint = true
                                };
                            }
                        }

                        // A target row is appended only while handling the setup's last
                        // measurement. For example, measurements [Backsight, Instrument, Target]
                        // give rows for Instrument, then Target, then the Target's target row. If
                        // the last measurement is Backsight or None, it is skipped earlier and the
                        // setup gets no target row.
                        if (j != measurements.Count - 1 || current == null)
                            continue;

                        // The target row of the last setup is marked as the end point, and takes
                        // the end point's label, image and role text when an end point exists.
                        if (i == levelSetups.Count - 1)
                        {
                            current.IsEndPointPoint = true;
                            if (endPoint != null)
                            {
                                current.Name = endPointRepresentation.Label;
                                current.ImageKey = endPointRepresentation.ImageKey;
                                current.ToolTip = endPointRoleName;
                            }
                        }

                        appender.Add(current);
                    }
                }
            }

            // Raised once after the rebuild, in addition to whatever the collection itself
            // reports.
            NotifyOfPropertyChange(nameof(BookingSheetItems));
        }

        /// <summary>
        /// Compares the adjustment's misclosure and height error against the parameter limits and
        /// stores the outcome in the two tolerance flags.
        /// </summary>
        private void UpdateToleranceChecks()
        {
            var parameter = LevelLineApplicationViewModel.Parameter;
            var result = LevelLineApplicationViewModel.Result;

            // Without parameters or a result, both checks count as passed.
            if (parameter == null || result == null)
            {
                LevelLineMisclosureInTolerance = true;
                LevelLineHeightErrorInTolerance = true;
                return;
            }

            // Checked only when the tolerance is enabled and both values are numbers. The
            // comparison uses the absolute error and is inclusive: an error of -0.004 against a
            // maximum of 0.005 gives 0.004 <= 0.005, so the flag is true.
            if (parameter.UseLevelLineTolerance && !double.IsNaN(parameter.MaxLevelLineTolerance) && !double.IsNaN(result.LevelLineError))
                LevelLineMisclosureInTolerance = Math.Abs(result.LevelLineError) <= parameter.MaxLevelLineTolerance;
            else
                LevelLineMisclosureInTolerance = true;

            // Same rule for the height error: a disabled check or a NaN value leaves the flag
            // true.
            if (parameter.UseHeightError && !double.IsNaN(parameter.MaxHeightError) && !double.IsNaN(result.HeightError))
                LevelLineHeightErrorInTolerance = Math.Abs(result.HeightError) <= parameter.MaxHeightError;
            else
                LevelLineHeightErrorInTolerance = true;
        }

        #endregion
    }
}
