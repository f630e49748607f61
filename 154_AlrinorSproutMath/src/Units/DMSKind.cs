/*
 * Lists the kinds of angle notation, from whole Degrees to Gon. Undefined comes first, so it is
 * the default value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum DMSKind
    {
        Undefined,
        Degrees,
        DegreesMinutes,
        DegreesMinutesSeconds,
        DecimalDegreesMinutesSeconds,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        DecimalDegrees,
        Gon
    }
}
