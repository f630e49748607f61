using System;

namespace Telerik.Reporting.Cache
{
	/// <summary>
	/// Sends large values to one store and small ones to another; reads try the small store first.
	/// </summary>
	[Serializable]
	class SmartCache : Interfaces.ICache
	{
		private Interfaces.ICache smallState;
		private Interfaces.ICache largeState;

		public SmartCache(Interfaces.ICache smallState, Interfaces.ICache largeState)
		{
			this.smallState = smallState;
			this.largeState = largeState;
		}

		public bool HasValue(string key)
		{
			return this.smallState.HasValue(key) || this.largeState.HasValue(key);
		}

		public byte[] GetValue(string key)
		{
			if (this.smallState.HasValue(key))
			{
				return this.smallState.GetValue(key);
			}
			return this.largeState.GetValue(key);
		}

		public void SetValue(string key, byte[] value)
		{
			// Values of more than 84000 bytes go to the large store unless the key is already
			// held by the small store; a null value goes to the small store.
			if (value != null && value.Length > 84000 && !this.smallState.HasValue(key))
			{
				this.largeState.SetValue(key, value);
			}
			else
			{
				this.smallState.SetValue(key, value);
			}
		}

		public void Clear()
		{
			this.smallState.Clear();
			this.largeState.Clear();
		}

		public void Dispose()
		{
			this.smallState.Dispose();
			this.largeState.Dispose();
		}
	}
}
