using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Globalization;
using NLog;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Provides functionality to load and initialize Sprout modules.
    /// </summary>
    public class ModuleManager : IModuleManager
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly List<CompositionLayerBase> compositionLayers;
        private readonly CompositionContainer container;
        private readonly ISet<string> knownModuleNames;
        private readonly IModuleInitializer moduleInitializer;

        private SproutModuleInfo mainModule;
        private readonly ISet<SproutModuleInfo> modules;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ModuleManager" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public ModuleManager(CompositionContainer container)
        {
            this.compositionLayers = new List<CompositionLayerBase>();

            this.compositionLayers.Add(new CompositionLayerCore());
            this.compositionLayers.Add(new CompositionLayerPartDiscovery());
            this.compositionLayers.Add(new CompositionLayerDefault());

            this.container = container;

            this.knownModuleNames = new HashSet<string>();

            this.moduleInitializer = new ModuleInitializer();

            // By default every discovered module is loaded and every loaded module is initialized.
            this.ModuleLoadPredicate = m => true;
            this.ModuleInitializePredicate = m => true;

            this.modules = new HashSet<SproutModuleInfo>();
        }

        /// <summary>
        ///   Occurs when a <see cref="CompositionLayer" /> is about to be initialized.
        /// </summary>
        public event EventHandler<CompositionLayerEventArgs> CompositionLayerInitializing;

        /// <summary>
        ///   Occurs when a <see cref="CompositionLayer" /> has been initialized.
        /// </summary>
        public event EventHandler<CompositionLayerEventArgs> CompositionLayerInitialized;

        /// <summary>
        ///   Occurs when a <see cref="CompositionLayer" /> has been uninitialized.
        /// </summary>
        public event EventHandler<CompositionLayerEventArgs> CompositionLayerUninitialized;

        /// <summary>
        ///   Occurs when a <see cref="SproutModuleInfo" /> has been initialized.
        /// </summary>
        public event EventHandler<SproutModuleEventArgs> SproutModuleInitialized;

        /// <summary>
        /// Occurs when a Sprout module has been loaded.
        /// </summary>
        public event EventHandler<SproutModuleEventArgs> SproutModuleLoaded;

        /// <summary>
        /// Occurs when a Sprout module has been uninitialized.
        /// </summary>
        public event EventHandler<SproutModuleEventArgs> SproutModuleUnitialized;

        /// <inheritdoc />
        public SproutModuleInfo MainModule
        {
            get { return this.mainModule; }
            private set { this.mainModule = value; }
        }

        /// <summary>
        ///   Gets a list of all Sprout modules.
        /// </summary>
        public ISet<SproutModuleInfo> Modules
        {
            get { return this.modules; }
        }

        /// <summary>
        ///   Gets or sets the <see cref="System.Func{T,TResult}">Func</see> delegate which is used to determine if a Sprout
        ///   module is loaded.
        /// </summary>
        /// <remarks>
        ///   The <see cref="System.Func{T,TResult}">Func</see> delegate takes a <see cref="ISproutModuleMetadata" /> argument,
        ///   which represents the meta-data of an a Sprout module
        ///   and returns <c>true</c>, if the Sprout module should be loaded, otherwise <c>false</c>.
        /// </remarks>
        public Func<ISproutModuleMetadata, bool> ModuleLoadPredicate { get; set; }

        /// <summary>
        ///   Gets or sets the <see cref="System.Func{T,TResult}">Func</see> delegate which is used to determine if a Sprout
        ///   module should be initialized.
        /// </summary>
        /// <remarks>
        ///   The <see cref="System.Func{T,TResult}">Func</see> delegate takes a <see cref="SproutModuleInfo" /> argument, which
        ///   represents a Sprout module and returns <c>true</c>,
        ///   if the Sprout module should be initialized, otherwise <c>false</c>.
        /// </remarks>
        public Func<SproutModuleInfo, bool> ModuleInitializePredicate { get; set; }

        /// <summary>
        ///   Executes the main module.
        /// </summary>
        /// <exception cref="ModularityException">
        ///   Thrown, if there is no single main module.
        /// </exception>
        public void ExecuteMainModule()
        {
            // initialize list of loaded main modules
            List<SproutModuleInfo> modules = this.Modules.Where(m => m.IsMainModule).ToList();

            // Exactly one loaded module may be marked as main; with none or several, nothing is
            // executed, and the second message lists every candidate name.
            if (modules.Count != 1)
            {
                if (modules.Count == 0)
                {
                    throw new ModularityException(@"There must be one and only one main module.");
                }

                throw new ModularityException(@"There must be one and only one main module. Main modules found: " +
                    string.Join(@", ", modules.Select(m => m.Name)));
            }

            this.MainModule = modules.Single();
            ISproutMainModule mainModule = this.MainModule.Instance as ISproutMainModule;

            // A main module whose instance does not implement ISproutMainModule is recorded as
            // MainModule but silently not executed.
            if (mainModule != null)
            {
                // The state is Executing only while Execute runs; if Execute throws, the state
                // stays Executing.
                this.MainModule.State = ModuleState.Executing;
                mainModule.Execute();
                this.MainModule.State = ModuleState.Initialized;
            }
        }

        /// <summary>
        ///   Gets a Sprout module information by its name.
        /// </summary>
        /// <param name="moduleName">Module name.</param>
        /// <returns>
        ///   Returns a <see cref="SproutModuleInfo" /> for the Sprout module with the given
        ///   <paramref name="moduleName" />.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///   Thrown when the <paramref name="moduleName" /> is <c>null</c>
        ///   or an empty string.
        /// </exception>
        public SproutModuleInfo GetModuleInfo(string moduleName)
        {
            if (string.IsNullOrEmpty(moduleName))
            {
                throw new ArgumentNullException(@"moduleName");
            }

            // Single throws when no module has this name; use TryGetModuleInfo when absence is
            // expected.
            return this.Modules.Single(mi => mi.Name == moduleName);
        }

        /// <summary>
        ///   Gets a Sprout module information by its type.
        /// </summary>
        /// <param name="moduleType">Module type</param>
        /// <returns>
        ///   Returns a <see cref="SproutModuleInfo" /> for the Sprout module with the given
        ///   <paramref name="moduleType" />.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///   Thrown when the <paramref name="moduleType" /> is <c>null</c>.
        /// </exception>
        public SproutModuleInfo GetModuleInfo(Type moduleType)
        {
            if (moduleType == null)
            {
                throw new ArgumentNullException(@"moduleType");
            }

            return this.Modules.Single(mi => mi.ModuleType == moduleType);
        }

        /// <summary>
        /// Initializes all Sprout modules.
        /// </summary>
        public void InitializeModules()
        {
            // The order of compositionLayers set in the constructor is the load order; each layer
            // is fully composed and initialized before the next one starts.
            foreach (var layer in this.compositionLayers)
            {
                Diagnostics.ExecuteAndLogTime(
                    () =>
                    this.InitializeLayer(layer), layer.CompositionLayer + @"_InitializeLayer", ModuleManager.Logger, LogLevel.Debug);

            }
        }

        /// <summary>
        /// This method attempts to obtain module information, by module name, out of the Sprout modules collection.
        /// </summary>
        /// <param name="moduleName">Module name.</param>
        /// <param name="moduleInfo">Module info, when successful, no <c>null</c>.</param>
        /// <returns><c>True</c>, when successful, <c>False</c>, otherwise.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="moduleName"/> is
        /// null or an empty string.</exception>
        public bool TryGetModuleInfo(string moduleName, out SproutModuleInfo moduleInfo)
        {
            if (string.IsNullOrEmpty(moduleName))
            {
                throw new ArgumentNullException(@"moduleName");
            }

            // SingleOrDefault returns null for no match but still throws if two modules share the
            // name, which the name check during loading prevents.
            moduleInfo = this.Modules.SingleOrDefault(mi => mi.Name == moduleName);

            return (moduleInfo != null);
        }

        /// <summary>
        /// This method attempts to obtain module information, by module type, out of the Sprout modules collection.
        /// </summary>
        /// <param name="moduleType">Module type.</param>
        /// <param name="moduleInfo">Module info, when successful, no <c>null</c>.</param>
        /// <returns><c>True</c>, when successful, <c>False</c>, otherwise.</returns>
        public bool TryGetModuleInfo(Type moduleType, out SproutModuleInfo moduleInfo)
        {
            // Unlike the name overload, a null type is not rejected here and is compared against
            // each module's type.
            moduleInfo = this.Modules.SingleOrDefault(mi => mi.ModuleType == moduleType);

            return (moduleInfo != null);
        }

        /// <summary>
        /// This method uninitializes all Sprout modules.
        /// </summary>
        public void UnitializeModules()
        {
            // Layers are torn down in the reverse of the order they were initialized (default,
            // part discovery, core), so modules of later layers go before the ones they may depend
            // on.
            List<CompositionLayerBase> layers = Enumerable.Reverse(this.compositionLayers).ToList();

            // Recomposition handlers are detached from all layers first, so no new modules can be
            // added while layers are being torn down.
            foreach (CompositionLayerBase layer in layers)
            {
                layer.ImportsSatisfied -= this.OnModulesRecomposed;
            }

            foreach (CompositionLayerBase layer in layers)
            {
                CompositionLayer l = layer.CompositionLayer;

                // Every module of the layer is uninitialized, including ones the initialize
                // predicate skipped; an exception here stops the remaining teardown.
                foreach (SproutModuleInfo m in this.Modules.Where(mod => mod.CompositionLayer == l))
                {
                    this.moduleInitializer.Uninitialize(m);
                    this.OnSproutModuleUninitialized(m);
                }

                this.OnCompositionLayerUninitialized(layer.CompositionLayer);
            }
        }

        private void InitializeLayer(CompositionLayerBase layer)
        {
            // Composition must come before the event, because the module count passed to listeners
            // is read from the imports filled in here.
            this.container.ComposeParts(layer);

            this.OnCompositionLayerInitializing(layer.CompositionLayer, layer.Modules.Count());

            // The handler is attached only after the first pass over the layer's modules, so
            // recomposition triggered while the layer is first composed is not handled here; later
            // recompositions reuse InitializeModules, and the name check keeps modules already
            // loaded from being added twice.
            layer.ImportsSatisfied += this.OnModulesRecomposed;

            this.InitializeModules(layer.Modules, layer.CompositionLayer);

            this.OnCompositionLayerInitialized(layer.CompositionLayer);
        }

        private void InitializeModules(IEnumerable<Lazy<ISproutModule, ISproutModuleMetadata>> modules, CompositionLayer layer)
        {
            var newModules = new List<SproutModuleInfo>();

            // The load predicate runs before the duplicate check, so a filtered-out module never
            // reserves its name.
            foreach (Lazy<ISproutModule, ISproutModuleMetadata> module in modules.Where(m => this.ModuleLoadPredicate(m.Metadata)))
            {
                SproutModuleInfo newModule;

                // Names are unique across all layers, so a later layer cannot replace a module an
                // earlier layer already loaded; the clash stops the whole load and the error gives
                // both assembly locations.
                if (this.knownModuleNames.Contains(module.Metadata.Name))
                {
                    // The earlier module is found through Modules, which must still hold it, so
                    // removing entries from Modules without clearing knownModuleNames would make
                    // this lookup throw instead of reporting the clash.
                    string dllPath1 = this.GetModuleInfo(module.Metadata.Name).Assembly.Location;
                    // Reading Value creates the conflicting export just to find its assembly, so
                    // the duplicate is instantiated even though it is then rejected.
                    string dllPath2 = module.Value.GetType().Assembly.Location;

                    throw new ModularityException(module.Metadata.Name, module.Metadata.Version,
                        String.Format(CultureInfo.InvariantCulture,
                            "Two different modules can not be loaded with same name. Conflicting module locations " +
                            @"""{0}"" and ""{1}""", dllPath1, dllPath2));
                }

                try
                {
                    // Only composition errors are wrapped with the module's name and version; any
                    // other exception passes through unchanged.
                    newModule = this.moduleInitializer.CreateModule(module, layer);
                }
                catch (System.ComponentModel.Composition.CompositionException cex)
                {
                    throw new ModuleLoadException(module.Metadata.Name, module.Metadata.Version, cex);
                }

                this.Modules.Add(newModule);
                this.knownModuleNames.Add(module.Metadata.Name);
                newModules.Add(newModule);

                this.OnSproutModuleLoaded(newModule);
            }

            // Initialization starts only after every new module of this pass has been created and
            // registered, so one module can look up another of the same pass by name or type
            // during its Initialize.
            foreach (SproutModuleInfo module in newModules.Where(this.ModuleInitializePredicate))
            {
                ModuleManager.Logger.Debug(CultureInfo.InvariantCulture, "Initializing Sprout module: Name={0}; Version={1}", module.Name, module.Version);

                try
                {
                    this.moduleInitializer.Initialize(module);
                }
                catch (System.ComponentModel.Composition.CompositionException cex)
                {
                    // Before rethrowing, modules already initialized or executing are torn down;
                    // modules loaded but not yet initialized stay in Modules and keep their names
                    // reserved.
                    this.SafeUnitializeModules();
                    throw new ModuleInitializationException(module.Name, module.Version, cex);
                }

                this.OnSproutModuleInitialized(module);
            }
        }

        private void OnCompositionLayerInitializing(CompositionLayer layer, int modulesCount)
        {
            EventHandler<CompositionLayerEventArgs> handler = this.CompositionLayerInitializing;

            if (handler != null)
            {
                handler(this, new CompositionLayerEventArgs(layer, modulesCount));
            }
        }

        private void OnCompositionLayerInitialized(CompositionLayer layer)
        {
            EventHandler<CompositionLayerEventArgs> handler = this.CompositionLayerInitialized;

            if (handler != null)
            {
                handler(this, new CompositionLayerEventArgs(layer));
            }
        }

        private void OnCompositionLayerUninitialized(CompositionLayer layer)
        {
            EventHandler<CompositionLayerEventArgs> handler = this.CompositionLayerUninitialized;

            if (handler != null)
            {
                handler(this, new CompositionLayerEventArgs(layer));
            }
        }

        /// <summary>
        ///   When a module requests catalog import recomposition, this method is called to initialize its submodules
        /// </summary>
        /// <param name="sender">Layer from DI</param>
        private void OnModulesRecomposed(object sender, EventArgs e)
        {
            // Senders that are not composition layers are ignored.
            var layer = sender as CompositionLayerBase;
            if (layer == null)
            {
                return;
            }

            InitializeModules(layer.Modules, layer.CompositionLayer);
        }

        private void OnSproutModuleInitialized(SproutModuleInfo moduleInfo)
        {
            EventHandler<SproutModuleEventArgs> handler = this.SproutModuleInitialized;
            if (handler == null)
            {
                return;
            }

            handler(this, new SproutModuleEventArgs(moduleInfo));
        }

        private void OnSproutModuleLoaded(SproutModuleInfo moduleInfo)
        {
            EventHandler<SproutModuleEventArgs> handler = this.SproutModuleLoaded;
            if (handler == null)
            {
                return;
            }

            handler(this, new SproutModuleEventArgs(moduleInfo));
        }

        private void OnSproutModuleUninitialized(SproutModuleInfo moduleInfo)
        {
            EventHandler<SproutModuleEventArgs> handler = this.SproutModuleUnitialized;
            if (handler == null)
            {
                return;
            }

            handler(this, new SproutModuleEventArgs(moduleInfo));
        }

        private void SafeUnitializeModules()
        {
            // Only modules whose state is Initialized or Executing are torn down, and each failure
            // is only logged so that one bad module does not block the rest.
            foreach (SproutModuleInfo m in this.Modules)
            {
                if (m.State != ModuleState.Initialized
                    && m.State != ModuleState.Executing)
                {
                    continue;
                }

                try
                {
                    this.moduleInitializer.Uninitialize(m);
                }
                catch (Exception ex)
                {
                    ModuleManager.Logger.Debug(ex, @"Module threw exception during Unintialize process! " +
                                               @"Name = {0} Ver = {1}",
                        m.Name, m.Version);
                }
            }
        }
    }
}
