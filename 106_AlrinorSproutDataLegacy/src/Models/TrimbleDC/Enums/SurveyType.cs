/*
 * Survey types from Undefined at 0, with values counting up by one, so FastStatic is 4 and NonGPS
 * is 10.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum SurveyType
    {
        Undefined = 0,
        RTK,
        RTKAndInfill,
        RTKAndDataLogging,
        FastStatic,
        PPKinematic,
        RTDifferential,
        RTDifferentialAndInfill,
        RTDifferentialAndDataLogging,
        PPDifferential,
        NonGPS
    }
}
