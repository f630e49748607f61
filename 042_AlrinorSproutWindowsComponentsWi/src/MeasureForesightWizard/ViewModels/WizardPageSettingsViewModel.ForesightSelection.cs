namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Tps;
    using Alrinor.Sprout.Dom.Windows.Tps.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics.Contracts.Tps;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Windows.UserControls.Wizard;
    using NLog;

    public sealed partial class WizardPageSettingsViewModel : WizardPageViewModelBase
    {
        private void FilterForesights(ObservationKind observationKind)
        {
            // Zero stays in force when there is no backsight or grid, so every foresight
            // observation below is deselected in that case.
            var backsightObservationCount = 0;

            // The backsight grid's observation count for the chosen face caps how many
            // observations stay selected, for the backsight and for every foresight.
            if (TPSMeasureForesightApplicationViewModel?.Backsight != default && BacksightGridViewModel != default)
            {
                // Only Direct and Indirect set a count; any other kind leaves it at zero.
                switch (SelectedObservationKind)
                {
                    case ObservationKind.Direct:
                        backsightObservationCount = BacksightGridViewModel.DirectObservationCount;
                        break;

                    case ObservationKind.Indirect:
                        backsightObservationCount = BacksightGridViewModel.IndirectObservationCount;
                        break;
                }

                var backsight = TPSMeasureForesightApplicationViewModel.Backsight;

                for (int observationIndex = 0; observationIndex < backsight.Observations.Count; observationIndex++)
                {
                    // An observation stays selected only if its index is under the face's count
                    // and it carries the requested kind, so with a count of 3 only indices 0 to 2
                    // can be selected.
#if OTHER_DOMAIN_VERSION
                    backsight.Observations[observationIndex].IsSelected = observationIndex < backsightObservationCount &&
                                                                          backsight.Observations[observationIndex].HasObservationKind(observationKind);
#endif
                }

                // A backsight left with no selected observation is cleared and its grid offered
                // again as a pick.
#if OTHER_DOMAIN_VERSION
                if (backsight.Observations.Count(o => o.IsSelected) <= 0)
                {
                    TPSMeasureForesightApplicationViewModel.Backsight = default;
                    Add(BacksightGridViewModel, true);
                }
#endif
            }

            // Removals go through the appender instead of the enumerated collection, so the loop
            // can drop grids while iterating.
            using (var appender = new BindableCollectionAppender<WizardForesightInfoGridViewModel>(ForesightGridViewModels))
            {
                foreach (var foresightGridViewModel in ForesightGridViewModels)
                {
                    foresightGridViewModel.UpdateObservationKind(observationKind);

                    // Grids that still hold a selected observation after the face change stay on
                    // the page.
                    if (foresightGridViewModel.HasSelectedObservations)
                    {
                        continue;
                    }

                    appender.Remove(foresightGridViewModel);
                    Remove(foresightGridViewModel);
                }
            }

            foreach (var availableForesightGridViewModel in AvailableForesightGridViewModels)
            {
                // Available grids already listed as foresights were updated in the loop above and
                // are skipped.
                if (ForesightGridViewModels.Any(item => item.PointId == availableForesightGridViewModel.PointId))
                {
                    continue;
                }

                availableForesightGridViewModel.UpdateObservationKind(observationKind);
            }

            // Foresights are reselected with the same backsight count, so a foresight can never
            // keep more observations than the backsight.
            if (TPSMeasureForesightApplicationViewModel != default)
            {
                var targetPointIds = new HashSet<string>();

                foreach (var foresight in TPSMeasureForesightApplicationViewModel.Foresights)
                {
                    for (int observationIndex = 0; observationIndex < foresight.Observations.Count; observationIndex++)
                    {
#if OTHER_DOMAIN_VERSION
                        foresight.Observations[observationIndex].IsSelected = observationIndex < backsightObservationCount &&
                                                                               foresight.Observations[observationIndex].HasObservationKind(observationKind);
#endif
                    }

#if OTHER_DOMAIN_VERSION
                    if (foresight.Observations.Count(o => o.IsSelected) <= 0)
                    {
                        // Point ids go into a set, so a target with several emptied foresights is
                        // offered back only once.
                        targetPointIds.Add(foresight.PointId());
                    }
#endif
                }

                foreach (var tpsSetId in targetPointIds)
                {
                    var foresightGridViewModel = ForesightGridViewModels.FirstOrDefault(f => f.PointId == tpsSetId);

                    if (foresightGridViewModel != default)
                    {
                        // Foresights left with no selected observation return to the available
                        // list.
#if OTHER_DOMAIN_VERSION
                        Add(foresightGridViewModel, false);
#endif
                    }
                }
            }

            ResetSelectedAvailableForesight();
        }

        /// <summary>
        /// Returns the set at the index, appending empty sets until it exists, so asking for index
        /// 2 on an empty list creates three. Returns null when no setup or application is present.
        /// </summary>
        private TPSMeasureForesightViewModel GetTPSMeasureForesightViewModel(int setIndex)
        {
            if (TPSInstrumentSetupViewModel == default)
            {
                return default;
            }

            if (TPSMeasureForesightApplicationViewModel == default)
            {
                return default;
            }

            while (TPSMeasureForesightApplicationViewModel.Sets.Count <= setIndex)
            {
                var tpsMeasureForesight = TPSInstrumentSetupViewModel.TryBoxAdditional<TPSMeasureForesightViewModel>(new TPSMeasureForesight());

                TPSMeasureForesightApplicationViewModel.Sets.Add(tpsMeasureForesight);
            }

            // The cast yields null if the stored set is not a TPSMeasureForesightViewModel.
            return TPSMeasureForesightApplicationViewModel.Sets[setIndex] as TPSMeasureForesightViewModel;
        }

        private void OnAcceptSelectTPSInstrumentSetup(object obj)
        {
            // A setup is applied only when one was picked; the flyout closes either way.
            if (SelectTPSInstrumentSetupFlyoutViewModel.SelectedSetup != default)
            {
                UpdateTPSInstrumentSetup();
            }

            IsSelectTPSInstrumentSetupFlyoutOpen = false;

            var view = (IDeactivate)SelectTPSInstrumentSetupFlyoutViewModel;

            if (view == default)
            {
                return;
            }

            view.Deactivate(true);
        }

        private void OnCancelSelectTPSInstrumentSetup(object obj)
        {
            var flyoutViewModel = SelectTPSInstrumentSetupFlyoutViewModel;

            if (flyoutViewModel != default)
            {
                ((IDeactivate)flyoutViewModel).Deactivate(true);
            }

            IsSelectTPSInstrumentSetupFlyoutOpen = false;
        }

        /// <summary>
        /// Handles the CollectionChanged event of the SelectedAvailableForesight control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void OnSelectedAvailableForesightCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyOfPropertyChange(nameof(CanRemoveForesights));
            // Also re-raised here so the flyout binding refreshes when the available selection
            // changes.
            NotifyOfPropertyChange(nameof(IsSelectTPSInstrumentSetupFlyoutOpen));
        }

        private void OnSelectedForesightCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyOfPropertyChange(nameof(CanRemoveForesights));
            NotifyOfPropertyChange(nameof(SelectedObservationKind));
        }

        /// <summary>
        /// Does nothing unless the application, setup and grid exist and the grid holds at least
        /// one measurement.
        /// </summary>
        private void Remove(WizardForesightInfoGridViewModel wizardForesightInfoGridViewModel)
        {
            if (TPSMeasureForesightApplicationViewModel == default)
            {
                return;
            }

            if (wizardForesightInfoGridViewModel == default)
            {
                return;
            }

            if (wizardForesightInfoGridViewModel.TPSMeasurements == default)
            {
                return;
            }

            if (wizardForesightInfoGridViewModel.TPSMeasurements.Count == default)
            {
                return;
            }

            if (TPSInstrumentSetupViewModel == default)
            {
                return;
            }

            var target = TPSMeasureForesightApplicationViewModel.Foresights.FirstOrDefault(f => f.PointId() == wizardForesightInfoGridViewModel.PointId);

            if (target != default)
            {
                // Every foresight equal to the grid's target is removed, not only the first.
                TPSMeasureForesightApplicationViewModel.Foresights.RemoveWhere(f => f == target);
            }

            foreach (var tpsMeasureForesight in TPSMeasureForesightApplicationViewModel.Sets)
            {
                // Only the grid's first measurement is matched, and at most one observation per
                // set is removed.
                var observation = tpsMeasureForesight.Observations.FirstOrDefault(o => o == wizardForesightInfoGridViewModel.TPSMeasurements.FirstOrDefault());

                if (observation == default)
                {
                    continue;
                }

                tpsMeasureForesight.Observations.Remove(observation);
            }
        }

        private void RemoveForesights(object obj)
        {
            // Repeats the command's can-execute check so a call while nothing is selected does
            // nothing.
            if (CanRemoveForesights == default)
            {
                return;
            }

            RemoveForesights();
        }
    }
}
