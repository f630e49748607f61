namespace Alrinor.Sprout.Diagnostics
{
    using NLog;

    /// <summary>
    /// Hands out the loggers of the program's classes.
    /// </summary>
    public static class EventLogging
    {
        /// <summary>
        /// Gets the logger named after the type <typeparamref name="T"/>.
        /// </summary>
        public static Logger GetLogger<T>()
        {
            return LogManager.GetLogger(typeof(T).FullName);
        }
    }
}
