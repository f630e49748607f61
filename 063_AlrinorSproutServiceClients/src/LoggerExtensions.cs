using System;
using NLog;

namespace Alrinor.Sprout.Service.Clients
{
    /// <summary>
    /// Log lines of one service request: its id, then the values that describe the step.
    /// </summary>
    internal static class LoggerExtensions
    {
        public static void Info(this Logger logger, Guid requestId, params object[] values) =>
            logger.Info("{0}: {1}", requestId, string.Join(" | ", values));

        public static void Error(this Logger logger, Guid requestId, params object[] values) =>
            logger.Error("{0}: {1}", requestId, string.Join(" | ", values));
    }
}
