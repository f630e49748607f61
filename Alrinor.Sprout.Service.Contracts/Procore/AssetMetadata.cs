using System;

namespace Alrinor.Sprout.Service.Contracts.Procore
{
    /// <summary>
    /// The fields that a Procore response gives about a company, project, folder or file.
    /// </summary>
    public abstract class AssetMetadata
    {
        public virtual DateTime CreatedAt { get; set; }

        public virtual string Id { get; set; }

        public virtual string Name { get; set; }

        public virtual DateTime UpdatedAt { get; set; }

        public virtual string Description { get; set; }

        public virtual string FileType { get; set; }

        public virtual string ProjectId { get; set; }

        public virtual long Size { get; set; }

        public virtual string Version { get; set; }

        public virtual bool HasChildren { get; set; }
    }
}
