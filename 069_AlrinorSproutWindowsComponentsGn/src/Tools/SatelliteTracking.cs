/*
 * Keeps a step function over GPS epochs in which each row holds, per frequency, how many tracking
 * intervals cover the span starting at that epoch. The internal Add rounds both ends of an
 * interval and seeds the start count from the preceding row plus one. It then raises every row
 * inside the interval and writes the end row one lower, so the count drops back. The private Add
 * creates or updates a row and fills the other known frequencies from the row before it, using the
 * shared frequency set that grows with each call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public sealed partial class SatelliteTracking : SortedList<GPSTime, Dictionary<GNSSFrequency, int>>
    {
        /// <summary>
        /// Keys within this margin of the end epoch, or past it, stay out of the increment loop and
        /// are handled by the end-row step.
        /// </summary>
        private static readonly TimeSpan Epsilon = TimeSpan.FromMilliseconds(1.0d);

        private readonly HashSet<GNSSFrequency> gnssFrequencies;

        /// <summary>
        /// Sets the decimal places kept on TimeOfWeek when epochs are rounded. The parameterless
        /// constructor leaves it at 0, so times snap to whole seconds.
        /// </summary>
        private readonly int precision;

        public SatelliteTracking()
        {
            gnssFrequencies = new HashSet<GNSSFrequency>();
        }

        public SatelliteTracking(int precision)
        {
            gnssFrequencies = new HashSet<GNSSFrequency>();
            this.precision = precision;
        }

        internal void Add(GNSSFrequency gnssFrequency, GPSTime startEpoch, GPSTime endEpoch)
        {
            var roundedStartEpoch = new GPSTime(startEpoch.GPSWeek, System.Math.Round(startEpoch.TimeOfWeek, precision));
            var roundedEndEpoch = new GPSTime(endEpoch.GPSWeek, System.Math.Round(endEpoch.TimeOfWeek, precision));

            // A zero-length interval only inserts its start row when that epoch is new, and
            // otherwise changes nothing.
            var hasDuration = roundedEndEpoch != roundedStartEpoch;

            var previousIndex = LessOrEqual(roundedStartEpoch);
            // Worked case: with rows 10 → 1 and 20 → 0 for a frequency, adding 15–25 finds row 10,
            // so 15 gets 2. The loop then lifts 20 to 1, and 25 is added with 0.
            var value = previousIndex >= 0 ? GetValue(Values[previousIndex], gnssFrequency) + 1 : 1;

            var index = IndexOfKey(roundedStartEpoch);

            if (index < 0)
            {
                Add(gnssFrequency, roundedStartEpoch, value);
                index = IndexOfKey(roundedStartEpoch);
            }
            else if (hasDuration)
            {
                value = Increment(gnssFrequency, roundedStartEpoch);
            }

            if (!hasDuration) return;

            for (var position = index + 1; position < Count && !(Keys[position] > roundedEndEpoch - Epsilon); position++)
            {
                value = Increment(gnssFrequency, Keys[position]);
            }

            if (!ContainsKey(roundedEndEpoch))
            {
                // Here value is the count at the last epoch inside the interval, so one less is
                // the count once this interval ends.
                Add(gnssFrequency, roundedEndEpoch, value - 1);

                return;
            }

            if (TryGetValue(roundedEndEpoch, out Dictionary<GNSSFrequency, int> data) && !data.ContainsKey(gnssFrequency))
            {
                data[gnssFrequency] = value - 1;
            }
        }

        internal void Add(GNSSFrequency gnssFrequency, GNSSTrackingStatus gnssTrackingStatus)
        {
            Add(gnssFrequency, gnssTrackingStatus.StartEpoch, gnssTrackingStatus.EndEpoch);
        }

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute", Justification = "Already null-checked!")]
        private static int GetValue(IReadOnlyDictionary<GNSSFrequency, int> data, GNSSFrequency gnssFrequency)
        {
            // A missing row, or a frequency absent from a row, counts as 0 intervals.
            return data is null ? 0 : data.TryGetValue(gnssFrequency, out int value) ? value : 0;
        }

        private void Add(GNSSFrequency gnssFrequency, GPSTime gpsTime, int value)
        {
            gnssFrequencies.Add(gnssFrequency);

            if (!TryGetValue(gpsTime, out Dictionary<GNSSFrequency, int> data))
            {
                // -1 marks a count that is not yet known. The loop below replaces it with the
                // previous entry's value, or 0 at the first epoch.
                data = gnssFrequencies.ToDictionary(frequency => frequency, frequency => -1);

                base.Add(gpsTime, data);
            }

            // The index is read after insertion because adding a key shifts positions; index - 1
            // is the row whose counts carry forward.
            var index = IndexOfKey(gpsTime);

            foreach (var keyFrequency in gnssFrequencies)
            {
                if (!data.ContainsKey(keyFrequency))
                {
                    data.Add(keyFrequency, Equals(keyFrequency, gnssFrequency) ? value : index > 0 ? GetValue(Values[index - 1], keyFrequency) : 0);
                }
                else if (Equals(keyFrequency, gnssFrequency))
                {
                    data[keyFrequency] = value;
                }
                else if (data[keyFrequency] < 0)
                {
                    data[keyFrequency] = index > 0 ? GetValue(Values[index - 1], keyFrequency) : 0;
                }
            }
        }

        private int Increment(GNSSFrequency gnssFrequency, GPSTime gpsTime)
        {
            const int value = 1;

            // Returns 0 when no row exists at that epoch. A row lacking the frequency gets it set
            // to 1 through Add, which also fills in the other frequencies.
            if (TryGetValue(gpsTime, out Dictionary<GNSSFrequency, int> data))
            {
                if (!data.ContainsKey(gnssFrequency))
                {
                    Add(gnssFrequency, gpsTime, value);

                    return 1;
                }

                var newValue = data[gnssFrequency] + 1;

                data[gnssFrequency] = newValue;

                return newValue;
            }

            return 0;
        }

        /// <summary>
        /// Finds the first key at or after gpsTime and steps back one position if that key is later
        /// than gpsTime or is the last key, unless it is the first key, whose index is returned as
        /// is. Returns -1 when the list is empty or every key is earlier.
        /// </summary>
        private int LessOrEqual(GPSTime gpsTime)
        {
            var firstOrDefault = this.FirstOrDefault();

            if (firstOrDefault.Key is null) return -1;

            var lastOrDefault = this.LastOrDefault();

            var selected = this.FirstOrDefault(x => x.Key >= gpsTime);

            if (selected.Key is null) return -1;

            var index = IndexOfKey(selected.Key);

            if (Equals(selected, firstOrDefault))
            {
                return index;
            }

            if (Equals(selected, lastOrDefault) || selected.Key > gpsTime)
            {
                index--;
            }

            return index;
        }
    }
}
