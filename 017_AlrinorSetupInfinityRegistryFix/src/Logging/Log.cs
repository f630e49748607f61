/*
 * Writes timestamped, tab-separated log lines at three levels to standard output and, when
 * LogFilePath is set, appends each line to that file as well. Error, Info and Warning all go
 * through LogMessage, which formats the line once and then sends it to both targets. File writes
 * are serialized under a static lock.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Alrinor.Setup.Infinity.RegistryFix.Logging
{
    /// <summary>
    /// Simple Logger implementation with support for writing log to file.
    /// </summary>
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
            // The invariant format info keeps the timestamp layout the same on any locale, and the
            // level column shows the enum name: Info, Warning or Error.
            var logText = ((FormattableString)$"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}\t{logLevel}\t{message}")
                .ToString(NumberFormatInfo.InvariantInfo);
            
            Console.Out.WriteLine(logText);

            // A null, empty or whitespace-only path turns off the file target, so the line then
            // goes to the console only.
            if (!string.IsNullOrWhiteSpace(LogFilePath))
            {
                WriteLogEntryToFile(LogFilePath, logText);
            }
        }

        private static void WriteLogEntryToFile(string logFilePath, string logEntry)
        {
            // The lock stops concurrent callers from opening the same file at once.
            lock (LogFilePathLock)
            {
                try
                {
                    // The file is opened in append mode for each entry and closed again right
                    // after, so no handle stays open between calls.
                    using (StreamWriter sw = new StreamWriter(logFilePath, true, Encoding.UTF8))
                    {
                        sw.WriteLine(logEntry);
                    }
                }
                catch (Exception ex)
                {
                    // A failed file write is reported on the console and not rethrown, so the
                    // caller's logging call does not fail because of the file.
                    Console.Out.WriteLine($"Couldn't write log entry to file because of exception: {ex}");
                }
            }
        }
    }
}
