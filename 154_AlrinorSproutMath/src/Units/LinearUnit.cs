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
        Kilometer,
        // Name that 097 (Alrinor.Sprout.Windows.Components) uses: the unit of the project.
        Automatic,
        // Names that 065's DGN reader (Alrinor.Sprout.Data.Oda) uses: DGN master units.
        Micrometer,
        Decimeter,

        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses: the ASCII editors' unit list (beside UsSurveyFoot, Inch, Yard).
        SurveyFoot,
        SurveyInch,
        SurveyYard,
        BarleyCorn,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        International_Foot_5ft,
        Fathom,
        ScotFoot,
        BeninInch,
        Latitude
    }
}
