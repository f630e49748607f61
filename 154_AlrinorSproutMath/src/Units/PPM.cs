using System.Linq;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// Converts between parts per million and scale factors.
    /// </summary>
    public static class PPM
    {
        /// <summary>The scale factor of a correction in parts per million: 1 + ppm / 10^6.</summary>
        public static double PPMToScale(double ppm)
        {
            return 1.0 + ppm * 1e-6;
        }

        /// <summary>The scale factor of several corrections in parts per million applied together (their sum).</summary>
        public static double PPMToScale(double[] ppms)
        {
            return PPMToScale(ppms.Sum());
        }

        /// <summary>The correction in parts per million of a scale factor.</summary>
        public static double ScaleToPPM(double scale)
        {
            return (scale - 1.0) * 1e6;
        }

        /// <summary>
        /// The ppm of the parts applied one after another: their scales multiply.
        /// </summary>
        public static double Combine(double[] ppms)
        {
            return ScaleToPPM(ppms.Aggregate(1.0, (scale, ppm) => scale * PPMToScale(ppm)));
        }
    }
}
