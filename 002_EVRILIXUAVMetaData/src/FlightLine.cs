/*
 * Holds one run of short gaps and computes their mean and spread once, at construction; an empty
 * list leaves every statistic at its default.
 */
using System;
using System.Collections.Generic;

namespace EVRILIX.UAV.MetaData
{
    public class FlightLine
    {
        private List<TimeSpan> pts;
        /// <summary>
        /// Despite the name, holds the square root of the variance, which is the standard deviation
        /// in milliseconds. Example: gaps 2000 and 4000 ms give an average of 3000 ms, and
        /// sqrt(10,000,000 − 9,000,000) gives 1000.
        /// </summary>
        private double variance;
        private TimeSpan avgPt;
        private TimeSpan startPt;
        private TimeSpan endPt;
        private TimeSpan totalTime;

        public FlightLine(List<TimeSpan> pts)
        {
            this.pts = pts;
            computePts();
        }

        private void computePts()
        {
            double avg = 0;
            double variationStat = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                avg += pts[i].TotalMilliseconds;
                variationStat += pts[i].TotalMilliseconds * pts[i].TotalMilliseconds;
            }
            if (pts.Count > 0)
            {
                // The mean is truncated to whole milliseconds.
                avgPt = new TimeSpan(0, 0, 0, 0, (int)(avg / pts.Count));

                //the formula is: avg(X**2) - (avg(X))^2
                double vv = (double)variationStat / pts.Count - (avg / pts.Count) * (avg / pts.Count);
                variance = Math.Sqrt(vv);

            }
        }


    }
}
