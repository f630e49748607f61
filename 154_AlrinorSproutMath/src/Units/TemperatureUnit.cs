/*
 * Lists temperature scales. Undefined comes first, so it is the enum's default value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum TemperatureUnit
    {
        Undefined,
        Kelvin,
        Celsius,
        Fahrenheit
    }
}
