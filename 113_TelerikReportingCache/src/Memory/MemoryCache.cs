/*
 * Keeps cache entries in a dictionary held by the object itself, so entries live only as long as
 * the instance or its serialized copy.
 */
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Cache.Memory
{
	[Serializable]
	class MemoryCache : Interfaces.ICache
	{
		private IDictionary<string, byte[]> sessionState;

        public MemoryCache()
        {
            this.sessionState = new Dictionary<string, byte[]>();
        }

		#region ICache Members

		public bool HasValue(string key)
		{
			return sessionState.ContainsKey(key);
		}

		public byte[] GetValue(string key)
		{
            byte[] value;
			if (sessionState.TryGetValue(key, out value))
            {
                return value;
            }
		    return null;
		}

		public void SetValue(string key, byte[] value)
		{
			// Storing null removes the key, so HasValue and GetValue treat null as absent.
			if (value != null)
			{
				sessionState[key] = value;
			}
			else
			{
				sessionState.Remove(key);
            }
		}

		public void Clear()
		{
			sessionState.Clear();
		}

		public void Dispose()
		{
			// Disposal only empties the dictionary; the instance stays usable afterwards.
			this.sessionState.Clear();
		}
		#endregion
	}
}
