namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Diagnostics;
    using NLog;

    /// <summary>
    /// Helpers for log and exception texts.
    /// </summary>
    public static partial class Diagnostics
    {
        /// <summary>
        /// The full name of the object's type, or "null".
        /// </summary>
        public static string GetSafeTypeName(object obj)
        {
            return obj == null ? "null" : obj.GetType().FullName;
        }

        /// <summary>
        /// Runs the action and logs how long it took, at Debug level unless another is given.
        /// </summary>
        public static void ExecuteAndLogTime(Action action, string message, ILogger logger, LogLevel logLevel = null)
        {
            ExecuteAndLogTime<object>(
                () =>
                {
                    action();
                    return null;
                },
                message,
                logger,
                logLevel);
        }

        public static T ExecuteAndLogTime<T>(Func<T> function, string message, ILogger logger, LogLevel logLevel = null)
        {
            if (function == null)
            {
                throw new ArgumentNullException(nameof(function));
            }

            var stopwatch = Stopwatch.StartNew();
            try
            {
                return function();
            }
            finally
            {
                // A message with a {0} placeholder is the whole text, taking the milliseconds;
                // any other message names what was timed.
                if (message != null && message.Contains("{0}"))
                {
                    logger?.Log(logLevel ?? LogLevel.Debug, message, stopwatch.ElapsedMilliseconds);
                }
                else
                {
                    logger?.Log(logLevel ?? LogLevel.Debug, "{0} took {1} ms", message, stopwatch.ElapsedMilliseconds);
                }
            }
        }
    }
}
