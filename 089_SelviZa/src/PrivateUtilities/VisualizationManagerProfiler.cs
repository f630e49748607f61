using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Profiler class used to produce a log file of the Visualization code
    /// execution sequence
    /// </summary>
    public static class VisualizationManagerProfiler
    {
        /// <summary>
        /// Used in the log file.
        /// </summary>
        static private string _ProfileString;

        /// <summary>
        /// List of file log entries.  The log file entries are added in
        /// chronological order and so a list suffices as the data structure. 
        /// </summary>
        static private List<LogFileEntry> _Log;

        /// <summary>
        /// Static constructor; do the initialization of the "constant" fields
        /// </summary>
        static VisualizationManagerProfiler()
        {
            // Every line this profiler writes starts with this tag, so lines from different
            // profilers that append to the same file can be told apart.
            _ProfileString = "VizMgr";
            _Log = new List<LogFileEntry>();
        }

        /// <summary>
        /// Add an entry to the profiler log.
        /// </summary>
        /// <param name="entry">The entry to add</param>
        static public void AddLogEntry(LogFileEntry entry)
        {
            // Don't add anything if we are not profiling!
            if (Profiler.Enabled)
            {
                // The lock object belongs to Profiler and is shared with the other profilers, so
                // adding an entry waits while any of them is dumping its log.
                Monitor.Enter(Profiler.LockObject);
                try
                {
                    _Log.Add(entry);
                }
                finally
                {
                    Monitor.Exit(Profiler.LockObject);
                }
            }
        }

        /// <summary>
        /// Dump the profile log to a file.
        /// </summary>
        /// <param name="fileName">Name of the file</param>
        static public void DumpLog(String fileName)
        {
            if (Profiler.Enabled)
            {
                // The lock is held across the file write and the Clear, so no entry added during a
                // dump is lost.
                Monitor.Enter(Profiler.LockObject);
                try
                {
                    // AppendText adds to any earlier dumps, each of which ends with its own End
                    // Log line.
                    using(StreamWriter sw = File.AppendText(fileName))
                    {
                        for (int i = 0; i < _Log.Count; i++)
                            _Log[i].Write(sw);

                        // Write the closing log entry
                        sw.WriteLine("{0}\t{1}\tEnd Log", _ProfileString, Timer.SystemTimeSeconds);

                        sw.Close();
                    }
                    // Clearing after the write means that if the file write throws, the entries
                    // stay for the next dump.
                    _Log.Clear();
                }
                finally
                {
                    Monitor.Exit(Profiler.LockObject);
                }
            }
        }

        /// <summary>
        /// A nested class that maps to a single line of the log file
        /// </summary>
        public class LogFileEntry
        {
            /// <summary>
            /// The types of event logged by the log file entry class
            /// </summary>
            static private string[] _Type;

            /// <summary>
            /// The type of the log file entry
            /// </summary>
            Byte _TypeEvent;

            double _Time;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="type">Type of event</param>
			/// <param name="time">Event time</param>
			public LogFileEntry(Byte type, double time)
            {
                // The type is an index into _Type, so only 0 (Start Render) and 1 (End Render) are
                // valid, and other values throw in Write.
                _TypeEvent = type;
				_Time = time;
            }

			/// <summary>
			/// Write out the log file entry into a stream
			/// </summary>
			/// <param name="sw">Stream to write to</param>
			public void Write(TextWriter sw)
			{
				// This line has three columns, while render pass lines have seven.
				sw.WriteLine("{0}\t{1}\t{2}", VisualizationManagerProfiler._ProfileString, _Time, _Type[_TypeEvent]);
			}


            /// <summary>
            /// Static constructor -- used to set up constant values
            /// </summary>
            static LogFileEntry()
            {
                _Type = new string[] { "Start Render", "End Render" };
            }
        }
    }

}
