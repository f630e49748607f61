namespace Alrinor.Sprout.Core.Modularity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Alrinor.Sprout.Extensions;
    using NLog;
    using Utility;
    using Properties;

    /// <summary>
    /// Implements the bootstrapping of the Sprout plugin environment
    /// </summary>
    public abstract class SproutBootstrapper : IDisposable
    {
        #region Constants

        /// <summary>
        /// Defines the default module directory, relative to the application base path
        /// </summary>
        public const string DefaultModuleDirectory = @".\modules";

        /// <summary>
        /// Defines the default override directory, relative to the application base path
        /// </summary>
        public const string DefaultOverrideDirectory = @".\override";

        #endregion Constants

        #region Static variables

        /// <summary>
        /// The logger for this class
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion Static variables

        #region Events

        /// <summary>
        /// Occurs when a composition layer has been initialized.
        /// </summary>
        public event EventHandler<CompositionLayerEventArgs> CompositionLayerInitialized;

        /// <summary>
        /// Occurs when a composition layer will be initialized.
        /// </summary>
        public event EventHandler<CompositionLayerEventArgs> CompositionLayerInitializing;

        /// <summary>
        /// Occurs when a composition layer has been uninitialized.
        /// </summary>
        public event EventHandler<CompositionLayerEventArgs> CompositionLayerUninitialized;

        /// <summary>
        /// Occurs after a Sprout module has been initialized.
        /// </summary>
        public event EventHandler<SproutModuleEventArgs> SproutModuleInitialized;

        /// <summary>
        /// Occurs after a Sprout module has been loaded.
        /// </summary>
        public event EventHandler<SproutModuleEventArgs> SproutModuleLoaded;

        /// <summary>
        /// Occurs after a Sprout module has been uninitialized.
        /// </summary>
        public event EventHandler<SproutModuleEventArgs> SproutModuleUnitialized;

        #endregion Events

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SproutBootstrapper"/> class.
        /// </summary>
        protected SproutBootstrapper()
        {
            this.ModuleSearchPattern = "Alrinor.Sprout.*.dll";
            this.ModuleDirectories = new List<string>();
            this.OverrideDirectories = new List<string>();
        }

        #endregion Constructors

        #region Properties

        #region Public Properties

        /// <summary>
        /// Gets or sets the identifier of this bootstrapper instance.
        /// </summary>
        /// <value>The instance identifier.</value>
        public static Guid InstanceIdentifier { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Gets or sets the module directories.
        /// </summary>
        /// <value>The module path.</value>
        public ICollection<string> ModuleDirectories { get; }

        /// <summary>
        /// Gets or sets the module search pattern.
        /// </summary>
        /// <value>The module search pattern.</value>
        public string ModuleSearchPattern { get; set; }

        /// <summary>
        /// Gets or sets the override directories.
        /// </summary>
        /// <value>The override directories.</value>
        public ICollection<string> OverrideDirectories { get; }

        #endregion Public Properties

        #region Protected Properties

        /// <summary>
        /// Gets or sets the composition container.
        /// </summary>
        /// <value>The composition container.</value>
        protected CompositionContainer Container { get; set; }

        /// <summary>
        /// Gets or sets the default catalog.
        /// </summary>
        /// <value>The default catalog.</value>
        protected AggregateCatalog DefaultCatalog { get; set; }

        /// <summary>
        /// Gets or sets the dispose queue.
        /// </summary>
        /// <value>The dispose queue.</value>
        protected ICollection<IDisposable> DisposeQueue { get; private set; }

        /// <summary>
        /// Gets or sets the module manager.
        /// </summary>
        /// <value>The module manager.</value>
        protected IModuleManager ModuleManager { get; set; }

        /// <summary>
        /// Gets or sets the override catalog.
        /// </summary>
        /// <value>The override catalog.</value>
        protected AggregateCatalog OverrideCatalog { get; set; }

        /// <summary>
        /// Gets or sets the remote catalog.
        /// </summary>
        /// <value>The remote catalog.</value>
        protected RemoteCatalog RemoteCatalog { get; set; }

        #endregion Protected Properties

        #endregion Properties

        #region Methods

        #region Public methods

        /// <summary>
        /// Performs the tasks required to gracefully dispose this instance.
        /// </summary>
        public void Dispose()
        {
            // Disposal runs in reverse order of registration: container, export providers, then
            // catalogs. DisposeQueue stays null until Initialize runs, so calling Dispose on an
            // instance that never ran does nothing.
            this.DisposeQueue?.Reverse().ForEach(p => p.Dispose());
        }

        /// <summary>
        /// Runs the bootstrapping process.
        /// </summary>
        public virtual void Run()
        {
            // Run executes the steps strictly in sequence. The main module starts only after
            // initialization completes, and cleanup runs only if ExecuteMainModule returns without
            // throwing.
            Diagnostics.ExecuteAndLogTime(this.Initialize, string.Format(CultureInfo.InvariantCulture, "Initialization"), Logger, LogLevel.Debug);
            this.ExecuteMainModule();
            this.Cleanup();
        }

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Cleans this instance.
        /// </summary>
        protected virtual void Cleanup()
        {
            Logger.Info("Starting clean up");
            this.UninitializeModules();
            Logger.Info("Clean up finished");
            // Teardown runs after the modules are uninitialized, so the uninitialization events
            // are still forwarded.
            this.Teardown();
        }

        /// <summary>
        /// Configures the default catalog.
        /// </summary>
        protected virtual void ConfigureDefaultCatalog()
        {
            // This assembly's own parts always form part of the default catalog, even when no
            // module directory exists.
            this.DefaultCatalog.Catalogs.Add(new AssemblyCatalog(typeof(SproutBootstrapper).Assembly));

            foreach (var directory in this.ModuleDirectories)
            {
                this.AddDirectoryCatalog(this.DefaultCatalog.Catalogs, directory);
            }
        }

        /// <summary>
        /// Configures the module directories.
        /// </summary>
        protected virtual void ConfigureModuleDirectories()
        {
            var path = Type.GetTypeFromHandle(typeof(SproutBootstrapper).TypeHandle).Assembly.Location;
            // GetDirectoryName returns null for a root path. The empty string then makes
            // Path.Combine yield the relative defaults unchanged.
            var exe = Path.GetDirectoryName(path) ?? string.Empty;

            // Both defaults are resolved against the folder of the assembly holding
            // SproutBootstrapper, not the current working directory. For example, with the
            // assembly at C:\app\Sprout.Core.dll the module folder is C:\app\.\modules.
            this.ModuleDirectories.Add(Path.Combine(exe, DefaultModuleDirectory));
            this.OverrideDirectories.Add(Path.Combine(exe, DefaultOverrideDirectory));
        }

        /// <summary>
        /// Configures the override catalog.
        /// </summary>
        protected virtual void ConfigureOverrideCatalog()
        {
            foreach (var directory in this.OverrideDirectories)
            {
                this.AddDirectoryCatalog(this.OverrideCatalog.Catalogs, directory);
            }
        }

        /// <summary>
        /// Configures the remote part manager.
        /// </summary>
        protected virtual void ConfigureRemotePartManager()
        {
            IRemotePartManager remotePartManager = new RemotePartManager(this.RemoteCatalog, this.Container, this.DefaultCatalog, this.OverrideCatalog);
            // The manager is exported as its concrete type, RemotePartManager, since the generic
            // argument is inferred from that type and not from the interface-typed variable.
            AttributedModelServices.ComposeExportedValue(this.Container, remotePartManager);
        }

        /// <summary>
        /// Configures the service locator.
        /// </summary>
        protected virtual void ConfigureServiceLocator()
        {
            // Register the default Sprout ServiceLocator, so it can always be resolved from
            // the container
            var serviceLocator = new ServiceLocator(this.Container);

            // The explicit type argument exports the locator under the IServiceLocator contract
            // rather than under the concrete ServiceLocator type.
            AttributedModelServices.ComposeExportedValue<IServiceLocator>(this.Container, serviceLocator);

            // The global provider is given a delegate that returns this same instance, so static
            // lookups and container lookups share one locator.
            ServiceProvider.SetProvider(() => serviceLocator);
        }

        /// <summary>
        /// Creates the composition container and populates it with parts from the catalogs.
        /// </summary>
        /// <returns>
        /// The newly created composition container.
        /// </returns>
        protected virtual CompositionContainer CreateContainer()
        {
            // Create a CatalogExportProvider for each catalog and a CompositionContainer on top of them.
            var defaultExportProvider = new CatalogExportProvider(this.DefaultCatalog);
            this.DisposeQueue.Add(defaultExportProvider);

            var overrideExportProvider = new CatalogExportProvider(this.OverrideCatalog);
            this.DisposeQueue.Add(overrideExportProvider);

            var remoteExportProvider = new CatalogExportProvider(this.RemoteCatalog);
            this.DisposeQueue.Add(remoteExportProvider);

            // AggregateExportProvider asks its providers in the order given, so override parts
            // come before default parts and default parts before remote parts. Reordering these
            // arguments changes which export wins when a contract is found in several catalogs.
            var aggregateProvider = new AggregateExportProvider(overrideExportProvider, defaultExportProvider, remoteExportProvider);
            this.DisposeQueue.Add(aggregateProvider);

            var exportProvider = new SproutExportProvider(aggregateProvider);
            this.DisposeQueue.Add(exportProvider);

            var container = new CompositionContainer(exportProvider);

            // Have to set up some information used for custom attribute rerouting.
            defaultExportProvider.SourceProvider = container;
            overrideExportProvider.SourceProvider = container;
            remoteExportProvider.SourceProvider = container;

            // The container is queued last so that Dispose, which walks the queue in reverse,
            // disposes it before the export providers and catalogs it depends on.
            this.DisposeQueue.Add(container);

            return container;
        }

        /// <summary>
        /// Executes the main module.
        /// </summary>
        protected virtual void ExecuteMainModule()
        {
            this.ModuleManager.ExecuteMainModule();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected virtual void Initialize()
        {
            // Initialize creates a fresh queue each time it runs. Anything queued by an earlier
            // run is no longer reachable from Dispose.
            this.DisposeQueue = new List<IDisposable>();

            Logger.Debug(CultureInfo.InvariantCulture, "Sprout Bootstrapper initialized. Instance identifier: {0}", InstanceIdentifier); // Must not be localized

            this.DefaultCatalog = new AggregateCatalog();
            this.DisposeQueue.Add(this.DefaultCatalog);

            this.OverrideCatalog = new AggregateCatalog();
            this.DisposeQueue.Add(this.OverrideCatalog);

            this.RemoteCatalog = new RemoteCatalog();
            this.DisposeQueue.Add(this.RemoteCatalog);

            // The order matters. The directories must be filled before either catalog reads them,
            // and both catalogs must be filled before CreateContainer wraps them in export
            // providers.
            Diagnostics.ExecuteAndLogTime(this.ConfigureModuleDirectories, "ConfigureModuleDirectories()", Logger, LogLevel.Debug);
            Diagnostics.ExecuteAndLogTime(this.ConfigureDefaultCatalog, "ConfigureDefaultCatalog()", Logger, LogLevel.Debug);
            Diagnostics.ExecuteAndLogTime(this.ConfigureOverrideCatalog, "ConfigureOverrideCatalog()", Logger, LogLevel.Debug);

            this.Container = this.CreateContainer();

            // The service locator is registered before RegisterProvidedTypes and the module
            // manager so that both, and any module initialized afterwards, can resolve
            // IServiceLocator from the container.
            this.ConfigureServiceLocator();
            Diagnostics.ExecuteAndLogTime(this.RegisterProvidedTypes, "RegisterProvidedTypes()", Logger, LogLevel.Debug);
            // The module manager must exist, and the bootstrapper's handlers must be attached to
            // it, before InitializeModules runs. Otherwise the layer and module events raised
            // during initialization would not be forwarded.
            this.InitializeModuleManager();
            this.InitializeModules();
        }

        /// <summary>
        /// Initializes the module manager.
        /// </summary>
        protected virtual void InitializeModuleManager()
        {
            this.ModuleManager = new ModuleManager(this.Container);
            // The manager is exported under the contract of its declared type, IModuleManager, so
            // parts can import the running manager.
            AttributedModelServices.ComposeExportedValue(this.Container, this.ModuleManager);

            // This attaches the delegates the bootstrapper's events hold at this moment. Handlers
            // added to the bootstrapper after this call are not forwarded, and an event with no
            // subscribers adds nothing.
            this.ModuleManager.CompositionLayerInitialized += this.CompositionLayerInitialized;
            this.ModuleManager.CompositionLayerInitializing += this.CompositionLayerInitializing;
            this.ModuleManager.CompositionLayerUninitialized += this.CompositionLayerUninitialized;
            this.ModuleManager.SproutModuleLoaded += this.SproutModuleLoaded;
            this.ModuleManager.SproutModuleInitialized += this.SproutModuleInitialized;
            this.ModuleManager.SproutModuleUnitialized += this.SproutModuleUnitialized;
        }

        /// <summary>
        /// Initializes the modules.
        /// </summary>
        protected virtual void InitializeModules()
        {
            // The timing label reads LoadModules, but the call is InitializeModules.
            Diagnostics.ExecuteAndLogTime(this.ModuleManager.InitializeModules, "ModuleManager.LoadModules()", Logger, LogLevel.Debug);
        }

        /// <summary>
        /// Classes which need to be exported globally, e.g. to be usable by modules, have to be registered here
        /// </summary>
        protected virtual void RegisterProvidedTypes()
        {
        }

        /// <summary>
        /// Detaches the event handlers from the module manager.
        /// </summary>
        protected virtual void Teardown()
        {
            // This removes the same delegates that were added in InitializeModuleManager. It only
            // matches if the bootstrapper's event subscribers are unchanged since that call.
            this.ModuleManager.CompositionLayerInitializing -= this.CompositionLayerInitializing;
            this.ModuleManager.CompositionLayerInitialized -= this.CompositionLayerInitialized;
            this.ModuleManager.CompositionLayerUninitialized -= this.CompositionLayerUninitialized;
            this.ModuleManager.SproutModuleLoaded -= this.SproutModuleLoaded;
            this.ModuleManager.SproutModuleInitialized -= this.SproutModuleInitialized;
            this.ModuleManager.SproutModuleUnitialized -= this.SproutModuleUnitialized;
        }

        /// <summary>
        /// Unitializes the modules.
        /// </summary>
        protected virtual void UninitializeModules()
        {
            this.ModuleManager.UnitializeModules();
        }

        #region Private methods

        /// <summary>
        /// Analyzes the catalog for exported extensions and modules and dumps their type names.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        private static void AnalyzeCatalog(object catalog)
        {
            // The cast throws if the argument is not a ComposablePartCatalog. Empty catalogs are
            // skipped without any output.
            if (((ComposablePartCatalog)catalog).Parts.Any())
            {
                Logger.Debug(CultureInfo.InvariantCulture, DebugHelper.DumpCatalog(catalog));

                foreach (var o in DebugHelper.GetModules(catalog))
                {
                    Logger.Debug(CultureInfo.InvariantCulture, "Module {0} version {1} type {2} in assembly {3} (main:{4})", o.Metadata.Name, o.Metadata.Version, o.Type, o.Type.Assembly, o.Metadata.IsMainModule);
                }

                foreach (var e in DebugHelper.GetExtensions(catalog))
                {
                    Logger.Debug(CultureInfo.InvariantCulture, "Extension {0} version {1} in assembly {2}", e.Type, e.Metadata.Version, e.Type.Assembly);
                }
            }
        }

        /// <summary>
        /// Adds a catalog from the specified directory path to the catalog collection
        /// </summary>
        /// <param name="catalogs">The catalog collection to add a new directory catalog to</param>
        /// <param name="directory">The directory</param>
        private void AddDirectoryCatalog(ICollection<ComposablePartCatalog> catalogs, string directory)
        {
            // A missing directory is only logged at debug level, so a mistyped module path fails
            // quietly rather than stopping startup.
            if (Directory.Exists(directory))
            {
                // Several patterns can be given, separated by semicolons. For example,
                // "Sprout.*.dll;Ext.*.dll" adds two DirectoryCatalogs for the same folder. An
                // empty entry left by a trailing ';' is still passed to DirectoryCatalog as a
                // pattern.
                foreach (string pattern in this.ModuleSearchPattern.Split(';'))
                {
                    catalogs.Add(new DirectoryCatalog(directory, pattern));
                }
            }
            else
            {
                Logger.Debug(CultureInfo.InvariantCulture, Resources.ModuleDirectoryNotFound, directory);
            }
        }

        /// <summary>
        /// Analyzes the catalogs.
        /// </summary>
        [Conditional("DEBUG")]
        private void AnalyzeCatalogs()
        {
            // All exceptions are swallowed and logged, because this diagnostic dump must not stop
            // startup.
            try
            {
                Logger.Debug(CultureInfo.InvariantCulture, "Analyzing catalogs");
                AnalyzeCatalog(this.DefaultCatalog);
                Logger.Debug(CultureInfo.InvariantCulture, "Catalogs analyzed");
                AnalyzeCatalog(this.OverrideCatalog);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, "AnalyzeCatalogs");
            }
        }

        #endregion Private methods
        #endregion Protected methods
        #endregion Methods
    }
}
