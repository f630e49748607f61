/*
 * Result choices, Close as 1 and Adjustment as 2, so a zero value matches neither.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum Results
    {
        Close = 1,
        Adjustment
    }
}
