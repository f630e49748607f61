using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    public sealed partial class MultiEditProvider
    {
        /// <summary>
        /// A moving occupation has no single setup: its carrier offset is the one the interval
        /// itself holds.
        /// </summary>
        private static double GetInterpolatedCarrierOffset(object interval)
        {
            return ((IGNSSInterval)interval).AntennaCarrierOffset;
        }

        /// <summary>
        /// The antenna height as read (the stored height less its offset), taken from the interval
        /// for a moving occupation and from its single setup for a static one, as
        /// GetCurrentAntennaHeight takes the height. Tilt-compensated setups and unknown offsets
        /// give the stored height; a static interval without a setup gives 0.
        /// </summary>
        private static double GetIntervalAntennaHeightReading(object documentContext, object interval)
        {
            var gnssInterval = (IGNSSInterval)interval;
            if (gnssInterval.OccupationKind != OccupationKind.Static)
            {
                return double.IsNaN(gnssInterval.AntennaHeightOffset)
                    ? gnssInterval.AntennaHeight
                    : gnssInterval.AntennaHeight - gnssInterval.AntennaHeightOffset;
            }

            var setup = (IGNSSInstrumentSetup)((IDocumentContext)documentContext).QueryCache.GNSSIntervalToGNSSInstrumentSetups[gnssInterval]?.SingleOrDefault();
            if (setup == null)
            {
                return 0d;
            }

            return setup.IsTiltCompensated || double.IsNaN(setup.AntennaHeightOffset)
                ? setup.AntennaHeight
                : setup.AntennaHeight - setup.AntennaHeightOffset;
        }
    }
}
