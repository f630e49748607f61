namespace Alrinor.Setup.Infinity.RegistryFix.Logging
{
    /// <summary>
    /// Defines supported log levels
    /// </summary>
    internal enum LogLevel
    {
        /// <summary>
        /// The enum name, not the number, is what appears in each log line.
        /// </summary>
        Info = 0,
        Warning = 1,
        Error = 2
    }
}
