using System;
using System.Security;
using XA = SelviZa.PrivateUtilities.MathNativeXA;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Interface to native math functions that are needed but not available
    /// in System.Math or which are too wrong to be used.
    /// </summary>
    public class MathNative
    {
        #region Enums
        /// <summary>
        /// FPU rounding to use.
        /// </summary>
        public enum FpuRoundoff : int
        {
            /// <summary>Chop or truncate the result</summary>
            Chop = 0,

            /// <summary>Round the result up</summary>
            Up = 1,

            /// <summary>Round the result down</summary>
            Down = 2,

            /// <summary>Round the result to the nearest representable number</summary>
            Near = 3,
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the binary exponent as double of a double value.
        /// </summary>
        /// <param name="v">The double value.</param>
        /// <returns>The binary exponent.</returns>
        /// <remarks>Double.MinValue is a legitimate return value for
        /// denormalized numbers.</remarks>
        public static double logb(double v)
        {
            // For a denormal input, the native call may return Double.MinValue, as documented
            // above, and callers must handle that value.
            return XA.logb(v);
        }

        /// <summary>
        /// Multiply a double value by a power of two.
        /// </summary>
        /// <param name="v">The double value.</param>
        /// <param name="exp">The exponent of the power of two.</param>
        /// <returns></returns>
        public static double scalb(double v, int exp)
        {
            // The result is v times 2 to the power exp, for example scalb(3, 4) is 48, computed
            // natively without a Math.Pow round trip.
            return XA.scalb(v, exp);
        }

        /// <summary>
        /// Expand scale of array of floats to array of doubles, converting from
        /// 3 to 4 values per vertex, and scaling all values. 4th value in output
        /// vertex is not included.
        /// </summary>
        /// <param name="dest">Destination array of doubles.</param>
        /// <param name="destStart">Start index in destination array.</param>
        /// <param name="source">Source array of floats.</param>
        /// <param name="sourceStart">Start index in source array.</param>
        /// <param name="numberOfTriples">Number of triples (3-tuples) to copy from
        /// source to destination.</param>
        /// <param name="dx">Scale to apply to x values.</param>
        /// <param name="dy">Scale to apply to y values.</param>
        /// <param name="dz">Scale to apply to z values.</param>
        public static void ExpandAndScale(byte[] dest, int destStart,
            float[] source, int sourceStart, int numberOfTriples,
            double dx, double dy, double dz)
        {
            // The destination is a byte array even though it holds doubles. It must have room from
            // destStart for the expanded output of numberOfTriples vertices, because the native
            // side writes into it directly.
            XA.ExpandAndScale(dest, destStart, source, sourceStart,
                numberOfTriples, dx, dy, dz);
        }

        /// <summary>
        /// Get the fpu's current roundoff setting.
        /// </summary>
        /// <returns>The current roundoff setting.</returns>
        public static FpuRoundoff GetFpuRoudoff()
        {
            // The setting is read from the FPU of the calling thread, so it reflects only what was
            // set on this thread.
            return XA.GetFpuRoudoff();
        }

        /// <summary>
        /// Set the roundoff setting of the current FPU.
        /// </summary>
        /// <param name="setting">The new roundoff setting.</param>
        public static void SetFpuRoundoff(FpuRoundoff setting)
        {
            // The new rounding mode stays in effect for later floating-point work on the calling
            // thread until it is changed back, so callers should restore the value returned by
            // GetFpuRoudoff when done.
            XA.SetFpuRoundoff(setting);
        }
        #endregion
    }
}
