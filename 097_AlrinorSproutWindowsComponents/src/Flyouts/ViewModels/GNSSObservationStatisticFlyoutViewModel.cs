/*
 * Turns per-satellite observation counts into per-satellite-system statistics for a flyout. On
 * activation it sums each satellite's used and available observation counts by frequency band into
 * one table per satellite system. It then adds one grid row view model per system, keeping only
 * systems in the fixed system set that the allowed-systems flag value includes, and marks which of
 * six tracked frequency bands occur. Deactivation empties the rows, so each activation rebuilds
 * them from the dictionary given to the constructor, except in design mode, which skips the build.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed class GNSSObservationStatisticFlyoutViewModel : Caliburn.Micro.Screen, IInfoFlyoutViewModel
    {
        #region private fields
        private readonly SatelliteSystem availableSatelliteSystem;
        /// <summary>
        /// Counts keyed by satellite id and then by band; this is the raw input that
        /// GetObservationStatisticsInfo merges per system.
        /// </summary>
        private readonly Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>> observationStatistic;
        /// <summary>
        /// Initialize walks this set and keeps the systems whose flag is set in
        /// availableSatelliteSystem; a system missing from the set never gets a row.
        /// </summary>
        private readonly HashSet<SatelliteSystem> orderedSatelliteSystems;
        private readonly Caliburn.Micro.BindableCollection<GNSSObservationStatisticGridViewModel> items;
        /// <summary>
        /// Each of the six bands starts false and Initialize only switches bands to true, so a
        /// later activation never clears a flag set earlier; bands outside these keys are never
        /// recorded.
        /// </summary>
        private readonly Dictionary<FrequencyBand, bool> availableFrequencyBand;
        #endregion

        #region ctor

        /// <summary>
        /// Only validates and stores the inputs; no statistics are built until OnActivate, so a
        /// null dictionary fails here rather than during activation.
        /// </summary>
        public GNSSObservationStatisticFlyoutViewModel(Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand ,GNSSObservationNumeration>> observationStatistic, SatelliteSystem availableSatelliteSystem)
        {
            orderedSatelliteSystems = new HashSet<SatelliteSystem>
            {
                SatelliteSystem.GPS,
                SatelliteSystem.Glonass,
                SatelliteSystem.Beidou,
                SatelliteSystem.Galileo,
                SatelliteSystem.QZSS,
                
            };

            items = new Caliburn.Micro.BindableCollection<GNSSObservationStatisticGridViewModel>();
            availableFrequencyBand = new Dictionary<FrequencyBand, bool>
            {
                {FrequencyBand.L1, false},
                {FrequencyBand.L2, false},
                {FrequencyBand.L5, false},
                {FrequencyBand.E5b, false},
                {FrequencyBand.E6, false},
                {FrequencyBand.E5ab, false}
            };
            if (observationStatistic == null)
            {
                // The resource text is passed as the exception's only string argument.
                throw new System.ArgumentNullException(Properties.Resources.WindowsComponents_InfoFlyout_ObservationStatistics_ObservationDataNotAvailable);
            }
            this.observationStatistic = observationStatistic;
            this.availableSatelliteSystem = availableSatelliteSystem;
        }

        /// <summary>
        /// Uses SatelliteSystem.All as the filter value for HasFlag in Initialize.
        /// </summary>
        public GNSSObservationStatisticFlyoutViewModel(Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>> observationStatistic) : this(observationStatistic, SatelliteSystem.All)
        {
        }
        #endregion

        #region public members
        public Caliburn.Micro.BindableCollection<GNSSObservationStatisticGridViewModel> Items
        {
            get
            {
                return items;
            }
        }

        public Dictionary<FrequencyBand, bool> AvailableFrequencyBand
        {
            get
            {
                return availableFrequencyBand;
            }
        }
        #endregion
        #region private members
        /// <summary>
        /// Merges satellites of the same system by adding their counts band by band, so two GPS
        /// satellites with L1 counts (used 3, available 5) and (2, 4) yield GPS L1 (5, 9); a null
        /// input yields an empty result.
        /// </summary>
        private static IDictionary<SatelliteSystem, IDictionary<FrequencyBand, GNSSObservationNumeration>> GetObservationStatisticsInfo(Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>> observationStatistics)
        {
            Dictionary<SatelliteSystem, IDictionary<FrequencyBand, GNSSObservationNumeration>> observationStatisticsBySatelliteSystem = new Dictionary<SatelliteSystem, IDictionary<FrequencyBand, GNSSObservationNumeration>>();

            if (observationStatistics != null)
            {
                foreach (KeyValuePair<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>> satellite in observationStatistics)
                {
                    IDictionary<FrequencyBand, GNSSObservationNumeration> observationStatisticsFrequency;

                    // The first satellite seen for a system creates that system's band table;
                    // later satellites of the same system add to it.
                    if (!observationStatisticsBySatelliteSystem.TryGetValue(satellite.Key.System, out observationStatisticsFrequency))
                    {
                        observationStatisticsFrequency = new Dictionary<FrequencyBand, GNSSObservationNumeration>();
                        observationStatisticsBySatelliteSystem.Add(satellite.Key.System, observationStatisticsFrequency);
                    }

                    foreach (KeyValuePair<FrequencyBand, GNSSObservationNumeration> frequency in satellite.Value)
                    {
                        GNSSObservationNumeration existingStatisticInfo;
                        // When the band is new, existingStatisticInfo keeps the type's default
                        // value and the sum starts from that.
                        observationStatisticsFrequency.TryGetValue(frequency.Key, out existingStatisticInfo);
                        observationStatisticsFrequency.AddOrUpdate(frequency.Key,
                            new GNSSObservationNumeration(
                                existingStatisticInfo.NumberOfUsedObservations + frequency.Value.NumberOfUsedObservations,
                                existingStatisticInfo.NumberOfAvailableObservations + frequency.Value.NumberOfAvailableObservations));
                    }
                }
            }
            return observationStatisticsBySatelliteSystem;
        }

        private void Initialize()
        {
            if (Caliburn.Micro.Execute.InDesignMode)
            {
                return;
            }
            // All row changes go through the appender wrapping Items, first clearing old rows,
            // then adding the new ones in set order.
            using (var list = new Alrinor.Sprout.ComponentModel.BindableCollectionAppender<GNSSObservationStatisticGridViewModel>(this.Items))
            {
                IDictionary<SatelliteSystem, IDictionary<FrequencyBand, GNSSObservationNumeration>> observationStatisticsBySatelliteSystem = GetObservationStatisticsInfo(observationStatistic);
                list.Clear();
                foreach (SatelliteSystem system in orderedSatelliteSystems.Where(s => availableSatelliteSystem.HasFlag(s)))
                {
                    // A system that passes the filter but has no satellites in the input produces
                    // no row and marks no bands.
                    if (observationStatisticsBySatelliteSystem.TryGetValue(system, out var observation))
                    {
                        list.Add(new GNSSObservationStatisticGridViewModel(system, observation));
                        foreach (var frequencyBand in observation.Keys)
                        {
                            if(AvailableFrequencyBand.ContainsKey(frequencyBand))
                                AvailableFrequencyBand[frequencyBand] = true;
                        }
                    }
                }
            }
            // The band flags are edited inside a dictionary, which raises no change notice, so
            // Refresh makes bindings reread every property.
            Refresh();
        }
        #endregion

        #region overrides

        protected override void OnActivate()
        {
            base.OnActivate();
            // A busy ticket tied to this type and DisplayName is held while the rows are built and
            // released when disposed.
            using (var busyticket = BusyManager.Instance.GetTicket(typeof(GNSSObservationStatisticFlyoutViewModel), DisplayName))
            {
                Initialize();
            }
        }

        protected override void OnDeactivate(bool close)
        {
            // Emptying the rows here is what forces the rebuild on the next activation.
            Items.Clear();
            base.OnDeactivate(close);
        }
        #endregion

        #region Implementation of IInfoFlyoutViewModel

        /// <summary>
        /// Closing needs no cleanup beyond OnDeactivate.
        /// </summary>
        void IInfoFlyoutViewModel.OnClose()
        {
            return;
        }

        #endregion
    }
}
