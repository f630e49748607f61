/*
 * Event codes 0 to 19 take their values implicitly from declaration order and equal the
 * unversioned RTDMEventType, so inserting or reordering a member renumbers everything after it.
 */
namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version78
{
    public enum RTDMEventType : byte
    {
        AuthenticateRequest,

        AuthenticateResponse,

        Batch,

        QualityOfService,

        RoverCache,

        RoverConnectionEnd,

        RoverConnectionStart,

        RoverRemove,

        RoverSendTextMessage,

        RoverUpdate,

        TimeRequest,

        TimeResponse,

        DataProviderStatusUpdate,

        RequestDataRefresh,

        RoverConnectionAlive,

        SiteCache,

        SiteNetworkFixingStatusUpdate,

        SiteNetworkFixingStatusRemove,

        Logging,

        LoggingCache
    }
}
