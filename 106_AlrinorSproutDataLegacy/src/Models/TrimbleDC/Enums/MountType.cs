/*
 * Names three mount kinds numbered 1 to 3, so a default zero value matches no member.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum MountType
    {
        Telescope = 1,
        Standards,
        TotalStation
    }
}
