/*
 * Describes one product considered for migration: duplicate flags for the new and old sides,
 * whether it exists on the new side, its name, RTK type, format and articles.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System.Collections.Generic;

    public sealed class ProductMigrateCandidate
    {
        public bool NewHasDuplicates { get; set; }

        public bool OldHasDuplicates { get; set; }

        public bool ExistsOnNew { get; set; }

        public string ProductName { get; set; }

        public string RTKType { get; set; }

        public string RTKFormat { get; set; }

        public IList<string> Articles { get; set; }
    }
}
