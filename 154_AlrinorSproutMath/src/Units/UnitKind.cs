/*
 * Separates metric units from imperial units. Undefined comes first, so it is the default.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum UnitKind
    {
        Undefined,
        Metric,
        Imperial
    }
}
