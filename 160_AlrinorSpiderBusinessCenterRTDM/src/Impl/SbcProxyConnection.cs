/*
 * Wraps the central server's admin service for the real-time component. It fetches live-view
 * permissions and license state, keeps a cached set of incognito users, and forwards site
 * fixing-status updates and removals. The service arrives later through RegisterUAMAdminService,
 * which immediately refreshes incognito users and raises ConnectionChanged. Until then, calls that
 * need the service return a fallback, most of them after logging an error. Start schedules
 * periodic incognito refreshes on a thread-pool timer, and Stop or Dispose ends them. Each method
 * reads _service once into a local, so a concurrent registration cannot swap it mid-call.
 */
using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.Extensions.Configuration;
using NLog;
using System.Linq;
using System.Threading;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
  public sealed class SbcProxyConnection : IDisposable, ISbcProxyConnection, IRTDMProcessComponent
  {
    private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// The first timer refresh happens this long after Start, then at the configured interval.
    /// </summary>
    private static readonly TimeSpan InitialIncognitoUserRefreshTimeout = TimeSpan.FromSeconds(30);

    private readonly IConfiguration _appSettings;

    private IUAMAdminServiceContract _service;
    /// <summary>
    /// Null until the first successful refresh; replaced whole, never modified in place.
    /// </summary>
    private ISet<string> _incognitoUsers;

    private Timer _incognitoUsersTimer;

    public SbcProxyConnection(IConfiguration appSettings)
    {
      _appSettings = appSettings;
    }

    public void RegisterUAMAdminService(IUAMAdminServiceContract service)
    {
      _service = service;
      RefreshIncognitoUsers();
      OnConnectionChanged();
    }

    public event Action ConnectionChanged;

    private void OnConnectionChanged()
    {
      ConnectionChanged?.Invoke();
    }

    public void Start()
    {
      // The setting is in seconds, default 3600 (one hour). A value that is not an integer makes
      // int.Parse throw and Start fail.
      var refreshInterval = TimeSpan.FromSeconds(int.Parse(_appSettings["SBC:IncognitoRefreshIntervalInSeconds"] ?? "3600"));
      // The callback runs on a pool thread and can overlap a refresh started by
      // RegisterUAMAdminService.
      _incognitoUsersTimer = new Timer(_ => RefreshIncognitoUsers(), null, InitialIncognitoUserRefreshTimeout, refreshInterval);
    }

    public void Stop()
    {
      Dispose();
    }

    public void Dispose()
    {
      // Nulling the field makes repeated Stop or Dispose calls harmless.
      if (_incognitoUsersTimer != null)
      {
        _incognitoUsersTimer.Dispose();
        _incognitoUsersTimer = null;
      }
    }

    /// <summary>
    /// Shared fallback with no channels and no rover users. Callers receive this same instance
    /// whenever permissions cannot be fetched.
    /// </summary>
    private static readonly LiveViewPermissions EmptyPermissions = new LiveViewPermissions
    {
      AccessibleChannels = LiveViewChannels.None,
      RoverUsernames = Array.Empty<string>()
    };

    public LiveViewPermissions GetLiveViewPermissions(string sbcSessionToken)
    {
      try
      {
        var service = _service;
        if (service == null)
        {
          Log.Error("Could not load real time users, No central server connection");
          return EmptyPermissions;
        }

        return service.GetLiveViewPermissions(sbcSessionToken);
      }
      catch (Exception ex)
      {
        Log.Error(ex, "Could not load real time users");
        return EmptyPermissions;
      }
    }

    public ISet<string> GetIncognitoUsers()
    {
      // Returns null before the first successful refresh. Afterwards it returns the current set,
      // which later refreshes replace rather than change.
      return _incognitoUsers;
    }

    private void RefreshIncognitoUsers()
    {
      try
      {
        var service = _service;
        if (service == null)
        {
          Log.Error("Could not refresh incognito users, No central server connection");
          return;
        }
        var usernames = service.GetLiveViewIncognitoUsers("YOUR_SERVICE_KEY");
        // Interlocked.Exchange publishes the new set in one step, so readers see either the old
        // set or the new one. The ordinal comparer makes lookups case-sensitive. On any failure,
        // the previous set stays.
        Interlocked.Exchange(ref _incognitoUsers, new HashSet<string>(usernames, StringComparer.Ordinal));
      }
      catch (Exception ex)
      {
        Log.Error(ex, "Could not update incognito users");
      }
    }

    public bool IsLiveViewLicenseAvailable()
    {
      var service = _service;
      // Returns false without logging when no service is registered. Unlike the other calls,
      // service exceptions are not caught here and reach the caller.
      if (service == null)
        return false;

      return service.IsLiveViewLicenseAvailable("YOUR_SERVICE_KEY");
    }

    public void UpdateLiveViewSiteStatus(RTDMSiteSatelliteStatusUniqueId siteId, RTDMSiteNetworkFixingStatus status)
    {
      try
      {
        var service = _service;
        if (service == null)
        {
          Log.Error("Could not update live view status on central server, no connection");
          return;
        }
        service.UpdateSystemPanelLiveViewDetailsForSite(ToProxyServerModel(siteId, status), "YOUR_SERVICE_KEY");
      }
      catch (Exception ex)
      {
        Log.Error(ex, "Could not update live view status on central server");
      }
    }

    public void UpdateLiveViewSiteStatus(IEnumerable<KeyValuePair<RTDMSiteSatelliteStatusUniqueId, RTDMSiteNetworkFixingStatusUpdateEventLookup>> fixingStates)
    {
      try
      {
        var service = _service;
        if (service == null)
        {
          Log.Error("Could not update live view status on central server, no connection");
          return;
        }
        // Each site is reduced to the status its lookup ranks best, and all sites are sent in a
        // single call.
        service.UpdateSystemPanelLiveViewDetailsForSites(fixingStates.Select(kvp => ToProxyServerModel(kvp.Key, kvp.Value.GetStatusWithBestFixing().FixingStatus)).ToArray(), "YOUR_SERVICE_KEY");
      }
      catch (Exception ex)
      {
        Log.Error(ex, "Could not update live view status on central server");
      }
    }

    public void RemoveLiveViewSiteStatus(RTDMSiteSatelliteStatusUniqueId siteId)
    {
      try
      {
        var service = _service;
        if (service == null)
        {
          Log.Error("Could not update live view status on central server, no connection");
          return;
        }
        // Removal needs no real status; Invalid maps to IsFixed false.
        service.RemoveSystemPanelLiveViewDetailsForSite(ToProxyServerModel(siteId, RTDMSiteNetworkFixingStatus.Invalid), "YOUR_SERVICE_KEY");
      }
      catch (Exception ex)
      {
        Log.Error(ex, "Could not update live view status on central server");
      }
    }

    /// <summary>
    /// IsFixed is true only for Fixed; NotFixed and Invalid both become false.
    /// </summary>
    private static LiveViewSiteStatusUpdateInfo ToProxyServerModel(RTDMSiteSatelliteStatusUniqueId siteId, RTDMSiteNetworkFixingStatus status)
    {
      var result = new LiveViewSiteStatusUpdateInfo
      {
        SiteId = siteId.SiteId,
        SiteServerId = siteId.SiteServerId,
        NetworkServerHostName = siteId.NetworkServerHostName,
        IsFixed = status == RTDMSiteNetworkFixingStatus.Fixed
      };
      return result;
    }
  }
}
