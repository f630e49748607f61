/*
 * Settings holder with two string-to-set maps, Includes and Excludes; IsEmpty is true when each
 * map is null or has no entries.
 */
using System.Collections.Generic;

namespace Alrinor.Sprout.Service.WebApi.Configuration
{
    public sealed class JsonContractFilter
    {
        public Dictionary<string, HashSet<string>> Excludes { get; set; }
        public Dictionary<string, HashSet<string>> Includes { get; set; }
        public bool IsEmpty => (Includes == null || Includes.Count == 0) && (Excludes == null || Excludes.Count == 0);
    }
}
