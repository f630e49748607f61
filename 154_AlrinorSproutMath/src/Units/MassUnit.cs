/*
 * Lists metric mass units. Undefined comes first, so it is the default value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum MassUnit
    {
        Undefined,
        Milligram,
        Centigram,
        Gram,
        Kilogram
    }
}
