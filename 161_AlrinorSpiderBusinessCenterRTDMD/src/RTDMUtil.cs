/*
 * Enumerations for client connection progress, data provider state, event channel masks, event
 * codes, product types, rover position quality and status codes, and satellite state, system and
 * network fixing status. Signed values carry meaning here. Negative client statuses are failure
 * states. Negative rover codes sit below ConnStarted. In the flag-style enums each member has its
 * own bit, so members combine with bitwise OR.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    public enum RTDMClientStatus
    {
        /// <summary>
        /// Members count up from -5, so the failures run from -5 to -1, Disconnected is 0 (the
        /// default value) and Connected is 5. Each failure is the negation of the step that failed;
        /// for example, ConnectingToDataChannel is 3 and ConnectingToDataChannelFailed is -3.
        /// </summary>
        NoLicense = -5,

        AuthenticatingOnDataChannelFailed,

        ConnectingToDataChannelFailed,

        AuthenticatingOnControlChannelFailed,

        ConnectingToControlChannelFailed,

        Disconnected,

        ConnectingToControlChannel,

        AuthenticatingOnControlChannel,

        ConnectingToDataChannel,

        AuthenticatingOnDataChannel,

        Connected
    }

    public enum RTDMDataProviderStatus
    {
        NotConnected,

        ConnectedNoData,

        ConnectedReceiving,
    }

    [Flags]
    public enum RTDMEventChannels : byte
    {
        None,

        RoverStatus,

        SiteStatus,

        LoggingStatus = 4,

        /// <summary>
        /// All is 255, so it also sets the five bits that no channel uses; RoverStatus | SiteStatus
        /// | LoggingStatus is 7 and does not compare equal to All.
        /// </summary>
        All = byte.MaxValue
    }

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

    public enum RTDMProductType : byte
    {
        Network,

        SingleBase
    }

    public enum RTDMRoverPositionQuality : byte
    {
        Invalid,

        N,

        PN,

        PN2,

        HPN,

        PN_F
    }

    public enum RTDMRoverStatusCode : sbyte
    {
        /// <summary>
        /// Codes continue upward from -5, so ErrorInEpochTime is -1, ConnStarted is 0 (the default
        /// value) and CodeEnumCount ends at 22, which counts only the non-negative codes.
        /// </summary>
        RTDMRoverStatusCodeNoUpdates = -5,

        ErrorInStartTime = -4,

        ErrorInSendFirstCorrTime = -3,

        ErrorInEndTime = -2,

        ErrorInEpochTime,

        ConnStarted,

        SendCorrectionStarted,

        UserAuthenticated,

        ConnEndedByUser,

        ConnEndedByOperator,

        ConnEndedByAccident,

        WrongNMEAPosition,

        ValidNMEAPosition,

        RefStatusChanged,

        StationSwitched,

        SwitchedToBackupProduct,

        SwitchedToDefaultProduct,

        SendNMEAMessagesStarted,

        RoverStatusChanged,

        RoverRejectedDueToDistance,

        SwitchedToSingleSiteProductDueToDist,

        SwitchedToSingleSiteProductDueToNWState,

        TriggeredAutoCellChange,

        TriggeredRefSiteChange,

        ConnEndedByHeartbeatCheck,

        StatusFallForwardToNetwork,

        StatusSwitchedToSingleSiteProductDueToOutsideNW,

        CodeEnumCount
    }

    [Flags]
    public enum RTDMSatelliteState
    {
        Empty = 0,

        L1Initialising = 1,

        L2Initialising = 2,

        L1Uncertain = 4,

        L2Uncertain = 8,

        L1Fixed = 16,

        L2Fixed = 32
    }

    public enum RTDMSatelliteSystem : byte
    {
        /// <summary>
        /// Each system after Invalid is its own bit, so a set of systems fits in one byte; GPS |
        /// Galileo is 9.
        /// </summary>
        Invalid,

        GPS = 1,

        Glonass = 2,

        Transit = 4,

        Galileo = 8,

        SBAS = 0x10,

        BeiDou = 0x20,

        GNSS = 0x40
    }

    public enum RTDMSiteNetworkFixingStatus
    {
        Invalid,

        NotFixed,

        Initializing,

        Fixed
    }
}
