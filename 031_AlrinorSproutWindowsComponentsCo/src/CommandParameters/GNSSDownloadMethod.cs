namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Manual is 0 and is therefore the value a default-initialised field takes. An unset parameter
    /// reads as Manual, never as Automatic.
    /// </summary>
    public enum GNSSDownloadMethod
    {
        /// <summary>
        /// The type representing a manual GNSS download.
        /// </summary>
        Manual = 0,

        /// <summary>
        /// The type representing an automatic GNSS download.
        /// </summary>
        Automatic = 1
    }
}
