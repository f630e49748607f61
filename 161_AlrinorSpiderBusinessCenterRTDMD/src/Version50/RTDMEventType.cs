/*
 * Event codes 0 to 12, matching the unversioned codes of the same names; RequestDataRefresh and
 * later members are absent.
 */
namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version50
{
    public enum RTDMEventType : byte
    {
        AuthenticateRequest,

        AuthenticateResponse,

        Batch,

        DataProviderStatusUpdate = 12,

        /// <summary>
        /// The explicit = 3 is needed here because implicit numbering after
        /// DataProviderStatusUpdate = 12 would make this member 13.
        /// </summary>
        QualityOfService = 3,

        RoverCache = 4,

        RoverConnectionEnd = 5,

        RoverConnectionStart = 6,

        RoverRemove = 7,

        RoverSendTextMessage = 8,

        RoverUpdate = 9,

        TimeRequest = 10,

        TimeResponse = 11
    }
}
