/*
 * Keeps cache entries in isolated storage under a per-session directory, passing every operation
 * to an IsolatedStorageManager created for that directory.
 */
using System;
using Telerik.Reporting.Cache.Interfaces;

namespace Telerik.Reporting.Cache.IsolatedStorage
{
	[Serializable]
	class IsolatedStorageCache : Interfaces.ICache
	{
        private IsolatedStorageManager storageManager;

		public IsolatedStorageCache(string directory)
		{
			this.storageManager = new IsolatedStorageManager(directory);
		}

		#region ICache Members

		public bool HasValue(string key)
		{
			return this.storageManager.FileExists(key);
		}

		public byte[] GetValue(string key)
		{
            return this.storageManager.GetData(key);
		}

		public void SetValue(string key, byte[] value)
		{
			// A null value removes the entry instead of storing it, as the other caches do.
			if (value != null)
			{
                this.storageManager.SaveFile(key, value);
            }
			else
			{
                this.storageManager.DeleteFile(key);
            }
		}

		public void Clear()
		{
            this.storageManager.Clear();
		}

		public void Dispose()
		{
			// Entries are cleared before the directory itself is deleted.
			Clear();
			this.storageManager.DeleteDirectory();
		}

		#endregion
	}
}
