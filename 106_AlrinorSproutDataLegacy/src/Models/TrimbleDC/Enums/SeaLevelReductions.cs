/*
 * Sea level reduction flag with No as 1 and Yes as 2, not 0 and 1.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum SeaLevelReductions
    {
        No = 1,
        Yes
    }
}
