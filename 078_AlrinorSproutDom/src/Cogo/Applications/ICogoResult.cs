using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    /// <summary>
    /// A result of a cogo calculation.
    /// </summary>
    [MetadataType(typeof(CogoResultMetadata))]
    public interface ICogoResult : IMetadataProvider, IEquatable<ICogoResult>
    {
        string Id { get; }
    }
}
