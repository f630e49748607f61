/*
 * Same members and values as the Version53 enum: codes 0 to 17, each set explicitly, so reordering
 * the declarations changes no number. Logging and LoggingCache are absent.
 */
namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version70
{
    public enum RTDMEventType : byte
    {
        AuthenticateResponse = 1,

        TimeResponse = 11,

        DataProviderStatusUpdate = 12,

        QualityOfService = 3,

        Batch = 2,

        TimeRequest = 10,

        SiteCache = 15,

        SiteNetworkFixingStatusRemove = 17,

        RoverCache = 4,

        SiteNetworkFixingStatusUpdate = 16,

        AuthenticateRequest = 0,

        RoverSendTextMessage = 8,

        RequestDataRefresh = 13,

        RoverRemove = 7,

        RoverConnectionStart = 6,

        RoverUpdate = 9,

        RoverConnectionEnd = 5,

        RoverConnectionAlive = 14
    }
}
