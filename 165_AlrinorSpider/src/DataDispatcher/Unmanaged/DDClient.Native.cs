using Alrinor.Spider.DataDispatcher.Abstractions;

namespace Alrinor.Spider.DataDispatcher.Unmanaged
{
	internal partial class DDClient
	{
		/// <summary>
		/// Creates the native client; received transfers go to the callback through OnReceive.
		/// </summary>
		public unsafe DDClient(IDDClientCallback callback, bool useAutoConnect)
		{
			m_clientCallback = callback;
			m_nativeClient = NativeMethods.CreateClient(useAutoConnect);
			m_notify = null;
		}

		/// <summary>
		/// Deletes the native client once; later calls find it null and do nothing.
		/// </summary>
		private unsafe void ReleaseNativeResources()
		{
			std.DDClientPtr* nativeClient = m_nativeClient;
			m_nativeClient = null;
			if (nativeClient != null)
			{
				NativeMethods.DeleteClient(nativeClient);
			}
		}
	}
}
