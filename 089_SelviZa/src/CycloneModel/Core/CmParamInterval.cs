using System;

namespace SelviZa.CycloneModel.Core
{
    /// <summary>
    /// An interval of a curve or surface parameter; an infinite bound leaves that side open.
    /// </summary>
    public class CmParamInterval
    {
        public CmParamInterval(double lowerBound, double upperBound)
        {
            LowerBound = lowerBound;
            UpperBound = upperBound;
        }

        public double LowerBound { get; private set; }

        public double UpperBound { get; private set; }

        public bool IsLowerBounded { get { return !double.IsInfinity(LowerBound); } }

        public bool IsUpperBounded { get { return !double.IsInfinity(UpperBound); } }

        public void Scale(double scale)
        {
            LowerBound *= scale;
            UpperBound *= scale;
        }
    }
}
