namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// Unknown is zero and is the default for an unset value. The later members are implicitly
    /// numbered in order, so inserting or reordering them shifts the values already persisted or
    /// exchanged.
    /// </summary>
    public enum CameraCalibrationSource
    {
        /// <summary>
        /// Unknown calibration
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Pre-calibrated by manufacturer of device
        /// </summary>
        /// <remarks>
        /// For example, CalConfigType.Precalibrated
        /// </remarks>
        PreCalibrated,

        /// <summary>
        /// Synthetic calibration
        /// </summary>
        /// <remarks>
        /// For example, CalConfigType.Synthetic
        /// </remarks>
        Synthetic,

        /// <summary>
        /// Result of MVS bundle adjustment
        /// </summary>
        /// <remarks>
        /// For example, CalConfigType.StepFirstJob or CalConfigType.StepSecondJob
        /// </remarks>
        Calculated,

        /// <summary>
        /// User-entered/modified values
        /// </summary>
        UserEntered,

        // Name that 094 (Alrinor.Sprout.Data) uses.
        Other,
        // Names that 028 (Alrinor.Sprout.Data.Elmenex) uses.
        Derived,
        // Name that 097 (Alrinor.Sprout.Windows.Components) uses.
        SelfCalibration
    }
}
