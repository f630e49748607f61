/*
 * Extension methods over IGNSSInterval treat an interval as a start epoch plus an occupation
 * duration, and EndOfOccupation derives the end from these two values when asked. The containment
 * tests, overlap measures and raw-data check all build on that derived end. The overlap overloads
 * turn another interval or an observation span into one start/end window and compare it with the
 * interval. The two update methods rewrite start or duration so the end lands where asked, then
 * pass the same epoch to the attached track. A separate helper turns a slope antenna height into a
 * vertical one for moving intervals.
 */
namespace Alrinor.Sprout.Dom
{
    using Gnss;
    using Math.Units;
    using Model;
    using Utility;
    using System;

    public static class GNSSIntervalExtensions
    {
        /// <summary>
        /// Five-tick tolerance passed to IsSmallerOrEqualTo by the first IsInside overload, and for
        /// the start check only in the second; set once in the static constructor.
        /// </summary>
        private static readonly TimeSpan EpsGPSTime;

        /// <summary>
        /// True only when the interval has a track that reports raw data and the track's
        /// first-to-last observation span overlaps the interval by a nonzero amount; a missing
        /// track, no raw data or null observations all give false.
        /// </summary>
        public static bool ContainsRawData(this IGNSSInterval interval)
        {
            var overlap = default(TimeSpan);
            if (interval == null) {
                throw new ArgumentNullException("interval");
            }
            if (interval.Track != null &&
                interval.Track.ContainsRawData()) {
                overlap = Overlap(interval, interval.Track.Observations);
            }
            return overlap.TotalMilliseconds != default(long);
        }

        /// <summary>
        /// Start plus OccupationTime, so a start of 100 s with 20 s occupation ends at 120 s; null
        /// when no start is set.
        /// </summary>
        public static GPSTime EndOfOccupation(this IGNSSInterval interval)
        {
            if (interval == null) {
                throw new ArgumentNullException("interval");
            }
            if (interval.StartOfOccupation != null) {
                return interval.StartOfOccupation + interval.OccupationTime;
            }
            return null;
        }

        /// <summary>
        /// Accepts epochs from start through derived end, both ends included, via
        /// IsSmallerOrEqualTo with EpsGPSTime; a null interval, epoch or start gives false rather
        /// than throwing.
        /// </summary>
        public static bool IsInside(this IGNSSInterval interval, GPSTime epoch)
        {
            if (interval == null)
                return false;
            if (epoch == null)
                return false;
            if (interval.StartOfOccupation != null)
                if (interval.StartOfOccupation.IsSmallerOrEqualTo(epoch, EpsGPSTime))
                    return epoch.IsSmallerOrEqualTo(EndOfOccupation(interval), EpsGPSTime);
            return false;
        }

        public static bool IsInside(this IGNSSInterval interval, GPSTime epoch, out bool after)
        {
            // after is set first, with a plain comparison and no tolerance, so callers get it even
            // on paths that then return false.
            after = interval != null && epoch > EndOfOccupation(interval);
            if (interval == null)
                return false;
            if (epoch == null)
                return false;
            if (interval.StartOfOccupation != null) {
                // Inside means at or after the start, with tolerance, and not strictly past the
                // derived end.
                if (interval.StartOfOccupation.IsSmallerOrEqualTo(epoch, EpsGPSTime))
                    return !after;
            }
            return false;
        }

        public static TimeSpan Overlap(this IGNSSInterval interval, IGNSSInterval other)
        {
            // A null other yields zero; otherwise other's start and derived end form the window.
            if (other == null)
                return TimeSpan.FromTicks(0L);
            return Overlap(interval, other.StartOfOccupation, EndOfOccupation(other));
        }

        public static TimeSpan Overlap(this IGNSSInterval interval, IGNSSObservations observation)
        {
            // Null observations yield zero; otherwise their first and last epochs form the window.
            if (observation == null)
                return TimeSpan.FromTicks(0L);
            return Overlap(interval, observation.FirstEpoch, observation.LastEpoch);
        }

