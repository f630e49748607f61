namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;

    /// <summary>
    /// <para><b>References:</b></para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.TPSSetupApplication</para>
    /// </summary>
    [Flags]
    public enum SetupCalculationOptions
    {
        /// <summary>
        /// No auto calculation
        /// </summary>
        None = 0,

        /// <summary>
        /// Calculates the position.
        /// </summary>
        Position = 1 << 0,

        /// <summary>
        /// Calculates the height.
        /// </summary>
        Height = 1 << 1,

        /// <summary>
        /// Calculates the orientation.
        /// </summary>
        Orientation = 1 << 2,

        /// <summary>
        /// The resulting setup scale factor is used to scale all subsequent measurements.
        /// </summary>
        /// <remarks>Applies only to KnownBacksight &amp; MultipleBacksight setup method.</remarks>
        Scale = 1 << 3,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        CoordinatesFixed = 16,
        Default = 32,
        RetainDirection = 64,
        RetainScale = 128,
        RetainScaleAndDirection = 256,
        SkipZCalculation = 512,
        ScaleCalculation,
        StationScale,
        Preset,
        SetStationToFixedOrientation,
        ComputeScale,
        FixedScale,
        CheckPointSurveyTreatmentMode,
        CalculateScale,
        FreeStationSolutionDistanceScaleSetByUser,
        orientationAdjustment
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
