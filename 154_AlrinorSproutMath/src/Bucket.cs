using System;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// One bar of a histogram: the values from <see cref="LowerBound"/> to <see cref="UpperBound"/>, both inclusive,
    /// and how many values fell into it.
    /// </summary>
    [Serializable]
    public sealed class Bucket
    {
        public Bucket(double lowerBound, double upperBound, int count)
        {
            LowerBound = lowerBound;
            UpperBound = upperBound;
            Count = count;
        }

        public double LowerBound { get; set; }

        public double UpperBound { get; set; }

        public int Count { get; set; }

        /// <summary>Returns 0 when the value lies in the bucket, -1 when it lies below and 1 when it lies above.</summary>
        public int Contains(double value)
        {
            if (value < LowerBound)
                return -1;
            return value > UpperBound ? 1 : 0;
        }
    }
}
