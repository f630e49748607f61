/*
 * Lists pressure units in pascal, bar, mercury, water and pound-per-square-inch forms. Undefined
 * comes first, so it is the default.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum PressureUnit
    {
        Undefined,
        Pascal,
        HectoPascal,
        Millibar,
        MillimeterOfMercury,
        InchOfMercury,
        PoundPerSquareInch,
        Bar,
        InchOfWater
    }
}
