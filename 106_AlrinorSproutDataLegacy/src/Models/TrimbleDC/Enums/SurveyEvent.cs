/*
 * Survey events with Undefined explicitly 0 and the rest counting up by one, so
 * CommunicationsError is 9 and EndContinuous is 11.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum SurveyEvent
    {
        Undefined = 0,
        InfillSystemAdopted,
        RealTimeSystemAdopted,
        BasmiviLorStarted,
        RoverSurveyStarted,
        SurveyAborted,
        SurveyEnded,
        BaseReceiverStarted,
        ErrorWhileSettingReceiverMode,
        CommunicationsError,
        StartContinuous,
        EndContinuous
    }
}
