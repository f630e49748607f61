namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    ///     Defines the key which can be used to specify an measurement system used for unit conversion.
    /// </summary>
    public sealed class UnitConverterParameterKeys
    {
        #region Public static fields

        /// <summary>
        ///     Indicates a converter must use the settings of the existing coordinate system to specify a measurement system.
        /// </summary>
        public const string CoordinateSystemManager = "CoordinateSystemManager";

        /// <summary>
        ///     Indicates a converter must use the settings of the imaging measurement system to specify a measurement system.
        /// </summary>
        public const string Imaging = "Imaging";

        /// <summary>
        ///     Indicates a converter must use the settings of the predefined coordinate system to specify a measurement system.
        /// </summary>
        public const string Predefined = "Predefined";

        #endregion
    }
}
