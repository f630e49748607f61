/*
 * Opens multi-edit dialogs for selected TPS measurements, GNSS setups or GNSS intervals and turns
 * the user's choices into a TransactionResult. Most methods first narrow the selection, by
 * instrument or by occupation kind, then seed a view model from the first remaining item and pass
 * it to UoCDataManager.SaveViewModelData, so that property must be set before any call. A Failed
 * save result is returned at once. The height forms then compare the entered value against every
 * remaining item and ask for Yes/Cancel confirmation only when at least one item differs, while
 * the offset forms always ask and the PPM and target type forms return the save result directly.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    public sealed partial class MultiEditProvider
    {
        #region Methods

        #region Survey

        /// <summary>
        /// Shows the edit atmospheric PPM view.
        /// </summary>
        /// <param name="tpsMeasurements">the measurements to edit.</param>
        /// <param name="instrument">the instrument that is the owner of the measurements.</param>
        /// <returns></returns>
        public TransactionResult ShowChangeAtmosphericPpmForm(HashSet<ITPSMeasurement> tpsMeasurements, Instrument instrument)
        {
            // Only the first measurement in the set's enumeration order seeds the view model; an
            // empty set makes First throw InvalidOperationException, and the save result is
            // returned without a confirmation step.
            var changeAtmosphericalPpmViewModel = new ChangeAtmosphericalPpmViewModel(tpsMeasurements.First());
            return UoCDataManager.SaveViewModelData(changeAtmosphericalPpmViewModel);
        }
        /// <summary>
        /// Shows the edit geometric PPM view.
        /// </summary>
        /// <param name="tpsMeasurements">the measurements to edit.</param>
        /// <param name="instrument">the instrument that is the owner of the measurements.</param>
        /// <returns></returns>
        public TransactionResult ShowChangeGeometricPpmForm(HashSet<ITPSMeasurement> tpsMeasurements, Instrument instrument)
        {
            // Same pattern as the atmospheric form: the first measurement seeds the geometric PPM
            // view model and the save result is returned unchanged.
            var changeGeometricPpmViewModel = new ChangeGeometricPpmViewModel(tpsMeasurements.First());
            return UoCDataManager.SaveViewModelData(changeGeometricPpmViewModel);
        }

        /// <summary>
        /// Shows the change target height view for gnss setups.
        /// </summary>
        /// <param name="gnssSetups">the gnss setups to edit.</param>
        /// <param name="instrument">the instrument that is the owner of the setups.</param>
        /// <returns></returns>
        public TransactionResult ShowChangeTargetHeightForm(HashSet<GNSSInstrumentSetupEntity> gnssSetups, Instrument instrument)
        {
            // Keeps only setups whose Instrument equals the given instrument; if none match, First
            // on the next line throws InvalidOperationException.
            var filteredSetups = new HashSet<GNSSInstrumentSetupEntity>(gnssSetups.Where(setup => setup.Instrument == instrument));
            // The dialog starts with the antenna height of the first matching setup as its default
            // value.
            var changeDoubleViewModel = new ChangeDoubleViewModel(Resources.Resources.MultiEditProvider_HeightOfAntenna, filteredSetups.First().AntennaHeight);
            var transactionResult = UoCDataManager.SaveViewModelData(changeDoubleViewModel);

            // Only a Failed save result stops here; any other result goes on to the comparison
            // below.
            if (transactionResult == TransactionResult.Failed)
            {
                return TransactionResult.Failed;
            }

            var heightReading = changeDoubleViewModel.Value;

            // AlmostEqual is used so tiny floating-point differences do not count as a change. For
            // example, setups at 1.500 and 1.800 with an entered 1.500 leave one setup in this
            // set, so the confirmation dialog appears.
            var setupsToUpdate = new HashSet<GNSSInstrumentSetupEntity>(filteredSetups.Where(setup => !MathPrecision.AlmostEqual(setup.AntennaHeight, heightReading)));

            if (setupsToUpdate.Count > 0)
            {
                // Yes yields a successful TransactionResult; Cancel or any other dialog result
                // yields Cancelled.
                return MessageDialog.Show(Resources.Resources.MultiEditProvider_ChangeHeightOfAntenna, Resources.Resources.MultiEditProvider_ChangeHeightOfAntennaMultiSelect, DialogButtons.YesCancel)
                       == DialogResult.Yes
                           ? new TransactionResult(true)
                           : TransactionResult.Cancelled;
            }
            {
                // Reached when every matching setup already has the entered height, so there is
                // nothing to confirm and Cancelled is returned.
                return TransactionResult.Cancelled;
            }
        }

        /// <summary>
        /// Shows the change antenna height form for gnss setups.
        /// </summary>
        /// <param name="gnssSetups">the gnss setups to edit.</param>
        /// <param name="instrument">the instrument that is the owner of the setups.</param>
        /// <returns></returns>
        public TransactionResult ShowChangeAntennaHeightForm(HashSet<GNSSInstrumentSetupEntity> gnssSetups, Instrument instrument)
        {
            var filteredSetups = new HashSet<GNSSInstrumentSetupEntity>(gnssSetups.Where(setup => setup.Instrument == instrument));
            // The default value is the height derived by GetMinHeightOfAntenna for the first
            // matching setup, not its raw AntennaHeight.
            var changeDoubleViewModel = new ChangeDoubleViewModel(Resources.Resources.MultiEditProvider_VerticalHeightToTarget, GetMinHeightOfAntenna(filteredSetups.First()));
            var transactionResult = UoCDataManager.SaveViewModelData(changeDoubleViewModel);

            if (transactionResult == TransactionResult.Failed)
            {
                return TransactionResult.Failed;
            }

            var heightReading = changeDoubleViewModel.Value;

            // Each setup is compared through the same GetMinHeightOfAntenna derivation that
            // produced the default, so the entry and the stored values are measured the same way.
            var setupsToUpdate = new HashSet<GNSSInstrumentSetupEntity>(filteredSetups.Where(setup => !MathPrecision.AlmostEqual(GetMinHeightOfAntenna(setup), heightReading)));

            if (setupsToUpdate.Count > 0)
            {
                return MessageDialog.Show(Resources.Resources.MultiEditProvider_ChangeVerticalHeightToTarget, Resources.Resources.MultiEditProvider_ChangeVerticalHeightToTargetMultiSelect, DialogButtons.YesCancel)
                       == DialogResult.Yes
                           ? new TransactionResult(true)
                           : TransactionResult.Cancelled;
            }
            {
                // Every matching setup already yields the entered derived height, so Cancelled is
                // returned without a dialog.
                return TransactionResult.Cancelled;
            }
        }

        /// <summary>
        /// Shows the change offset form for gnss setups.
        /// </summary>
        /// <param name="gnssSetups">the gnss setups to edit.</param>
        /// <param name="instrument">the instrument that is the owner of the setups.</param>
        /// <returns></returns>
        public TransactionResult ShowChangeOffsetForm(HashSet<GNSSInstrumentSetupEntity> gnssSetups, Instrument instrument)
        {
            var filteredSetups = new HashSet<GNSSInstrumentSetupEntity>(gnssSetups.Where(setup => setup.Instrument == instrument));
            // Because of the filter, the first setup's Instrument is the instrument passed in; an
            // empty filtered set makes First throw.
            var changeOffsetViewModel = new ChangeOffsetViewModel(filteredSetups.First().Instrument);
            var transactionResult = UoCDataManager.SaveViewModelData(changeOffsetViewModel);

            if (transactionResult == TransactionResult.Failed)
            {
                return TransactionResult.Failed;
            }

            // Unlike the height forms, no per-setup comparison is made: once the save did not
            // fail, confirmation is always asked.
            return MessageDialog.Show(Resources.Resources.MultiEditProvider_ChangeOffset, Resources.Resources.MultiEditProvider_ChangeOffsetMultiSelect, DialogButtons.YesCancel) == DialogResult.Yes
                   ? new TransactionResult(true)
                   : TransactionResult.Cancelled;
        }

        /// <summary>
        /// Shows the change target type form for gnss setups.
        /// </summary>
        /// <param name="gnssSetups">the gnss setups to edit.</param>
        /// <param name="instrument">the instrument that is the owner of the setups.</param>
        /// <returns></returns>
        public TransactionResult ShowChangeTargetTypeForm(HashSet<GNSSInstrumentSetupEntity> gnssSetups, Instrument instrument)
        {
            var filteredSetups = new HashSet<GNSSInstrumentSetupEntity>(gnssSetups.Where(setup => setup.Instrument == instrument));

            // Prefers a setup occupied as AntennaOnPole and falls back to the first matching
            // setup; which one counts as first follows the HashSet's enumeration order.
            var antennaOnPole = filteredSetups.FirstOrDefault(setup => setup.AntennaOccupationKind == OccupationKind.AntennaOnPole) ?? filteredSetups.First();
            var changeTargetTypeViewModel = new ChangeTargetTypeViewModel(antennaOnPole);

            // The save result is returned directly, with no comparison or confirmation step.
            return UoCDataManager.SaveViewModelData(changeTargetTypeViewModel);
        }

        #endregion Survey

        /// <summary>
        /// Subtracts the vertical offset that fits the occupation: the tripod-with-centring-system
        /// offset for that kind, the groundmark offset for every other kind. For example, an
        /// AntennaHeight of 2.000 with a 0.250 offset gives 1.750.
        /// </summary>
        private static double GetMinHeightOfAntenna(GNSSInstrumentSetupEntity setup)
        {
            return setup.AntennaOccupationKind == OccupationKind.AntennaOnTripodWithCentringSystem
                       ? setup.AntennaHeight - setup.GetVerticalOffsetToTripodWithCentringSystem()
                       : setup.AntennaHeight - setup.GetVerticalOffsetToGroundmark();
        }



        #region Mapping

        /// <summary>
        /// Shows the change pole label offset form for GNSS Intervals.
        /// </summary>
        /// <param name="gnssIntervals">the gnss intervals to edit.</param>
        /// <returns></returns>
        public TransactionResult ShowChangePoleLabelOffsetForm(HashSet<GNSSInterval> gnssIntervals)
        {
            // Only pole-eccentric intervals take part; an empty result returns Cancelled before
            // any dialog opens.
            var filteredGnssIntervals = this.FilterGnssIntervals(gnssIntervals, OccupationKind.PoleEccentric);
            if (filteredGnssIntervals.Count == 0)
            {
                return TransactionResult.Cancelled;
            }
            // Finds the first interval holding a GNSSOccupationPoleEccentric occupation and seeds
            // the dialog with that occupation's Offset; the as cast turns other occupation types
            // into null, which the final First skips. If no interval holds such an occupation,
            // First throws InvalidOperationException.
            var changeOffsetViewModel = new ChangeOffsetViewModel(filteredGnssIntervals.Where(interval => interval.Occupations.Any(occupation => occupation is GNSSOccupationPoleEccentric)).First().Occupations.Select(occupation => occupation as GNSSOccupationPoleEccentric).First(occupation => occupation != null).Offset);
            var transactionResult = UoCDataManager.SaveViewModelData(changeOffsetViewModel);

            if (transactionResult == TransactionResult.Failed)
            {
                return TransactionResult.Failed;
            }

            // As in the setup offset form, confirmation is asked whenever the save did not fail,
            // without comparing offsets.
            return MessageDialog.Show(Resources.Resources.MultiEditProvider_ChangeOffset, Resources.Resources.MultiEditProvider_ChangeOffsetMultiSelect, DialogButtons.YesCancel) == DialogResult.Yes
                   ? new TransactionResult(true)
                   : TransactionResult.Cancelled;
        }

        /// <summary>
        /// Show the change antenna heights form
        /// </summary>
        /// <param name="gnssIntervals"></param>
        /// <returns></returns>
        public TransactionResult ShowChangeAntennaHeightForm(HashSet<GNSSInterval> gnssIntervals)
        {

            // Only AntennaOnPole intervals are edited; with none, Cancelled is returned without
            // showing the dialog.
            var filteredGnssIntervals = this.FilterGnssIntervals(gnssIntervals, OccupationKind.AntennaOnPole);
            if (filteredGnssIntervals.Count == 0)
            {
                return TransactionResult.Cancelled;
            }
            // The first remaining interval's AntennaHeight becomes the dialog's default value.
            var changeDoubleViewModel = new ChangeDoubleViewModel(Resources.Resources.MultiEditProvider_VerticalHeightToTarget, filteredGnssIntervals.First().AntennaHeight);
            var transactionResult = UoCDataManager.SaveViewModelData(changeDoubleViewModel);

            if (transactionResult == TransactionResult.Failed)
            {
                return TransactionResult.Failed;
            }

            var heightReading = changeDoubleViewModel.Value;

            // Intervals whose AntennaHeight already equals the entry within AlmostEqual tolerance
            // are left out; the confirmation is shown only if at least one differs.
            var setupsToUpdate = new HashSet<GNSSInterval>(filteredGnssIntervals.Where(interval => !MathPrecision.AlmostEqual(interval.AntennaHeight, heightReading)));
            
            if (setupsToUpdate.Count > 0)
            {
                return MessageDialog.Show(Resources.Resources.MultiEditProvider_ChangeVerticalHeightToTarget, Resources.Resources.MultiEditProvider_ChangeVerticalHeightToTargetMultiSelect, DialogButtons.YesCancel)
                       == DialogResult.Yes
                           ? new TransactionResult(true)
                           : TransactionResult.Cancelled;
            }
            {
                // All filtered intervals already carry the entered height, so Cancelled is
                // returned.
                return TransactionResult.Cancelled;
            }
        }

        /// <summary>
        /// Show the change antenna heights form
        /// </summary>
        /// <param name="gnssIntervals"></param>
        /// <returns></returns>
        public TransactionResult ShowChangeHeightOfAntennaForm(HashSet<GNSSInterval> gnssIntervals)
        {

            // Uses the same AntennaOnPole filter as the antenna height form, but reads and
            // compares HeightOfAntenna instead of AntennaHeight.
            var filteredGnssIntervals = this.FilterGnssIntervals(gnssIntervals, OccupationKind.AntennaOnPole);
            if (filteredGnssIntervals.Count == 0)
            {
                return TransactionResult.Cancelled;
            }
            var changeDoubleViewModel = new ChangeDoubleViewModel(Resources.Resources.MultiEditProvider_HeightOfAntenna, filteredGnssIntervals.First().HeightOfAntenna);
            var transactionResult = UoCDataManager.SaveViewModelData(changeDoubleViewModel);

            if (transactionResult == TransactionResult.Failed)
            {
                return TransactionResult.Failed;
            }

            var heightReading = changeDoubleViewModel.Value;

            // For example, two intervals that both hold 1.2, with an entered 1.2, give an empty
            // set, so the dialog is skipped and Cancelled is returned.
            var setupsToUpdate = new HashSet<GNSSInterval>(filteredGnssIntervals.Where(interval => !MathPrecision.AlmostEqual(interval.HeightOfAntenna, heightReading)));

            if (setupsToUpdate.Count > 0)
            {
                return MessageDialog.Show(Resources.Resources.MultiEditProvider_ChangeHeightOfAntenna, Resources.Resources.MultiEditProvider_ChangeHeightOfAntennaMultiSelect, DialogButtons.YesCancel)
                       == DialogResult.Yes
                           ? new TransactionResult(true)
                           : TransactionResult.Cancelled;
            }

            return TransactionResult.Cancelled;
        }

        /// <summary>
        /// Returns a new set of the intervals whose OccupationKind equals the given kind; the input
        /// set is left as it was, and an empty input gives an empty set.
        /// </summary>
        private HashSet<GNSSInterval> FilterGnssIntervals(HashSet<GNSSInterval> gnssIntervals, OccupationKind occupationKind)
        {
            return new HashSet<GNSSInterval>(gnssIntervals.Where(interval => interval.OccupationKind == occupationKind));
        }

        #endregion Mapping

        #endregion Methods

        /// <summary>
        /// Every Show method calls SaveViewModelData on this manager, so it must be assigned before
        /// any of them runs.
        /// </summary>
        internal DataManager UoCDataManager { get; set; }
    }
}
