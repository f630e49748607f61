/*
 * Names prime meridians by place. The enum has no Undefined member, so Greenwich, which comes
 * first, is the default value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum PrimeMeridianType
    {
        Greenwich,
        Antwerp,
        Athens,
        Bern,
        Bogota,
        Brussels,
        Ferro,
        Jakarta,
        Lisbon,
        Madrid,
        Oslo,
        Paris,
        Rome,
        SaintPetersburg,
        Stockholm
    }
}
