/*
 * Public contract for the module set and its lifecycle: it exposes events around composition-layer
 * and per-module steps, lookups by name or type, and calls to initialize, uninitialize and execute
 * the main module.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Core.Modularity
{
    public interface IModuleManager
    {
        event EventHandler<CompositionLayerEventArgs> CompositionLayerInitializing;
        event EventHandler<CompositionLayerEventArgs> CompositionLayerInitialized;
        event EventHandler<CompositionLayerEventArgs> CompositionLayerUninitialized;
        event EventHandler<SproutModuleEventArgs> SproutModuleInitialized;
        event EventHandler<SproutModuleEventArgs> SproutModuleLoaded;
        event EventHandler<SproutModuleEventArgs> SproutModuleUnitialized;

        ISet<SproutModuleInfo> Modules { get; }

        /// <summary>
        /// One predicate tests module metadata only, the other tests an already built
        /// SproutModuleInfo; both are settable by callers.
        /// </summary>
        Func<ISproutModuleMetadata, bool> ModuleLoadPredicate { get; set; }
        Func<SproutModuleInfo, bool> ModuleInitializePredicate { get; set; }
        void ExecuteMainModule();
        SproutModuleInfo GetModuleInfo(string moduleName);
        SproutModuleInfo GetModuleInfo(Type moduleType);
        void InitializeModules();
        /// <summary>
        /// The Try forms report a failed lookup through their bool result rather than a return
        /// value.
        /// </summary>
        bool TryGetModuleInfo(string moduleName, out SproutModuleInfo moduleInfo);
        bool TryGetModuleInfo(Type moduleType, out SproutModuleInfo moduleInfo);
        void UnitializeModules();
    }
}
