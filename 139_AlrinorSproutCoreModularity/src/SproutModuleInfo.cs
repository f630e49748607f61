namespace Alrinor.Sprout.Core.Modularity
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using Alrinor.Sprout.Utility;

    /// <summary>
    ///    This class holds the detail information of the imported modules
    ///    and their associated profiles; it represents an imported module from DI.
    /// </summary>
    public sealed class SproutModuleInfo
    {
        /// <summary>Store the assembly that contains this plug-in module type.</summary>
        private Assembly assembly;

        /// <summary>Store the composition layer that stores this DI import.</summary>
        private CompositionLayer compositionLayer;

        /// <summary>Store the created instance of the imported plug-in module.</summary>
        private ISproutModule instance;

        /// <summary>Store the module's boolean flag value.</summary>
        private bool isMainModule;

        /// <summary>Store the module's type.</summary>
        private Type moduleType;

        /// <summary>Store the module's name.</summary>
        private string name;

        /// <summary>Store the internal state of the module.</summary>
        private ModuleState state;

        /// <summary>Store the module's version number.</summary>
        private int version;

        /// <summary>
        ///    Initializes a new instance of the <see cref="SproutModuleInfo" /> class.
        /// </summary>
        ///
        /// <param name="importedModule">
        ///    [Mandatory] The imported plug-in module.
        /// </param>
        /// <param name="compositionLayer">
        ///    [Mandatory] The compositon layer that stores this DI import.
        /// </param>
        internal SproutModuleInfo(Lazy<ISproutModule, ISproutModuleMetadata> importedModule, CompositionLayer compositionLayer)
        {
            // Reading Value makes the Lazy create the module, so the module's constructor runs
            // here and any exception it throws escapes this constructor.
            this.Instance = importedModule.Value;
            // GetType returns the concrete runtime class rather than ISproutModule, so Assembly
            // below is the assembly that holds the plug-in's implementation.
            this.ModuleType = this.Instance.GetType();
            this.Assembly = this.ModuleType.Assembly;

            // Name, version and main-module flag come from the export metadata, not from the
            // instance, so they match what the attribute declared.
            this.Name = importedModule.Metadata.Name;
            this.Version = importedModule.Metadata.Version;
            this.IsMainModule = importedModule.Metadata.IsMainModule;

            // Every record starts as Loaded. Only ModuleInitializer moves it to Initialized or
            // Uninitialized.
            this.State = ModuleState.Loaded;

            this.CompositionLayer = compositionLayer;
        }

        /// <summary>
        ///    Gets the assembly that contains this plug-in module type.
        /// </summary>
        public Assembly Assembly
        {
            get
            {
                return this.assembly;
            }

            private set
            {
                this.assembly = value;
            }
        }

        /// <summary>Gets the composition layer that stores this DI import.</summary>
        public CompositionLayer CompositionLayer
        {
            get
            {
                return this.compositionLayer;
            }

            private set
            {
                this.compositionLayer = value;
            }
        }

        /// <summary>Gets the created instance of the imported plug-in module.</summary>
        public ISproutModule Instance
        {
            get
            {
                return this.instance;
            }

            private set
            {
                this.instance = value;
            }
        }

        /// <summary>Gets the module's boolean flag value.</summary>
        public bool IsMainModule
        {
            get
            {
                return this.isMainModule;
            }

            private set
            {
                this.isMainModule = value;
            }
        }

        /// <summary>Gets the module's type.</summary>
        public Type ModuleType
        {
            get
            {
                return this.moduleType;
            }

            private set
            {
                this.moduleType = value;
            }
        }

        /// <summary>Gets the module's name.</summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            private set
            {
                this.name = value;
            }
        }

        /// <summary>Gets or sets the module's state.</summary>
        public ModuleState State
        {
            get
            {
                return this.state;
            }

            // The setter is public, unlike the others, so the initializer can record state
            // changes. Nothing here checks that a transition is valid.
            set
            {
                this.state = value;
            }
        }

        /// <summary>Gets the module's version number.</summary>
        public int Version
        {
            get
            {
                return this.version;
            }

            private set
            {
                this.version = value;
            }
        }

        /// <summary>Provide a readable representation of this object.</summary>
        ///
        /// <returns>
        ///    The module's name and version.
        /// </returns>
        public override string ToString()
        {
            // The invariant culture keeps the output the same on every machine locale; for
            // example, a version of 2 gives "Version 2]".
            return string.Format(CultureInfo.InvariantCulture, "[Module {0}, Version {1}]", Diagnostics.ToString(this.Name), this.Version);
        }
    }
}
