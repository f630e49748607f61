/*
 * Severity levels whose names form the second tab-separated field of each log entry.
 */
namespace Alrinor.Setup.Infinity.Preprocess.Logging;

internal enum LogLevel
{
    Info,
    Warning,
    Error
}
