using System.Collections.Generic;

namespace Alrinor.Sprout.Service.Contracts.BentleyWSG
{
    /// <summary>
    /// A repository, project or document listed by the gateway.
    /// </summary>
    public class Asset
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public AssetKind AssetKind { get; set; }

        public Repository Repository { get; set; }

        public string RepositoryId => Repository?.Id;

        /// <summary>
        /// The files to upload when no path is given.
        /// </summary>
        public List<string> FilesCollection { get; set; } = new List<string>();

        public int RepositoryFolderTypeValue { get; set; }

        public string RepositoryFolderType { get; set; }
    }
}
