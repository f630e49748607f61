namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Contains the keys for the application command parameters.
    /// </summary>
    public static class ApplicationCommandParameterKeys
    {
        /// <summary>
        /// The document context argument key.
        /// </summary>
        public const string DocumentContext = "DocumentContext";

        /// <summary>
        /// Parameter to provide an image to command
        /// </summary>
        public const string Image = "Image";

        /// <summary>
        /// Command parameter key for the TPS level line application
        /// </summary>
        public const string LevelLineApplication = "LevelLineApplication";

        /// <summary>
        /// Command parameter key for the TPS level measurement
        /// </summary>
        public const string LevelMeasurement = "LevelMeasurement";

        /// <summary>
        /// Command parameter key for the TPS level target
        /// </summary>
        public const string LevelTarget = "LevelTarget";

        /// <summary>
        /// Command parameter key for the tps instrument setup.
        /// </summary>
        public const string TPSInstrumentSetup = "TPSInstrumentSetup";

        /// <summary>
        /// Command parameter key for the TPS measure foresight application
        /// </summary>
        public const string TPSMeasureForesightApplication = "TPSMeasureForesightApplication";

        /// <summary>
        /// Command parameter key for the TPS sets of angles application
        /// </summary>
        public const string TPSSetsOfAnglesApplication = "TPSSetsOfAnglesApplication";
    }
}
