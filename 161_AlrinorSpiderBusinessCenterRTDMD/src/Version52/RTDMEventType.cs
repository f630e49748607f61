/*
 * Event codes 0 to 13, matching the unversioned codes up to and including RequestDataRefresh.
 */
namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version52
{
    public enum RTDMEventType : byte
    {
        AuthenticateRequest,

        AuthenticateResponse,

        Batch,

        DataProviderStatusUpdate = 12,

        QualityOfService = 3,

        RequestDataRefresh = 13,

        /// <summary>
        /// The explicit = 4 is needed because, without it, RoverCache would follow
        /// RequestDataRefresh = 13 and become 14.
        /// </summary>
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
