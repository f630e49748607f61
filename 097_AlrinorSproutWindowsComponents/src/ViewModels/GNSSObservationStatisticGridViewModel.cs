using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Grid view model of GNSS observation statistics
    /// </summary>
    public sealed class GNSSObservationStatisticGridViewModel
    {
        /// <summary>
        /// Initializes a new instance of the GNSSObservationStatisticGridViewModel class
        /// </summary>
        /// <param name="satelliteSystem">The <see cref="SatelliteSystem"/> of the <see cref="GNSSObservationStatisticGridViewModel"/></param>
        /// <param name="gnssObservationStatistic">The <see cref="GNSSObservationStatistic"/> of the <see cref="GNSSObservationStatisticGridViewModel"/></param>
        public GNSSObservationStatisticGridViewModel(SatelliteSystem satelliteSystem, IDictionary<FrequencyBand, GNSSObservationNumeration> gnssObservationStatistic)
        {
            // The satellite system is shown by its translated flags name, not its enum identifier.
            Name = EnumTranslationProvider.GetFlagsTranslation(satelliteSystem);
            GNSSObservationStatisticInfo = GetGNSSObservationStatisticInfo(gnssObservationStatistic);
        }

        #region Property

        /// <summary>
        /// Gets the GNSSObservationStatisticInfo of the <see cref="GNSSObservationStatisticGridViewModel"/>
        /// </summary>
        public IDictionary<string, string> GNSSObservationStatisticInfo
        {
            get => gnssObservationStatisticInfo;
            private set => gnssObservationStatisticInfo = value;
        }

        private IDictionary<string, string> gnssObservationStatisticInfo;

        /// <summary>
        /// Gets the Name of the <see cref="GNSSObservationStatisticGridViewModel"/>
        /// </summary>
        public string Name
        {
            get => name;
            private set => name = value;
        }

        private string name;

        #endregion

        #region Method

        /// <summary>
        /// The fixed band columns every row is padded to; bands in the input but not listed here
        /// still appear as extra keys.
        /// </summary>
        private static readonly List<string> FrequencyBands = new List<string>
        {
            EnumTranslationProvider.GetFlagsTranslation(FrequencyBand.L1),
            EnumTranslationProvider.GetFlagsTranslation(FrequencyBand.L2),
            EnumTranslationProvider.GetFlagsTranslation(FrequencyBand.L5),
            EnumTranslationProvider.GetFlagsTranslation(FrequencyBand.E6),
            EnumTranslationProvider.GetFlagsTranslation(FrequencyBand.E5b),
            EnumTranslationProvider.GetFlagsTranslation(FrequencyBand.E5ab)
        };

        private static IDictionary<string, string> GetGNSSObservationStatisticInfo(IDictionary<FrequencyBand, GNSSObservationNumeration> gnssObservationStatistic)
        {
            // Keys are the translated band names, so two bands translating to the same text would
            // make ToDictionary throw on the duplicate key.
            var gnssObservationStatisticInfo = gnssObservationStatistic.ToDictionary(kv => EnumTranslationProvider.GetFlagsTranslation(kv.Key), kv => GetObservationInfo(kv.Value.NumberOfUsedObservations, kv.Value.NumberOfAvailableObservations));

            //Fill all the missing FrequencyBands, because not all have to exist in each SatelliteSystem
            foreach (var item in FrequencyBands)
            {
                // TryAdd keeps any entry already built from the input, so only bands absent from
                // this satellite system get a dash and every grid column ends up with a value.
                gnssObservationStatisticInfo.TryAdd(item, Properties.Resources.Dash);
            }

            return gnssObservationStatisticInfo;
        }

        private static string GetObservationInfo(int usedObservations, int availableObservations)
        {
            // A band with zero used observations shows a dash even when available observations
            // exist, so 0 of 12 displays as a dash rather than 0/12; otherwise 3 used of 12
            // displays as 3/12.
            return (usedObservations == 0) ? Properties.Resources.Dash : $"{usedObservations}/{availableObservations}";
        }

        #endregion
    }


}
