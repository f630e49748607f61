namespace Alrinor.Sprout.Dom.Gnss
{
    using Alrinor.Sprout.Utility;

    public sealed partial class GNSSMeasurementMetadata
    {
        private static readonly HashCodeBuilder<IGNSSMeasurement> HashCodeBuilder = new HashCodeBuilder<IGNSSMeasurement>()
            .Include(a => a.StartOfOccupation)
            .Include(a => a.SystemUsed)
            .Include(a => a.PositionKind)
            .Include(a => a.FrequencyBand);

        /// <summary>
        /// A hash over members that AreEqual compares, so that equal measurements hash alike.
        /// </summary>
        public static int GetHashCode(IGNSSMeasurement measurement)
        {
            return HashCodeBuilder.GetResult(measurement);
        }
    }
}
