/*
 * Takes a sequence of MEF exports and returns a filtered sequence.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

namespace Alrinor.Sprout.Core.Modularity
{
    public interface IMetadataFilter
    {
        IEnumerable<Export> GetFiltered(IEnumerable<Export> exports);
    }
}
