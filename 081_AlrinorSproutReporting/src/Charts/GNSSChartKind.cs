namespace Alrinor.Sprout.Reporting.Charts
{
    /// <summary>
    /// Specifies the GNSS chart kind.
    /// </summary>
    public enum GNSSChartKind
    {
        /// <summary>
        /// Specifies the Skyplot kind.
        /// </summary>
        Skyplot = 0,

        /// <summary>
        /// Specifies the Dilution of Precision kind.
        /// </summary>
        DilutionOfPrecision = 1,

        /// <summary>
        /// Specifies the Signals Tracked kind.
        /// </summary>
        SignalsTracked = 2,

        /// <summary>
        /// Specifies the SV's Tracked kind.
        /// </summary>
        SVsTracked = 3,

        /// <summary>
        /// Specifies the Elevation kind.
        /// </summary>
        Elevation = 4,

        /// <summary>
        /// Specifies the Azimuth kind.
        /// </summary>
        Azimuth = 5,

        /// <summary>
        /// Specifies the Residuals L1 Code kind.
        /// </summary>
        ResidualsL1Code = 6,

        /// <summary>
        /// Specifies the Residuals L1 Phase kind.
        /// </summary>
        ResidualsL1Phase = 7,

        /// <summary>
        /// Specifies the Residuals L1 SPP kind.
        /// </summary>
        ResidualsSPPL1 = 8,

        /// <summary>
        /// Specifies the Satellite Count kind.
        /// </summary>
        SatelliteCount = 9,

        /// <summary>
        /// Specifies the Satellite Visibility kind.
        /// </summary>
        SatelliteVisibility = 10,

        /// <summary>
        /// Specifies the Time Series Reference Static Solution kind.
        /// </summary>
        TimeSeriesReferenceStaticSolution = 11,

        /// <summary>
        /// Specifies the Time Series Reference First Epoch kind.
        /// </summary>
        TimeSeriesReferenceFirstEpoch = 12,

        /// <summary>
        /// Specifies the Time Series Reference Previous Epoch kind.
        /// </summary>
        TimeSeriesReferencePreviousEpoch = 13,
    }
}
