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
        Z = 15,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        ExternalReliabilityReason_DegreesOfFreedom_lt_zero = 16,
        ExternalReliabilityReason_EastingWithDDDedm = 17,
        ExternalReliabilityReason_EastingsOfO1AndO2AreEqual = 18,
        ExternalReliabilityReason_EastingsOfO1AndO3AreEqual = 19,
        ExternalReliabilityReason_EastingsOfO2AndO3AreEqual = 20,
        ExternalReliabilityReason_NorthingWithDDDedmu = 21,
        ExternalReliabilityReason_NorthingsOfO1AndO2AreEqual = 22,
        ExternalReliabilityReason_NorthingsOfO1AndO3AreEqual = 23,
        ExternalReliabilityReason_NorthingsOfO2AndO3AreEqual = 24,
        ExternalReliabilityReason_ObservationValueD_D_avgscale = 25,
        ExternalReliabilityReason_ObservationValueD_approx_4e5 = 26,
        ExternalReliabilityReason_PointO1InSourceDataFile = 27,
        ExternalReliabilityReason_PointO2InSourceDataFile = 28,
        ExternalReliabilityReason_PointO3InSourceDataFile = 29,
        ExternalReliabilityReason_SecondObservationMissing = 30,
        ExternalReliabilityReason_SidesWithLocations_O1O2_O1O3 = 31,
        ExternalReliabilityReason_SidesWithLocations_O2O1_O2O3 = 32,
        ExternalReliabilityReason_ThirdObservationMissing = 33
    }
}
