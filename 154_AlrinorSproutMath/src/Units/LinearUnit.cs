using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Undefined is zero; adding units at the end keeps existing numbers stable.
    /// </summary>
    public enum LinearUnit
    {
        Undefined,
        Inch,
        Foot,
        UsSurveyFoot,
        Yard,
        Mile,
        UsSurveyMile,
        Millimeter,
        Centimeter,
        Meter,
        Kilometer
    }
}
