/*
 * Lists metric, imperial, US and survey-based volume units. Undefined comes first, so it is the
 * enum's default value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum VolumeUnit
    {
        Undefined,
        CubicMeter,
        HectareMeter,
        Liter,
        CubicInch,
        CubicYard,
        CubicFeet,
        AcreFeet,
        UsGallon,
        ImperialGallon,
        CubicUsSurveyFeet
    }
}
