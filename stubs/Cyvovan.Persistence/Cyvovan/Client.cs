// Stand-in for the Cyvovan client: a store is a folder on disk, named by the connection string
// ("scheme://folder", also inside a quoted Uri="..." key, or a plain folder); namespaces are sub-folders.
using System;
using System.IO;
using System.Linq;

namespace Cyvovan
{
    public sealed class Client
    {
        internal Client(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                throw new ArgumentException("A connection string is required", nameof(connectionString));
            }

            int scheme = connectionString.IndexOf("://", StringComparison.Ordinal);
            string path = scheme < 0 ? connectionString : connectionString.Substring(scheme + 3);
            int end = scheme < 0 ? -1 : path.IndexOfAny(new[] { '"', ';' });
            this.RootDirectory = Path.GetFullPath(end < 0 ? path : path.Substring(0, end));
        }

        internal string RootDirectory { get; }

        /// <summary>Drops a namespace, named from the system root.</summary>
        public void DropNamespace(string name, DropDispositions dispositions)
        {
            string directory = this.GetDirectory(name);
            if (!Directory.Exists(directory))
            {
                throw new InvalidOperationException("Namespace '" + name + "' does not exist");
            }

            if (!dispositions.HasFlag(DropDispositions.Deep) && Directory.GetDirectories(directory).Any())
            {
                throw new InvalidOperationException("Namespace '" + name + "' has sub-namespaces");
            }

            if (!dispositions.HasFlag(DropDispositions.IncludeTables)
                && Directory.GetFiles(directory, "*" + Namespace.TableExtension, SearchOption.AllDirectories).Any())
            {
                throw new InvalidOperationException("Namespace '" + name + "' has tables");
            }

            lock (TableFile.SyncRoot)
            {
                Directory.Delete(directory, true);
            }
        }

        internal string GetDirectory(string name)
        {
            var parts = (name ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Any(p => p == "." || p == ".." || p.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0))
            {
                throw new ArgumentException("Invalid namespace '" + name + "'", nameof(name));
            }

            return parts.Aggregate(this.RootDirectory, Path.Combine);
        }
    }
}
