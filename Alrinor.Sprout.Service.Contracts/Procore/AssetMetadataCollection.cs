using System.Collections.Generic;

namespace Alrinor.Sprout.Service.Contracts.Procore
{
    /// <summary>
    /// The Procore responses that an <see cref="Asset"/> was made from.
    /// </summary>
    public sealed class AssetMetadataCollection
    {
        public IList<AssetMetadata> Items { get; } = new List<AssetMetadata>();
    }
}
