namespace Alrinor.Sprout.Dom.Persistence.Extensions
{
    using System;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Tps;

    /// <summary>
    /// Contains extension methods for a TPS measurement.
    /// </summary>
    public static class TPSMeasurementExtensions
    {
        /// <summary>
        /// Queries the ITPSMeasurement object for the EDM wave length.
        /// </summary>
        public static double EdmWaveLength(this ITPSMeasurement tpsMeasurement)
        {
            // The lookup is delegated to the shared instrument manager, so a null measurement is
            // rejected here first.
            if (tpsMeasurement == null)
                throw new ArgumentNullException(nameof(tpsMeasurement));

            // The wavelength comes from the singleton instrument info manager, not from the
            // measurement itself.
            var instrumentManager = InstrumentInfoManager.Instance;
            return instrumentManager.EdmWaveLength(tpsMeasurement);
        }
    }
}
