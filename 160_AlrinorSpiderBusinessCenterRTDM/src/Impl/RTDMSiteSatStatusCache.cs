/*
 * Keeps the latest satellite status per site in memory and derives a fixing status for each
 * cluster from it, pushing changes to the proxy connection as they happen. UpdateSite handles
 * incoming events. An update event replaces the site's entry and its cluster's fixing status, then
 * sends the site's best status. A remove event drops the cluster, then either resends or removes
 * the site at the proxy. After Start, two timers run: one evicts sites not updated within the
 * disconnect timeout and raises SiteCleanedFromCache, the other resends every site's fixing status
 * in one batch. Both dictionaries are concurrent and are used from event callers and timer threads
 * without a common lock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Timers;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using NLog;
using Timer = System.Timers.Timer;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
  public sealed class RTDMSiteSatStatusCache : IRTDMSiteSatStatusCache, IRTDMProcessComponent
  {
    /// <summary>
    /// Defaults used by the parameterless start methods. A site is dropped after 10 minutes without
    /// an update, checked once a minute, so it can stay for up to about 11 minutes. The full status
    /// is resent every 10 minutes.
    /// </summary>
    public static readonly TimeSpan DefaultCleanupCheckInterval = TimeSpan.FromMinutes(1);
    public static readonly TimeSpan DefaultUpdateProxyServerInterval = TimeSpan.FromMinutes(10);
    public static readonly TimeSpan DefaultDisconnectTimeout = TimeSpan.FromMinutes(10);

    /// <summary>
    /// Holds one entry per site with its arrival time. Cleanup also drops the site's fixing status;
    /// ClearCache evicts only from here, so a site can keep its fixing status after that.
    /// </summary>
    private readonly ConcurrentDictionary<RTDMSiteSatelliteStatusUniqueId, RTDMSiteStatusCacheEntry> _sites;
    /// <summary>
    /// For each site, the fixing status of each cluster that reported it, keyed by ClusterId;
    /// readers take the best of them.
    /// </summary>
    private readonly ConcurrentDictionary<RTDMSiteSatelliteStatusUniqueId, RTDMSiteNetworkFixingStatusUpdateEventLookup> _fixingStatus;

    /// <summary>
    /// Set only by StartCleanupTimer. Until then it is zero, so a direct CleanupCache call evicts
    /// any entry created before the call.
    /// </summary>
    private TimeSpan _disconnectTimeout;
    [SuppressMessage("IDisposableAnalyzers.Correctness", "IDISP008:Don't assign member with injected and created disposables.", Justification = "Stopped in stop method.")]
    private Timer _cleanupTimer;
    [SuppressMessage("IDisposableAnalyzers.Correctness", "IDISP008:Don't assign member with injected and created disposables.", Justification = "Stopped in stop method.")]
    private Timer _proxyServerUpdateTimer;
    /// <summary>
    /// May be null; every call through it is null-conditional, so the cache works without a proxy.
    /// </summary>
    private readonly ISbcProxyConnection _sbcProxyConnection;

    public RTDMSiteSatStatusCache(ISbcProxyConnection sbcProxyConnection)
    {
      _sbcProxyConnection = sbcProxyConnection;
      _sites = new ConcurrentDictionary<RTDMSiteSatelliteStatusUniqueId, RTDMSiteStatusCacheEntry>();
      _fixingStatus = new ConcurrentDictionary<RTDMSiteSatelliteStatusUniqueId, RTDMSiteNetworkFixingStatusUpdateEventLookup>();
    }

    public void Start()
    {
      StartCleanupTimer();
      StartProxyServerUpdateTimer();
    }

    public void Stop()
    {
      StopCleanupTimer();
      StopProxyServerUpdateTimer();
    }

    public IEnumerable<RTDMSiteSatelliteStatusUpdateEvent> Sites
    {
      // ToArray takes a snapshot, so callers can enumerate while updates and cleanup change the
      // dictionary.
      get { return _sites.Values.Select(v => v.UpdateEvent).ToArray(); }
    }

    public IEnumerable<RTDMSiteNetworkFixingStatusUpdateEvent> FixingStates
    {
      // Sites whose lookup yields no best status are left out of the result.
      get { return _fixingStatus.Values.Select(s => s.GetStatusWithBestFixing()).Where(s => s != null).ToArray(); }
    }

    public int SiteCount
    {
      get { return _sites.Count; }
    }

    private void UpdateProxyServerWithSiteState()
    {
      // Copied into an array first so the proxy receives a fixed set even if UpdateSite or cleanup
      // runs at the same time.
      KeyValuePair<RTDMSiteSatelliteStatusUniqueId, RTDMSiteNetworkFixingStatusUpdateEventLookup>[] tempStatus = _fixingStatus.ToArray();
      _sbcProxyConnection?.UpdateLiveViewSiteStatus(tempStatus);
    }

    private void UpdateProxyServerWithSiteState(RTDMSiteSatelliteStatusUniqueId siteId, RTDMSiteNetworkFixingStatusUpdateEventLookup fixingStatus)
    {
      // Sends only the one status the lookup ranks best across all of the site's clusters.
      var fixingState = fixingStatus.GetStatusWithBestFixing().FixingStatus;
      _sbcProxyConnection?.UpdateLiveViewSiteStatus(siteId, fixingState);
    }

    private void RemoveProxyServerWithSiteState(RTDMSiteSatelliteStatusUniqueId siteId)
    {
      _sbcProxyConnection?.RemoveLiveViewSiteStatus(siteId);
    }

    public void UpdateSite(RTDMSiteEvent siteEvent)
    {
      switch (siteEvent)
      {
        case RTDMSiteSatelliteStatusUpdateEvent siteStatusUpdate:
          var siteId = new RTDMSiteSatelliteStatusUniqueId(siteStatusUpdate);
          // The lookup is created on the first event for a site and reused afterwards, so clusters
          // of the same site accumulate in it.
          if (!_fixingStatus.TryGetValue(siteId, out RTDMSiteNetworkFixingStatusUpdateEventLookup fixingStatus))
          {
            _fixingStatus[siteId] = fixingStatus = new RTDMSiteNetworkFixingStatusUpdateEventLookup();
          }
          // A new entry each time resets CreateDate, so the disconnect timeout counts from the
          // latest update, not the first.
          _sites[siteId] = new RTDMSiteStatusCacheEntry(siteStatusUpdate);
          // One status per cluster; a later event for the same cluster overwrites it.
          fixingStatus[siteStatusUpdate.ClusterId] = new RTDMSiteNetworkFixingStatusUpdateEvent()
          {
            EventTime = siteStatusUpdate.EventTime,
            SiteId = siteStatusUpdate.SiteId,
            SiteServerId = siteStatusUpdate.SiteServerId,
            NetworkServerHostName = siteStatusUpdate.NetworkServerHostName,
            FixingStatus = CalculateFixingStatus(siteStatusUpdate),
            ClusterId = siteStatusUpdate.ClusterId
          };
          UpdateProxyServerWithSiteState(siteId, fixingStatus);
          break;
        case RTDMSiteSatelliteStatusRemoveEvent siteRemoveEvent:
          var siteRemovedId = new RTDMSiteSatelliteStatusUniqueId(siteRemoveEvent);
          // The site's cached update is removed even if other clusters of that site remain in the
          // fixing lookup.
          _sites.TryRemove(siteRemovedId, out _);
          if (_fixingStatus.TryGetValue(siteRemovedId, out var fixingStatusToUpdate))
          {
            fixingStatusToUpdate.TryRemove(siteRemoveEvent.ClusterId, out _);
            // When the last cluster leaves, the site is dropped from the lookup table and from the
            // proxy. Otherwise the proxy gets the best status of the clusters that remain.
            if (fixingStatusToUpdate.Count == 0)
            {
              _fixingStatus.TryRemove(siteRemovedId, out fixingStatusToUpdate);
              RemoveProxyServerWithSiteState(siteRemovedId);
            }
            else
            {
              UpdateProxyServerWithSiteState(siteRemovedId, fixingStatusToUpdate);
            }
          }
          break;
      }
    }

    private static RTDMSiteNetworkFixingStatus CalculateFixingStatus(RTDMSiteSatelliteStatusUpdateEvent siteStatusUpdate)
    {
      // Only satellites flagged L1Fixed count. For example, 6 satellites of which 2 are not
      // fixed on L1 give 4, which is NotFixed.
      var numSatsFixed = siteStatusUpdate.Satellites.Count(satellite => satellite.SatelliteState.HasFlag(RTDMSatelliteState.L1Fixed));

      return numSatsFixed >= 5
        ? RTDMSiteNetworkFixingStatus.Fixed
        : RTDMSiteNetworkFixingStatus.NotFixed;
    }

    public void StartCleanupTimer()
    {
      StartCleanupTimer(DefaultCleanupCheckInterval, DefaultDisconnectTimeout);
    }

    public void StartProxyServerUpdateTimer()
    {
      StartProxyServerUpdateTimer(DefaultUpdateProxyServerInterval);
    }

    public void StartCleanupTimer(TimeSpan checkInterval, TimeSpan disconnectTimeout)
    {
      // A running timer makes this a no-op, so new interval and timeout values apply only after
      // StopCleanupTimer.
      if (_cleanupTimer != null)
        return;

      _disconnectTimeout = disconnectTimeout;
      _cleanupTimer = new Timer
      {
        Interval = checkInterval.TotalMilliseconds
      };
      // System.Timers.Timer repeats by default and raises Elapsed on a pool thread, so
      // CleanupCache can overlap UpdateSite calls.
      _cleanupTimer.Elapsed += (sender, args) => CleanupCache();
      _cleanupTimer.Start();
    }

    public void StartProxyServerUpdateTimer(TimeSpan updateInterval)
    {
      if (_proxyServerUpdateTimer != null)
        return;

      _proxyServerUpdateTimer = new Timer
      {
        Interval = updateInterval.TotalMilliseconds
      };
      _proxyServerUpdateTimer.Elapsed += (sender, args) => UpdateProxyServerWithSiteState();
      _proxyServerUpdateTimer.Start();
    }

    public void StopCleanupTimer()
    {
      if (_cleanupTimer == null)
        return;

      _cleanupTimer.Stop();
      _cleanupTimer.Dispose();
      // Clearing the field lets a later start call create a fresh timer.
      _cleanupTimer = null;
    }

    public void StopProxyServerUpdateTimer()
    {
      if (_proxyServerUpdateTimer == null)
        return;

      _proxyServerUpdateTimer.Stop();
      _proxyServerUpdateTimer.Dispose();
      _proxyServerUpdateTimer = null;
    }

    public void CleanupCache()
    {
      // Removing from a ConcurrentDictionary while enumerating it is allowed; entries added during
      // the loop may or may not be seen.
      foreach (var keyValue in _sites)
      {
        var entry = keyValue.Value;
        // Example: with the 10-minute timeout, an entry last updated 10 min 30 s ago is removed,
        // while one updated 9 minutes ago stays.
        if (DateTime.UtcNow - entry.CreateDate > _disconnectTimeout)
        {
          // Only the call that actually removed the entry tells the proxy and raises the event, so
          // overlapping cleanups do not report a site twice. The proxy is told only when a fixing
          // status was present.
          if (_sites.TryRemove(keyValue.Key, out _))
          {
            if (_fixingStatus.TryRemove(keyValue.Key, out _))
            {
              RemoveProxyServerWithSiteState(keyValue.Key);
            }
            OnSiteCleanedFromCache(entry.UpdateEvent);
          }
        }
      }
    }

    public void ClearCache()
    {
      // UpdateSite and CleanupCache do not take this lock, so it only keeps ClearCache calls from
      // running into each other.
      lock (_sites)
      {
        foreach (var keyValue in _sites.ToArray())
        {
          var entry = keyValue.Value;
          // The event fires for each site this call actually removed; the proxy is not told.
          if (_sites.TryRemove(keyValue.Key, out _))
          {
            OnSiteCleanedFromCache(entry.UpdateEvent);
          }
        }
      }
    }

    public event Action<RTDMSiteSatelliteStatusUpdateEvent> SiteCleanedFromCache;

    /// <summary>
    /// Returns null when the site was never seen, was removed, or has no clusters left in its
    /// lookup.
    /// </summary>
    public RTDMSiteNetworkFixingStatusUpdateEvent GetFixingStatusForSite(RTDMSiteSatelliteStatusEvent siteSatelliteStatusEvent)
    {
      var siteId = new RTDMSiteSatelliteStatusUniqueId(siteSatelliteStatusEvent);
      if (!_fixingStatus.TryGetValue(siteId, out RTDMSiteNetworkFixingStatusUpdateEventLookup fixingStatus))
        return null;

      return fixingStatus.Count == 0
        ? null
        : fixingStatus.GetStatusWithBestFixing();
    }

    private void OnSiteCleanedFromCache(RTDMSiteSatelliteStatusUpdateEvent obj)
    {
      SiteCleanedFromCache?.Invoke(obj);
    }

    /// <summary>
    /// Pairs an update with the UTC time it was cached; CleanupCache compares that age with the
    /// disconnect timeout.
    /// </summary>
    private sealed class RTDMSiteStatusCacheEntry
    {
      public DateTime CreateDate { get; }
      public RTDMSiteSatelliteStatusUpdateEvent UpdateEvent { get; }

      public RTDMSiteStatusCacheEntry(RTDMSiteSatelliteStatusUpdateEvent updateEvent)
      {
        CreateDate = DateTime.UtcNow;
        UpdateEvent = updateEvent;
      }
    }
  }
}
