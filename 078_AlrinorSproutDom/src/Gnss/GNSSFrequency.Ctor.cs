namespace Alrinor.Sprout.Dom.Gnss
{
    public partial struct GNSSFrequency
    {
        /// <summary>
        /// The frequency of the given band of the given satellite system.
        /// </summary>
        public GNSSFrequency(SatelliteSystem system, FrequencyBand frequencyBand)
        {
            this.System = system;
            this.FrequencyBand = frequencyBand;
        }
    }
}
