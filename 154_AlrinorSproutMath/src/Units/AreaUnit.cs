/*
 * Lists metric, imperial and US survey area units. Undefined comes first, so it is the enum's
 * default value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum AreaUnit
    {
        Undefined,
        Hectare,
        SquareMeter,
        SquareMillimeter,
        SquareCentimeter,
        Acre,
        SquareFeet,
        SquareInch,
        SquareMiles,
        SquareUsSurveyFeet,
        SquareUsSurveyMiles,
        SquareYards,
        SquareKilometers
    }
}
