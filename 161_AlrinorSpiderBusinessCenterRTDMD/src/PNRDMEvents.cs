using Alrinor.Sprout.Model;
using Alrinor.Spider.BusinessCenter.RTDM.Dom.Version50;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    // RTDM v5.0

    #region RTDMEvent

    /* ========================================================================
     *  RTDMEvent
     * ======================================================================== */

    /// <summary>
    /// Base contract for all other RTDM events.
    /// 
    /// Defines the data that is exchanged on every RTDMEvent - the event time.
    /// </summary>
    [MetadataType(typeof(RTDMEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMEvent : IMetadataProvider, IEquatable<IRTDMEvent>
    {
        DateTime EventTime { get; set; }
    }
    #endregion

    #region RTDMAuthenticate

    /* ========================================================================
     *  RTDMAuthenticateEvent
     * ======================================================================== */

    /// <summary>
    /// Result of the authentication, which is done before app data transfer.
    /// </summary>
    public enum RTDMAuthenticateResult : byte
    {
        Success = 0,
        Failed,
        FailedNoLicense,
    }
    #endregion

    #region RTDMRoverEvent

    /* ========================================================================
     *  RTDMRoverEvent
     * ======================================================================== */

    /// <summary>
    /// After authentication is successful the service is permitted to add rovers. 
    /// The messages below would be sent for each rover and are used to maintain 
    /// the current rover map and also provide running statistics.
    /// 
    /// JobId
    /// =====
    /// 
    /// The JobId is how to track RTK devices between different authentication sessions.
    /// </summary>
    [MetadataType(typeof(RTDMRoverEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMRoverEvent : IMetadataProvider, IEquatable<IRTDMRoverEvent>
    {
        Guid JobID { get; set; }
        uint OldJobID { get; set; }
        string NetworkServer { get; set; }
        string RtkServer { get; set; }
    }
    #endregion

    #region RTDMRoverConnectionEndEvent

    /* ========================================================================
     *  RTDMRoverConnectionEndEvent
     * ======================================================================== */

    /// <summary>
    /// RTDMRoverConnectionEndEvent must be sent from the DataProvider when an RTK
    /// device has stopped transmitting data and may not reconnect, for example when
    /// an RTK client application has been closed.
    /// </summary>
    [MetadataType(typeof(RTDMRoverConnectionEndEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMRoverConnectionEndEvent : IMetadataProvider, IEquatable<IRTDMRoverConnectionEndEvent>
    {
        DateTime EndOfConnection { get; set; }
    }
    #endregion

    #region RTDMRoverRtkEvent

    /* ========================================================================
     *  RTDMRoverRtkEvent
     * ======================================================================== */

    /// <summary>
    /// An RTK event is an event that has an associated RoverUserId
    /// </summary>
    [MetadataType(typeof(RTDMRoverRtkEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMRoverRtkEvent : IMetadataProvider, IEquatable<IRTDMRoverRtkEvent>
    {
        uint UserID { get; set; }
        int SBCUserID { get; set; }
        string RoverUserName { get; set; }
        int CredentialID { get; set; }
        string CredentialUserName { get; set; }
        RTDMRoverStatusCode StatusCode { get; set; }
    }
    #endregion

    #region RTDMRoverSendTextMessage

    /* ========================================================================
     *  RTDMRoverSendTextMessageEvent
     * ======================================================================== */

    /// <summary>
    /// Often RTDM will need to send a text message to a rover.
    /// </summary>
    [MetadataType(typeof(RTDMRoverSendTextMessageEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMRoverSendTextMessageEvent : IMetadataProvider, IEquatable<IRTDMRoverSendTextMessageEvent>
    {
        string Message { get; set; }
    }
    #endregion

    #region RTDMRoverUpdateEvent

    /* ========================================================================
     *  RTDMRoverUpdateEvent
     * ======================================================================== */

    [MetadataType(typeof(RTDMRoverUpdateEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMRoverUpdateEvent : IMetadataProvider, IEquatable<IRTDMRoverUpdateEvent>
    {
        byte NumUsedSatRover { get; set; }
        byte NumFixedSatRef { get; set; }
        float Latency { get; set; }
        string ReferenceStationName { get; set; }
        float HDOP { get; set; }
        double RoverLongitude { get; set; }
        double RoverLatitude { get; set; }
        double RoverHeight { get; set; }
        float DistanceToReferenceStation { get; set; }
        RTDMRoverPositionQuality PositionQuality { get; set; }
        int ReferenceStationId { get; set; }
        int VirtualReferenceStationId { get; set; }
        int SiteReferenceStationId { get; set; }
        string RoverUserDetail { get; set; }
        DateTime StartOfConnection { get; set; }
        string ProductName { get; set; }
        RTDMProductType ProductType { get; set; }
        string ClientHost { get; set; }
        string UserAgent { get; set; }
        DateTime FirstCorrectionTime { get; set; }
        int ClusterId { get; set; }
        string[] UsedSites { get; set; }
    }
    #endregion

    #region RTDMSatelliteStatus

    [MetadataType(typeof(RTDMSatelliteStatusMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMSatelliteStatus : IMetadataProvider, IEquatable<IRTDMSatelliteStatus>
    {
        RTDMSatelliteSystem SatelliteSystem { get; set; }
        RTDMSatelliteState SatelliteState { get; set; }
        byte Elevation { get; set; }

    }
    #endregion

    #region RTDMSiteEvent

    /// <summary>
    /// The base of all (m)RTK reference station data
    /// </summary>
    [MetadataType(typeof(RTDMSiteEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMSiteEvent : IMetadataProvider, IEquatable<IRTDMSiteEvent>
    {
        uint SiteId { get; set; }
        uint SiteServerId { get; set; }
        string NetworkServerHostName { get; set; }

    }
    #endregion

    #region RTDMSiteSatelliteStatusEvent

    [MetadataType(typeof(RTDMSiteSatelliteStatusEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMSiteSatelliteStatusEvent : IMetadataProvider, IEquatable<IRTDMSiteSatelliteStatusEvent>
    {
        uint ClusterId { get; set; }

    }
    #endregion

    #region RTDMSiteSatelliteStatusUpdateEvent

    /// <summary>
    /// Update the satellite status information for a site
    /// </summary>
    [MetadataType(typeof(RTDMSiteSatelliteStatusUpdateEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMSiteSatelliteStatusUpdateEvent : IMetadataProvider, IEquatable<IRTDMSiteSatelliteStatusUpdateEvent>
    {
        DateTime EpochTime { get; set; }
        List<RTDMSatelliteStatus> Satellites { get; set; }
    }

    #endregion
}
