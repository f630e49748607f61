/*
 * Lists the forms a station label can take. Undefined comes first, so it is the enum's default
 * value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum StationLabelFormatKind
    {
        Undefined,
        Kilo,
        Hecto,
        KiloDotHecto,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        Value
    }
}
