/*
 * Pivot positions Left, Centre and Right, numbered 1 to 3, so a zero value is unnamed.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum PivotOption
    {
        Left = 1,
        Centre,
        Right
    }
}
