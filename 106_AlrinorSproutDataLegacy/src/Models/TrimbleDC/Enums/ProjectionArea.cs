/*
 * Projection area choices where None is 1, not 0, so a default value matches no member.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum ProjectionArea
    {
        None = 1,
        Zeeland,
        Jutland,
        Bornholm
    }
}
