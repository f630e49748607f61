/*
 * Serves as the last page of the update-setups wizard. On activation it prepares each instrument
 * setup node of the shared setup tree on a background task, one setup at a time. For each setup it
 * links the setup point and the observation targets to the highest-ranked display technical
 * points, then builds one child row per setup observation. It then subscribes to each setup grid's
 * PropertyChanged, so that a CanUpdate change on one grid is copied to every selected grid;
 * OnDeactivate removes these subscriptions again. The scale and report options are read and
 * written straight through the shared wizard context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public sealed class WizardPageComputationViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Shared wizard state: the scale and report options and the setup tree live here, and this
        /// page keeps no copies of them.
        /// </summary>
        private readonly UpdateSetupsWizardContext updateSetupsWizardContext;

        /// <summary>
        /// Re-entry guard for OnPropertyChanged. Setting CanUpdate on the selected grids raises
        /// PropertyChanged back into that handler, and this flag makes those nested calls return at
        /// once.
        /// </summary>
        private bool isModifingCanUpdateState;
        /// <summary>
        /// Rows currently selected in the view. The collection starts empty, and OnPropertyChanged
        /// copies CanUpdate onto these rows.
        /// </summary>
        private BindableCollection<NodeViewModel<TPSInstrumentSetupGridViewModel>> selectedTPSInstrumentSetupsNodeViewModels;

        public WizardPageComputationViewModel(UpdateSetupsWizardContext updateSetupsWizardContext)
        {
            if (updateSetupsWizardContext == null)
                throw new ArgumentNullException(nameof(updateSetupsWizardContext));

            this.updateSetupsWizardContext = updateSetupsWizardContext;
            this.selectedTPSInstrumentSetupsNodeViewModels = new BindableCollection<NodeViewModel<TPSInstrumentSetupGridViewModel>>();

            this.DisplayName = Resources.Wizard_UpdateSetups_ComputationPage_DisplayName;
        }

        /// <summary>
        /// Writes through to the context and raises a notification only when the value actually
        /// changes; ShowReport below follows the same pattern.
        /// </summary>
        public bool ApplyScaleToObservations
        {
            get
            {
                return this.updateSetupsWizardContext.ApplyScaleToObservations;
            }
            set
            {
                if (this.updateSetupsWizardContext.ApplyScaleToObservations != value)
                {
                    this.updateSetupsWizardContext.ApplyScaleToObservations = value;
                    this.NotifyOfPropertyChange(()=> this.ApplyScaleToObservations);
                }
            }
        }

        public IDocumentContext DocumentContext
        {
            get { return this.updateSetupsWizardContext.DocumentContext; }
        }

        /// <summary>
        /// Always true, so this page ends the wizard.
        /// </summary>
        public override bool IsLastPage
        {
            get { return true; }
        }

        public BindableCollection<NodeViewModel<TPSInstrumentSetupGridViewModel>> SelectedTPSInstrumentSetupsNodeViewModels
        {
            get
            {
                return this.selectedTPSInstrumentSetupsNodeViewModels;
            }
            set
            {
                // Assigning the same collection, or null when the field is already null, raises no
                // notification.
                if (object.Equals(value, this.selectedTPSInstrumentSetupsNodeViewModels))
                    return;

                this.selectedTPSInstrumentSetupsNodeViewModels = value;
                this.NotifyOfPropertyChange(() => this.SelectedTPSInstrumentSetupsNodeViewModels);
            }
        }

        public bool ShowReport
        {
            get
            {
                return this.updateSetupsWizardContext.ShowReport;
            }
            set
            {
                if (this.updateSetupsWizardContext.ShowReport != value)
                {
                    this.updateSetupsWizardContext.ShowReport = value;
                    this.NotifyOfPropertyChange(() => this.ShowReport);
                }
            }
        }

        /// <summary>
        /// Root of the setup tree. OnActivate and OnDeactivate walk its direct children and ignore
        /// any child that is not an instrument setup grid node.
        /// </summary>
        public NodeViewModel<BaseViewModel> TPSInstrumentSetupsNodeViewModels
        {
            get
            {
                return this.updateSetupsWizardContext.TPSInstrumentSetupsNodeViewModels;
            }
        }

        /// <summary>
        /// Validation is switched on before the error check so that errors are counted at all. This
        /// page contributes no rules of its own (GetValidationRules yields nothing).
        /// </summary>
        public override bool CanGoNext()
        {
            this.ValidationContext.EnableValidation();
            return !this.ValidationContext.HasAnyErrors;
        }

        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield break;
        }

        /// <summary>
        /// Dispatches to whichever row type was passed, either setup or observation. Any other
        /// object, including null, is ignored.
        /// </summary>
        public void OnSelectTechnicalPoint(object obj)
        {
            var tpsInstrumentSetupGridNodeViewModel = obj as NodeViewModel<TPSInstrumentSetupGridViewModel>;

            if (tpsInstrumentSetupGridNodeViewModel != null)
            {
                tpsInstrumentSetupGridNodeViewModel.Value.OnSelectTechnicalPoint();
                return;
            }

            NodeViewModel<TPSSetupObservationGridViewModel> tpsSetupObservationGridNodeViewModel = obj as NodeViewModel<TPSSetupObservationGridViewModel>;

            if (tpsSetupObservationGridNodeViewModel != null)
            {
                tpsSetupObservationGridNodeViewModel.Value.OnSelectTechnicalPoint();
                return;
            }
        }

        protected override async void OnActivate()
        {
            base.OnActivate();

            foreach (var tpsInstrumentSetupGridNodeViewModel in 
                this.TPSInstrumentSetupsNodeViewModels.Children.OfType<NodeViewModel<TPSInstrumentSetupGridViewModel>>())
            {
                // A node that already has child rows, as after an earlier activation, is only
                // re-subscribed. This pairs with the removal in OnDeactivate, so repeated
                // activations do not stack handlers.
                if (tpsInstrumentSetupGridNodeViewModel.HasItems)
                {
                    tpsInstrumentSetupGridNodeViewModel.Value.PropertyChanged += this.OnPropertyChanged;
                    continue;
                }

                // The loop awaits each task before moving on, so setups are prepared one after
                // another on thread-pool threads rather than in parallel.
                await Task.Run(() =>
                {
                    var tpsInstrumentSetupViewModel = (TPSInstrumentSetupViewModel)tpsInstrumentSetupGridNodeViewModel.Value.TPSInstrumentSetupViewModel;
                    // A setup without an application returns here, so it gets neither child rows
                    // nor the CanUpdate handler.
                    if (tpsInstrumentSetupViewModel.SetupApplication == null)
                        return;

                    // Switched off while the setup point and targets are replaced below, and
                    // switched back on only after Update has run and the rows are built.
                    tpsInstrumentSetupGridNodeViewModel.Value.CanUpdateOnTargetSourceChanged = false;

                    var setupApplicationMethod = SetupExtensions.SetupApplicationMethod(tpsInstrumentSetupViewModel);

                    // Only these three methods have their own setup point relinked. A point with a
                    // non-setup role is never swapped for a TPSSetupPoint-role point; a setup-role
                    // point may be swapped for any role.
                    if (setupApplicationMethod == TPSSetupMethod.TotalStation_1Point ||
                        setupApplicationMethod == TPSSetupMethod.TotalStation_2Point ||
                        setupApplicationMethod == TPSSetupMethod.TotalStation_1Azimuth_Distance)
                    {
                        ITechnicalPoint currentTechnicalPoint;
                        // A false result also covers the case where the highest point is the
                        // setup's own point. In that case currentTechnicalPoint is still set,
                        // which the else branch relies on; it is null only when the setup point or
                        // its abstract point is null.
                        if (this.TryGetHighestTechnicalPoint(tpsInstrumentSetupViewModel.TechnicalPoint, excludeTPSSetupPointRole: false, highestTechnicalPoint: out currentTechnicalPoint))
                        {
                            if (currentTechnicalPoint.PointRole != PointRole.TPSSetupPoint ||
                                tpsInstrumentSetupViewModel.TechnicalPoint.PointRole == PointRole.TPSSetupPoint)
                            {
                                tpsInstrumentSetupViewModel.TechnicalPoint = tpsInstrumentSetupViewModel.TryBoxAdditional<ITechnicalPoint>(currentTechnicalPoint);
                            }
                        }
                        else if (!string.IsNullOrEmpty(SetupExtensions.PointId(tpsInstrumentSetupViewModel)) &&
                                 currentTechnicalPoint != null &&
                                 currentTechnicalPoint.PointRole == PointRole.TPSSetupPoint)
                        {
                            ITechnicalPoint referenceTechnicalPoint;
                            // For a setup-role point with an id, a target point measured from an
                            // independent setup (see TryGetReferenceTechnicalPoint) becomes the
                            // setup point.
                            if (this.TryGetReferenceTechnicalPoint(tpsInstrumentSetupViewModel, out referenceTechnicalPoint))
                            {
                                tpsInstrumentSetupViewModel.TechnicalPoint =
                                    tpsInstrumentSetupViewModel.TryBoxAdditional<ITechnicalPoint>(referenceTechnicalPoint);
                            }
                        }
                    }

                    // Observation targets are relinked for a wider set of five methods, including
                    // the two mixed-position ones.
                    if (setupApplicationMethod == TPSSetupMethod.TotalStation_1Point ||
                        setupApplicationMethod == TPSSetupMethod.TotalStation_2Point ||
                        setupApplicationMethod == TPSSetupMethod.MixedPositionObservations_1Azimuth ||
                        setupApplicationMethod == TPSSetupMethod.MixedPositionObservations_Distance ||
                        setupApplicationMethod == TPSSetupMethod.TotalStation_1Azimuth_Distance)
                    {
                        foreach (var vm in tpsInstrumentSetupViewModel.SetupApplication.SetupObservations.OfType<TPSSetupObservationViewModel>())
                        {
                            // An already chosen TargetSource takes precedence over the
                            // observation's measured target.
                            var targetTechnicalPoint = vm.TargetSource ?? TPSSetupObservationExtensions.TargetTechnicalPoint(vm);
                            if (targetTechnicalPoint == null)
                                continue;

                            ITechnicalPoint linkedTechnicalPoint;
                            // Targets are kept off setup-role points whenever a point with the
                            // same id and another role exists.
                            if (this.TryGetHighestTechnicalPoint(targetTechnicalPoint, excludeTPSSetupPointRole: true, highestTechnicalPoint: out linkedTechnicalPoint))
                            {
                                vm.TargetSource = vm.TryBoxAdditional<ITechnicalPoint>(linkedTechnicalPoint);
                            }

                            // For the one-point method, the first observation that reaches this
                            // line sets the scale source. Later observations see a non-null source
                            // and leave it alone. linkedTechnicalPoint is null only when the
                            // target has no abstract point, hence the fallback to the raw target.
                            if (setupApplicationMethod == TPSSetupMethod.TotalStation_1Point &&
                                TPSInstrumentSetupExtensions.ScaleSourceTechnicalPoint(tpsInstrumentSetupViewModel) == null)
                            {
                                TPSInstrumentSetupExtensions.UpdateScaleSourceTechnicalPoint(tpsInstrumentSetupViewModel, linkedTechnicalPoint ?? targetTechnicalPoint);
                            }
                        }
                    }

                    // Update runs on the relinked points before the observation rows are created
                    // from the same setup observations.
                    tpsInstrumentSetupGridNodeViewModel.Value.Update();

                    using (NodeViewModelListAppender appender =
                        new NodeViewModelListAppender(tpsInstrumentSetupGridNodeViewModel.Children))
                    {
                        // One observation row is added per setup observation, in the application's
                        // order, each sharing the setup grid's context.
                        foreach (var vm in tpsInstrumentSetupViewModel.SetupApplication.SetupObservations.OfType<TPSSetupObservationViewModel>())
                        {
                            appender.Add(
                                new NodeViewModel<TPSSetupObservationGridViewModel>(
                                    new TPSSetupObservationGridViewModel(tpsInstrumentSetupGridNodeViewModel.Value.Context, vm)));
                        }
                    }

                    tpsInstrumentSetupGridNodeViewModel.Value.CanUpdateOnTargetSourceChanged = true;

                    tpsInstrumentSetupGridNodeViewModel.Value.PropertyChanged += this.OnPropertyChanged;
                });
            }
        }

        /// <summary>
        /// Detaches from every setup node, including those never subscribed; removing a handler
        /// that is not attached has no effect on a .NET event.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            // Detach event handler.
            foreach (var tpsInstrumentSetupGridNodeViewModel in
                this.TPSInstrumentSetupsNodeViewModels.Children.OfType<NodeViewModel<TPSInstrumentSetupGridViewModel>>())
            {
                tpsInstrumentSetupGridNodeViewModel.Value.PropertyChanged -= OnPropertyChanged;
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Note, this function is entered also during program property value "update".
            if (this.isModifingCanUpdateState)
                return;

            var sourceTPSInstrumentSetupGridVM = sender as TPSInstrumentSetupGridViewModel;
            if (sourceTPSInstrumentSetupGridVM == null)
                return;

            // Only CanUpdate changes propagate; all other property changes are ignored.
            if (!string.Equals(propertyChangedEventArgs.PropertyName, "CanUpdate"))
                return;

            this.isModifingCanUpdateState = true;

            // The source grid's value is copied to every selected row, including the source itself
            // if it is selected. For example, unticking one selected row unticks all selected
            // rows.
            foreach (var tpsInstrumentSetupGridVM in this.SelectedTPSInstrumentSetupsNodeViewModels)
            {
                tpsInstrumentSetupGridVM.Value.CanUpdate = sourceTPSInstrumentSetupGridVM.CanUpdate;
            }

            this.isModifingCanUpdateState = false;
        }

        /// <summary>
        /// Returns true only when a different point than the input is found. The out value holds
        /// the found point even when the result is false, and is null only when the input or its
        /// abstract point is null.
        /// </summary>
        private bool TryGetHighestTechnicalPoint(ITechnicalPoint technicalPoint,
                                                 bool excludeTPSSetupPointRole,
                                                 out ITechnicalPoint highestTechnicalPoint)
        {
            highestTechnicalPoint = null;

            if (technicalPoint?.AbstractPoint == null)
                return false;

            // The cache maps an abstract point to its highest display technical point, so points
            // sharing an abstract point all resolve to the same result.
            highestTechnicalPoint = this.DocumentContext.QueryCache.AbstractPointToHighestDisplayTechnicalPoint[technicalPoint.AbstractPoint];

            if (excludeTPSSetupPointRole)
            {
                // When setup-role points must be avoided, library points with the same point id
                // and another role are ranked by the role comparer and the first one is taken. If
                // there is none, the setup-role point is kept.
                if (highestTechnicalPoint.PointRole == PointRole.TPSSetupPoint)
                {
                    highestTechnicalPoint = this.DocumentContext.QueryCache.LibraryTechnicalPoints
                        .Where(tp => string.Equals(TechnicalPointExtensions.PointId(technicalPoint), TechnicalPointExtensions.PointId(tp)) &&
                                     tp.PointRole != PointRole.TPSSetupPoint)
                        .OrderBy(tp => (ITechnicalPoint)tp, TechnicalPointByRoleComparer.Instance)
                        .FirstOrDefault() ?? highestTechnicalPoint;
                }
            }

            return !Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(highestTechnicalPoint, technicalPoint);
        }

        /// <summary>
        /// Scans measurements whose target id equals the setup's point id, ordered by source and
        /// then target point role. It returns the first target point that has both a local grid
        /// position and an orthometric height in the current perspective, and whose measuring setup
        /// qualifies as a reference.
        /// </summary>
        private bool TryGetReferenceTechnicalPoint(ISetup setup, out ITechnicalPoint technicalPoint)
        {
            var setupPointId = SetupExtensions.PointId(setup);
            // Setups already rejected as crossing; later measurements from them are skipped
            // without re-checking.
            var setupEntitySet = new EntitySet<SetupEntity>();

            var measurements = this.DocumentContext.QueryCache.Measurements
                .Where(m => m.Source != null && m.Target != null && string.Equals(MeasurementExtensions.TargetPointId(m), setupPointId))
                .OrderBy(m => m.Source.TechnicalPoint, TechnicalPointByRoleComparer.Instance)
                .ThenBy(m => m.Target.TechnicalPoint, TechnicalPointByRoleComparer.Instance);

            foreach (var measurement in measurements)
            {
                technicalPoint = MeasurementExtensions.TargetTechnicalPoint(measurement);
                if (technicalPoint == null)
                    continue;

                if (!ExtendedTechnicalPoint.HasLocalGridPosition(technicalPoint, this.DocumentContext.Perspective) ||
                    !ExtendedTechnicalPoint.HasOrthometricHeight(technicalPoint, this.DocumentContext.Perspective))
                    continue;

                var setupEntity = measurement.Source as SetupEntity;
                // Sources that are not setups are skipped.
                if (setupEntity == null || setupEntitySet.Contains(setupEntity))
                    continue;

                var tpsInstrumentSetup = measurement.Source as TPSInstrumentSetup;
                if (tpsInstrumentSetup == null)
                {
                    // A GNSS setup counts as a reference with no further checks. Any other non-TPS
                    // setup is skipped.
                    if (measurement.Source is GNSSInstrumentSetupEntity)
                        return true;

                    continue;
                }

                // A TPS setup is accepted unless it aims back at this setup point. For example,
                // when updating the setup on point 10, a measurement from setup A onto 10 is
                // rejected if one of A's setup observations or foresight backsights also targets
                // 10. A is then remembered, so its other measurements are skipped too.
                var referenceFound = true;

                if (tpsInstrumentSetup.SetupApplication != null)
                {
                    foreach (var tpsSetupObservation in ((ITPSSetupApplication)tpsInstrumentSetup.SetupApplication).SetupObservations)
                    {
                        var targetTechnicalPoint = TPSSetupObservationExtensions.TargetTechnicalPoint(tpsSetupObservation);
                        var targetSetupPointId = targetTechnicalPoint != null ? TechnicalPointExtensions.PointId(targetTechnicalPoint) : null;
                        if (string.IsNullOrEmpty(targetSetupPointId))
                            continue;

                        if (string.Equals(targetSetupPointId, setupPointId))
                        {
                            // Found crossing combined setup entity i.e. outgoing setup observation refers to setup being updated.
                            setupEntitySet.Add(tpsInstrumentSetup);
                            referenceFound = false;
                            break;
                        }
                    }
                }

                if (referenceFound && tpsInstrumentSetup.MeasureForesightApplications != null)
                {
                    foreach (var measureForesightApplication in
                        tpsInstrumentSetup.MeasureForesightApplications.Where(mf => mf.Backsight != null))
                    {
                        var targetSetupPointId = TPSMeasureForesightTargetExtensions.PointId(measureForesightApplication.Backsight);
                        if (string.IsNullOrEmpty(targetSetupPointId))
                            continue;

                        if (string.Equals(targetSetupPointId, setupPointId))
                        {
                            // Found crossing combined setup entity i.e. backsight refers to setup being updated.
                            setupEntitySet.Add(tpsInstrumentSetup);
                            referenceFound = false;
                            break;
                        }
                    }
                }

                if (referenceFound)
                    return true;
            }

            // No measurement qualified, so the caller leaves the setup point unchanged.
            technicalPoint = null;
            return false;
        }
    }
}
