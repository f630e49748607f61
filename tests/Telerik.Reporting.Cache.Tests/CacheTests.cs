/*
 * Checks the configured default cache and the file cache: values of a few bytes and of 100000
 * bytes are stored and read back, a later value replaces an earlier one, Clear and a null value
 * remove entries, and the file cache keeps a folder per session key under its base path.
 */
using System;
using System.Collections;
using System.IO;
using Telerik.Reporting.Cache.File;
using Xunit;

namespace Telerik.Reporting.Cache.Tests
{
    public class CacheTests
    {
        [Fact]
        public void DefaultCacheStoresSmallAndLargeEntries()
        {
            using (var cache = CacheFactory.CreateConfigCache())
            {
                byte[] small = { 1, 2, 3 };
                byte[] large = new byte[100000];
                // Only the last byte is nonzero, so a value cut short or read back as zeros fails
                // the comparison.
                large[99999] = 7;

                cache.SetValue("small", small);
                cache.SetValue("large", large);

                Assert.Equal(small, cache.GetValue("small"));
                Assert.Equal(large, cache.GetValue("large"));
                cache.Clear();
                Assert.False(cache.HasValue("large"));
            }
        }

        [Fact]
        public void DefaultCacheReturnsALargeValueThatOverwritesASmallOne()
        {
            using (var cache = CacheFactory.CreateConfigCache())
            {
                byte[] large = new byte[100000];
                large[99999] = 7;

                cache.SetValue("page", new byte[] { 1, 2, 3 });
                // The second SetValue on the same key must replace the first, even though the
                // sizes differ.
                cache.SetValue("page", large);

                Assert.Equal(large, cache.GetValue("page"));
                cache.Clear();
            }
        }

        [Fact]
        public void FileCacheStoresEntriesUnderBasePathAndRemovesOnNull()
        {
            string basePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // The file cache takes its settings by the key names "basePath" and "sessionKey".
            var parameters = new Hashtable { { "basePath", basePath }, { "sessionKey", "s1" } };
            using (var cache = new FileCacheProvider().CreateCache(parameters))
            {
                cache.SetValue("page1", new byte[] { 9, 8 });
                Assert.Equal(new byte[] { 9, 8 }, cache.GetValue("page1"));
                // Entries for session "s1" go into the subfolder s1 under the base path.
                Assert.True(Directory.Exists(Path.Combine(basePath, "s1")));

                // Setting null removes the entry, so HasValue turns false.
                cache.SetValue("page1", null);
                Assert.False(cache.HasValue("page1"));
            }
            // Cleans up after the cache is disposed; the check keeps this from failing when no
            // folder exists.
            if (Directory.Exists(basePath)) Directory.Delete(basePath, true);
        }
    }
}
