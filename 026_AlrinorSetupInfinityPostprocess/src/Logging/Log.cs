/*
 * Writes each message to the console as a tab-separated line of local timestamp, level and text.
 * When LogFilePath is not blank, it also appends that line to the file in UTF-8.
 */
using System;
using System.IO;
using System.Text;

namespace Alrinor.Setup.Infinity.Postprocess.Logging
{
	internal static class Log
	{
		
		/// <summary>
		/// Lets only one thread append to the file at a time.
		/// </summary>
		static readonly object LogFilePathLock = new object();

		public static string LogFilePath { get; set; }
		
		// Handles logging of error, warning and info-messages
		public static void Error(string message) {
			LogMessage(LogLevel.Error, message);
		}
		public static void Info(string message) {
			LogMessage(LogLevel.Info, message);
		}
		public static void Warning(string message) {
			LogMessage(LogLevel.Warning, message);
		}

		private static void LogMessage(LogLevel logLevel, string message) {
			var logEntry = FormattableString.Invariant($@"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}	{logLevel}	{message}");
			Console.Out.WriteLine(logEntry);
      
			if(!string.IsNullOrWhiteSpace(LogFilePath))
				WriteLogEntryToFile(LogFilePath, logEntry);            
		}

		private static void WriteLogEntryToFile(string logFilePath, string logEntry)
		{
			lock (LogFilePathLock)
			{
				try
				{
					using (var file = new StreamWriter(logFilePath, true, Encoding.UTF8))
					{
						file.WriteLine(logEntry);
					}
				}
				catch (Exception e)
				{
					// A failed file write is reported only on the console and does not reach the
					// caller.
					Console.Out.WriteLine($"Couldn't write log entry to file because of exception: {e}");
				}
			}
		}
	}
}
