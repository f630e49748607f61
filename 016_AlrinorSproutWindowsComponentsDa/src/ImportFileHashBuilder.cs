/*
 * Builds a SHA256-based key that changes when an importable file or its companion files change on
 * disk. The constructor runs once, on first access to Instance, and turns the exported IDataImport
 * services into a map from each supported extension to its dependent extensions. CalculateHash
 * uses that map to find companion files next to the given file that share its base name. For each
 * file it records the extension, the last write time and the first bytes of content, hashes the
 * result, and wraps it in a key. GetKeyForDirectory supplies that key's directory part.
 */
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Comparer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <remarks>
    /// Represents an object that calculates SHA256 signature of file/file set by combining file extension, file last write timestamp (LastWriteTimeUtc)
    /// and the first bytes of the content for each of the files using specified patterns and then calculating SHA256 for binary representation of this data.
    /// </remarks>
    internal sealed class ImportFileHashBuilder
    {
        #region ~

        /// <summary>
        /// Merges every exported importer's file types into one map, so an extension that several
        /// importers support gets the union of their dependent extensions.
        /// </summary>
        private ImportFileHashBuilder()
        {
            // Keys ignore case, so the extensions of "DATA.CSV" and "data.csv" find the same
            // entry.
            pattern = new Dictionary<string, HashSet<string>>(StringComparer.CurrentCultureIgnoreCase);
            using (var enumerator = ServiceProvider.Current.GetExports<IDataImport>().GetEnumerator())
            {
                // With no exports the map stays empty, and CalculateHash then hashes only the
                // given file.
                if (!enumerator.MoveNext())
                {
                    return;
                }

                do
                {
                    var current = enumerator.Current.Value;
                    var supportedFileTypes = current.SupportedFileTypes;
                    for (var index = 0; index < supportedFileTypes.Length; index++)
                    {
                        using (var enumerator2 = supportedFileTypes[index].Extensions.GetEnumerator())
                        {
                            do
                            {
                                if (!enumerator2.MoveNext())
                                {
                                    break;
                                }

                                // Leading and trailing dots are trimmed so that ".csv" and "csv"
                                // land on the same key as FileInfo.Extension.Trim('.') in
                                // CalculateHash.
                                var text = enumerator2.Current.Trim('.');
                                if (!pattern.ContainsKey(text))
                                {
                                    // The key is added even when the importer has no dependents,
                                    // so the extension is still recognised with an empty companion
                                    // set.
                                    pattern.Add(text, new HashSet<string>());
                                }

                                var dependentFileExtensions = current.DependentFileExtensions;
                                if (dependentFileExtensions != null && dependentFileExtensions.Length != 0)
                                {
                                    // The dependent extensions go into the key's set, which drops
                                    // duplicates across importers.
                                    pattern[text].AddRange(dependentFileExtensions);
                                }
                            } while (true);
                        }
                    }
                } while (enumerator.MoveNext());
                return;
            }
        }

        #endregion

        #region ~Fields

        /// <summary>
        /// Maps each supported extension, without dots, to the dependent extensions whose files are
        /// hashed along with it. It is only filled in by the constructor.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> pattern;
        /// <summary>
        /// Lazy defers the export scan until Instance is first read and builds a single shared
        /// instance.
        /// </summary>
        private static readonly Lazy<ImportFileHashBuilder> InstanceField = new Lazy<ImportFileHashBuilder>(CreateInstance);

        #endregion

        #region ~Properties

        /// <summary>
        /// Gets the shared instance of the hash builder.
        /// </summary>
        public static ImportFileHashBuilder Instance => InstanceField.Value;

        #endregion

        #region  Methods

        /// <summary>
        /// Use this method to calculate an SHA256 hash of a specific file
        /// <param name="fileInfo">Path to the file, beginning at the root of the file system,
        /// in the form "drive:\\directory1\directory2...\filename".</param>
        /// </summary>
        /// <returns>Key built from the directory, the version and the generated SHA256 binary sequence, represented as a Base64-encoded string.</returns>
        public string CalculateHash(FileInfo fileInfo)
        {
            string result;
            // A null or missing file gives a null key rather than an exception.
            if (fileInfo == null)
            {
                result = null;
            }
            else if (!fileInfo.Exists)
            {
                result = null;
            }
            else
            {
                var nameWithoutExtension = Path.GetFileNameWithoutExtension(fileInfo.Name);
                var extension = fileInfo.Extension.Trim('.');
                // Files are deduplicated by Name, so a companion search that finds the main file
                // again does not hash it twice.
                var hashSet = new HashSet<FileInfo>(
                    new GenericComparer<FileInfo>(
                        (x, y) => string.Equals(x.Name, y.Name, StringComparison.CurrentCulture),
                        x => x.Name.GetHashCode()));
                hashSet.Add(fileInfo);

                // Companion lookup only happens for extensions that some importer declared, and
                // only when a parent directory exists.
                if (pattern.ContainsKey(extension) && fileInfo.Directory != null)
                {
                    // If the dependent set holds this marker value, every file matching the base
                    // name plus a fixed pattern is added. Otherwise, only the first existing match
                    // for each dependent extension is taken.
                    if (pattern[extension].Contains("UNREADABLE_MARKER"))
                    {
                        hashSet.AddRange(fileInfo.Directory.GetFiles(nameWithoutExtension + "UNREADABLE_PATTERN"));
                    }
                    else
                    {
                        // ReSharper disable once UseObjectOrCollectionInitializer
                        hashSet.AddRange(
                            pattern[extension]
                                .Select(x => fileInfo.Directory.EnumerateFiles(nameWithoutExtension + ".*" + x).FirstOrDefault()).Where(x => x != null && x.Exists));
                    }
                }

                // The capacity is sized for the header data plus up to 8192 content bytes per
                // file. For example, 3 files give 3 × 8256 = 24768 bytes.
                using (var memoryStream =
                    new MemoryStream(hashSet.Count * (8192 + 64)))
                {
                    using (var binaryWriter = new BinaryWriter(memoryStream))
                    {
                        // The main file's name is written first, so two files that share the same
                        // companion set still produce different hashes.
                        binaryWriter.Write(fileInfo.Name);
                        var buffer = new byte[8192];
                        // Sorting by extension makes the byte sequence, and therefore the hash,
                        // independent of the HashSet's iteration order.
                        foreach (var item in hashSet.OrderBy(x => x.Extension))
                        {
                            binaryWriter.Write(item.Extension);
                            // Ticks are used, so any change to the write time, even below a
                            // second, changes the hash.
                            binaryWriter.Write(item.LastWriteTimeUtc.Ticks);
                            // Opening a file is tried up to 10 times, to ride out a file that
                            // another process briefly holds open.
                            var attempts = 0;
                            while (true)
                            {
                                try
                                {
                                    // FileShare.ReadWrite lets the open succeed while other handles
                                    // are open; the retry loop above absorbs an exclusive hold.
                                    using (var fileStream = new FileStream(
                                        item.FullName,
                                        FileMode.Open,
                                        FileAccess.Read,
                                        FileShare.ReadWrite,
                                        8192,
                                        FileOptions.SequentialScan))
                                    {
                                        // Only a prefix is read. A 3000-byte file contributes 3000
                                        // bytes, a 20000-byte file contributes 8192, and an empty
                                        // file contributes only its extension and time.
                                        var num = (int)System.Math.Min(item.Length, 8192L);
                                        if (num > 0)
                                        {
                                            fileStream.Read(buffer, 0, num);
                                            binaryWriter.Write(buffer, 0, num);
                                        }
                                    }

                                    break;
                                }
                                catch
                                {
                                    // The tenth failed attempt rethrows the last exception, which
                                    // aborts the whole calculation.
                                    if (++attempts == 10)
                                    {
                                        throw;
                                    }
                                }
                            }
                        }

                        binaryWriter.Flush();
                        // ComputeHash reads from the stream's current position, so without
                        // rewinding it would hash nothing after the written data.
                        memoryStream.Seek(0L, SeekOrigin.Begin);
                        string base64String;
                        using (var sha256CryptoServiceProvider = new SHA256CryptoServiceProvider())
                        {
                            var inArray = sha256CryptoServiceProvider.ComputeHash(memoryStream);
                            base64String = Convert.ToBase64String(inArray);
                        }

                        // The key combines the encoded directory, this assembly's version and the
                        // Base64 hash. A different folder or assembly version therefore gives a
                        // different key for identical files.
                        result = string.Format(
                            $@"Alrinor.Sprout.HASH:[{GetKeyForDirectory(fileInfo.Directory)}][{typeof(ImportFileHashBuilder).Assembly.GetName().Version}]:[{base64String}]");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Encodes a directory path as a string containing only ASCII letters, digits and '#'. A
        /// null directory gives an empty string.
        /// </summary>
        public string GetKeyForDirectory(DirectoryInfo directoryInfo)
        {
            string result;
            if (directoryInfo == null)
            {
                result = string.Empty;
            }
            else
            {
                var stringBuilder = new StringBuilder();
                var fullName = directoryInfo.FullName;
                for (var i = 0; i < fullName.Length; i++)
                {
                    var c = fullName[i];
                    // Only ASCII letters and digits are copied as they are. Accented letters and
                    // other Unicode characters are encoded.
                    if (c >= 'A' && c <= 'Z' || c >= 'a' && c <= 'z' || c >= '0' && c <= '9')
                    {
                        stringBuilder.Append(c);
                    }
                    else
                    {
                        // Each other character becomes its numeric code between '#' marks. For
                        // example, "C:\Data" becomes "C#58##92#Data".
                        stringBuilder.Append('#');
                        stringBuilder.Append((int)c);
                        stringBuilder.Append('#');
                    }
                }

                result = stringBuilder.ToString();
            }

            return result;
        }

        #endregion

        #region ~Private

        /// <summary>
        /// This is the factory that InstanceField's Lazy calls, because the constructor is private.
        /// </summary>
        private static ImportFileHashBuilder CreateInstance() => new ImportFileHashBuilder();

        #endregion
    }
}
