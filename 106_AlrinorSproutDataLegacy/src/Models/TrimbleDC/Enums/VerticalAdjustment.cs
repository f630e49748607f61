/*
 * Vertical adjustment choices numbered 1 to 3, with Both as 3.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum VerticalAdjustment
    {
        InclinedPlane = 1,
        GeoidModel,
        Both
    }
}
