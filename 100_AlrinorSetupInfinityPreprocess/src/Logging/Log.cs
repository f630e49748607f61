/*
 * Writes timestamped entries at three levels to the console. Once LogFilePath holds a non-blank
 * path, it also appends them to that file. Each file write opens, appends to and closes the file
 * under a lock, so entries from different threads don't interleave. A failed file write is
 * reported on the console only.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Alrinor.Setup.Infinity.Preprocess.Logging;

internal static class Log
{
    private static readonly object LogFilePathLock = new object();

    public static string LogFilePath { get; set; }

    public static void Error(string message)
    {
        LogMessage(LogLevel.Error, message);
    }

    public static void Info(string message)
    {
        LogMessage(LogLevel.Info, message);
    }

    public static void Warning(string message)
    {
        LogMessage(LogLevel.Warning, message);
    }

    private static void LogMessage(LogLevel logLevel, string message)
    {
        // The entry is the local time to milliseconds, the level name and the message, separated
        // by tabs.
        var logEntry = ((FormattableString)$"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}\t{logLevel}\t{message}")
            .ToString(NumberFormatInfo.InvariantInfo);

        Console.Out.WriteLine(logEntry);

        // Entries logged before LogFilePath is assigned reach the console only.
        if (!string.IsNullOrWhiteSpace(LogFilePath))
        {
            WriteLogEntryToFile(LogFilePath, logEntry);
        }
    }

    private static void WriteLogEntryToFile(string logFilePath, string logEntry)
    {
        lock (LogFilePathLock)
        {
            try
            {
                using (var sw = new StreamWriter(logFilePath, append: true, encoding: Encoding.UTF8))
                {
                    sw.WriteLine(logEntry);
                }
            }
            catch (Exception ex)
            {
                // Reports the failure on the console instead of letting it propagate to the
                // caller.
                Console.Out.WriteLine($"Couldn't write log entry to file because of exception: {ex}");
            }
        }
    }
}
