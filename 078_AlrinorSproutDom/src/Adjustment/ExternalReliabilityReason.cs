namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// Reason of the external reliability.
    /// </summary>
    public enum ExternalReliabilityReason
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Direction value.
        /// </summary>
        Direction = 1,

        /// <summary>
        /// Distance value.
        /// </summary>
        Distance = 2,

        /// <summary>
        /// Zenith angle value.
        /// </summary>
        ZenithAngle = 3,

        /// <summary>
        /// Height difference value.
        /// </summary>
        HeightDifference = 4,

        /// <summary>
        /// GNSS baseline.
        /// </summary>
        GPSBaseline = 5,

        /// <summary>
        /// Baseline dX.
        /// </summary>
        GPSBaselineDX = 6,

        /// <summary>
        /// Baseline dY.
        /// </summary>
        GPSBaselineDY = 7,

        /// <summary>
        /// Baseline dZ.
        /// </summary>
        GPSBaselineDZ = 8,

        /// <summary>
        /// GNSS point.
        /// </summary>
        GPSPoint = 9,

        /// <summary>
        /// GNSS point X.
        /// </summary>
        GPSPointX = 10,

        /// <summary>
        /// GNSS point Y.
        /// </summary>
        GPSPointY = 11,

        /// <summary>
        /// GNSS point Z.
        /// </summary>
        GPSPointZ = 12,

        /// <summary>
        /// X.
        /// </summary>
        X = 13,

        /// <summary>
        /// Y.
        /// </summary>
        Y = 14,

        /// <summary>
        /// Z.
        /// </summary>
        Z = 15
    }
}
