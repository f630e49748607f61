/*
 * Pressure unit choices numbered 1 to 3, so a zero value matches no member.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum PressureUnits
    {
        MillimeterOfMercury = 1,
        InchOfMercury,
        Millibar
    }
}
