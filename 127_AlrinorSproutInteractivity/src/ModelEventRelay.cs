using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime;
using System.Threading.Tasks;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Interactivity.Properties;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using static Alrinor.Sprout.Utility.Diagnostics;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using LogLevel = NLog.LogLevel;

namespace Alrinor.Sprout.Interactivity
{
  /// <summary>
  ///   Component that handles commonly used features related to model operations.
  ///   It listens to events from the event aggregator and causes necessary actions.
  /// </summary>
  public sealed partial class ModelEventRelay : 
    IHandle<ModelChangingEventArgs>,
    IHandle<GlobalCatalogChangingEventArgs>,
    IWeakEventListener<SessionActivatedEventArgs>,
    IWeakEventListener<SessionDeactivatingEventArgs>,
    IWeakEventListener<ProjectActivatedEventArgs>,
    IWeakEventListener<ProjectPostActivatedEventArgs>,
    IWeakEventListener<ProjectDeactivatingEventArgs>,
    IDisposable
  {
    private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    private readonly OperationScheduler scheduler;
    private Session activeSession;
    private bool disposed;
    private ProjectPerspective project;

    public ModelEventRelay(OperationScheduler scheduler)
    {
      if (scheduler == null)
      {
        throw new ArgumentNullException("scheduler");
      }

      // Handle model and global catalog events
      ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

      // Handle session and project events
      var sessionManager = SessionManager.Instance;
      sessionManager.EventAggregator.Subscribe(this);

      // set the current session (if any)
      if (sessionManager.HasActiveSession)
      {
        // A relay created after a session already exists picks that session up here, because no
        // activation event will arrive for it.
        activeSession = sessionManager.ActiveSession;

        // Hook up events of the active session
        activeSession.ProjectManager.EventAggregator.Subscribe(this);
      }

      // The field is assigned only after the null check, so a null scheduler throws before any
      // subscription is made.
      this.scheduler = scheduler;
      this.scheduler.OperationSucceeded += OnOperationSucceeded;
    }

    /// <summary>
    ///   Global event to be fired when the specified entities in all global catalogs
    ///   have changed.
    ///   Since the relay is registered by default this method enables any module to indirectly refresh the views.
    /// </summary>
    /// <param name="globalCatalogChangedEventArgs">
    ///   Arguments of the global catalog event
    /// </param>
    /// <remarks>
    ///   This method's intended use is from one global catalog to another, or from the
    ///   global catalog data to anything that is interested to the changes.
    /// </remarks>
    public static void FireGlobalCatalogChangedEvent(
      GlobalCatalogChangedEventArgs globalCatalogChangedEventArgs)
    {
      var eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
      // The "changing" message goes out before the "changed" one, so this relay clears the
      // affected query and representation caches before any view handling the changed message
      // queries them again.
      eventAggregator.Publish(new GlobalCatalogChangingEventArgs(
        globalCatalogChangedEventArgs));
      eventAggregator.Publish(globalCatalogChangedEventArgs);
    }

    /// <summary>
    ///   Global event to be fired when the model has changed.
    ///   Since the relay is registered by default this method enables any module to indirectly refresh the views.
    /// </summary>
    /// <param name="modelChangedEventArgs">
    ///   Arguments of the model event
    /// </param>
    /// <remarks>
    ///   This method's intended use is from the data or application to the views.
    /// </remarks>
    public static void FireModelChangedEvent(
      ModelChangedEventArgs modelChangedEventArgs)
    {
      var eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
      // Same order as for global catalogs: caches are cleared on the changing message, and only
      // then do views react to the changed message.
      eventAggregator.Publish(new ModelChangingEventArgs(modelChangedEventArgs));
      eventAggregator.Publish(modelChangedEventArgs);
    }

    /// <summary>
    ///   Global event to be fired when the model has been cleared.
    ///   Since the relay is registered by default this method enables any module to indirectly refresh the views.
    /// </summary>
    /// <param name="modelClearedEventArgs">
    ///   Arguments of the model event
    /// </param>
    /// <remarks>
    ///   This method's intended use is from the data or application to the views.
    /// </remarks>
    public static void FireModelClearedEvent(ModelClearedEventArgs modelClearedEventArgs)
    {
      var eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
      eventAggregator.Publish(new ModelClearingEventArgs(modelClearedEventArgs));
      eventAggregator.Publish(modelClearedEventArgs);
    }

    /// <summary>
    ///   Disposes the model event relay and releases all unmanaged and more importantly, managed resources.
    /// </summary>
    public void Dispose()
    {
      // Repeated calls are harmless. Only the scheduler handler is detached here; the event
      // aggregator subscriptions made in the constructor stay in place.
      if (!disposed)
      {
        scheduler.OperationSucceeded -= OnOperationSucceeded;
        disposed = true;
      }
    }

    /// <summary>
    ///   Handles synchronization of representations.
    /// </summary>
    /// <param name="message">The message event args.</param>
    void IHandle<GlobalCatalogChangingEventArgs>.Handle(
      GlobalCatalogChangingEventArgs message)
    {
      if (message == null)
      {
        throw new ArgumentNullException("message");
      }

      if (activeSession == null)
      {
        return;
      }

      // Messages for catalogs that are not part of the active session are ignored.
      GlobalPerspective globalPerspective;
      activeSession.TryGetGlobalCatalog(message.GlobalCatalogId, out globalPerspective);
      if (globalPerspective == null)
      {
        return;
      }

      // A reload clears every cached query and representation, so the per-entity lists are not
      // consulted.
      if (message.Reload)
      {
        globalPerspective.QueryCache.Clear();
        globalPerspective.RepresentationProvider.ClearCache();
        return;
      }

      // Synchronize representations - this is very important since
      // external operations may change objects which already have representations
      var allModifiedEntities =
        message.NewEntities.Concat(message.ModifiedEntities).Concat(message.RemovedEntities).
          ToArray();

      // Clear corresponding query and representation caches
      globalPerspective.RepresentationProvider.ClearCache(allModifiedEntities);
      globalPerspective.QueryCache.Clear(allModifiedEntities);
    }

    /// <summary>
    ///   Handles the model changing event.
    /// </summary>
    /// <param name="message">The message.</param>
    void IHandle<ModelChangingEventArgs>.Handle(ModelChangingEventArgs message)
    {
      // Synchronize representations - this is very important since
      // external operations may change objects which already have representations
      if (message == null)
      {
        throw new ArgumentNullException("message");
      }
      else if (project == null)
      {
        return;
      }

      if (message.Reload)
      {
        // A reload raised by project activation leaves the caches alone. Only other reloads clear
        // the whole project cache.
        if (message.ProjectActivated)
        {
          return;
        }

        project.QueryCache.Clear();
        project.RepresentationProvider.ClearCache();
        return;
      }

      // Clear corresponding query and representation caches
      var allModifiedEntities =
        message.NewEntities.Concat(message.ModifiedEntities).Concat(message.RemovedEntities).
          ToArray();

      project.RepresentationProvider.ClearCache(allModifiedEntities);
      project.QueryCache.Clear(allModifiedEntities);
    }

    // Activated handling

    void IWeakEventListener<ProjectActivatedEventArgs>.Listen(
      object sender, ProjectActivatedEventArgs message)
    {
      // The coordinate system cleanup runs if either the coordinate systems or the ellipsoids are
      // still flagged as not cleaned.
      if (!message.Project.MaintenanceManager.CoordinateSystemsCleaned ||
          !message.Project.MaintenanceManager.EllipsoidsCleaned)
      {
        message.Project.Catalog.History.DoSync(
          new CleanCoordinateSystemsOperation(message.Project.MaintenanceManager));
      }

      if (!message.Project.MaintenanceManager.DataSourcesCleaned)
      {
        message.Project.Catalog.History.DoSync(
          new CleanDataSourcesOperation(message.Project.MaintenanceManager));
      }

      // project is used for checking equality on receiving other event notifications
      project = message.Project;

      // The reload event is published from a pool thread, so this listener returns before any
      // handler runs. Project is already set by then, so the ModelChanging handler does not return
      // early.
      Task.Run(
        () =>
        {
          var modelChangedEventArgs = new ModelChangedEventArgs
          {
            Reload = true,
            ResetCamera = true,
            ProjectActivated = true,
            Source = ModelChangingSource.ActiveProjectChanged
          };
          FireModelChangedEvent(modelChangedEventArgs);
        });
    }

    void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(
      object sender, ProjectPostActivatedEventArgs message)
    {
      // Start garbage collector after we have given the user a chance
      // to recognize that the project has been activated.
      Execute.BeginOnUIThread(
        new Action(
          () =>
          {
            // Force a garbage collection of the Large Object Heap after the application has become idle.
            GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect();
          }),
        DispatcherPriority.ApplicationIdle);
    }

    void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(
      object sender, ProjectDeactivatingEventArgs message)
    {
      // Send a model cleared event to make sure model-related
      // resources are freed (such as DataSourceReader objects).
      FireModelClearedEvent(new ModelClearedEventArgs());

      if (project == null)
      {
        return;
      }

      // Delete unused resource objects prior to dropping them
      project.QueryCache.Clear();
      project.RepresentationProvider.ClearCache();

      // With project null, later project operations and model changing messages are ignored until
      // the next activation.
      project = null;
    }

    /// <summary>Renews the active session value based on the session changes.
    /// </summary>
    /// <param name="message">The message.</param>
    void IWeakEventListener<SessionActivatedEventArgs>.Listen(
      object sender, SessionActivatedEventArgs message)
    {
      if (message == null)
      {
        throw new ArgumentNullException("message");
      }

      activeSession = message.Session;

      // Hook up events of the active session
      activeSession.ProjectManager.EventAggregator.Subscribe(this);
    }

    // Deactivating handling

    void IWeakEventListener<SessionDeactivatingEventArgs>.Listen(
      object sender, SessionDeactivatingEventArgs message)
    {
      if (message == null)
      {
        throw new ArgumentNullException("message");
      }
      else if (activeSession == null)
      {
        return;
      }

      // Unhook event handling
      activeSession.ProjectManager.EventAggregator.Unsubscribe(this);
      activeSession = null;
    }

    // Helpers

    private void OnGlobalCatalogOperationSucceeded(OperationSucceededEventArgs e)
    {
      var globalCatalogId = ((IGlobalCatalog)e.OperationUnitProvider).Id;
      GlobalPerspective globalPerspective;
      // If the catalog is not found, globalPerspective stays null. The dependency flag below then
      // evaluates to false instead of dereferencing it.
      activeSession.TryGetGlobalCatalog(globalCatalogId, out globalPerspective);

      var modifiedSettings = Operation.GetModifiedSettings(e.Mode, e.Operation);
      var globalCatalogChangedEventArgs =
        new GlobalCatalogChangedEventArgs(globalCatalogId)
        {
          ModifiedEntities = e.ModifiedEntities,
          ModifiedSettings =
            modifiedSettings == null
              ? null
              : modifiedSettings.Select(kv => new { kv.Key, kv.Value.Item3 })
                .ToDictionary(v => v.Key, v => v.Item3),
          NewEntities = e.NewEntities,
          RemovedEntities = e.RemovedEntities,
          AnyModifiedRepresentationDependencies =
            globalPerspective != null &&
            globalPerspective.RepresentationProvider.AnyRepresentationDependencies(e.ModifiedEntities)
        };

      // Imports force a reload, so the changing handler clears the whole catalog cache instead of
      // clearing entity by entity.
      if (e.Operation is ImportOperation)
      {
        globalCatalogChangedEventArgs.Reload = true;
      }

      FireGlobalCatalogChangedEvent(globalCatalogChangedEventArgs);
    }

    private void OnOperationSucceeded(object sender, OperationSucceededEventArgs e)
    {
      if (activeSession == null)
      {
        // Any successful operation without an active session throws, including operations on
        // global catalogs.
        throw new ActiveSessionRequiredException();
      }

      if (e.OperationUnitProvider is IGlobalCatalog)
      {
        OnGlobalCatalogOperationSucceeded(e);
        return;
      }

      if (project == null)
      {
        return;
      }

      var projectPerspective = activeSession.ProjectManager.ActiveProject;
      if (projectPerspective != null)
      {
        // Only operations on the active project's catalog produce a model event. Operations on
        // other catalog providers are silently dropped. The provider must implement
        // ICatalogOperationUnitProvider, or the cast throws InvalidCastException.
        if (((IEquatable<ICatalogOperationUnitProvider>)projectPerspective.Catalog).Equals(
          (ICatalogOperationUnitProvider)e.OperationUnitProvider))
        {
          OnProjectPerspectiveOperationSucceeded(projectPerspective, e);
        }
      }
    }

    private void OnProjectPerspectiveOperationSucceeded(
      ProjectPerspective projectPerspective, OperationSucceededEventArgs e)
    {
      ModelChangedEventArgs modelChangedEventArgs = Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(
        () => CreateModelChangedEvent(projectPerspective, e),
        Resources.MessageApplyGenericPendingOperation, Logger, LogLevel.Info);

      // A null result means there is nothing to publish, so no model event is fired.
      if (modelChangedEventArgs != null)
      {
        FireModelChangedEvent(modelChangedEventArgs);
      }
    }
  }
}
