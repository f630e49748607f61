/*
 * Names the time reference a timestamp uses, such as Utc, Local or Gps. Undefined comes first, so
 * it is the default.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum TimeSystemKind
    {
        Undefined,
        Utc,
        Local,
        Gps,
        LocalGps,
        // Name that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses.
        Gpst
    }
}
