/*
 * Keeps CheckFileResult objects in one process-wide MemoryCache. The cache is reached through a
 * lazily created singleton that can only be built while a session is active. Entries are keyed by
 * a hash string and expire 30 days after they are stored. They can be dropped in bulk for a
 * directory by matching the key prefix that ImportFileHashBuilder gives for it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using Strings = Alrinor.Sprout.Windows.Components.Data.Properties.Strings;

namespace Alrinor.Sprout.Windows.Components.Data
{
    internal sealed class Cache
    {
        private static readonly Lazy<Cache> InstanceField;
        private static readonly Lazy<System.Runtime.Caching.ObjectCache> ObjectCache;

        private readonly System.Runtime.Caching.ObjectCache cache;

        static Cache()
        {
            // Both Lazy fields use the default thread-safe mode, so concurrent first calls build
            // one Cache and one MemoryCache.
            InstanceField = new Lazy<Cache>(() => new Cache());

            ObjectCache = new Lazy<System.Runtime.Caching.ObjectCache>(() =>
                new System.Runtime.Caching.MemoryCache(Strings.ImportExportCheckFileResultCacheID));
        }

        private Cache()
        {
            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            cache = ObjectCache.Value;
        }

        public static Cache Instance
        {
            get { return InstanceField.Value; }
        }

        public void ClearCheckFileResultsForDirectory(DirectoryInfo directoryInfo, bool includeSubdirectories)
        {
            string hash = ImportFileHashBuilder.Instance.GetKeyForDirectory(directoryInfo);

            // Appending '*' means only keys that continue with '*' right after the directory key
            // match. Without it, any key that begins with the directory key matches, which is how
            // subdirectory entries are included.
            if (!includeSubdirectories)
            {
                hash += '*';
            }

            foreach (var c in cache)
            {
                if (!c.Key.StartsWith(hash)) continue;

                cache.Remove(c.Key);
            }
        }

        public CheckFileResult Get(string hash)
        {
            // Returns null when the key is absent or holds something other than a CheckFileResult.
            var result = cache.Get(hash) as CheckFileResult;

            return result;
        }

        public void Set(string hash, CheckFileResult result)
        {
            // The entry has an absolute expiration 30 days from the moment it is set, and the null
            // argument stores it outside any region.
            cache.Set(hash, result, DateTimeOffset.Now.AddDays(30d), null);
        }
    }
}
