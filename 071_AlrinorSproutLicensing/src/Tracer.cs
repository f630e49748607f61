/*
 * Static trace helpers for licensing calls, all writing to one shared logger named Licensing, so
 * its level and targets can be set apart from other loggers.
 */
using System.Runtime.CompilerServices;
using NLog;

namespace Alrinor.Sprout.Licensing
{
    /// <summary>
    /// Trace output of the licensing calls, written to the "Licensing" logger at trace level.
    /// </summary>
    internal static class Tracer
    {
        private static readonly Logger Logger = LogManager.GetLogger("Licensing");

        /// <summary>
        /// The compiler fills member with the calling member's name, so callers pass only the
        /// value.
        /// </summary>
        public static void WriteStart(object value = null, [CallerMemberName] string member = null)
        {
            Logger.Trace("{0} start {1}", member, value);
        }

        public static void WriteEnd(object value = null, [CallerMemberName] string member = null)
        {
            Logger.Trace("{0} end {1}", member, value);
        }

        public static void WriteInfo(string message)
        {
            Logger.Trace(message);
        }

        /// <summary>
        /// Warnings are written at warn level, the only helper not at trace level.
        /// </summary>
        public static void WriteWarning(string message)
        {
            Logger.Warn(message);
        }
    }
}
