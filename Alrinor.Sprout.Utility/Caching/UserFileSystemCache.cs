namespace Alrinor.Sprout.Utility.Caching
{
    using System;
    using System.Collections.Concurrent;
    using System.Globalization;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// The user's file-system cache: the folder where cached files are kept, which the program's start sets,
    /// and the values kept there between sessions (e.g. the file last chosen in a picker). Text values are
    /// written to one file per key in the folder, with their expiry; other values live for the session only.
    /// </summary>
    public class UserFileSystemCache
    {
        private static readonly Lazy<UserFileSystemCache> DefaultInstance = new Lazy<UserFileSystemCache>(() => new UserFileSystemCache(DefaultFolder));

        private readonly ConcurrentDictionary<string, Tuple<object, DateTimeOffset>> entries = new ConcurrentDictionary<string, Tuple<object, DateTimeOffset>>();

        private readonly string folder;

        public UserFileSystemCache(string folder)
        {
            this.folder = folder;
        }

        public static string DefaultFolder { get; set; }

        /// <summary>
        /// The cache in DefaultFolder (session only while no folder is set).
        /// </summary>
        public static UserFileSystemCache Default => DefaultInstance.Value;

        public static DateTimeOffset InfiniteAbsoluteExpiration => DateTimeOffset.MaxValue;

        /// <summary>
        /// The value kept under the key, or null when there is none or it has expired.
        /// </summary>
        public object Get(string key)
        {
            if (!this.entries.TryGetValue(key, out var entry))
            {
                entry = this.Read(key);
                if (entry == null)
                {
                    return null;
                }

                this.entries[key] = entry;
            }

            return entry.Item2 > DateTimeOffset.Now ? entry.Item1 : null;
        }

        public void Set(string key, object value, DateTimeOffset absoluteExpiration)
        {
            var entry = Tuple.Create(value, absoluteExpiration);
            this.entries[key] = entry;
            this.Write(key, entry);
        }

        /// <summary>
        /// Keeps the value only when the key holds none yet; true when it was added.
        /// </summary>
        public bool Add(string key, object value, DateTimeOffset absoluteExpiration)
        {
            if (this.Get(key) != null)
            {
                return false;
            }

            this.Set(key, value, absoluteExpiration);
            return true;
        }

        private string FileOf(string key)
        {
            if (string.IsNullOrEmpty(this.folder))
            {
                return null;
            }

            using (var sha1 = SHA1.Create())
            {
                var hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(key));
                return Path.Combine(this.folder, BitConverter.ToString(hash).Replace("-", string.Empty) + ".cache");
            }
        }

        private Tuple<object, DateTimeOffset> Read(string key)
        {
            var file = this.FileOf(key);
            if (file == null || !File.Exists(file))
            {
                return null;
            }

            var lines = File.ReadAllText(file).Split(new[] { '\n' }, 2);
            if (lines.Length < 2 || !long.TryParse(lines[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out var ticks))
            {
                return null;
            }

            return Tuple.Create((object)lines[1], new DateTimeOffset(ticks, TimeSpan.Zero));
        }

        private void Write(string key, Tuple<object, DateTimeOffset> entry)
        {
            var file = this.FileOf(key);
            if (file == null || !(entry.Item1 is string text))
            {
                return;
            }

            Directory.CreateDirectory(this.folder);
            File.WriteAllText(file, entry.Item2.UtcTicks.ToString(CultureInfo.InvariantCulture) + "\n" + text);
        }
    }
}
