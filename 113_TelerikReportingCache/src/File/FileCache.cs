/*
 * Stores cache entries as files, one per key, in a single directory whose path is fixed at
 * construction. Reads and existence checks go straight to the file system, writes create the
 * directory on demand, and a null value deletes the entry's file. Clear removes the directory's
 * files and Dispose also removes the directory, tracing failures instead of throwing. On
 * serialization the top-level files are packed into one byte array and written back when the
 * object is deserialized, so the cache's contents travel with serialized state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using Telerik.Reporting.Cache.Interfaces;


namespace Telerik.Reporting.Cache.File
{
    [Serializable]
    class FileCache : ICache, ISerializable
    {
        private const string DirectoryNameKey = "DirectoryName";
        private const string DirectoryDataKey = "DirectoryData";

        /// <summary>
        /// Every key path is combined with this. Deserialization sets it before restoring any
        /// files.
        /// </summary>
        private string directory;

        #region Utility

        /// <summary>
        /// Checked on each use, since the directory may be created or deleted outside this object.
        /// </summary>
        private bool DirectoryExits
        {
            get
            {
                return Directory.Exists(this.directory);
            }
        }

        #endregion

        #region ICache Members

        public FileCache(string directory)
        {
            this.directory = directory;
        }

        /// <summary>
        /// The directory is set before RestoreFiles, because restoring creates that directory and
        /// checks each stored path against it.
        /// </summary>
        protected FileCache(SerializationInfo info, StreamingContext context)
        {
            directory = info.GetString(DirectoryNameKey);

            byte[] serializationData = (byte[])info.GetValue(DirectoryDataKey, typeof(byte[]));
            RestoreFiles(serializationData);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(DirectoryNameKey, this.directory);

            // Null when the directory is missing or empty; the constructor treats null as nothing
            // to restore.
            byte[] serializationData = GetDirectoryData();
            info.AddValue(DirectoryDataKey, serializationData);
        }

        public bool HasValue(string key)
        {
            // Path.Combine places the key as a file name under the directory.
            string path = GetPath(key);
            return System.IO.File.Exists(path);
        }

        public byte[] GetValue(string key)
        {
            string path = GetPath(key);
            // A missing file yields null, the same state a null SetValue leaves behind.
            if (System.IO.File.Exists(path))
            {
                 return System.IO.File.ReadAllBytes(path);
            }
            return null;
        }

        public void SetValue(string key, byte[] value)
        {
            // The directory is created before writing because WriteAllBytes does not create
            // missing directories.
            this.EnsureDirectoryCreated();
            string path = this.GetPath(key);
            WriteFile(path, value);
        }

        public void Clear()
        {
            // The outer catch covers listing the files. The inner one lets the loop continue past
            // a file that cannot be deleted, so one locked file does not stop the rest.
            try
            {
                string[] files = this.GetFiles();
                foreach (string filePath in files)
                {
                    try
                    {
                        System.IO.File.Delete(filePath);
                    }
                    catch (Exception)
                    {
                        string message = string.Format("Unable to delete file: '{0}'.", filePath);
                        Trace.WriteLine(message);
                    }
                }
            }
            catch (Exception)
            {
                string message = string.Format("Unable to delete files: '{0}'.", directory);
                Trace.WriteLine(message);
            }
        }

        public void Dispose()
        {
            Clear();
            try
            {
                if (this.DirectoryExits)
                {
                    // Directory.Delete without the recursive flag fails when anything remains,
                    // such as a file Clear could not delete or a subdirectory; that failure is
                    // only traced.
                    Directory.Delete(this.directory);
                }
            }
            catch (Exception)
            {
                string message = string.Format("Unable to delete directory: '{0}'.", directory);
                Trace.WriteLine(message);
            }
        }

        #endregion

        #region Utility

        private void EnsureDirectoryCreated()
        {
            if (!this.DirectoryExits)
            {
                Directory.CreateDirectory(this.directory);
            }
        }

        /// <summary>
        /// Only top-level files are returned, so subdirectories are ignored by Clear and by
        /// serialization.
        /// </summary>
        private string[] GetFiles()
        {
            if (!this.DirectoryExits)
                return new string[0];

            return Directory.GetFiles(this.directory);
        }

        private string GetPath(string name)
        {
            return Path.Combine(this.directory, name);
        }

        /// <summary>
        /// Appending the separator keeps out a sibling with the same prefix. For root
        /// "C:\cache\abc", the path "C:\cache\abcd\x" does not start with "C:\cache\abc\" and is
        /// rejected. The comparison is ordinal and therefore case-sensitive.
        /// </summary>
        private bool IsInsideDirectory(string path)
        {
            string root = Path.GetFullPath(this.directory);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
        }

        /// <summary>
        /// A null byte array means removal, and a file that does not exist is simply left alone.
        /// </summary>
        private void WriteFile(string path, byte[] bytes)
        {
            if (bytes != null)
            {
                System.IO.File.WriteAllBytes(path, bytes);
            }
            else
            {
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
            }
        }

        #region Serialization

        private void RestoreFiles(byte[] serializationData)
        {
            if (serializationData == null)
            {
                return;
            }

            // Keys of the restored dictionary are the file paths produced by GetDirectoryData.
            Dictionary<string, byte[]> filesList = SerializationHelper.Deserialize<Dictionary<string, byte[]>>(serializationData);
            if (filesList != null)
            {
                EnsureDirectoryCreated();

                foreach (KeyValuePair<string, byte[]> pair in filesList)
                {
                    // Files already present are kept, not overwritten; paths outside the directory are skipped.
                    if (IsInsideDirectory(pair.Key) && !System.IO.File.Exists(pair.Key))
                    {
                        WriteFile(pair.Key, pair.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Keys are the paths Directory.GetFiles returns, which carry the directory prefix, so
        /// RestoreFiles can write each file back to the same place.
        /// </summary>
        private byte[] GetDirectoryData()
        {
            if (!DirectoryExits)
            {
                return null;
            }

            string[] filesPaths = GetFiles();
            if (filesPaths.Length == 0)
            {
                return null;
            }

            Dictionary<string, byte[]> filesList = new Dictionary<string, byte[]>();
            foreach (string fileName in filesPaths)
            {
                filesList.Add(fileName, System.IO.File.ReadAllBytes(fileName));
            }

            return SerializationHelper.Serialize(filesList);
        }
        #endregion
        #endregion
    }
}
