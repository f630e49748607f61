using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Undefined is zero, so an unset SlopeUnit reads as Undefined.
    /// </summary>
    public enum SlopeUnit
    {
        Undefined,
        ElevationAngle,
        RunOverRise,
        RiseOverRun,
        Percentage,
        Permil,
        Unitless
    }
}
