/*
 * Registry of remote-capable MEF part definitions: parts are registered or unregistered in
 * batches, and catalog change notifications describe edits to the exposed set.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

namespace Alrinor.Sprout.Core.Modularity
{
    public interface IRemotePartManager
    {
        event System.EventHandler<ComposablePartCatalogChangeEventArgs> RemoteCapablePartsChanged;
        IEnumerable<ComposablePartDefinition> RemoteCapableParts { get; }
        void RegisterParts(IEnumerable<ComposablePartDefinition> partDefinitions);
        void UnregisterParts(IEnumerable<ComposablePartDefinition> partDefinitions);
    }
}
