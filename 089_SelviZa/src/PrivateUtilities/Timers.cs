using System.Collections;
using System.IO;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Maintains a list of named timers that are accumulated. Includes a wrapped Stopwatch.
    /// </summary>
    public static class Timers
    {
        const int DefaultTimerCount = 100;
        /// <summary>
        /// The internal hash table of timers.
        /// </summary>
        static Hashtable _hashTable = new Hashtable(DefaultTimerCount);

        private static bool _enabled = false;

        /// <summary>
        /// Gets or sets if timing is enabled. Default is false.
        /// </summary>
        public static bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// Return a Timer by a given name. If it doesn't exist then it is created.
        /// Call this as the function: "using(Timers.Start("MyTimer")){ do stuff }
        /// If you called this a property, it would incur the creation and hashtable 
        /// lookup even if the timer isn't running. Also note the Stop is ONLY called
        /// if the timer is running. If you stop a timer without starting it then its
        /// results are unpredictable.
        /// </summary>
        public static TimerAccumulator Start(string name)
        {
            // When timing is disabled this returns null. using(null) is legal in C#, so callers
            // wrap code the same way whether timing is on or off.
            if (!Enabled)
                return null;

            // The Hashtable indexer gives null for a missing name, so the timer is created on
            // first use. Later calls reuse it and add to its totals.
            TimerAccumulator timer = _hashTable[name] as TimerAccumulator;
            if (timer == null)
            {
                timer = new TimerAccumulator();   // Create a new timer.
                // Add would throw on a duplicate name, but it is reached only after the lookup
                // found nothing. A null name throws ArgumentNullException.
                _hashTable.Add(name, timer);
            }
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Create the timer for given name without starting it.
        /// </summary>
        public static TimerAccumulator CreateAccumulator(string name)
        {
            if (!Enabled)
                return null;

            TimerAccumulator timer = _hashTable[name] as TimerAccumulator;
            if (timer == null)
            {
                timer = new TimerAccumulator();   // Create a new timer.
                _hashTable.Add(name, timer);
            }
            return timer;
        }

        /// <summary>
        /// Return the total elapsed time of the timer by a given name.
        /// If the timer doesn't exist then 0 is returned.
        /// </summary>
        public static double TotalElapsedSeconds(string name)
        {
            // While timing is disabled this reports 0, even for timers that exist.
            if (!Enabled)
                return 0;

            TimerAccumulator timer = _hashTable[name] as TimerAccumulator;
            if (timer == null)
                return 0;       

            return timer.TotalElapsedSeconds;
        }

        /// <summary>
        /// Return the call count of the timer by a given name.
        /// If the timer doesn't exist then 0 is returned.
        /// </summary>
        public static double CallCount(string name)
        {
            if (!Enabled)
                return 0;

            TimerAccumulator timer = _hashTable[name] as TimerAccumulator;
            if (timer == null)
                return 0;
            return timer.CallCount;
        }

        /// <summary>
        /// Clear out the internal hash table of timers.
        /// </summary>
        public static void Clear()
        {
            // Replaces the table rather than emptying it. This works whether or not timing is
            // enabled.
            _hashTable = new Hashtable(DefaultTimerCount);
        }

        /// <summary>
        /// Write a log. This is a text file. Format is tab separated "TimingSection\tCallCount\tTotalElapsedSeconds"
        /// If this or no timers exist in a hash table then no file is written at all.
        /// If the timers cannot be written then a file write exception might be thrown.
        /// </summary>
        public static void WriteLog(string logFileName)
        {
            if (!Enabled)
                return;

            // With no timers, no file is created, and an existing file at logFileName is left
            // untouched.
            if (_hashTable.Count == 0)
                return;

            // This StreamWriter constructor overwrites an existing file instead of appending to
            // it.
            using(StreamWriter streamWriter = new StreamWriter(logFileName))
            {
                streamWriter.WriteLine(LogHeader);
                foreach (System.Collections.DictionaryEntry entry in _hashTable)
                {
                    string timerName = entry.Key.ToString();
                    // Column order must match LogHeader. The lookups by name go through the
                    // Enabled check again, which has already passed above.
                    streamWriter.WriteLine(LogLineFormat, entry.Key, CallCount(timerName), TotalElapsedSeconds(timerName));
                }
            }
        }

        /// <summary>
        /// The name of the columns in the log.
        /// </summary>
        private static string LogHeader
        {
            get { return "TimingSection\tCallCount\tTime(secs)"; }
        }
        /// <summary>
        /// Format string telling how to print the name, and total time.
        /// </summary>
        private static string LogLineFormat
        {
            // G6 keeps six significant digits, so 1.23456789 seconds is written as 1.23457.
            get { return "{0}\t{1}\t{2:G6}"; }
        }
    }
}
