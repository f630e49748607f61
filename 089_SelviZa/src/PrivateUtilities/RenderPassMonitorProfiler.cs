using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Profiler class used to produce a log file of the RenderPass code
    /// execution sequence
    /// </summary>
    public static class RenderPassMonitorProfiler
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
        static RenderPassMonitorProfiler()
        {
            // Every line this profiler writes starts with this tag, so lines from different
            // profilers that append to the same file can be told apart.
            _ProfileString = "RPM";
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
                // adding an entry here waits while any of them is dumping its log.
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
                // The lock is held for the whole file write, so entries added on other threads
                // during a dump wait until it ends and are never lost between the write and the
                // Clear.
                Monitor.Enter(Profiler.LockObject);
                try
                {
                    // AppendText keeps earlier dumps in the file, so several dumps, each ending
                    // with its own End Log line, can pile up in one file.
                    using (StreamWriter sw = File.AppendText(fileName))
                    {
                        for (int i = 0; i < _Log.Count; i++)
                            _Log[i].Write(sw);

                        // Write the closing log entry
                        sw.WriteLine("{0}\t{1}\tEnd Log", _ProfileString, Timer.SystemTimeSeconds);

                        // The using block would dispose the writer anyway, so this Close only
                        // flushes a little earlier.
                        sw.Close();
                    }
                    // Clearing after the write means that if the file write throws, the entries
                    // stay in memory for the next dump.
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
            private byte _TypeEvent;

            /// <summary>
            /// Store the time when the event occurred if needed (-1 otherwise)
            /// </summary>
            private double _Time;
 
            /// <summary>
            /// The refrence to the block being transferred (if needed)
            /// </summary>
            private object _Block;

            /// <summary>
            /// Start and End levels in case of Level Pass Start/End
            /// </summary>
            private int _StartLevel;
            /// <summary>
            /// A caller that has no level or block value still has to pass one, and it is written
            /// to the line as given.
            /// </summary>
            private int _EndLevel;

            /// <summary>
            /// Number of points processed
            /// </summary>
            private int _NumberOfPoints;

            /// <summary>
            /// Constructor (for points transferring)
            /// </summary>
            /// <param name="type">Type of event</param>
            /// <param name="time">Event time</param>
            /// <param name="block">The block's current fetch count</param>
            /// <param name="startLevel">The level we are starting (in level pass)</param>
            /// <param name="endLevel">The level we are ending (in level pass)</param>
            /// <param name="numberOfPoints">Number of points processed</param>
            public LogFileEntry(byte type, double time, object block, int startLevel, int endLevel, int numberOfPoints)
            {
                // The type is an index into _Type, so only 0 and 1 are valid here; a larger value
                // is not checked until Write, where it throws IndexOutOfRangeException.
                _TypeEvent = type;
                _Time = time;
                _Block = block;
                _StartLevel = startLevel;
                _EndLevel = endLevel;
                _NumberOfPoints = numberOfPoints;
            }

            /// <summary>
            /// Write out the log file entry into a stream
            /// </summary>
            /// <param name="sw">Stream to write to</param>
            public void Write(TextWriter sw)
            {
                // Each line has seven tab-separated columns, and a null block prints as an empty
                // column.
                sw.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}",
                    _ProfileString, _Time, _Type[_TypeEvent], _Block, _StartLevel, _EndLevel, _NumberOfPoints);
            }

            /// <summary>
            /// Static constructor -- used to set up constant values
            /// </summary>
            static LogFileEntry()
            {
                _Type = new string[] { "Pin", "Rendering Points" };
            }
        }
    }

}
