#pragma warning disable CS1591 // Alrinor.Sprout internal code
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public sealed partial class WizardPageSettingsViewModel : WizardPageViewModelBase
    {
        #region Private methods

        /// <summary>
        /// Makes the first available row with IsSelected the current selection and the only member
        /// of the selected list. When no row is selected, both the current selection and the
        /// selected list keep their previous values.
        /// </summary>
        private void ResetSelectedAvailableForesight()
        {
            SelectedAvailableForesightGridViewModel = AvailableForesightGridViewModels.FirstOrDefault((item) => item.IsSelected);

            if (selectedAvailableForesightGridViewModel != null)
            {
#if OTHER_DOMAIN_VERSION
                Add(selectedAvailableForesightGridViewModel, true);
#endif

                // The appender wraps the clear-and-add on the selected list in one using block, so
                // bound views see a single final state.
                using(var selected = new BindableCollectionAppender<WizardForesightInfoGridViewModel>(selectedAvailableForesightGridViewModels))
                {
                    selected.Clear();

                    selected.Add(selectedAvailableForesightGridViewModel);
                }
            }
        }

        private void TPSMeasureForesightApplicationViewModelPropertiesChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            NotifyOfPropertyChange(nameof(IsValid));
        }

        private void UpdateBacksightReducedMeasurement()
        {
            // A failed cast throws instead of giving null, so the null check below only covers a
            // missing application view model.
            var tpsMeasureForesight = (ITPSMeasureForesightTarget)TPSMeasureForesightApplicationViewModel;

            // An existing reduced measurement is kept. One is built only the first time, and only
            // when backsight observations exist.
            if (tpsMeasureForesight != null && tpsMeasureForesight.Reduced == null)
            {
#if OTHER_DOMAIN_VERSION
                var backsightObservations = tpsMeasureForesight.Observations.Where(item => item.IsBacksight != null && item.IsBacksight == true).ToList();

                if (backsightObservations.Count > 0)
                {
                    var reducedMeasurement = TPSInstrumentSetupViewModel.TryBoxAdditional<ITPSReducedMeasurement>(CreateNewReducedMeasurement(true));
                    foreach (var observation in backsightObservations)
                    {
                        if (observation.FaceOne is { })
                        {
                            reducedMeasurement.Measurements.Add(observation.FaceOne);
                        }

                        // Face two readings are added only when face two is the selected kind.
                        // Face one readings are always added when present.
                        if (observation.FaceTwo is { } && SelectedObservationKind == ObservationKind.FaceTwo)
                        {
                            reducedMeasurement.Measurements.Add(observation.FaceTwo);
                        }
                    }

                    // A reduced measurement can exist yet hold no readings. In that case
                    // HasReducedMeasurement is false while the empty object is still stored.
                    tpsMeasureForesight.HasReducedMeasurement = reducedMeasurement != null && reducedMeasurement.Measurements.Count > 0;

                    tpsMeasureForesight.SetReducedMeasurement(reducedMeasurement);
                }
#endif
            }
        }

        private void UpdateForesights()
        {
            using (var availableAppender = new BindableCollectionAppender<WizardForesightInfoGridViewModel>(AvailableForesightGridViewModels))
            {
                availableAppender.Clear();

                var availableForesightMeasurements = GetAvailableForesightMeasurements(TPSInstrumentSetupViewModel, TPSMeasureForesightApplicationViewModel, measureForesightWizardContext.QueryCache);

                if (availableForesightMeasurements != null)
                {
                    // One row per target point id, ordered by id. For example, readings to ids B,
                    // A, B give two rows: A with one reading and B with two.
                    var getItems = availableForesightMeasurements.GroupBy(item => item.TargetPointId()).ToDictionary(item => item.Key, item => item.ToList()).Select(item => new WizardForesightInfoGridViewModel(item.Key, item.Value, SelectedObservationKind)).OrderBy(item => item.PointId);
                    availableAppender.AddRange(getItems);
                }
            }

            using (var foresightAppender = new BindableCollectionAppender<WizardForesightInfoGridViewModel>(ForesightGridViewModels))
            {
                foresightAppender.Clear();

                if (TPSMeasureForesightApplicationViewModel != null && TPSMeasureForesightApplicationViewModel.Foresights.Count > 0)
                {
                    foreach (var foresight in TPSMeasureForesightApplicationViewModel.Foresights)
                    {
                        var id = foresight.PointId();

                        // Foresights whose target id is null or empty are skipped, so they get no
                        // row in the chosen list.
                        if (string.IsNullOrEmpty(id))
                        {
                            continue;
                        }

                        WizardForesightInfoGridViewModel foresightGridViewModel = AvailableForesightGridViewModels.FirstOrDefault((item) => item.PointId == id);
                        if (foresightGridViewModel != null)
                        {
                            // A point that is already a foresight is disabled among the available
                            // rows. The chosen list receives a copy built from that row, not the
                            // row itself.
                            foresightGridViewModel.IsEnabled = false;

                            foresightAppender.Add(new WizardForesightInfoGridViewModel(foresightGridViewModel));
                        }
                    }
                }
            }

            // Cleared first so that a setup without backsight readings leaves no stale backsight
            // row.
            BacksightGridViewModel = null;

            var availableBacksightMeasurements = GetAvailableBacksightMeasurements(TPSInstrumentSetupViewModel, measureForesightWizardContext.QueryCache);

            if (availableBacksightMeasurements != null)
            {
                var backsightMeasurement = availableBacksightMeasurements.FirstOrDefault();

                if (backsightMeasurement != null)
                {
                    BacksightTechnicalPoint = backsightMeasurement.TargetTechnicalPoint();
                    BacksightGridViewModel = new WizardForesightInfoGridViewModel(BacksightTechnicalPoint.PointId(), availableBacksightMeasurements, SelectedObservationKind);

                    // This must run after the available rows are rebuilt above, because the face
                    // filter reads their measurements.
                    var availableForesightMeasurements = AvailableForesightGridViewModels.SelectMany(item => item.Measurements).ToList();

                    ObservationKindViewModel.DisplayPredicate = item => DisplayFilterObservationKind(item, availableBacksightMeasurements, availableForesightMeasurements);

                    // In create mode, face two is chosen only when the backsight has readings and
                    // the filter allows face two. Otherwise face one is chosen.
                    if (IsCreateMode)
                    {
                        if (BacksightGridViewModel.TotalFaceOneMeasurements > 0 || BacksightGridViewModel.TotalFaceTwoMeasurements > 0)
                        {
                            if (DisplayFilterObservationKind(ObservationKind.FaceTwo, availableBacksightMeasurements, availableForesightMeasurements))
                            {
                                SelectedObservationKind = ObservationKind.FaceTwo;
                            }
                            else
                            {
                                SelectedObservationKind = ObservationKind.FaceOne;
                            }
                        }
                        else
                        {
                            SelectedObservationKind = ObservationKind.FaceOne;
                        }

#if OTHER_DOMAIN_VERSION
                        Add(BacksightGridViewModel, true);
#endif
                    }
                    else
                    {
                        // Outside create mode, the backsight reduced measurement is prepared
                        // instead of adding the backsight row. Because the face kind is not reset
                        // here, the current selection decides whether face two readings are used.
                        UpdateBacksightReducedMeasurement();
                    }

                    NotifyOfPropertyChange(nameof(IsValid));

                    NotifyOfPropertyChange(nameof(ValidateForesightGridViewModels));

                    NotifyOfPropertyChange(nameof(BacksightGridViewModel));
                }
            }

            // Runs last, after both row lists have been rebuilt, so the selection points into the
            // current available rows.
            ResetSelectedAvailableForesight();
        }

        private void UpdateTPSInstrumentSetup()
        {
            measureForesightWizardContext.UpdateTPSInstrumentSetup(SelectTPSInstrumentSetupFlyoutViewModel.SelectedSetup as TPSInstrumentSetup);

            // The context must take the new setup before the rows are rebuilt, since the rebuild
            // reads its selected setup and query cache.
            UpdateForesights();

            NotifyOfPropertyChange(nameof(TPSMeasureForesightApplicationViewModel));

            NotifyOfPropertyChange(nameof(AvailableForesightGridViewModels));

            NotifyOfPropertyChange(nameof(ForesightGridViewModels));

            NotifyOfPropertyChange("WindowTitle");
        }

        private string ValidateForesightGridViewModels()
        {
            // Null and empty both count as no foresight chosen. The empty string means the list is
            // valid.
            if (ForesightGridViewModels == null || ForesightGridViewModels.Count == 0)
            {
                return Resources.Wizard_MeasureForesight_Settings_ForesightsMissing;
            }

            return string.Empty;
        }

        #endregion
    }
}
#pragma warning restore CS1591 // Alrinor.Sprout internal code
