/*
 * Hosts a job service and an asset service behind one HTTP RPC endpoint, and keeps their state in
 * two files under the user data folder. The constructor reads settings and starts two timers.
 * StartServices restores both files, registers the services and starts the host. Job events keep
 * moving a shared save deadline, guarded by syncRoot, five seconds ahead. A timer that fires every
 * second saves on a worker thread once that deadline has passed. The cleanup timer collects
 * container entries, passing the asset ids that current jobs still reference. StopServices does
 * one last synchronous save.
 */
using System;
using System.IO;
using System.Linq;
using System.ComponentModel.Composition.Hosting;
using System.Configuration;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using NLog;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Assets;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;

namespace ServiceHosting {
  internal sealed class AssetServiceHost
  {
    private readonly Timer saveTimer;
    private readonly Timer cleanupTimer;
    private readonly RpcHost rpcHost;

    private readonly object syncRoot;

    private AssetClientService assetClientService;
    /// <summary>
    /// Time after which the save timer starts a save; DateTime.MaxValue means no save is pending.
    /// </summary>
    private DateTime saveDeadline;
    /// <summary>
    /// Set when reading a file threw IOException, so Save skips that file and never overwrites it
    /// with the empty in-memory state.
    /// </summary>
    private bool assetLoadFailed;
    private bool jobsLoadFailed;

    private JobClientService jobClientService;
    public static readonly object AssetFileName;

    public static readonly object DefaultEndpointName;
    private readonly string endpointName;
    private readonly Guid serviceId;
    private IServiceHost serviceHost;
    public static readonly object JobsFileName;
    public static readonly object MachineName;
    private static readonly ILogger logger;

    public AssetServiceHost()
    {
      rpcHost = new RpcHost(ResolveService);
      syncRoot = new object();
      saveDeadline = DateTime.MaxValue;

      endpointName = ConfigurationManager.AppSettings["HostApplicationName"];
      if (string.IsNullOrEmpty(endpointName))
        endpointName = (string)DefaultEndpointName;

      var str = ConfigurationManager.AppSettings["HostApplicationId"];
      if (string.IsNullOrEmpty(str))
        str = GetString(1650);
      // new Guid throws FormatException if the configured value is not a GUID string.
      serviceId = new Guid(str);

      TimeSpan timeSpan;
      // "00:00:30" parses but is under one minute, so 5 minutes is used; this value becomes the
      // cleanup timer's first due time, not a save period.
      if (!TimeSpan.TryParse(ConfigurationManager.AppSettings["AssetAutoSaveInterval"], out timeSpan) || timeSpan < TimeSpan.FromMinutes(1.0))
        timeSpan = TimeSpan.FromMinutes(5.0);
      TimeSpan timeSpan2;
      // Unparsable or under 20 minutes falls back to 8 hours, used as the period between cleanups.
      if (!TimeSpan.TryParse(ConfigurationManager.AppSettings["AssetContainerCleanupInterval"], out timeSpan2) || timeSpan2 < TimeSpan.FromMinutes(20.0))
        timeSpan2 = TimeSpan.FromHours(8.0);
      cleanupTimer = new Timer(OnCleanupTimerTick, null, timeSpan, timeSpan2);
      // Polls every second from 5 s after construction; each tick does nothing until a deadline is
      // set.
      saveTimer = new Timer(OnSaveTimerTick, null, System.TimeSpan.FromSeconds(5.0), System.TimeSpan.FromSeconds(1.0));
    }

    public string GetEndpointName()
    {
      return endpointName;
    }

    public Guid GetServiceId()
    {
      return serviceId;
    }

    public void StartServices()
    {
      jobClientService = new JobClientService();
      assetClientService = new AssetClientService();

      // Loading before registration means the first RPC request already sees the restored queue
      // and container.
      Load();

      rpcHost.TryRegisterServiceInstance(ServiceMetadata.Create<IJobClientService>(), Guid.Empty, jobClientService);
      rpcHost.TryRegisterServiceInstance(ServiceMetadata.Create<IAssetClientService>(), Guid.Empty, assetClientService);

      IServiceHostFactory value = ServiceProvider.Current.GetExport<IServiceHostFactory>().Value;
      serviceHost = value.CreateServiceHost(new ServiceEndpoint(GetServiceId(), (string)MachineName, GetEndpointName()), new ServiceOptions
      {
        AllowUnauthenticatedRequests = true,
        Protocols = RpcProtocolKind.HTTP,
        AllowLocalOnly = false
      }, rpcHost.HandleRequest);

      jobClientService.Queue.JobCreated += OnJobsChanged;
      jobClientService.Queue.JobStatusChanged += OnJobStatusChanged;
      jobClientService.Queue.JobDeleted += OnJobsChanged;

      Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.AboveNormal;

      logger.Debug(GetString(1880));

      serviceHost.Start();
    }

    public void StopServices()
    {
      logger.Debug(GetString(1914));

      jobClientService.Queue.JobCreated -= OnJobsChanged;
      jobClientService.Queue.JobStatusChanged -= OnJobStatusChanged;
      jobClientService.Queue.JobDeleted -= OnJobsChanged;

      // Clearing the deadline under the lock stops a racing tick from starting a background save
      // during shutdown; the Save below runs on this thread.
      lock (syncRoot)
      {
        saveDeadline = DateTime.MaxValue;
      }
      // Timers are disposed before the host stops and the final save, so no tick runs against
      // disposed services.
      saveTimer.Dispose();
      cleanupTimer.Dispose();
      serviceHost.Stop();
      Save();
      rpcHost.TryDispose();
      serviceHost.TryDispose();
      jobClientService.Dispose();
    }

