/*
 * Internal module lifecycle contract: CreateModule builds a SproutModuleInfo from a lazily
 * imported module with its metadata and the layer it belongs to, and that info is then passed to
 * Initialize and later Uninitialize.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Core.Modularity
{
    [SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable", Justification = "This Interface is internal and should not Implement a Dispose method.")]
    internal interface IModuleInitializer
    {
        SproutModuleInfo CreateModule(Lazy<ISproutModule, ISproutModuleMetadata> rawModuleImport, CompositionLayer compositionLayer);
        void Initialize(SproutModuleInfo moduleInfo);
        void Uninitialize(SproutModuleInfo moduleInfo);
    }
}
