/*
 * Keeps named byte arrays as files in one directory of the user and domain scoped isolated store,
 * opening the store anew for each public call and disposing it afterwards. Saving creates the
 * directory on demand, while existence checks, listings and reads treat a missing directory as
 * empty. Custom serialization carries the files with the object: GetObjectData reads every file
 * into a dictionary and serializes it, and the deserializing constructor writes them back,
 * skipping names already in the store. Clear and DeleteDirectory write failures to Trace instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization;

namespace Telerik.Reporting.Cache.IsolatedStorage
{
    [Serializable]
	class IsolatedStorageManager : ISerializable
	{
        const string DirectoryNameKey = "DirectoryName";
        const string DirectoryDataKey = "DirectoryData";

		/// <summary>
		/// Directory inside the store that holds every file; all file paths are built from it with
		/// Path.Combine.
		/// </summary>
		string directory;

		public IsolatedStorageManager(string directory)
		{
			this.directory = directory;
		}

        /// <summary>
        /// Deserializing constructor: restores the directory name, then re-creates its files from
        /// the serialized dictionary; RestoreFiles returns early when that dictionary is null or
        /// empty.
        /// </summary>
        protected IsolatedStorageManager(SerializationInfo info, StreamingContext context)
        {
            this.directory = info.GetString(DirectoryNameKey);
            byte[] allData = (byte[])info.GetValue(DirectoryDataKey, typeof(byte[]));
            Dictionary<string, byte[]> fileData = SerializationHelper.Deserialize<Dictionary<string, byte[]>>(allData);
            this.RestoreFiles(fileData);
        }


		/// <summary>
		/// Each call returns a new store handle, which every caller disposes through using.
		/// </summary>
		internal static IsolatedStorageFile GetStorage()
		{
			return IsolatedStorageFile.GetUserStoreForDomain();
		}

		public void SaveFile(string name, byte[] value)
		{
            using (IsolatedStorageFile storage = GetStorage())
            {
                // The directory has to exist before a file stream can be created inside it.
                this.EnsureDirectoryCreated(storage);
                SaveFile(name, value, storage);
            }
		}

		public void DeleteFile(string name)
		{
            using (IsolatedStorageFile storage = GetStorage())
            {
                DeleteFile(storage, name);
            }
		}


		public bool FileExists(string name)
		{
            using (IsolatedStorageFile storage = GetStorage())
            {
                return FileExists(storage, name);
            }     
		}

		/// <summary>
		/// Deletes the files but leaves the directory. A failure on one file is logged and the loop
		/// goes on, while a failure opening the store or listing files is logged once with the
		/// directory name.
		/// </summary>
		public void Clear()
		{   
            try
            {   
                using (IsolatedStorageFile storage = GetStorage())
                {
                    String[] files = GetAllFiles(storage);
                    foreach (string file in files)
                    {
                        try
                        {
                            DeleteFile(storage, file);
                        }
                        catch (Exception)
                        {
                            string msg = string.Format("Unable to delete file: '{0}'.", file);
                            Trace.WriteLine(msg);
                        }
                    }
                }
            }
            catch (Exception)
            {
                string msg = string.Format("Unable to delete files: '{0}'.", directory);
                Trace.WriteLine(msg);
            }
		}

		/// <summary>
		/// Removes the directory itself when it exists; any exception from the store is caught and
		/// logged, not thrown.
		/// </summary>
		public void DeleteDirectory()
		{
			try
			{   
                using (IsolatedStorageFile storage = GetStorage())
                {
                    if (DirectoryExists(storage))
                    {
                        storage.DeleteDirectory(directory);
                    }
                }
			}
			catch (Exception)
			{
                string msg = string.Format("Unable to delete directory: '{0}'.", directory);
                Trace.WriteLine(msg);
			}
		}

		public byte[] GetData(string name)
		{
            using (IsolatedStorageFile storage = GetStorage())
            {
                return GetFileData(storage, name);
            }
		}

        void EnsureDirectoryCreated(IsolatedStorageFile storage)
        {
            if (!DirectoryExists(storage))
            {
                storage.CreateDirectory(directory);
            }
        }

        void SaveFile(string name, byte[] data, IsolatedStorageFile storage)
		{
            // FileMode.Create overwrites an existing file of the same name, so saving replaces the
            // old bytes.
            using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(GetPath(name), FileMode.Create, storage))
            {
                stream.Write(data, 0, data.Length);
            }
		}

        void DeleteFile(IsolatedStorageFile storage, string name)
		{
			// Deleting a name with no file is a no-op.
			if (FileExists(storage, name))
			{
                storage.DeleteFile(GetPath(name));
			}
		}

        void RestoreFiles(Dictionary<string, byte[]> fileData)
        {
            if (fileData == null || fileData.Count == 0)
            {
                return;
            }

            using (IsolatedStorageFile storage = GetStorage())
            {
                this.EnsureDirectoryCreated(storage);
                foreach (KeyValuePair<string, byte[]> keyAndValue in fileData)
                {
                    // Files already in the store are kept; the serialized copy is written only for
                    // names that are missing.
                    if (!FileExists(storage, keyAndValue.Key))
                    {
                        this.SaveFile(keyAndValue.Key, keyAndValue.Value, storage);
                    }
                }
            }
        }

        bool FileExists(IsolatedStorageFile storage, string name)
        {
            if (!DirectoryExists(storage))
            {
                return false;
            }

            string path = GetPath(name);
            // The full path is used as the search pattern, so a non-empty result means that exact
            // file exists.
            string[] files = storage.GetFileNames(path);
            return files.Length > 0;
        }

        bool DirectoryExists(IsolatedStorageFile storage)
        {
            // Same pattern lookup for the directory: a non-empty result means it exists.
            string[] directories = storage.GetDirectoryNames(directory);
            return directories.Length > 0;
        }

        string[] GetAllFiles(IsolatedStorageFile storage)
        {
            if (!DirectoryExists(storage))
            {
                return new string[0];
            }

            // The * pattern lists every file name in the directory; the names carry no directory
            // part, which GetPath adds back when they are deleted or read.
            string path = Path.Combine(directory, "*");
            return storage.GetFileNames(path);
        }

        string GetPath(string name)
        {
            return Path.Combine(directory, name);
        }

        byte[] GetFileData(IsolatedStorageFile storage, string name)
        {
            // A missing directory yields null; a missing file in an existing directory lets the
            // FileMode.Open exception reach the caller.
            if (!DirectoryExists(storage))
            {
                return null;
            }
            using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(GetPath(name), FileMode.Open, storage))
            {
                byte[] buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
                return buffer;
            }
        }

        /// <summary>
        /// Collects every file as name to bytes for serialization; returns null when the directory
        /// is missing or has no files.
        /// </summary>
        Dictionary<string, byte[]> LoadDirectoryData()
		{
            using (IsolatedStorageFile storage = GetStorage())
            {
                string[] files = this.GetAllFiles(storage);
                if (files.Length == 0)
                {
                    return null;
                }

                Dictionary<string, byte[]> data = new Dictionary<string, byte[]>();
                foreach (string file in files)
                {
                    data.Add(file, this.GetFileData(storage, file));
                }

                return data;
            }
		}

        /// <summary>
        /// Stores the directory name and the serialized contents of all its files under the two
        /// keys the deserializing constructor reads back.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(DirectoryNameKey, directory);
            info.AddValue(DirectoryDataKey, SerializationHelper.Serialize(LoadDirectoryData()));
        }
    }
}
