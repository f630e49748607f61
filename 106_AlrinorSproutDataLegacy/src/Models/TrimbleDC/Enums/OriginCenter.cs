/*
 * Two origin choices, Equator as 1 and ProjectionCenter as 2, so a zero value is unnamed.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum OriginCenter
    {
        Equator = 1,
        ProjectionCenter
    }
}
