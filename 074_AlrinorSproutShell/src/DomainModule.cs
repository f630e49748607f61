/*
 * Abstract shell startup module that prepares global configuration, opens the startup session and
 * bridges workspace events onto the module's own event aggregator. Initialize sets static path and
 * directory settings of several subsystems, opens and activates a session for the configured
 * profile, registers its global catalogs and starts background work: type preloading, old log
 * cleanup and registration of predefined catalog data. Project and session events arrive through
 * the weak listener interfaces, go to overridable handlers and are republished; activated projects
 * are subscribed to as well. Static helpers add or remove remote inventories on whatever session
 * is active, and Uninitialize shuts subsystems down.
 */
using System;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Rpcrt4;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using SV = Alrinor.Sprout.Dom.Project;
using SOP = Alrinor.Sprout.Dom.Persistence;
using SD = Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Shell
{
    /// <summary>
    /// Subclasses get the startup session, its profile and the imported aggregator through
    /// protected members, and can override the event handlers and registration steps below.
    /// </summary>
    public abstract class DomainModule : ISproutMainModule, 
        IWeakEventListener<ProjectEventArgs>, 
        IWeakEventListener<SessionEventArgs>
    {
        /// <summary>
        /// Filled by composition, so Initialize and the event handlers depend on the module having
        /// been composed before they run.
        /// </summary>
        [Import]
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Gets or sets the active <see cref="Session"/>.
        /// </summary>
        /// <value>The active <see cref="Session"/>.</value>
        protected Session ActiveSession { get; private set; }

        /// <summary>
        /// Read-only view of the imported aggregator for subclasses; it is the same instance that
        /// the splash progress and forwarded events are published on.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get { return this.eventAggregator; }
        }

        /// <summary>
        /// Gets or sets the <see cref="ProfileDefinition"/> that is used in the current session
        /// for inventory registration of discovered remote DataServers.
        /// </summary>
        /// <value>The profile definition.</value>
        protected ProfileDefinition ProfileDefinition { get; private set; }

        /// <summary>
        /// Empty hook that subclasses can override.
        /// </summary>
        public virtual void Execute()
        {
        }

        public virtual void Initialize()
        {
            // From here on, every Caliburn.Micro log request creates an NLogger named after the
            // requesting type, so framework messages end up in the NLog output.
            Caliburn.Micro.LogManager.GetLog = type => new NLogger(type);
            Logger.Info("Start initializing ShellModule");

            // Preload runs on a pool thread alongside the rest of this method; if it throws, the
            // failure is only logged by the continuation and startup goes on.
            Task.Factory.StartNew(Preload).ContinueWithErrorLogging();
            // Each publish of the default progress arguments advances the splash screen; this
            // method issues six, one of them from the log cleanup continuation on a background
            // thread.
            this.eventAggregator.Publish(SplashScreenProgressEventArgs.Default);

            // PERF: Configuring some static classes
            WorkspaceConfiguration.DatabaseFileExtension = Product.DatabaseFileExtension;
            // These static settings are assigned before the session is opened further down in this
            // method.
            WorkspaceConfiguration.DefaultDataPath = Product.Folders.DefaultDataPath;
            WorkspaceConfiguration.ProfilesDirectory = "profiles";
            WorkspaceConfiguration.SharedDataPath = Product.Folders.SharedDataPath;
            WorkspaceConfiguration.UserDataPath = Product.Folders.UserDataPath;
            WorkspaceConfiguration.IsUserModeForced = Product.Folders.IsUserModeForced;
            WorkspaceConfiguration.ProjectFileExtension = Product.ProjectFileExtension;
            WorkspaceConfiguration.ProjectTemplatesDataPath = Product.Folders.ProjectTemplatesDataPath;
            WorkspaceConfiguration.ProjectTemplateFileExtension = Product.ProjectTemplateFileExtension;

            // Persistence managers take code base, shared and user paths from the product folders
            // plus fixed subdirectory names such as "predefined".
            SOP.ManagerConfiguration.CodeBase = Product.Folders.CodeBase;
            SOP.ManagerConfiguration.CscsModelDirectory = "cscs models";
            SOP.ManagerConfiguration.GeoidModelDirectory = "geoid models";
            SOP.ManagerConfiguration.PredefinedDirectory = "predefined";
            SOP.ManagerConfiguration.SharedDataPath = Product.Folders.SharedDataPath;
            SOP.ManagerConfiguration.UserDataPath = Product.Folders.UserDataPath;

            Reporting.ReportingConfiguration.CodeBase = Product.Folders.CodeBase;
            Reporting.ReportingConfiguration.ReportsDirectory = "reports";
            Reporting.ReportingConfiguration.SharedDataPath = Product.Folders.SharedDataPath;
            Reporting.ReportingConfiguration.UserDataPath = Product.Folders.UserDataPath;

            // The "geoid models" directory name is the same as the one given to the persistence
            // configuration above.
            CoordinateSystemsConfiguration.SharedDataPath = Product.Folders.SharedDataPath;
            CoordinateSystemsConfiguration.DigitalElevationModelDirectory = "dems";
            CoordinateSystemsConfiguration.GeoidModelDirectory = "geoid models";
            this.eventAggregator.Publish(SplashScreenProgressEventArgs.Default);

            // A missing or empty "Sprout.ProfileName" app setting selects
            // ProfileDefinition.Default; any other value, e.g. "Survey", builds a new
            // ProfileDefinition with that name.
            string profileName = ConfigurationManager.AppSettings["Sprout.ProfileName"];
            this.ProfileDefinition = !string.IsNullOrEmpty(profileName)
                ? new ProfileDefinition(profileName)
                : ProfileDefinition.Default;

            // register a session that should be opened at application startup
            var definition = new SessionDefinition { Profile = this.ProfileDefinition };
            
            // open and activate session that was available at application startup
            this.ActiveSession = SessionManager.Instance.OpenAndActivate(definition);

            // Subscribing to the project manager routes ProjectEventArgs into the explicit Listen
            // below, and the session manager subscription routes SessionEventArgs the same way.
            this.ActiveSession.ProjectManager.EventAggregator.Subscribe(this);
            SessionManager.Instance.EventAggregator.Subscribe(this);
            this.eventAggregator.Publish(SplashScreenProgressEventArgs.Default);

            // add predefined perspectives
            this.ActiveSession.AddGlobalCatalog("codes", "CodeTables");
            // The first argument is the key later used with the session indexer;
            // RegisterPredefinedTypes looks up "predefined", "coordinateSystems" and "templates",
            // so those keys have to match.
            this.ActiveSession.AddGlobalCatalog("templates", "AsciiImport");
            this.ActiveSession.AddGlobalCatalog("predefined", "Predefined");
            this.ActiveSession.AddGlobalCatalog("coordinateSystems", "CoordinateSystems");
            this.ActiveSession.AddGlobalCatalog("images", "Images");
            this.eventAggregator.Publish(SplashScreenProgressEventArgs.Default);

            // Delete obsolete logfiles and minidumps.
            // This is done in the background in separate thread.
            Task.Factory.StartNew(DeleteOldLogfiles)
                .ContinueWith(_ =>
                    {
                        // Runs after DeleteOldLogfiles ends; a default ContinueWith also runs when
                        // the cleanup faulted, so this progress step is still published.
                        this.eventAggregator.Publish(SplashScreenProgressEventArgs.Default);
                        return;
                    })
                .ContinueWithErrorLogging();
            this.eventAggregator.Publish(SplashScreenProgressEventArgs.Default);

            // Assembly-level initialization of the operations, reporting, imaging, coordinate
            // system and service client libraries.
            Alrinor.Sprout.Operations.Assembly.Initialize();
            Alrinor.Sprout.Reporting.Assembly.Initialize();

            Alrinor.Sprout.Geomatics.Imaging.Assembly.Initialize();
            Alrinor.Sprout.Geomatics.CoordinateSystems.Assembly.Initialize();
            Alrinor.Sprout.Service.Clients.Assembly.Initialize();

            // All three settings types are registered under the "user" scope.
            SettingGovernor.Register<UserSettings>("user");
            SettingGovernor.Register<ServiceSettings>("user");
            SettingGovernor.Register<RecentNewProjectSettings>("user");
            PendingJobResultObserver.Instance.Initialize();

            // delay call before all plugins have registered export of co templates
            Task.Factory.StartNew(this.RegisterPredefinedTypes).ContinueWithErrorLogging();

            // The user file system cache lives in a "cache" folder below the user data path.
            UserFileSystemCache.DefaultFolder = Path.Combine(Product.Folders.UserDataPath, "cache");

            // NOTE: Hack
            Shape.PointComparer = Alrinor.Sprout.Dom.PointComparer.Instance;

            // Makes an RPC-based transport channel factory available through the service provider
            // to any consumer asking for ITransportChannelFactory.
            ServiceProvider.Current.RegisterExport<ITransportChannelFactory>(new RpcTransportChannelFactory(), null);
        }

        /// <summary>
        /// Uninitializes reporting, operations and imaging, then shuts down the operation scheduler
        /// and the pending job result observer, in that order.
        /// </summary>
        public virtual void Uninitialize()
        {
            Alrinor.Sprout.Reporting.Assembly.Uninitialize();
            Alrinor.Sprout.Operations.Assembly.Uninitialize();
            Alrinor.Sprout.Geomatics.Imaging.Assembly.Uninitialize();
            Operation.Scheduler.Shutdown();
            PendingJobResultObserver.Instance.Uninitialize();
        }


        /// <summary>
        /// Explicit interface member that only forwards, so subclasses customize behavior by
        /// overriding OnProjectEvent.
        /// </summary>
        void IWeakEventListener<ProjectEventArgs>.Listen(object sender, ProjectEventArgs message)
        {
            OnProjectEvent(sender, message);
        }

        /// <summary>
        /// Same forwarding for session events, to the overridable OnSessionEvent.
        /// </summary>
        void IWeakEventListener<SessionEventArgs>.Listen(object sender, SessionEventArgs message)
        {
            OnSessionEvent(sender, message);
        }

        /// <summary>
        /// Handles the task errors by logging and device failure reporting.
        /// </summary>
        /// <param name="task">The task.</param>
        protected static void LogTaskErrorsToTelemetry(Task task)
        {
            // A null task is rejected before its status is read.
            if (task == null)
            {
                throw new ArgumentNullException("task");
            }

            // Any status other than Faulted, e.g. RanToCompletion or Canceled, goes to the else
            // branch and is logged as "Unexpected task state: Canceled"; only faulted tasks with
            // an exception also go to telemetry.
            if (task.Status == TaskStatus.Faulted)
            {
                if (task.Exception != null)
                {
                    Logger.Error(task.Exception, "Task execution failed");
                    TelemetryClient.Instance.TrackException(task.Exception);
                }
                else
                {
                    Logger.Error("Task execution failed.");
                }
            }
            else
            {
                Logger.Error("Unexpected task state: {0}", task.Status);
            }
        }

        protected static void RegisterRemoteInventories(SV.IStorageReference storageReference)
        {
            // The storage reference must yield a hostname; without one no inventory is registered
            // and an ArgumentException names the parameter.
            string hostname;
            if (!SD.StorageReferenceExtensions.TryGetHostname(storageReference, out hostname))
            {
                throw new ArgumentException("Missing hostname", "storageReference");
            }

            // Being static, this reads the session from the manager instead of the ActiveSession
            // property, so it acts on whichever session is active at call time.
            var session = SessionManager.Instance.ActiveSession;
            var definition = session.Definition;

            // Add two independent new inventories - one matching the current user name and one matching the profile
            // name. This allows the user to select which data should be displayed (user vs. profile selection).
            // NOTE: Since both are based on the same reference to the connection, changes stored in one of this
            // connections are reflected in both.
            var inventoryDefinition = new SV.InventoryDefinition
            {
                // Create a namespace based inventory name containing the hostname and the profile name
                Name = SV.InventoryDefinition.FormatInventoryName(null, hostname, definition.Profile.Name),

                // Set this property if you want the inventory to appear in the user's Project Explorer
                IsPublic = true,

                // Set some hard-coded property that holds the namespace information for later use
                Namespace = SV.InventoryDefinition.NamespaceUserPublic,

                // Set the Storage property which is used to update database connections when switching hosts
                Storage = storageReference
            };

            // The public profile inventory, named from hostname and profile name with no user
            // part, is registered under the default local inventory; the boolean records whether
            // that registration reported a change.
            bool updated = session.RegisterInventory(session.DefaultLocalInventory, inventoryDefinition);

            // Create an inventory that matches the current user name
            if (!string.IsNullOrEmpty(definition.UserName))
            {
                // Built only when the definition has a user name; unlike the profile inventory it
                // does not set IsPublic, and its namespace is derived from the user name.
                var userInventoryDefinition = new SV.InventoryDefinition
                {
                    Name = SV.InventoryDefinition.FormatInventoryName(definition.UserName, hostname,
                        definition.Profile.Name),
                    Namespace = SV.InventoryDefinition.GetNamespace(definition.UserName),
                    Storage = storageReference
                };

                // A change from the user inventory also marks the session as updated, even if the
                // profile inventory reported none.
                if (session.RegisterInventory(session.DefaultLocalInventory, userInventoryDefinition))
                {
                    updated = true;
                }
            }

            // Only update the project explorer if new inventories where added to avoid disruption
            if (updated)
            {
                // Refresh happens only when at least one of the two registrations returned true.
                session.Refresh();
            }
        }

        protected static void UnregisterAllRemoteInventories()
        {
            var session = SessionManager.Instance.ActiveSession;

            // Collects the definitions of every inventory whose IsLocal is false into a list
            // first, so the loop below unregisters from a snapshot rather than from the collection
            // it changes.
            var inventoriesToRemove =
                session.ProjectManager.Inventories.Where(inventory => !inventory.IsLocal == true)
                    .Select(i => i.Definition)
                    .ToList();

            foreach (var inventory in inventoriesToRemove)
            {
                session.UnregisterInventory(inventory);
            }
        }

        /// <summary>
        /// An activated project's own aggregator is subscribed to, so its project events reach this
        /// listener too; on deactivation the subscription is dropped. Every message, activation or
        /// not, is then republished on the module aggregator.
        /// </summary>
        protected virtual void OnProjectEvent(object sender, ProjectEventArgs message)
        {
            var activatedMessage = message as ProjectActivatedEventArgs;
            if (activatedMessage != null)
            {
                activatedMessage.Project.EventAggregator.Subscribe(this);
            }
            else
            {
                var deactivatedMessage = message as ProjectDeactivatedEventArgs;
                if (deactivatedMessage != null)
                {
                    deactivatedMessage.Project.EventAggregator.Unsubscribe(this);
                }
            }

            this.eventAggregator.Publish(message);
        }

        /// <summary>
        /// Session events are passed on unchanged to the module aggregator.
        /// </summary>
        protected virtual void OnSessionEvent(object sender, SessionEventArgs message)
        {
            this.eventAggregator.Publish(message);
        }

        protected virtual void Preload()
        {
            // Walks every type of the assembly defining AbstractPoint: public int or byte enums
            // get translations looked up, for flags enums each value and otherwise only the first;
            // concrete DomainObject types get clone factory and metadata work; MetadataObject
            // types are instantiated once.
            foreach (Type type in typeof(SD.AbstractPoint).Assembly.GetTypes())
            {
                if (type.IsEnum && type.IsVisible)
                {
                    if ((type.GetEnumUnderlyingType() == typeof(int)) || (type.GetEnumUnderlyingType() == typeof(byte)))
                    {
                        if (type.GetCustomAttributes(typeof(FlagsAttribute), false).Length > 0)
                        {
                            foreach (var o in Enum.GetValues(type))
                            {
                                EnumTranslationProvider.GetFlagsTranslation((Enum)o);
                            }
                        }
                        else
                        {
                            EnumTranslationProvider.GetTranslation(Enum.GetValues(type).GetValue(0));
                        }
                    }
                }
                else if (typeof(DomainObject).IsAssignableFrom(type)
                    && !type.IsAbstract)
                {
                    // Prepares cloning, creates one instance and computes flattened metadata and
                    // entity types so these lookups are already done before first real use.
                    CloneFactory.Default.Prepare(type);
                    CloneFactory.Default.CreateInstance(type);
                    TypeMetadataProvider.Instance.GetFlattenMetadataForType(type);
                    TypeMetadataProvider.Instance.GetFlattenEntityTypesForType(type);
                }
                else if (typeof(MetadataObject).IsAssignableFrom(type))
                    Activator.CreateInstance(type);

            }
        }

        /// <summary>
        /// All four predefined kinds are registered inside one read-write unit of work on the given
        /// catalog, and each stamps DateTime.Now under its own key in the writable user settings.
        /// </summary>
        protected virtual void RegisterPredefinedCoordinateSystems(ICatalogOperationUnitProvider catalog)
        {
            UserSettings settings = this.ActiveSession.UserSettingsPerspective.UserSettings.GetWritableSettings();

            using (ICatalogOperationUnit unitOfWork = catalog.BeginReadWrite())
            {
                // Order is geoid models, CSCS models, ellipsoids, projections; an exception skips
                // the remaining steps and their timestamps.
                SOP.GeoidModelManager.Instance.RegisterPredefinedGeoidModels(unitOfWork);
                settings.PredefinedTypesLastLoadTime["PredefinedGeoidKey"] = DateTime.Now;

                SOP.CscsModelManager.Instance.RegisterPredefinedCscsModels(unitOfWork);
                settings.PredefinedTypesLastLoadTime["PredefinedCscsKey"] = DateTime.Now;

                SOP.EllipsoidManager.Instance.RegisterPredefinedEllipsoids(unitOfWork);
                settings.PredefinedTypesLastLoadTime["PredefinedEllipsoidKey"] = DateTime.Now;

                SOP.ProjectionManager.Instance.RegisterPredefinedProjection(unitOfWork);
                settings.PredefinedTypesLastLoadTime["PredefinedProjectionKey"] = DateTime.Now;
            }
        }

        protected virtual void RegisterPredefinedTypes()
        {
            var settings = this.ActiveSession.UserSettingsPerspective.UserSettings.Current;

            var userSettings = this.ActiveSession.UserSettingsPerspective.UserSettings.GetWritableSettings();

            // Needs the "predefined" catalog added in Initialize; this runs on a background task,
            // after that registration.
            var predefinedPerspective = this.ActiveSession["predefined"];
            var maintenanceManager = predefinedPerspective.MaintenanceManager;
            // Data source cleanup runs synchronously through the catalog history, and only while
            // the maintenance manager reports it has not been done.
            if (!maintenanceManager.DataSourcesCleaned)
            {
                predefinedPerspective.Catalog.History.DoSync(new CleanDataSourcesOperation(maintenanceManager));
            }

            // reflectors
            RegisterPredefinedTypesConditionally(userSettings,
                "PredefinedReflectorsKey",
                () => SOP.ReflectorManager.Instance.RegisterPredefinedReflectors(this.ActiveSession["predefined"].Catalog));

            // antennas
            RegisterPredefinedTypesConditionally(userSettings,
                "PredefinedAntennasKey",
                () => SOP.GNSSAntennaManager.Instance.RegisterPredefinedGNSSAntennas(this.ActiveSession["predefined"].Catalog));


            // coordinatesystems
            var coordinateSystemPerspective = this.ActiveSession["coordinateSystems"];
            // Coordinate system data goes into the separate "coordinateSystems" catalog, cast to a
            // unit provider for RegisterPredefinedCoordinateSystems.
            var coordinateSystemsCatalog = coordinateSystemPerspective.Catalog;

            // clean coordinate systems dependencies
            if (!coordinateSystemPerspective.MaintenanceManager.CoordinateSystemsCleaned
                || !coordinateSystemPerspective.MaintenanceManager.EllipsoidsCleaned)
            {
                coordinateSystemsCatalog.History.DoSync(
                    new CleanCoordinateSystemsOperation(coordinateSystemPerspective.MaintenanceManager));
            }

            // A failed first registration triggers one forced cleanup and one retry; a failure in
            // the retry leaves this method and is handled by the task's error logging
            // continuation.
            try
            {
                this.RegisterPredefinedCoordinateSystems((ICatalogOperationUnitProvider)coordinateSystemsCatalog);
            }
            catch
            {
                Logger.Warn("Register predefined coordinate systems failed, invoke clean operation");
                coordinateSystemsCatalog.History.DoSync(
                    new CleanCoordinateSystemsOperation(coordinateSystemPerspective.MaintenanceManager));
                this.RegisterPredefinedCoordinateSystems((ICatalogOperationUnitProvider)coordinateSystemsCatalog);
            }

            // templates
            var templatePerspective = this.ActiveSession["templates"];
            var templateMaintenanceManager = templatePerspective.MaintenanceManager;
            // Templates are moved only while ASCII templates are not marked cleaned; the operation
            // gets the predefined catalog as an argument and is run with Do instead of DoSync.
            if (!templateMaintenanceManager.AsciiTemplatesCleaned)
            {
                MoveTemplatesOperation operation = new MoveTemplatesOperation(
                    templateMaintenanceManager,
                    this.ActiveSession["predefined"].Catalog);
                templatePerspective.Catalog.History.Do(operation);
            }
        }

        #region Logging

        /// <summary>
        /// Shared logger for this class and subclasses, also used by the static helpers.
        /// </summary>
        protected static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Files last written more than seven days before the cleanup runs are deleted.
        /// </summary>
        private static readonly TimeSpan MaxLogfileAge = TimeSpan.FromDays(7);

        /// <summary>
        /// Deletes old .log and .dmp files from the "logs" folder under the user data path; a
        /// missing folder means nothing to do.
        /// </summary>
        private static void DeleteOldLogfiles()
        {
            string logFilePath = Path.Combine(Product.Folders.UserDataPath, "logs");
            if (!Directory.Exists(logFilePath))
            {
                return;
            }

            foreach (string logFile in Directory.EnumerateFiles(logFilePath, "*.log")
                .Concat(Directory.EnumerateFiles(logFilePath, "*.dmp")))
            {
                // Example: a file last written eight days ago is older than now minus seven days
                // and is deleted; one written six days ago is kept.
                if (File.GetLastWriteTime(logFile) < DateTime.Now - MaxLogfileAge)
                {
                    try
                    {
                        File.Delete(logFile);
                    }
                    catch (IOException exception)
                    {
                        // ignore IOException
                        Logger.Warn(exception);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs the action, then stamps DateTime.Now under the given key, and returns true whenever
        /// the action does not throw; the callers above discard the result.
        /// </summary>
        private bool RegisterPredefinedTypesConditionally(UserSettings settings, string predefinedTypeKey, Action registrationAction)
        {
            registrationAction();
            settings.PredefinedTypesLastLoadTime[predefinedTypeKey] = DateTime.Now;
            return true;
        }

        /// <summary>
        /// Adapter from Caliburn.Micro's ILog to an NLog logger named after the full type name;
        /// Info and Warn format their arguments with the invariant culture.
        /// </summary>
        private sealed class NLogger : ILog
        {
            private readonly Logger logger;

            public NLogger(Type type)
            {
                this.logger = NLog.LogManager.GetLogger(type.FullName);
            }

            public void Error(Exception exception)
            {
                this.logger.Error(exception);
            }

            public void Info(string format, params object[] args)
            {
                this.logger.Info(CultureInfo.InvariantCulture, format, args);

            }

            public void Warn(string format, params object[] args)
            {
                this.logger.Warn(CultureInfo.InvariantCulture, format, args);
            }
        }
    }
}
