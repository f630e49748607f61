/*
 * Names the four hemispheres. East comes first, so it is the default value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum Hemisphere
    {
        East,
        West,
        North,
        South
    }
}
