namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// Usage of A-priori centring and height error of IInstrumentSetup and IReflector entity.
    /// </summary>
    public enum CentringAndHeightErrorUsage
    {
        /// <summary>
        /// Centring and height errors are ignored.
        /// </summary>
        Ignore = 0,

        /// <summary>
        /// Individual errors of instrument or reflector are used.
        /// </summary>
        Individual = 1,

        /// <summary>
        /// Default settings are used for all observations.
        /// </summary>
        DefaultSettingsForAllObservations = 2,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        RoverErrors = 3,
        InstrumentSetupErrors = 4,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        AlwaysUse,
        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        UserDefined,
        // Names that 119 (Alrinor.Sprout.Windows.Components.Adjustment) uses.
        Introduce,
        UseTargetAndInstrumentSetupErrors,
        Automatic
    }
}
