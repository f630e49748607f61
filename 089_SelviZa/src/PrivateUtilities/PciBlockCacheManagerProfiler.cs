/*
 * Buffers block-cache request, callback and header events in memory and appends them to a text log
 * on demand. AddLogEntry queues a LogFileEntry. DumpLog appends every queued entry in order, then
 * an End Log line, then clears the queue. Both return at once when Profiler.Enabled is false, and
 * both serialize on Profiler.LockObject.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Class that implements the logging for PciBlockCacheManager
	/// </summary>
    public static class PciBlockCacheManagerProfiler
	{
        #region LogFileEntry
        /// <summary>
        /// Encapsulates the log entries.
        /// </summary>
        public class LogFileEntry
        {
            /// <summary>
            /// There are four names, so the entry type byte must be 0 to 3.
            /// </summary>
            private static string[] logEntriesNames = new string[] {
                "RequestHeader",
                "RequestDS",
				"ClientCallback",
                "ReceivedHeader"
			};

            private byte logEntryType;
            private double time;
            private object block;
            private int numberOfPoints;
            private int endLevel;
            private int startLevel;

            /// <summary>
            /// startLevel comes before endLevel here, and Write prints them in that same order
            /// after the block.
            /// </summary>
            public LogFileEntry(byte type, double time, object block, int startLevel, int endLevel, int numberOfPoints)
            {
                this.logEntryType = type;
                this.time = time;
                this.block = block;
                this.startLevel = startLevel;
                this.endLevel = endLevel;
                this.numberOfPoints = numberOfPoints;
            }

            public void Write(TextWriter sw)
            {
                // The line layout is the SCBM tag, time, event name, block text, start level, end
                // level and point count, all tab-separated.
                sw.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", afterSubStr, time, logEntriesNames[logEntryType], block, startLevel, endLevel, numberOfPoints);
            }
        }
        #endregion

		#region Fields
        static string afterSubStr = "SCBM";
        static List<LogFileEntry> logEntries = new List<LogFileEntry>();
		#endregion

		#region Methods
		/// <summary>
		/// Add an entry to the internal log
		/// </summary>
		/// <param name="entry"></param>
        public static void AddLogEntry(LogFileEntry entry)
		{
			if (!Profiler.Enabled)
				return;

			lock (Profiler.LockObject)
				logEntries.Add(entry);
		}

		/// <summary>
		/// Append the internal log buffer to the given file.
		/// </summary>
		/// <param name="fileName">Log file name</param>
		public static void DumpLog(String fileName)
		{
			if (!Profiler.Enabled)
				return;
			
			lock (Profiler.LockObject)
			{
				// AppendText creates the file if it is missing and otherwise writes at its end, so
				// repeated dumps to one name build up in a single file.
				using (StreamWriter outputWriter = File.AppendText(fileName))
				{
					for (int i = 0; i < logEntries.Count; i++)
					{
                        logEntries[i].Write(outputWriter);
					}
                    
					outputWriter.WriteLine("{0}\t{1}\tEnd Log", afterSubStr, Timer.SystemTimeSeconds);
					outputWriter.Close();
				}

				// If writing throws, this line is skipped and the entries stay queued.
				logEntries.Clear();
			}
		}
		#endregion
	}
}
