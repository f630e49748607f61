using Alrinor.Spider.DataDispatcher.Abstractions;

namespace Alrinor.Spider.DataDispatcher.Unmanaged
{
	/// <summary>
	/// An event filter for a client.
	/// </summary>
	internal class DDFilterData : IDDFilterData
	{
	}
}
