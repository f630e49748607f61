/*
 * Grade options numbered from 0, so a default value reads as Horizontal, not None, which is 5.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum NewGrade
    {
        Horizontal,
        VerticalUp,
        VerticalDown,
        Percentage,
        Ratio,
        None
    }
}
