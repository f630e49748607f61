/*
 * Keeps a set of DateTime windows that are kept from overlapping. Each Add appends a window, then
 * merges any neighbours that overlap or touch. Remove cuts a range out by dropping, trimming or
 * splitting windows, then merges again. Enumeration follows internal list order, which need not be
 * sorted by start time, because merged windows are appended at the end.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine {
    using Math;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class TimeWindowCollection : IEnumerable<TimeWindow>, IEnumerable {
        private readonly List<TimeWindow> internalCollection;

        public TimeWindowCollection() {
            this.internalCollection = new List<TimeWindow>();
        }

        public int Count =>
            this.internalCollection.Count;

        /// <summary>
        /// Throws when the window is empty or reversed.
        /// </summary>
        public void Add(DateTime startTime, DateTime endTime) {
            if (startTime >= endTime) {
                throw new InvalidOperationException();
            }
            this.internalCollection.Add(new TimeWindow(startTime, endTime));
            this.TryMergeWindows();
        }

        public void Add(DateTime startTime, TimeSpan duration) {
            // Unlike the DateTime overload, a zero or negative duration is ignored without an
            // exception.
            if (duration > TimeSpan.Zero) {
                this.Add(startTime, startTime.Add(duration));
            }
        }

        public void Clear() {
            this.internalCollection.Clear();
        }

        public IEnumerator<TimeWindow> GetEnumerator() =>
            this.internalCollection.GetEnumerator();

        public bool Remove(DateTime startTime, DateTime endTime) {
            if (startTime >= endTime) {
                throw new InvalidOperationException();
            }
            // Windows lying wholly inside the range are dropped first, so a window equal to the
            // range never reaches the split step.
            foreach (TimeWindow current in this.internalCollection.Where(w => (w.StartTime >= startTime) && (w.EndTime <= endTime)).ToList()) {
                this.internalCollection.Remove(current);
            }
            // A window that starts inside the range and ends after it keeps only its tail, edited
            // in place.
            foreach (TimeWindow current in this.internalCollection.Where(w => (w.StartTime >= startTime) && (w.EndTime >= endTime) && (w.StartTime < endTime)).ToList()) {
                current.StartTime = endTime;
            }
            foreach (TimeWindow current in this.internalCollection.Where(w => (w.StartTime <= startTime) && (w.EndTime <= endTime) && (w.EndTime > startTime)).ToList()) {
                current.EndTime = startTime;
            }
            // A window spanning the whole range is split, e.g. 08:00–12:00 minus 09:00–10:00
            // leaves 08:00–09:00 and 10:00–12:00.
            foreach (TimeWindow window in this.internalCollection.Where(w => (w.StartTime <= startTime) && (w.EndTime >= endTime)).ToList()) {
                this.internalCollection.Remove(window);
                this.internalCollection.Add(new TimeWindow(window.StartTime, startTime));
                this.internalCollection.Add(new TimeWindow(endTime, window.EndTime));
            }
            this.TryMergeWindows();
            // Returns true even when nothing intersected the range.
            return true;
        }

        public bool Remove(DateTime startTime, TimeSpan duration) {
            if (duration > TimeSpan.Zero) {
                return this.Remove(startTime, startTime.Add(duration));
            }
            return false;
        }

        IEnumerator IEnumerable.GetEnumerator() =>
            this.GetEnumerator();

        private void TryMergeWindows() {
            if (this.internalCollection.Count < 2) {
                return;
            }
            // Sorting a copy means only adjacent pairs need comparing, while edits go to the real
            // list.
            List<TimeWindow> item = this.internalCollection.OrderBy<TimeWindow, DateTime>(i => i.StartTime).ToList<TimeWindow>();
            for (int index = 0; index < (item.Count - 1); index++) {
                TimeWindow window = item[index];
                TimeWindow window2 = item[index + 1];
                // Touching windows also join, e.g. 08:00–09:00 and 09:00–10:00 become 08:00–10:00.
                if ((window2.StartTime < window.EndTime) || MathPrecision.AlmostZero((window.EndTime - window2.StartTime).TotalMilliseconds, 1.0)) {
                    this.internalCollection.Remove(window);
                    this.internalCollection.Remove(window2);
                    // Takes the later end, so a window nested inside its neighbour does not
                    // shorten the result.
                    this.internalCollection.Add(new TimeWindow(window.StartTime, (window.EndTime > window2.EndTime) ? window.EndTime : window2.EndTime));
                    // The scan restarts after every merge, since the list it sorted is now stale.
                    this.TryMergeWindows();
                    return;
                }
            }
        }
    }
}
