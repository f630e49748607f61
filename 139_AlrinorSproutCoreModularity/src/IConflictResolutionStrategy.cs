/*
 * Narrows a set of MEF exports, optionally using the import they must satisfy, which may be null.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

namespace Alrinor.Sprout.Core.Modularity
{
    public interface IConflictResolutionStrategy
    {
        IEnumerable<Export> Resolve(IEnumerable<Export> exports, ImportDefinition importDefinition = null);
    }
}
