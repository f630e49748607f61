using System;
using Alrinor.Spider.DataDispatcher.Abstractions;

namespace Alrinor.Spider.DataDispatcher.Unmanaged
{
	/// <summary>
	/// The version of the server a client is connected to.
	/// </summary>
	internal class DataDispatcherInfo : IDataDispatcherInfo
	{
		public DataDispatcherInfo(Version version)
		{
			Version = version;
		}

		public Version Version { get; }
	}
}
