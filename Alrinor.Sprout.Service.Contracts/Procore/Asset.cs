/*
 * Holds an item's id, name and kind, plus a metadata collection from which the detail properties
 * are read; only the first metadata entry is ever consulted.
 */
using System.Linq;

namespace Alrinor.Sprout.Service.Contracts.Procore
{
    /// <summary>
    /// A company, project, folder or file listed by Procore.
    /// </summary>
    public class Asset
    {
        public Asset(string id, string name, AssetKind assetKind, AssetMetadata metadata)
        {
            Id = id;
            Name = name;
            AssetKind = assetKind;
            // A null metadata leaves the collection empty, so ProjectId, Description, FileType and
            // Version return null, Size returns 0 and HasChildren returns false.
            if (metadata != null)
            {
                AssetMetadata.Items.Add(metadata);
            }
        }

        public string Id { get; }

        public string Name { get; }

        public AssetKind AssetKind { get; }

        public AssetMetadataCollection AssetMetadata { get; } = new AssetMetadataCollection();

        private AssetMetadata Metadata => AssetMetadata.Items.FirstOrDefault();

        public string ProjectId => Metadata?.ProjectId;

        public string Description => Metadata?.Description;

        public string FileType => Metadata?.FileType;

        public long Size => Metadata?.Size ?? 0;

        public string Version => Metadata?.Version;

        public bool HasChildren => Metadata?.HasChildren ?? false;
    }
}
