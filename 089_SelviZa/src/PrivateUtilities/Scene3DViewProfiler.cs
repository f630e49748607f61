using System;
using System.IO;
using System.Collections.Generic;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Class that implements the logging for Scene3DView
	/// </summary>
	public static class Scene3DViewProfiler
	{
        #region LogFileEntry
        /// <summary>
        /// Encapsulates the log entries.
        /// </summary>
        public class LogFileEntry
        {
            /// <summary>
            /// The entry type is an index into this table, so a type of 3 or more throws when the
            /// entry is written, not when it is added.
            /// </summary>
            private static string[] logEntriesNames = new string[] {
                "Immediate Draw Request",
                "Delayed Draw Request",
				"Timer Expired",
			};

            private byte logEntryType;
            private double time;

            public LogFileEntry(byte type, double time)
            {
                this.logEntryType = type;
                this.time = time;
            }

            public void Write(TextWriter sw)
            {
                // Each line is tab-separated: the "S3DV" tag, the time, then the entry name.
                sw.WriteLine("{0}\t{1}\t{2}", afterSubStr, time, logEntriesNames[logEntryType]);
            }
        }
        #endregion      

		#region Fields
        static string afterSubStr = "S3DV";
        static List<LogFileEntry> logEntries = new List<LogFileEntry>();
		#endregion

		#region Methods
		/// <summary>
		/// Add an entry to the internal log
		/// </summary>
		/// <param name="entry"></param>
		public static void AddLogEntry(LogFileEntry entry)
		{
            // With profiling off, entries are dropped instead of being buffered for a later dump.
            if (!Profiler.Enabled)
				return;

			// The shared profiler lock also guards the dump, so no entry can be added while the
			// buffer is being written and cleared.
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
				using (StreamWriter outputWriter = File.AppendText(fileName))
				{
					for (int i = 0; i < logEntries.Count; i++)
					{
                        logEntries[i].Write(outputWriter);
					}
                    
					// The "End Log" line marks where each dump ends, because repeated dumps are
					// appended to the same file.
					outputWriter.WriteLine("{0}\t{1}\tEnd Log", afterSubStr, Timer.SystemTimeSeconds);
					outputWriter.Close();
				}

				// The buffer is cleared only after the writer is disposed, so if the file cannot
				// be opened or written the entries stay for the next dump.
				logEntries.Clear();
			}
		}
		#endregion
	}
}
