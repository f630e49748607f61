using System;

namespace Alrinor.Sprout.Service.Contracts.AutodeskBim360
{
    /// <summary>
    /// A hub, project, folder, item or version listed by BIM 360.
    /// </summary>
    public class Asset
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public AssetKind AssetKind { get; set; }

        public Asset ParentFolder { get; set; }

        /// <summary>
        /// The id of the project the asset is in: the project's own id, else its parent's project id.
        /// </summary>
        public string ProjectId => AssetKind == AssetKind.Project ? Id : ParentFolder?.ProjectId;

        public string ProjectName { get; set; }

        public string RelatedFileId { get; set; }

        public string Hyperlink { get; set; }

        public long ObjectCount { get; set; }

        public bool Hidden { get; set; }

        public bool IsHidden => Hidden;

        public string CreateUserName { get; set; }

        public DateTime CreateDateTime { get; set; }

        public string LastModifiedUserName { get; set; }

        public DateTime LastModifiedDateTime { get; set; }

        public long VersionNumber { get; set; }

        public long StorageSize { get; set; }

        public string SourceFileName { get; set; }

        public string ViewableName { get; set; }

        public AssetVersion Version { get; set; }

        public override string ToString() => Id;
    }
}
