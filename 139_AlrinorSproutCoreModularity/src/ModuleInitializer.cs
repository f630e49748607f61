namespace Alrinor.Sprout.Core.Modularity
{
    using System;

    /// <summary>
    /// Provides initialization and uninitialization functions.
    /// </summary>
    internal sealed class ModuleInitializer : IModuleInitializer
    {
        /// <summary>
        /// Create a new module with a given type and composition layer element
        /// </summary>
        /// <param name="rawModuleImport">The module initialization object.</param>
        /// <param name="compositionLayer">The exporting composition layer.</param>
        ///
        /// <returns>
        /// Initialized module info.
        /// </returns>
        public SproutModuleInfo CreateModule(Lazy<ISproutModule, ISproutModuleMetadata> rawModuleImport, CompositionLayer compositionLayer)
        {
            // No null check is done here. The SproutModuleInfo constructor reads Value and
            // Metadata immediately, so a null import fails there.
            return new SproutModuleInfo(rawModuleImport, compositionLayer);
        }

        /// <summary>
        /// Initializes the specified module.
        /// </summary>
        /// <param name="moduleInfo">The module to initialize.</param>
        public void Initialize(SproutModuleInfo moduleInfo)
        {
            if (moduleInfo == null)
            {
                throw new ArgumentNullException("moduleInfo");
            }

            // The state is set only after Initialize returns. If Initialize throws, the record
            // keeps its previous state, for example Loaded.
            moduleInfo.Instance.Initialize();
            moduleInfo.State = ModuleState.Initialized;
        }

        /// <summary>
        /// Uninitializes the specified module.
        /// </summary>
        /// <param name="moduleInfo">The module to uninitialize.</param>
        public void Uninitialize(SproutModuleInfo moduleInfo)
        {
            if (moduleInfo == null)
            {
                throw new ArgumentNullException("moduleInfo");
            }

            // As with Initialize, the state becomes Uninitialized only if the module's own
            // Uninitialize call completes without throwing.
            moduleInfo.Instance.Uninitialize();
            moduleInfo.State = ModuleState.Uninitialized;
        }
    }
}