    private static object ResolveService(object metadata)
    {
      return null;
    }

    private void OnSaveTimerTick(object state)
    {
      lock (syncRoot)
      {
        // The deadline is reset inside the lock, so only one tick starts a save for each deadline.
        if (!(saveDeadline < DateTime.Now))
          return;
        saveDeadline = DateTime.MaxValue;
      }
      Task.Run(RunSave);
    }

    private void OnCleanupTimerTick(object state)
    {
      TimeSpan timeSpan;
      // Retention under one day or unparsable falls back to 28 days.
      if (!TimeSpan.TryParse(ConfigurationManager.AppSettings[GetString(1946)], out timeSpan) || timeSpan < TimeSpan.FromDays(1.0))
        timeSpan = TimeSpan.FromDays(28.0);
      Dictionary<Guid, JobInfo> jobs = jobClientService.GetJobs(Array.Empty<Guid>());
      // With no job list, the cleanup is skipped for this tick.
      if (jobs == null)
        return;
      List<Guid> list = jobs.Values.Where(job => job.AssetId != Guid.Empty).Select(job => job.AssetId).ToList();
      Task.Run(() => assetClientService.Container.Collect(timeSpan, list));
    }

    private void OnJobsChanged(object sender, EventArgs e)
    {
      ScheduleSave();
    }

    private void OnJobStatusChanged(object sender, JobStatusChangedEventArgs e)
    {
      // Only changes that put some job at a state value of 4 or higher schedule a save; lower
      // states do not.
      if (e.Status.Any(kv => (int)kv.Value.State >= 4))
        ScheduleSave();
    }

    private void Load()
    {
      string text = string.Empty;
      // An IOException only marks the file as failed; any other error renames the file with a
      // timestamp suffix, so the next save writes a fresh file.
      try
      {
        text = Path.Combine(Product.Folders.UserDataPath, GetString(480), (string)AssetFileName);
        if (File.Exists(text))
        {
          assetClientService.Container.Load(text);
          logger.Debug(GetString(2014));
        }
      }
      catch (IOException ex) {
        logger.Error(ex);
        assetLoadFailed = true;
      }
      catch (Exception message) {
        logger.Error(message, GetString(2086));
        if (File.Exists(text))
        {
          string path1 = text;
          string path2 = text;
          DateTime now = DateTime.Now;
          // File.Move can throw here too, and that exception leaves Load.
          File.Move(path1, string.Concat(path2, now.ToString(GetString(2150))));
        }
      }
      try
      {
        text = Path.Combine(Product.Folders.UserDataPath, GetString(480), (string)JobsFileName);
        if (File.Exists(text))
        {
          jobClientService.Queue.Load(text);
          logger.Debug(GetString(2186));
        }
      }
      catch (IOException ex) {
        logger.Error(ex);
        jobsLoadFailed = true;
      }
      catch (Exception message)
      {
        logger.Error(message, GetString(2246));
        // Returning is harmless here because this is the last step of Load.
        if (!File.Exists(text))
          return;
        string path1 = text;
        string path2 = text;
        DateTime now = DateTime.Now;
        File.Move(path1, string.Concat(path2, now.ToString(GetString(2150))));
      }
    }

    /// <summary>
    /// Jobs are saved before assets, each in its own try, so a failure in one still lets the other
    /// save; errors are only logged.
    /// </summary>
    private void Save()
    {
      string path = Path.Combine(Product.Folders.UserDataPath, GetString(480));
      FileUtils.EnsureDirectoryExists(path);
      try
      {
        if (!jobsLoadFailed)
        {
          jobClientService.Queue.Save(Path.Combine(path, (string)JobsFileName));
          logger.Debug(GetString(2298));
        }
      }
      catch (Exception ex)
      {
        logger.Error(ex);
      }
      try
      {
        if (!assetLoadFailed)
        {
          assetClientService.Container.Save(Path.Combine(path, (string)AssetFileName));
          logger.Debug(GetString(2354));
        }
      }
      catch (Exception ex)
      {
        logger.Error(ex);
      }
    }

    private void ScheduleSave()
    {
      // Each event pushes the deadline to now plus 5 s. Events at 0 s and 3 s give a deadline of 8
      // s, so one save runs on the first tick after 8 s.
      Task.Run(PostponeSave);
    }

    private void RunSave()
    {
      Save();
    }

    private void PostponeSave()
    {
      lock (syncRoot)
      {
        saveDeadline = DateTime.Now + TimeSpan.FromSeconds(5.0);
      }
    }

    private static string GetString(int id)
    {
      return (string)ResourceStrings.COTgGRHMvt5KtCCK3K.ck9F8YdDIL(id);
    }

    /// <summary>
    /// Resolves the file and endpoint names once, before any instance reads them.
    /// </summary>
    static AssetServiceHost()
    {
      AssetFileName = GetString(2422);
      DefaultEndpointName = GetString(2454);
      JobsFileName = GetString(2468);
      MachineName = Environment.MachineName;
      logger = LogManager.GetCurrentClassLogger();
    }
  }
}
