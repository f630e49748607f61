using System;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    /// <summary>
    /// Represents a number of extension methods used with <see cref="TimeWindowCollection"/>
    /// </summary>
    public static class TimeWindowCollectionExtensions
    {
        /// <summary>
        /// Inverts the specified collection of <see cref="TimeWindow"/>.
        /// </summary>
        /// <param name="timeWindows">The time windows to invert.</param>
        /// <param name="startRange">The start range.</param>
        /// <param name="endRange">The end range.</param>
        /// <returns>
        /// A new collection of inverted time windows.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">timeWindows</exception>
        // ReSharper disable once InconsistentNaming
        public static TimeWindowCollection Invert(this TimeWindowCollection timeWindows, DateTime startRange, DateTime endRange)
        {
            if (timeWindows == null)
                throw new ArgumentNullException("timeWindows");

            var result = new TimeWindowCollection();

            // An empty input returns an empty collection, not the whole range. Callers cannot read
            // "no exclusions" as one full-range gap.
            if (!timeWindows.Any())
                return result;

            // The start of this window is the cursor for the next gap, and its end stays at
            // endRange.
            var lastInterval = new TimeWindow(startRange, endRange);

            // Sorting by start lets overlapping or nested windows simply move the cursor forward.
            // For example, with a range of 0–10 and windows 2–4 and 3–6, the gaps are 0–2 and
            // 6–10.
            foreach (var window in timeWindows.OrderBy(ew => ew.StartTime))
            {
                // the end of the current window is limited to the range
                var windowEnd = window.EndTime;
                // Clipping to endRange stops a window that runs past the range from pushing the
                // cursor beyond it.
                if (windowEnd > lastInterval.EndTime)
                    windowEnd = lastInterval.EndTime;

                // check the start of the interval overlaps with current interval
                if (window.StartTime > lastInterval.StartTime)
                    result.Add(lastInterval.StartTime, window.StartTime);

                // The cursor only ever moves forward. A window that lies fully inside an earlier
                // one does not pull it back.
                if (windowEnd > lastInterval.StartTime)
                    lastInterval.StartTime = windowEnd;
            }

            // This adds the final gap after the last window. It is skipped when the windows reach
            // the end of the range.
            if (lastInterval.StartTime < lastInterval.EndTime)
                result.Add(lastInterval.StartTime, lastInterval.EndTime);

            return result;
        }
    }
}
