using System;
using NLog;

namespace Alrinor.Sprout.Windows.UserControls
{
    /// <summary>
    /// Logging helpers of this assembly.
    /// </summary>
    internal static class LoggerExtensions
    {
        /// <summary>
        /// Logs the exception as an error, with its type and message as the text.
        /// </summary>
        public static void LogExceptionWithContext(this Logger logger, Exception exception)
        {
            logger.Error(exception, "{0}: {1}", exception.GetType().FullName, exception.Message);
        }
    }
}
