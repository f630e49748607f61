/*
 * Constants to multiply by when converting between radians, degrees and grads. Example: 90 ×
 * DegreeToRadian = π/2, and 100 × GradToRadian = π/2.
 */
using System;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Factors between radians, degrees and grads.
    /// </summary>
    public static partial class Conversion
    {
        public const double DegreeToRadian = System.Math.PI / 180.0;

        public const double RadianToDegree = 180.0 / System.Math.PI;

        public const double GradToRadian = System.Math.PI / 200.0;

        public const double RadianToGrad = 200.0 / System.Math.PI;
    }
}
