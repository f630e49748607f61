/*
 * Event codes 0 to 19 numbered implicitly in declaration order, giving the same values as the
 * unversioned RTDMEventType; inserting or moving a member shifts every later code.
 */
namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version77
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