        public static TimeSpan Overlap(this IGNSSInterval interval, GPSTime start, GPSTime end)
        {
            // A null interval throws here through EndOfOccupation.
            GPSTime endOfOccupation = EndOfOccupation(interval);
            // A window edge falls inside the interval, so the overlap runs from the later start to
            // the earlier end: interval 10–20 with window 15–30 gives last 20, first 15, result 5.
            if ((interval.StartOfOccupation <= start && endOfOccupation >= start) ||
                (endOfOccupation >= end && interval.StartOfOccupation <= end)) {
                GPSTime last = (endOfOccupation < end) ? endOfOccupation : end;
                GPSTime first = (interval.StartOfOccupation > start) ? interval.StartOfOccupation : start;
                return last - first;
            }
            // Reached when the interval lies wholly within the window, e.g. 12–18 inside 10–30
            // gives 6; disjoint spans fall through to zero.
            if (interval.StartOfOccupation >= start && endOfOccupation <= end)
                return endOfOccupation - interval.StartOfOccupation;
            return TimeSpan.FromTicks(0L);
        }

        public static double TrueVerticalAntennaHeight(this IGNSSInterval interval,
            double horizontalOffset = double.NaN)
        {
            double antennaHeight;
            IGNSSTrack track;
            if (interval == null) {
                throw new ArgumentNullException("interval");
            }
            // Only moving intervals are accepted; any other kind throws ArgumentException.
            if (interval.OccupationKind != OccupationKind.Moving)
                throw new ArgumentException("No vertical antenna height for static interval.", "interval");
            antennaHeight = interval.AntennaHeight;
            if (interval.AntennaHeightKind == AntennaHeightKind.SlopeDistance) {
                // The caller's horizontalOffset wins; NaN means fall back to the track's antenna
                // info, if present.
                if (double.IsNaN(horizontalOffset)) {
                    track = interval.Track;
                    if (track != null && track.AntennaInfo != null) {
                        horizontalOffset = track.AntennaInfo.HorizontalOffset;
                    }
                }
                // NaN height, a missing or non-positive offset, or a slope shorter than the offset
                // each give NaN, so the square root never sees a negative value.
                if (double.IsNaN(antennaHeight))
                    return double.NaN;
                if (double.IsNaN(horizontalOffset) || horizontalOffset <= 0.0)
                    return double.NaN;
                if (antennaHeight < horizontalOffset)
                    return double.NaN;
                // Slope 0.5 with offset 0.3 gives sqrt(0.25 − 0.09) = 0.4.
                antennaHeight = System.Math.Sqrt((antennaHeight * antennaHeight) - (horizontalOffset * horizontalOffset));
            }
            // A NaN carrier offset is skipped rather than making the result NaN.
            if (!double.IsNaN(interval.AntennaCarrierOffset)) {
                antennaHeight += interval.AntennaCarrierOffset;
            }
            return antennaHeight;
        }

        public static void UpdateEndOfOccupation(this IGNSSInterval interval, GPSTime endOfOccupation)
        {
            if (interval == null) {
                throw new ArgumentNullException("interval");
            }
            if (endOfOccupation == null) {
                throw new ArgumentNullException("endOfOccupation");
            }
            IGNSSTrack track;
            // An end before the start collapses the interval: start 100 s and new end 90 s give
            // start 90 s and zero occupation.
            var timeSpan = endOfOccupation - interval.StartOfOccupation;
            if (timeSpan >= TimeSpan.Zero) {
                interval.OccupationTime = timeSpan;
            } else {
                interval.StartOfOccupation = endOfOccupation;
                interval.OccupationTime = TimeSpan.Zero;
            }
            track = interval.Track;
            if (track != null) {
                track.UpdateEndOfOccupation(endOfOccupation);
            }
        }

        public static void UpdateStartOfOccupation(this IGNSSInterval interval, GPSTime startOfOccupation)
        {
            if (interval == null) {
                throw new ArgumentNullException("interval");
            }
            if (startOfOccupation == null) {
                throw new ArgumentNullException("startOfOccupation");
            }
            IGNSSTrack track;
            // The current end is read before the start is overwritten, because EndOfOccupation
            // derives from the start; read afterwards it would just return the old duration.
            var timeSpan = interval.EndOfOccupation() - startOfOccupation;
            interval.StartOfOccupation = startOfOccupation;
            // Keeps the end fixed: start 100 s with 20 s occupation and new start 110 s give 10 s,
            // while new start 130 s clamps to zero, so the end moves to 130 s.
            interval.OccupationTime = (timeSpan < TimeSpan.Zero) ? TimeSpan.Zero : timeSpan;
            track = interval.Track;
            if (track != null) {
                track.UpdateStartOfOccupation(startOfOccupation);
            }
        }

        static GNSSIntervalExtensions()
        {
            // Five ticks is 500 nanoseconds.
            EpsGPSTime = TimeSpan.FromTicks(5L);
        }
    }
}
