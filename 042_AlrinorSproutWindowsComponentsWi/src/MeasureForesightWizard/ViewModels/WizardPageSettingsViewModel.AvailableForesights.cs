namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geomatics.Contracts.Tps;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.UserControls.Wizard;
    using Math.Units;

    /// <summary>
    /// The view model of the wizard page settings.
    /// </summary>
    public sealed partial class WizardPageSettingsViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// returns available foresight for backsight measurements from input instrument setup as an IEnumerable.
        /// </summary>
        /// <param name="tpsInstrumentSetup">TPS instrument setup</param>
        /// <param name="tpsMeasureForesightApplication">TPS measure foresight application</param>
        /// <param name="queryCache">Query cache</param>
        /// <returns>Available foresight for backsight measurements</returns>
        static IList<ITPSMeasurement> GetAvailableForesightMeasurements(object tpsInstrumentSetup, object tpsMeasureForesightApplication, object queryCache)
        {
            // A null application is allowed and only means that no foresights are kept back for
            // it. A null setup or cache returns null, not an empty list, so callers must handle
            // both.
            if (tpsInstrumentSetup == null || queryCache == null)
            {
                return null;
            }

            string backsightPointId = string.Empty;
            // This assumes the cache holds an entry for the setup. The indexer's behaviour for a
            // setup it does not hold is not handled here.
            IEnumerable<ITPSMeasurement> allMeasurements = ((IQueryCache)queryCache).SetupToMeasurement[(ISetup)tpsInstrumentSetup].OfType<ITPSMeasurement>();
            IList<ITPSMeasurement> setupApplicationMeasurements = null;
            IList<ITPSMeasurement> setsOfAnglesMeasurements = null;
            IList<ITPSMeasurement> measureForesightMeasurements = null;
            IList<ITPSMeasurement> containedForesightMeasurements = null;

            if (tpsMeasureForesightApplication != null && ((ITPSMeasureForesightApplication)tpsMeasureForesightApplication).Foresights != null)
            {
                containedForesightMeasurements = ((ITPSMeasureForesightApplication)tpsMeasureForesightApplication).GetForesightMeasurements();
            }

            if (((ITPSInstrumentSetup)tpsInstrumentSetup).SetupApplication != null)
            {
                setupApplicationMeasurements = ((ITPSInstrumentSetup)tpsInstrumentSetup).SetupApplication.SetupObservations.Select(observation => observation.Measurement).ToList();
                // The InstrumentHeight measurement of the station setup marks the backsight
                // target. Its point is left out of the available foresights.
#if OTHER_DOMAIN_VERSION
                var firstSetupObservation = setupApplicationMeasurements.FirstOrDefault(measurement => Equals(measurement.MeasurementKind, MeasurementKind.InstrumentHeight));
#else
                var firstSetupObservation = setupApplicationMeasurements.FirstOrDefault(measurement => measurement != null);
#endif
                if (null != firstSetupObservation)
                {
                    backsightPointId = firstSetupObservation.TargetPointId();
                }
            }

            if (((ITPSInstrumentSetup)tpsInstrumentSetup).SetsOfAnglesApplication != null)
            {
                setsOfAnglesMeasurements = ((ITPSInstrumentSetup)tpsInstrumentSetup).SetsOfAnglesApplication.GetMeasurements();
            }

            if (((ITPSInstrumentSetup)tpsInstrumentSetup).MeasureForesightApplications != null)
            {
                foreach (ITPSMeasureForesightApplication tpsMeasureForesightApplicationForSetup in ((ITPSInstrumentSetup)tpsInstrumentSetup).MeasureForesightApplications)
                {
                    // The list is created only when the setup has foresight applications. It stays
                    // null when the collection is null, and then the matching exclusion step is
                    // skipped.
                    if (measureForesightMeasurements == null)
                    {
                        measureForesightMeasurements = new List<ITPSMeasurement>();
                    }

                    foreach (ITPSMeasurement tpsMeasurement in tpsMeasureForesightApplicationForSetup.GetForesightMeasurements())
                    {
                        // Foresights that belong to the application being edited are not counted
                        // as used. This lets its own measurements stay in the list, so they can be
                        // shown and selected again.
                        if (containedForesightMeasurements == null || !containedForesightMeasurements.Contains(tpsMeasurement, EntityIdComparer<ITPSMeasurement>.Instance))
                        {
                            measureForesightMeasurements.Add(tpsMeasurement);
                        }
                    }
                }
            }

            // Only sighting, beam intersection and foresight kinds can become foresights. Every
            // other kind in the setup's measurements is dropped before the exclusions run.
#if OTHER_DOMAIN_VERSION
            var availableForesights = allMeasurements.Where(m =>
                m.MeasurementKind.Equals(MeasurementKind.TpsFace1Sighting) ||
                m.MeasurementKind.Equals(MeasurementKind.TpsFace2Sighting) ||
                m.MeasurementKind.Equals(MeasurementKind.TpsBeamIntersection) ||
                m.MeasurementKind.Equals(MeasurementKind.TpsManualBeamIntersection) ||
                m.MeasurementKind.Equals(MeasurementKind.TpsForesight)).ToList();
#else
            var availableForesights = allMeasurements.ToList();
#endif

            if (setupApplicationMeasurements != null)
            {
                // Every exclusion compares by entity id through EntityIdComparer rather than by
                // reference. Except also removes duplicates, so each measurement appears at most
                // once in the result.
                availableForesights = availableForesights.Except(setupApplicationMeasurements, EntityIdComparer<ITPSMeasurement>.Instance).ToList();
            }

            if (setsOfAnglesMeasurements != null)
            {
                availableForesights = availableForesights.Except(setsOfAnglesMeasurements, EntityIdComparer<ITPSMeasurement>.Instance).ToList();
            }

            if (measureForesightMeasurements != null)
            {
                availableForesights = availableForesights.Except(measureForesightMeasurements, EntityIdComparer<ITPSMeasurement>.Instance).ToList();
            }

            // The backsight point comes from the first setup measurement of kind InstrumentHeight.
            // When there is none, backsightPointId stays empty, so any measurement whose target
            // point id differs from it is kept.
            return availableForesights.Where(tpsMeasurement => tpsMeasurement.TargetPointId() != backsightPointId).ToList();
        }

        /// <summary>
        /// returns true if input TPSMeasureForesight observation have valid input observation kind.
        /// </summary>
        /// <param name="tpsMeasureForesightObservation">TPS measure foresight observation</param>
        /// <param name="observationKind">Observation kind</param>
        /// <returns>True if input measurement has the same observation kind</returns>
        static bool IsValid(object tpsMeasureForesightObservation, ObservationKind observationKind)
        {
            if (observationKind == ObservationKind.Distance)
            {
                return GetLenghtObservation(tpsMeasureForesightObservation) != null;
            }
            else if (observationKind == ObservationKind.RelativeHeight)
            {
                // A relative height counts only when face one is present. This check runs before
                // the observation lookup, so an observation without face one is rejected early.
                if (((ITPSMeasureForesightObservation)tpsMeasureForesightObservation).FaceOne == null)
                {
                    return false;
                }

                return GetRelativeHeightObservation(tpsMeasureForesightObservation) != null;
            }
            // Observation kinds other than Distance and RelativeHeight are never valid here.
            return false;
        }

        /// <summary>
        /// Handles the CollectionChanged event of the ForesightInfoGridViewModels control.
        /// </summary>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs">NotifyCollectionChangedEventArgs</see> instance containing the event data.</param>
        private static void OnForesightCollectionChanged(object e)
        {
            // Rows are added with true and removed with false passed to RemoveDkEdmForesight. The
            // two events therefore change the row's state in opposite directions.
            if (((NotifyCollectionChangedEventArgs)e).Action.Equals(NotifyCollectionChangedAction.Add))
            {
                if (((NotifyCollectionChangedEventArgs)e).NewItems != null)
                {
                    // OfType skips any added item that is not a WizardForesightInfoGridViewModel,
                    // rather than throwing on it.
                    foreach (WizardForesightInfoGridViewModel foresightInfoGridViewModel in ((NotifyCollectionChangedEventArgs)e).NewItems.OfType<WizardForesightInfoGridViewModel>())
                    {
#if OTHER_DOMAIN_VERSION
                        foresightInfoGridViewModel.RemoveDkEdmForesight(true);
#endif
                    }
                }

                return;
            }

            // Reset, Replace and Move events are ignored, as are Remove events without OldItems.
            // Rows changed by those actions are not updated.
            if (!((NotifyCollectionChangedEventArgs)e).Action.Equals(NotifyCollectionChangedAction.Remove) || ((NotifyCollectionChangedEventArgs)e).OldItems == null)
            {
                return;
            }

            foreach (WizardForesightInfoGridViewModel foresightInfoGridViewModel in ((NotifyCollectionChangedEventArgs)e).OldItems.OfType<WizardForesightInfoGridViewModel>())
            {
#if OTHER_DOMAIN_VERSION
                foresightInfoGridViewModel.RemoveDkEdmForesight(false);
#endif
            }
        }
    }
}
