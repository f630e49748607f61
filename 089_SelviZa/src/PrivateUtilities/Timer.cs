using System.Diagnostics;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Measures the time elapsed since the last reset.
    /// </summary>
    public static class Timer
    {
        private static Stopwatch _stopwatch;

        static Timer()
        {
            // Starts at type initialisation, so time is measured from first use of the class if
            // ResetTimer is never called.
            _stopwatch = Stopwatch.StartNew();
        }

        /// <summary>Reset the timer to 0.</summary>
        public static void ResetTimer()
        {
            // A new instance replaces the old one rather than restarting it in place.
            _stopwatch = Stopwatch.StartNew();
        }

        /// <summary>System time in seconds.</summary>
        public static double SystemTimeSeconds
        {
            get
            {
                // Ticks over Frequency gives seconds; e.g. 5,000,000 ticks at 10,000,000 per
                // second is 0.5.
                return _stopwatch.ElapsedTicks * (1.0 / Stopwatch.Frequency);
            }
        }
    }
}
