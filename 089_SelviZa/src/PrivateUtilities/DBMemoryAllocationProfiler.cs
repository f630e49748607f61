/*
 * Collects memory-allocation log records in a static in-memory buffer and appends them to a file
 * as tab-separated text lines on request. Callers build a LogFileEntry and pass it to AddLogEntry.
 * DumpLog later writes every buffered entry in insertion order, adds an End Log line stamped with
 * Timer.SystemTimeSeconds, and empties the buffer. Both methods return at once while
 * Profiler.Enabled is false, so entries added then are dropped. Both lock Profiler.LockObject, so
 * adds and dumps from different threads are serialized.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Class that implements the logging for DBMemoryAllocation
    /// </summary>
    public static class DBMemoryAllocationProfiler
    {
        #region LogFileEntry
        /// <summary>
        /// Encapsulates the log entries.
        /// </summary>
        public class LogFileEntry
        {
            /// <summary>
            /// The type byte given to the constructor indexes this array, so it must be 0 or 1; it
            /// picks the name written in the third column.
            /// </summary>
            private static string[] logEntriesNames = new string[] {
                "Loader::QueryAndLoad",
                "Database::Get",
            };

            private byte logEntryType;
            private double time;
            private object blockRef;
            private int chunk;
            private int property;
            private int size;

            /// <summary>
            /// Arguments arrive as type, time, size, blockRef, chunk, property, but Write emits
            /// size last, after property.
            /// </summary>
            public LogFileEntry(byte type, double time, int size, object blockRef, int chunk, int property)
            {
                logEntryType = type;
                this.time = time;
                this.blockRef = blockRef;
                this.chunk = chunk;
                this.property = property;
                this.size = size;
            }

            public void Write(TextWriter sw)
            {
                // Writes seven tab-separated fields: the DBMA tag, time, entry name, blockRef's
                // text, chunk, property and size.
                sw.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", afterSubStr, time, logEntriesNames[logEntryType], blockRef, chunk, property, size);
            }
        }
        #endregion

        #region Fields
        static string afterSubStr = "DBMA";   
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
                using (StreamWriter outputWriter = File.AppendText(fileName))
                {
                    for (int i = 0; i < logEntries.Count; i++)
                    {
                        logEntries[i].Write(outputWriter);
                    }

                    outputWriter.WriteLine("{0}\t{1}\tEnd Log", afterSubStr, Timer.SystemTimeSeconds);
                    outputWriter.Close();
                }

                // This runs only after the writer is disposed without error; if opening or writing
                // the file throws, the buffer is kept for a later dump.
                logEntries.Clear();
            }
        }
        #endregion
    }
}
