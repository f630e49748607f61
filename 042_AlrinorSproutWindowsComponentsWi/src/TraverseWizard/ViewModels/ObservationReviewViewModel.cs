/*
 * Backs the traverse wizard page where the user reviews backsight and foresight observations for
 * each traverse setup and sets the tolerances they are checked against. Activate rebuilds the
 * parent's traverse and creates one grid view model per setup. Where reduced-measurement
 * applications are in use, it first swaps in reduced measurements taken from those applications
 * and records them as fixed. Two recalculations then run whenever measurements or tolerances
 * change: one reduces each setup's measurements and flags residuals, which also decides whether
 * the page may finish; the other compares distances and height differences between neighbouring
 * setups. Deactivation unsubscribes, disposes and clears the setup view models, so the next
 * activation starts from scratch.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geomatics.Contracts.Tps;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Windows.Components.Wizards.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.UserControls.Wizard;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using MeasurementResiduals = Alrinor.Sprout.Geomatics.Tps.MeasurementResiduals;

    /// <summary>    
    /// Observation Review view model. 
    /// </summary>
    internal partial class ObservationReviewViewModel : WizardPageViewModelBase, IDisposable
    {
        /// <summary>
        /// Reduced measurements taken over from set-of-angles or measure-foresight applications
        /// during Activate; UpdateQuality skips re-reducing any measurement found here, so those
        /// keep the values the application produced. Emptied at the start of every Activate.
        /// </summary>
        private readonly IdentitySet<ITPSMeasurement> immutableTpsMeasurements;
        /// <summary>
        /// Owning wizard, the source of the traverse, its application, project and default TPS
        /// settings, the extract page and the unit abbreviation; the residual tolerance properties
        /// read it without null checks.
        /// </summary>
        private readonly TraverseWizardViewModel parent;
        /// <summary>
        /// Mean leg differences from the last CalculateDistanceAndDeltaHeightDifferences run; entry
        /// k belongs to both setup k's foresight and setup k+1's backsight.
        /// </summary>
        private IList<double> differences;
        /// <summary>
        /// Backing value for PageFinished; false once any reviewed setup lacks an active backsight
        /// or foresight measurement.
        /// </summary>
        private bool hasValidMeasurementCount;
        private bool isDisposed;
        /// <summary>
        /// Set on the first Activate so project settings are copied into a new traverse only once,
        /// not on every return to the page.
        /// </summary>
        private bool isVisited;
        /// <summary>
        /// Traverse application taken from the parent in Activate; input to the numerics that
        /// decide closure and compute leg differences.
        /// </summary>
        private TPSTraverseApplication traverseApplication;
        /// <summary>
        /// One view model per traverse setup, in the application's setup order. The order matters
        /// because the difference calculation pairs each setup with the next one. Rebuilt in
        /// Activate and emptied in OnDeactivate.
        /// </summary>
        private BindableCollection<TPSTraverseSetupGridViewModel> traverseSetupViewModels;

        #region Properties

        /// <summary>
        /// Gets the column header text of traverse height difference column.
        /// </summary>
        public string ColumnHeaderTraverseDeltaHeight
        {
            get
            {
                // Every column header inserts the parent's current unit abbreviation into a
                // localized resource pattern, so headers follow the active unit setting.
                return string.Format(
                    CultureInfo.CurrentUICulture,
                    Resources.Wizard_Traverse_DeltaHeight,
                    this.parent.CurrentUnitAbbreviation);
            }
        }

        /// <summary>
        /// Gets the column header text of traverse height difference column.
        /// </summary>
        public string ColumnHeaderTraverseDeltaHeightDifference
        {
            get
            {
                return string.Format(
                    CultureInfo.CurrentUICulture,
                    Resources.Wizard_Traverse_DeltaHeightDifference,
                    this.parent.CurrentUnitAbbreviation);
            }
        }

        /// <summary>
        /// Gets the column header text of traverse difference column.
        /// </summary>
        public string ColumnHeaderTraverseDifference
        {
            get
            {
                return string.Format(
                    CultureInfo.CurrentUICulture,
                    Resources.Wizard_Traverse_Difference,
                     this.parent.CurrentUnitAbbreviation);
            }
        }

        /// <summary>
        /// Gets the column header text of traverse distance column.
        /// </summary>
        public string ColumnHeaderTraverseDistance
        {
            get
            {
                return string.Format(
                    CultureInfo.CurrentUICulture,
                    Resources.Wizard_Traverse_Distance,
                    this.parent.CurrentUnitAbbreviation);
            }
        }

        /// <summary>
        /// Gets or sets the mean differences of the traverse legs.
        /// </summary>
        public IList<double> Differences
        {
            get
            {
                return this.differences;
            }

            // Raises a change notification on every assignment, even when the same list is set
            // again.
            set
            {
                this.differences = value;
                this.NotifyOfPropertyChange(() => this.Differences);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether input has valid measurement count.
        /// </summary>
        public bool HasValidMeasurementCount
        {
            get
            {
                return this.hasValidMeasurementCount;
            }

            set
            {
                bool read = value;
                // Notifies only on a real change; PageFinished is raised as well because it is
                // derived from this value.
                if (read != this.hasValidMeasurementCount)
                {
                    this.hasValidMeasurementCount = read;
                    this.NotifyOfPropertyChange("PageFinished");
                    this.NotifyOfPropertyChange(() => this.PageFinished);
                }
            }
        }

        /// <summary>
        /// Gets or sets the delta height difference of the traverse parameters.
        /// </summary>
        public double MaxDeltaHeightDifference
        {
            get
            {
                // Walks parent, traverse, application and parameter; if any is missing, d stays
                // null and the value falls through to the default.
                double? d = null;
                if (this.parent != null)
                {
                    if (this.parent.Traverse != null)
                    {
                        var parameter = this.parent.Traverse.Application?.Parameter;
                        if (parameter != null)
                        {
                            d = parameter.DeltaHeightDifference;
                        }
                    }
                }

                var deltaHeightDifference = d ?? double.NaN;
                // A stored NaN is treated the same as a missing parameter. Example: parameter NaN
                // and a perspective default of 0.02 gives 0.02. The result is NaN only when there
                // is no parent at all.
                if (!double.IsNaN(deltaHeightDifference))
                {
                    return deltaHeightDifference;
                }

                return this.parent != null ? this.parent.Perspective.TPSSettings.Default.DeltaHeightDifference : double.NaN;
            }

            set
            {
                var parameter = this.parent?.Traverse?.Application?.Parameter;
                // Has no effect without a parameter or when the value is unchanged. After storing,
                // the distance and height flags are recomputed because they are compared against
                // this limit.
                if (parameter != null && parameter.DeltaHeightDifference != value)
                {
                    parameter.DeltaHeightDifference = value;
                    this.CalculateDistanceAndDeltaHeightDifferences();
                    this.NotifyOfPropertyChange(() => this.MaxDeltaHeightDifference);
                }
            }
        }

        /// <summary>
        /// Gets or sets the distance difference of the traverse parameters.
        /// </summary>
        public double MaxDistanceDifference
        {
            get
            {
                double? d = null;
                if (this.parent != null)
                {
                    if (this.parent.Traverse != null)
                    {
                        var parameter = this.parent.Traverse.Application?.Parameter;
                        if (parameter != null)
                        {
                            d = parameter.DistanceDifference;
                        }
                    }
                }

                // Unlike MaxDeltaHeightDifference there is no fallback to default settings, so a
                // missing parameter yields NaN. Any comparison with NaN is false, so the distance
                // flags then compute as out of tolerance.
                return d ?? double.NaN;
            }

            set
            {
                // Same guard as the height limit: the value is written only to an existing
                // parameter and only when it differs, then the distance comparisons are refreshed.
                var parameter = this.parent?.Traverse?.Application?.Parameter;
                if (parameter != null && parameter.DistanceDifference != value)
                {
                    parameter.DistanceDifference = value;
                    this.CalculateDistanceAndDeltaHeightDifferences();
                    this.NotifyOfPropertyChange(() => this.MaxDistanceDifference);
                }
            }
        }

        /// <summary>
        /// Gets or sets residual angle in the project settings.
        /// </summary>
        public double MaxResHz
        {
            get
            {
                // The residual tolerances are stored on the traverse itself rather than on the
                // application parameter, so they need the traverse created in Activate.
                return this.parent.Traverse.ToleranceResidualsHorizontalAngle;
            }

            set
            {
                // Changing a residual limit reruns the residual checks of all setups and refreshes
                // page validity from the result.
                this.parent.Traverse.ToleranceResidualsHorizontalAngle = value;
                this.HasValidMeasurementCount = this.CalculateAngularAndHeightDifferences();
                this.NotifyOfPropertyChange(() => this.MaxResHz);
            }
        }

        /// <summary>
        /// Gets or sets distance residual in project settings.
        /// </summary>
        public double MaxResSd
        {
            get
            {
                return this.parent.Traverse.ToleranceResidualsDistance;
            }

            set
            {
                // Same pattern as MaxResHz, for the slope distance residual limit.
                this.parent.Traverse.ToleranceResidualsDistance = value;
                this.HasValidMeasurementCount = this.CalculateAngularAndHeightDifferences();
                this.NotifyOfPropertyChange(() => this.MaxResSd);
            }
        }

        /// <summary>
        /// Gets or sets vertical angle residual in project settings.
        /// </summary>
        public double MaxResV
        {
            get
            {
                return this.parent.Traverse.ToleranceResidualsVerticalAngle;
            }

            set
            {
                // Same pattern as MaxResHz. This limit feeds the flag CheckTolerance reports as
                // HeightIsInTolerance.
                this.parent.Traverse.ToleranceResidualsVerticalAngle = value;
                this.HasValidMeasurementCount = this.CalculateAngularAndHeightDifferences();
                this.NotifyOfPropertyChange(() => this.MaxResV);
            }
        }

        /// <summary>
        /// Gets a value indicating whether to proceed to the next traverse wizard page.
        /// </summary>
        public override bool PageFinished
        {
            get
            {
                // The wizard may move on only while every reviewed setup has at least one active
                // backsight and foresight measurement.
                return this.HasValidMeasurementCount;
            }
        }

        /// <summary>
        /// Gets the TPS two face carriage angle deviation item collections.
        /// </summary>
        public BindableCollection<TPSTraverseSetupGridViewModel> TraverseSetupViewModels
        {
            get
            {
                return this.traverseSetupViewModels;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use tolerances of the traverse parameters.
        /// </summary>
        public bool UseTolerances
        {
            get
            {
                // Defaults to false when the parent, traverse, application or parameter is
                // missing.
                bool? f = null;
                if (this.parent != null)
                {
                    if (this.parent.Traverse != null)
                    {
                        var parameter = this.parent.Traverse.Application?.Parameter;
                        if (parameter != null)
                        {
                            f = parameter.UseTraverseDataReview;
                        }
                    }
                }

                return f.GetValueOrDefault();
            }

            set
            {
                var parameter = this.parent?.Traverse?.Application?.Parameter;
                // Toggling affects both families of flags. Residual checks are rerun, which set
                // flags to true or false, or to null when switched off. Distance and height
                // comparisons are rerun as well.
                if (parameter != null && parameter.UseTraverseDataReview != value)
                {
                    parameter.UseTraverseDataReview = value;
                    this.HasValidMeasurementCount = this.CalculateAngularAndHeightDifferences();
                    this.CalculateDistanceAndDeltaHeightDifferences();
                    this.NotifyOfPropertyChange(() => this.UseTolerances);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Activates the current view model.
        /// </summary>
        public void Activate()
        {
            // A fresh traverse is created from the parent on every activation, so the residual
            // tolerances read below come from this new instance.
            this.parent.Traverse = this.parent.CreateTraverse();
            this.traverseApplication = this.parent.TraverseApplication;
            // Emptied before refilling so measurements taken over on an earlier visit no longer
            // block quality recalculation.
            this.immutableTpsMeasurements.Clear();
            if (!this.isVisited)
            {
                // Copies project settings through the property setters, so each one also triggers
                // its recalculation and notification.
                if (this.parent.IsNewTraverse)
                {
                    this.ApplyTraverseProjectSettings();
                }

                this.isVisited = true;
            }

            // A new collection is built each time. The previous one was emptied, and its items
            // disposed, in OnDeactivate.
            this.traverseSetupViewModels = new BindableCollection<TPSTraverseSetupGridViewModel>();
            if (this.traverseApplication != null)
            {
                using (var newTraverseSetupViewModelAppender = new BindableCollectionAppender<TPSTraverseSetupGridViewModel>(this.traverseSetupViewModels))
                {
                    foreach (var traverseSetup in this.traverseApplication.TraverseSetups)
                    {
                        var isReducedMeasurementApplicationUsed = this.parent.IsReducedMeasurementApplicationUsed;
                        var hasMeasurementApplications = traverseSetup.InstrumentSetup.SetsOfAnglesApplication != null
                            || (traverseSetup.InstrumentSetup.MeasureForesightApplications != null && traverseSetup.InstrumentSetup.MeasureForesightApplications.Count > 0);
                        // Measurement applications are used only when the parent reports
                        // reduced-measurement mode and this setup has a sets-of-angles application
                        // or at least one measure-foresight application.
                        var useMeasurementApplications = isReducedMeasurementApplicationUsed && hasMeasurementApplications;

                        if (useMeasurementApplications)
                        {
                            var instrumentSetup = traverseSetup.InstrumentSetup;
                            var setOfAnglesApplication = instrumentSetup.SetsOfAnglesApplication;
                            if (setOfAnglesApplication != null)
                            {
                                // Matches an active target whose reduced measurement has the same
                                // target point id as the current backsight. SingleOrDefault throws
                                // if more than one target matches.
                                var backsightTarget = setOfAnglesApplication.Targets.SingleOrDefault(t => t.IsActive && t.Reduced != null && t.Reduced.TargetPointId().Equals(traverseSetup.Backsight.TargetPointId()));
                                if (backsightTarget != null)
                                {
                                    // The application's reduced measurement replaces the setup's
                                    // backsight, cloned when read-only, and is recorded so
                                    // UpdateQuality leaves it untouched.
                                    traverseSetup.Backsight = backsightTarget.Reduced.CloneIfReadOnly();
                                    this.immutableTpsMeasurements.Add(traverseSetup.Backsight);
                                }

                                var foresightTarget = setOfAnglesApplication.Targets.SingleOrDefault(t => t.IsActive && t.Reduced != null && t.Reduced.TargetPointId().Equals(traverseSetup.Foresight.TargetPointId()));
                                if (foresightTarget != null)
                                {
                                    traverseSetup.Foresight = foresightTarget.Reduced.CloneIfReadOnly();
                                    this.immutableTpsMeasurements.Add(traverseSetup.Foresight);
                                }
                            }

                            // Runs after the sets-of-angles lookup, so a matching
                            // measure-foresight application overrides the values taken from sets
                            // of angles.
                            if (instrumentSetup.MeasureForesightApplications != null)
                            {
                                // Applications are visited newest first, and the first one that
                                // matches both backsight and foresight sets the final values.
                                foreach (var measureForesightApplication in instrumentSetup.MeasureForesightApplications.OrderByDescending(x => x.DateTime))
                                {
                                    // A null application or one without a reduced backsight is
                                    // skipped, as is one whose backsight targets a different
                                    // point.
                                    var backsightReduced = measureForesightApplication != null ? measureForesightApplication.Backsight.Reduced : null;
                                    if (backsightReduced == null || !string.Equals(backsightReduced.TargetPointId(), traverseSetup.Backsight.TargetPointId()))
                                    {
                                        continue;
                                    }

                                    // The backsight alone is not enough: the application is used
                                    // only if it also has exactly one active foresight to the same
                                    // point as the setup's foresight.
                                    var foresightTarget = measureForesightApplication.Foresights.SingleOrDefault(t => t.IsActive && t.Reduced != null && t.Reduced.TargetPointId().Equals(traverseSetup.Foresight.TargetPointId()));
                                    if (foresightTarget == null)
                                    {
                                        continue;
                                    }

                                    traverseSetup.Backsight = measureForesightApplication.Backsight.Reduced.CloneIfReadOnly();
                                    this.immutableTpsMeasurements.Add(traverseSetup.Backsight);
                                    traverseSetup.Foresight = foresightTarget.Reduced.CloneIfReadOnly();
                                    this.immutableTpsMeasurements.Add(traverseSetup.Foresight);
                                    break;
                                }
                            }
                        }

                        // When measurement applications were used, every instrument measurement
                        // row in these view models is marked active for the traverse.
                        var reducedViewModel = this.CreateBacksightTPSReducedMeasurementViewModel(traverseSetup, useMeasurementApplications);
                        var foreSightViewModel = this.CreateForesightTPSReducedMeasurementViewModel(traverseSetup, useMeasurementApplications);

                        var traverseSetViewModel = TraverseViewModelFactory.CreateTPSTraverseSetupViewModel(
                            this.parent.ViewModelContext,
                            traverseSetup,
                            reducedViewModel,
                            foreSightViewModel);

                        // The flag reflects the wizard-wide mode, even when this setup had no
                        // applications to draw from.
                        traverseSetViewModel.IsUsedInReducedMeasurementApplication = isReducedMeasurementApplicationUsed;

                        // Edits inside a setup row come back through OnPropertyChanged; the
                        // handler is removed in OnDeactivate and Dispose.
                        traverseSetViewModel.PropertyChanged += this.OnPropertyChanged;

                        newTraverseSetupViewModelAppender.Add(traverseSetViewModel);
                    }
                }
            }

            // Runs only after the collection is complete, because the difference calculation reads
            // each setup's neighbour.
            this.HasValidMeasurementCount = this.CalculateAngularAndHeightDifferences();
            this.CalculateDistanceAndDeltaHeightDifferences();

            // An empty property name tells bindings that every property may have changed.
            this.NotifyOfPropertyChange(string.Empty);
        }

        /// <summary>
        /// Calculates the angular and height differences.
        /// </summary>
        /// <param name="setup">
        /// The setup.
        /// </param>
        /// <returns>
        /// A value indicating whether the input is valid to continue.
        /// </returns>
        public bool CalculateAngularAndHeightDifferences(
            TPSTraverseSetupGridViewModel setup = null)
        {
            bool hasValidMeasurementCount = true;
            // With no argument, every setup is checked without stopping early, so all flags are
            // refreshed; the result is false if any setup fails. An empty collection returns true.
            if (setup == null)
            {
                foreach (var v in this.traverseSetupViewModels)
                {
                    if (!this.CalculateAngularAndHeightDifferences(v))
                    {
                        hasValidMeasurementCount = false;
                    }
                }

                return hasValidMeasurementCount;
            }

            // Quality values are cleared first so values from a previous run are not left behind
            // when nothing new is computed.
            setup.ClearQualityValues();

            IList<TPSInstrumentMeasurementGridViewModel> backsightMeasurements = null;
            if (setup.BacksightMeasurementViewModel != null)
            {
                // Instrument measurements are reduced and checked. The side is valid only if at
                // least one row has IsActiveTraverse true. Example: two backsight rows, both
                // inactive, gives false.
                backsightMeasurements = setup.BacksightReducedMeasurementViewModel.MeasurementViewModels.OfType<TPSInstrumentMeasurementGridViewModel>().ToList();
                this.UpdateQuality(setup, backsightMeasurements, true);
                if (backsightMeasurements.Count == 0 || !backsightMeasurements.Any(m => m.IsActiveTraverse == true))
                {
                    hasValidMeasurementCount = false;
                }
            }

            IList<TPSInstrumentMeasurementGridViewModel> foresightMeasurements = null;
            if (setup.ForesightMeasurementViewModel != null)
            {
                // Foresight uses the same rule as the backsight, checked independently; either
                // side failing makes the setup invalid.
                foresightMeasurements = setup.ForesightReducedMeasurementViewModel.MeasurementViewModels.OfType<TPSInstrumentMeasurementGridViewModel>().ToList();
                this.UpdateQuality(setup, foresightMeasurements, false);
                if (foresightMeasurements.Count == 0 || !foresightMeasurements.Any(m => m.IsActiveTraverse == true))
                {
                    hasValidMeasurementCount = false;
                }
            }

            // Rolls the per-measurement residual flags of both sides up into setup-level angle,
            // height and slope distance flags.
            this.CheckTolerance(setup, backsightMeasurements, foresightMeasurements);

            return hasValidMeasurementCount;
        }

        /// <summary>
        /// Clears up resources and other managed objects.
        /// </summary>
        public void Dispose()
        {
            // Guards against a second call. The collection is not emptied here; after OnDeactivate
            // it is already empty, so children are not disposed twice through that path.
            if (!this.isDisposed)
            {
                foreach (var traverseSetupViewModel in this.traverseSetupViewModels)
                {
                    traverseSetupViewModel.PropertyChanged -= this.OnPropertyChanged;
                    traverseSetupViewModel.Dispose();
                }

                this.isDisposed = true;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Called when the page is activated.
        /// </summary>
        protected override void OnActivate()
        {
            // Activate must run before the base activation and the full refresh, so bindings see
            // the rebuilt setups.
            this.Activate();
            base.OnActivate();
            this.NotifyOfPropertyChange(string.Empty);
        }

        /// <summary>
        /// End of execution phase before the view is unloaded.
        /// </summary>
        /// <param name="close">Value indicating whether the item is being closed or not.</param>
        protected override void OnDeactivate(bool close)
        {
            // Unsubscribes before disposing so a disposed child cannot call back into this page.
            foreach (var traverseSetupViewModel in this.traverseSetupViewModels)
            {
                traverseSetupViewModel.PropertyChanged -= this.OnPropertyChanged;
                traverseSetupViewModel.Dispose();
            }

            // Emptied so the next Activate starts clean and a later Dispose finds nothing left to
            // dispose.
            this.traverseSetupViewModels.Clear();
            base.OnDeactivate(close);
        }
        #endregion

        #region Private Methods
        /// <summary>
        ///  Apply project settings for the traverse wizard.
        /// </summary>
        private void ApplyTraverseProjectSettings()
        {
            // Each assignment goes through the public setter, so every copied value also reruns
            // its dependent calculations and raises its notification.
            if (this.parent != null)
            {
                var parameter = this.parent?.Traverse?.Application?.Parameter;
                // The parameter check matters for the distance, height and use-tolerance setters,
                // which ignore values when no parameter exists.
                if (parameter != null)
                {
                    this.MaxResSd = this.parent.ProjectTPSSettings.ResidualsSlopeDistance;
                    this.MaxResHz = this.parent.ProjectTPSSettings.ResidualsHorizontalAngle;
                    this.MaxResV = this.parent.ProjectTPSSettings.ResidualsVerticalAngle;
                    this.MaxDistanceDifference = this.parent.ProjectTPSSettings.DistanceDifference;
                    this.MaxDeltaHeightDifference = this.parent.ProjectTPSSettings.DeltaHeightDifference;
                    this.UseTolerances = this.parent.ProjectTPSSettings.IsTraverseDataReviewEnabled;
                }
            }
        }

        /// <summary>
        /// Calculates the distance difference and the height difference.
        /// </summary>
        private void CalculateDistanceAndDeltaHeightDifferences()
        {
            // The traverse counts as closed for leg calculation only if the numerics say so and
            // the extract page's ends cross-match. The end target must be the start point and the
            // start target the end point. Each end must also have a control role or have been
            // chosen by the user.
            var isTraverseClosed = TPSTraverseNumerics.IsTraverseClosed(this.traverseApplication)
                && this.parent.ExtractTraversePage.EndTargetAbstractPoint != null
                && this.parent.ExtractTraversePage.StartPointId.Equals(this.parent.ExtractTraversePage.EndTargetAbstractPoint.PointId)
                && this.parent.ExtractTraversePage.StartTargetAbstractPoint != null
                && this.parent.ExtractTraversePage.EndPointId.Equals(this.parent.ExtractTraversePage.StartTargetAbstractPoint.PointId)
                && (this.parent.ExtractTraversePage.StartPointRole.IsControl() || this.parent.ExtractTraversePage.IsStartPointUserSelected)
                && (this.parent.ExtractTraversePage.EndPointRole.IsControl() || this.parent.ExtractTraversePage.IsEndPointUserSelected);

            IList<double> differences;
            // Differences come back as mean leg differences. Entry k is written to setup k's
            // foresight and to setup k+1's backsight.
            TPSTraverseNumerics.GetMeanTraverseLegs(TPSTraverseNumerics.GetTraverseLegs(this.traverseApplication, isTraverseClosed, true), out differences);

            // Loop detection here is separate from the closure test above and decides whether the
            // last setup wraps around to the first.
            var isLoopTraverse = TPSTraverseNumerics.IsTraverseClosedBySetups(this.traverseApplication)
                || TPSTraverseNumerics.IsTraverseClosedByAngles(this.traverseApplication);

            if (this.traverseSetupViewModels.Count > 0)
            {
                // Flags are reset to null first. The update helpers set them only when tolerances
                // are on and the value is a number, so in every other case they stay null.
                this.traverseSetupViewModels[0].DifferenceBSIsInTolerance = null;
                this.traverseSetupViewModels[0].DifferenceFSIsInTolerance = null;

                // loopClose carries each setup's foresight height difference forward to the next
                // setup's backsight, because both describe the same leg.
                var loopClose = this.CalculateForesightDeltaHeightDifference(this.traverseSetupViewModels, 0, isLoopTraverse);
                this.traverseSetupViewModels[0].DifferenceFS = differences[0];
                this.traverseSetupViewModels[0].ForesightDeltaHeightDifference = loopClose;
                this.UpdateForesightIsInTolerance(0);

                var distanceDifference = differences[0];
                for (var i = 1; i < this.traverseSetupViewModels.Count; i++)
                {
                    var heightDifference = this.CalculateForesightDeltaHeightDifference(this.traverseSetupViewModels, i, isLoopTraverse);
                    this.traverseSetupViewModels[i].DifferenceBSIsInTolerance = null;
                    this.traverseSetupViewModels[i].DifferenceFSIsInTolerance = null;
                    // Example with 3 setups and differences [d0, d1]: setup 0 foresight gets d0,
                    // setup 1 gets d0 and d1, and setup 2 backsight gets d1.
                    this.traverseSetupViewModels[i].DifferenceBS = differences[i - 1];
                    this.traverseSetupViewModels[i].BacksightDeltaHeightDifference = loopClose;
                    this.traverseSetupViewModels[i].ForesightDeltaHeightDifference = heightDifference;
                    loopClose = heightDifference;

                    // In that example setup 2 has no entry of its own, so its foresight distance
                    // difference keeps its earlier value.
                    if (i < differences.Count)
                    {
                        distanceDifference = differences[i];
                        this.traverseSetupViewModels[i].DifferenceFS = distanceDifference;
                    }

                    this.UpdateBacksightIsInTolerance(i);
                    this.UpdateForesightIsInTolerance(i);
                }

                // In a loop, the first setup's backsight closes the ring. It takes the last
                // distance difference reached and the last setup's foresight height difference,
                // which was computed against setup 0.
                if (isLoopTraverse)
                {
                    this.traverseSetupViewModels[0].DifferenceBS = distanceDifference;
                    this.traverseSetupViewModels[0].BacksightDeltaHeightDifference = loopClose;
                    this.UpdateBacksightIsInTolerance(0);
                }
            }

            // Published last, after all setup values are set, so a Differences change notification
            // sees a consistent grid.
            this.Differences = differences;
        }

        /// <summary>
        /// Calculates the delta height difference.
        /// </summary>
        /// <param name="tpsTraverseSetupGridViewModels">Total traverse setup GridViewModel.</param>
        /// <param name="index">navigation index.</param>
        /// <param name="isLoopTraverse">Value indicating whether it is looped traverse.</param>
        /// <returns>A value indicating delta height difference.</returns>
        private double CalculateForesightDeltaHeightDifference(BindableCollection<TPSTraverseSetupGridViewModel> tpsTraverseSetupGridViewModels, int index, bool isLoopTraverse)
        {
            // Compares the magnitude of this setup's foresight delta height with the next setup's
            // backsight delta height, as the two ends of one leg measured in opposite directions.
            var foresightValue = this.traverseSetupViewModels[index].ForesightDeltaHeight;
            var backsightValue = double.NaN;
            if (index < tpsTraverseSetupGridViewModels.Count - 1)
            {
                backsightValue = this.traverseSetupViewModels[index + 1].BacksightDeltaHeight;
            }
            else
            {
                // For the last setup, the next setup is the first one only in a loop. Otherwise
                // backsightValue stays NaN, the result is NaN and the tolerance helpers skip it.
                if (isLoopTraverse)
                {
                    backsightValue = this.TraverseSetupViewModels[0].BacksightDeltaHeight;
                }
            }

            // Example: foresight delta height 1.234 and next backsight -1.230 give 1.234 - 1.230 =
            // 0.004.
            return Math.Abs(foresightValue) - Math.Abs(backsightValue);
        }

        /// <summary>
        /// Check tolerance status of angular and height difference that is measured/calculated.
        /// </summary>
        /// <param name="setup">The traverse setup grid view model.</param>
        /// <param name="backsightMeasurements">The backsight measurements.</param>
        /// <param name="foresightMeasurements">The foresight measurements.</param>
        private void CheckTolerance(
            TPSTraverseSetupGridViewModel setup,
            IEnumerable<TPSMeasurementGridViewModel> backsightMeasurements,
            IEnumerable<TPSMeasurementGridViewModel> foresightMeasurements)
        {
            // With tolerances on, each flag starts true and turns false only when some measurement
            // reports an explicit false. A null residual flag counts as not checked.
            if (this.UseTolerances)
            {
                setup.AngleIsInTolerance = true;
                setup.HeightIsInTolerance = true;
                setup.IsSlopeDistanceInTolerance = true;

                if (backsightMeasurements != null)
                {
                    foreach (var measurement in backsightMeasurements)
                    {
                        // Backsight and foresight residuals feed the same setup flags: a failure
                        // on either side marks the whole setup.
                        if (measurement.ResHzIsInTolerance != null && measurement.ResHzIsInTolerance == false)
                        {
                            setup.AngleIsInTolerance = false;
                        }

                        // Vertical angle residuals decide the setup's height flag.
                        if (measurement.ResVIsInTolerance != null && measurement.ResVIsInTolerance == false)
                        {
                            setup.HeightIsInTolerance = false;
                        }

                        if (measurement.ResSdIsInTolerance != null && measurement.ResSdIsInTolerance == false)
                        {
                            setup.IsSlopeDistanceInTolerance = false;
                        }
                    }
                }

                if (foresightMeasurements != null)
                {
                    foreach (var measurement in foresightMeasurements)
                    {
                        if (measurement.ResHzIsInTolerance != null && measurement.ResHzIsInTolerance == false)
                        {
                            setup.AngleIsInTolerance = false;
                        }

                        if (measurement.ResVIsInTolerance != null && measurement.ResVIsInTolerance == false)
                        {
                            setup.HeightIsInTolerance = false;
                        }

                        if (measurement.ResSdIsInTolerance != null && measurement.ResSdIsInTolerance == false)
                        {
                            setup.IsSlopeDistanceInTolerance = false;
                        }
                    }
                }
            }
            else
            {
                // With tolerances off, null means no verdict rather than a failure.
                setup.AngleIsInTolerance = null;
                setup.HeightIsInTolerance = null;
                setup.IsSlopeDistanceInTolerance = null;
            }
        }

        /// <summary>
        /// Creates the backsight TPS reduced measurement view model.
        /// </summary>
        /// <param name="traverseSetup">
        /// The traverse setup.
        /// </param>
        /// <param name="isReducedMeasurementApplicationUsed">
        /// A value indicating whether this setup is using polar application as TPS interface or not.
        /// </param>
        /// <returns>
        /// The view model of the backsight reduced measurement.
        /// </returns>
        private TPSReducedMeasurementGridViewModel CreateBacksightTPSReducedMeasurementViewModel(ITPSTraverseSetup traverseSetup, bool isReducedMeasurementApplicationUsed)
        {
            // A backsight that is not already a reduced measurement is rebuilt by the parent from
            // the instrument setup and the target point's abstract point.
            ITPSReducedMeasurement reduced = traverseSetup.Backsight as ITPSReducedMeasurement;
            if (reduced == null && traverseSetup.Backsight != null)
            {
                reduced = this.parent.CreateReducedMeasurementByAbstractPoint(traverseSetup.InstrumentSetup, traverseSetup.Backsight.Target.TechnicalPoint.AbstractPoint);
            }

            // No backsight at all yields no view model; the setup row is still created with a null
            // backsight side.
            if (reduced == null)
            {
                return null;
            }

            // The factory's result is cast to the concrete grid type, so a different return type
            // would throw here.
            var backsightReducedMeasurementViewModel = (TPSReducedMeasurementGridViewModel)TraverseViewModelFactory.CreateTPSTraverseSetupReducedMeasurementViewModel(this.parent.ViewModelContext, reduced);
            foreach (var groupItem in backsightReducedMeasurementViewModel.MeasurementViewModels.OfType<TPSInstrumentMeasurementGridViewModel>())
            {
                // Only forces rows active; when false, rows keep whatever state the factory gave
                // them.
                if (isReducedMeasurementApplicationUsed)
                {
                    groupItem.IsActiveTraverse = true;
                }
            }

            return backsightReducedMeasurementViewModel;
        }

        /// <summary>
        /// Creates the foresight TPS reduced measurement view model.
        /// </summary>
        /// <param name="traverseSetup">
        /// The traverse setup.
        /// </param>
        /// <param name="isReducedMeasurementApplicationUsed">
        /// A value indicating whether this traverse is using polar application as TPS interface or not.
        /// </param>
        /// <returns>
        /// The view model of the foresight reduced measurement.
        /// </returns>
        private TPSReducedMeasurementGridViewModel CreateForesightTPSReducedMeasurementViewModel(ITPSTraverseSetup traverseSetup, bool isReducedMeasurementApplicationUsed)
        {
            // Mirror of the backsight creation: the foresight is rebuilt from its target point
            // when needed, and yields null when absent.
            ITPSReducedMeasurement reduced = traverseSetup.Foresight as ITPSReducedMeasurement;
            if (reduced == null && traverseSetup.Foresight != null)
            {
                reduced =
                    this.parent.CreateReducedMeasurementByAbstractPoint(traverseSetup.InstrumentSetup, traverseSetup.Foresight.Target.TechnicalPoint.AbstractPoint);
            }

            if (reduced == null)
            {
                return null;
            }

            var foresightReducedMeasurementViewModel = (TPSReducedMeasurementGridViewModel)TraverseViewModelFactory.CreateTPSTraverseSetupReducedMeasurementViewModel(this.parent.ViewModelContext, reduced);
            foreach (var groupItem in foresightReducedMeasurementViewModel.MeasurementViewModels.OfType<TPSInstrumentMeasurementGridViewModel>())
            {
                // When measurement applications were used, all foresight rows are forced active
                // just like the backsight rows.
                if (isReducedMeasurementApplicationUsed)
                {
                    groupItem.IsActiveTraverse = true;
                }
            }

            return foresightReducedMeasurementViewModel;
        }

        /// <summary>
        /// Called when one of the properties of TraverseSetupViewModels has changed.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">event args.</param>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the property name held in the resource string triggers work; any other change
            // from a setup row is ignored.
            if (string.Equals(e.PropertyName, Resources.PropertyName_Setup))
            {
                var setup = sender as TPSTraverseSetupGridViewModel;
                // Only the changed setup is re-reduced, and page validity is taken from that
                // setup's result alone. All distance and height comparisons are then redone
                // because neighbouring setups share legs.
                this.HasValidMeasurementCount = this.CalculateAngularAndHeightDifferences(setup);
                this.CalculateDistanceAndDeltaHeightDifferences();
            }
        }

        /// <summary>
        /// Updates the tolerance status of the backsight distance difference and delta height difference.
        /// </summary>
        /// <param name="index">Indicates setup item order of the backsight.</param>
        private void UpdateBacksightIsInTolerance(int index)
        {
            if (this.UseTolerances)
            {
                // Example: DifferenceBS -0.012 with a limit of 0.010 gives 0.012 <= 0.010, so
                // false. A NaN difference leaves the flag unchanged.
                if (!double.IsNaN(this.traverseSetupViewModels[index].DifferenceBS))
                {
                    this.traverseSetupViewModels[index].DifferenceBSIsInTolerance = Math.Abs(this.traverseSetupViewModels[index].DifferenceBS) <= this.MaxDistanceDifference;
                }

                if (!double.IsNaN(this.traverseSetupViewModels[index].BacksightDeltaHeightDifference))
                {
                    // Height uses the same absolute comparison, against MaxDeltaHeightDifference,
                    // which falls back to default settings when the parameter holds none.
                    this.traverseSetupViewModels[index].BacksightDeltaHeightDifferenceIsInTolerance = Math.Abs(this.traverseSetupViewModels[index].BacksightDeltaHeightDifference) <= this.MaxDeltaHeightDifference;
                }
            }
        }

        /// <summary>
        /// Updates the foresight DH and Dist is in the tolerance status.
        /// </summary>
        /// <param name="index">Indicates setup item order of the foresight.</param>
        private void UpdateForesightIsInTolerance(int index)
        {
            // With tolerances off, nothing is written, so the flags keep the null set just before
            // this call.
            if (this.UseTolerances)
            {
                if (!double.IsNaN(this.traverseSetupViewModels[index].DifferenceFS))
                {
                    this.traverseSetupViewModels[index].DifferenceFSIsInTolerance = Math.Abs(this.traverseSetupViewModels[index].DifferenceFS) <= this.MaxDistanceDifference;
                }

                if (!double.IsNaN(this.traverseSetupViewModels[index].ForesightDeltaHeightDifference))
                {
                    this.traverseSetupViewModels[index].ForesightDeltaHeightDifferenceIsInTolerance = Math.Abs(this.traverseSetupViewModels[index].ForesightDeltaHeightDifference) <= this.MaxDeltaHeightDifference;
                }
            }
        }

        /// <summary>
        /// Update reduced measurement and measurement viewmodel by calculating quality
        /// </summary>
        /// <param name="setup">view model for the selected traverse setup</param>
        /// <param name="measurementItems">
        /// measurement items of the reduceMeasurement.
        /// </param>
        /// <param name="isBacksight">
        /// The value indicating whether it is backsight or not.
        /// </param>
        private void UpdateQuality(TPSTraverseSetupGridViewModel setup, IList<TPSInstrumentMeasurementGridViewModel> measurementItems, bool isBacksight)
        {
            // An empty list leaves quality untouched; the caller has already marked that side
            // invalid.
            if (measurementItems.Count > 0)
            {
                // Each row's domain object is cast to TPSMeasurement, so a row backed by any other
                // type throws here.
                var measurements = measurementItems.Select(x => (TPSMeasurement)x.DomainObject).Cast<IMeasurement>().ToList();

                if (isBacksight)
                {
                    var reducedForBacksight = setup.TraverseSetup.Backsight as ITPSReducedMeasurement;
                    // Measurements taken over from applications are not reduced again, and neither
                    // is a backsight that is not a reduced measurement.
                    if (reducedForBacksight == null || this.immutableTpsMeasurements.Contains(reducedForBacksight))
                    {
                        return;
                    }

                    Dictionary<IMeasurement, MeasurementResiduals> measurementResiduals;
                    // On success, residuals are converted with ToContractResiduals and pushed to
                    // the row view model together with the current limits and UseTolerances. The
                    // displayed measurement is then refreshed from the setup's backsight.
                    if (TPSReducedNumerics.ReduceMeasurements(ref reducedForBacksight, measurements, out measurementResiduals))
                    {
                        setup.BacksightReducedMeasurementViewModel.UpdateQuality(ToContractResiduals(measurementResiduals), this.MaxResHz, this.MaxResV, this.MaxResSd, this.UseTolerances);
                        setup.BacksightReducedMeasurementViewModel.UpdateMeasurement((ITPSReducedMeasurement)setup.TraverseSetup.Backsight);

                        this.NotifyOfPropertyChange(() => this.HasValidMeasurementCount);
                    }
                }
                else
                {
                    var reducedForForesight = setup.TraverseSetup.Foresight as ITPSReducedMeasurement;
                    // Same rules as the backsight branch: skipped when not a reduced measurement
                    // or when taken over from an application.
                    if (reducedForForesight == null || this.immutableTpsMeasurements.Contains(reducedForForesight))
                    {
                        return;
                    }

                    Dictionary<IMeasurement, MeasurementResiduals> measurementResiduals;
                    if (TPSReducedNumerics.ReduceMeasurements(ref reducedForForesight, measurements, out measurementResiduals))
                    {
                        setup.ForesightReducedMeasurementViewModel.UpdateQuality(ToContractResiduals(measurementResiduals), this.MaxResHz, this.MaxResV, this.MaxResSd, this.UseTolerances);
                        setup.ForesightReducedMeasurementViewModel.UpdateMeasurement((ITPSReducedMeasurement)setup.TraverseSetup.Foresight);
                        this.NotifyOfPropertyChange(() => this.HasValidMeasurementCount);
                    }
                }
            }
        }
        #endregion
    }
}
