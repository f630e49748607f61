/*
 * Contract for a startable cache of site satellite states and their network fixing states. It
 * counts and lists sites, applies site events, looks up the fixing state for a site status event
 * and raises an event for each site it removes.
 */
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
	public interface IRTDMSiteSatStatusCache : IRTDMProcessComponent
	{
		int SiteCount { get; }
		IEnumerable<RTDMSiteSatelliteStatusUpdateEvent> Sites { get; }
		IEnumerable<RTDMSiteNetworkFixingStatusUpdateEvent> FixingStates { get; }

		void UpdateSite(RTDMSiteEvent siteEvent);

		event Action<RTDMSiteSatelliteStatusUpdateEvent> SiteCleanedFromCache;
        RTDMSiteNetworkFixingStatusUpdateEvent GetFixingStatusForSite(RTDMSiteSatelliteStatusEvent siteSatelliteStatusEvent);
    }
}
