/*
 * Shrinks a GNSS exclusion window by a fixed time span at each end that lies more than that span
 * inside the occupation period, returning a new window built from the adjusted start and end.
 */
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using System;

namespace Alrinor.Sprout.Dom.Extensions
{
    public static class GNSSExclusionWindowExtension
    {
        public static GNSSExclusionWindow Reduce(this GNSSExclusionWindow exclusionWindow, TimeSpan timeSpan, GPSTime startOfOccupation, GPSTime endOfOccupation)
        {
            if (exclusionWindow.StartEpoch == null)
            {
                throw new ArgumentNullException("exclusionWindow.StartEpoch");
            }
            GPSTime startEpoch = new GPSTime(exclusionWindow.StartEpoch);
            // The end is taken from the unshifted start, so moving the start later below does not
            // also move the end.
            GPSTime startEpoch2 = startEpoch + exclusionWindow.Validity;
            if (startOfOccupation != null)
            {
                TimeSpan startDifferenceFromStartOfOccupation = startEpoch - startOfOccupation;
                // Example: start 100 s, occupation start 80 s, span 10 s gives a 20 s gap, so the
                // start moves to 110 s; a gap of exactly 10 s leaves it unchanged.
                if (startDifferenceFromStartOfOccupation.TotalMilliseconds > timeSpan.TotalMilliseconds)
                {
                    startEpoch += timeSpan;
                }
            }
            if (endOfOccupation != null)
            {
                TimeSpan endDifferenceFromEndOfOccupation = endOfOccupation - startEpoch2;
                if (endDifferenceFromEndOfOccupation.TotalMilliseconds > timeSpan.TotalMilliseconds)
                {
                    startEpoch2 = (GPSTime)(startEpoch2 - timeSpan);
                }
            }
            // Validity is rebuilt from the two ends; start 100 s, validity 60 s, span 10 s with
            // both ends trimmed gives start 110 s and validity 40 s.
            return new GNSSExclusionWindow(startEpoch, startEpoch2 - startEpoch);
        }
    }
}
