/*
 * It resolves live-view permissions from a session token, lists incognito users and checks the
 * live-view license. It also pushes or removes per-site fixing states, singly or in bulk, accepts
 * a UAM admin service and signals connection changes.
 */
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
    /// <summary>
    /// Interface between the RTDMHost and the local sbcproxy
    /// </summary>
    public interface ISbcProxyConnection : IRTDMProcessComponent
    {
        LiveViewPermissions GetLiveViewPermissions(string sbcSessionToken);
        ISet<string> GetIncognitoUsers();
        bool IsLiveViewLicenseAvailable();

        void RemoveLiveViewSiteStatus(RTDMSiteSatelliteStatusUniqueId siteId);

        void UpdateLiveViewSiteStatus(RTDMSiteSatelliteStatusUniqueId siteId, RTDMSiteNetworkFixingStatus status);

        void UpdateLiveViewSiteStatus(IEnumerable<KeyValuePair<RTDMSiteSatelliteStatusUniqueId, RTDMSiteNetworkFixingStatusUpdateEventLookup>> fixingStates);

        void RegisterUAMAdminService(IUAMAdminServiceContract service);

        event Action ConnectionChanged;
    }
}
