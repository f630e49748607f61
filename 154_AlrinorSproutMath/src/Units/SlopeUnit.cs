/*
 * Lists ways to express a slope, such as an angle, a ratio, a percentage or per mil. Undefined is
 * the default value. Members take values in declaration order, so inserting a member shifts the
 * value of every later one.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum SlopeUnit
    {
        Undefined,
        ElevationAngle,
        RunOverRise,
        RiseOverRun,
        Percentage,
        Permil,
        Unitless,
        Fraction,
        HorizontalToVertical,
        None,
        Ratio,
        Inclination,
        NotDefined,
        Percent,
        Ratio1,
        AbsoluteRatio,
        InclinedRatio1Per100,
        SourceUnit,
        Unit00To01,
        Radians,
        Ratio000,
        HEdV,
        OneInN
    }
}
