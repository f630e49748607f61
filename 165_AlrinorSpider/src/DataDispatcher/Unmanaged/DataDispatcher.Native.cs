using System;
using Alrinor.Spider.DataDispatcher.Abstractions;

namespace Alrinor.Spider.DataDispatcher.Unmanaged
{
	internal partial class DataDispatcher
	{
		/// <summary>
		/// Creates the native dispatcher. No native notifications are wired, so m_notify stays
		/// null.
		/// </summary>
		public unsafe DataDispatcher(string serverName, Guid serverUniqueId, IDataDispatcherAuthentication authentication, IDataDispatcherCallback callback)
		{
			m_nativeDispatcher = NativeMethods.CreateDispatcher();
			m_notify = null;
		}

		/// <summary>
		/// Deletes the native dispatcher once; later calls find it null and do nothing.
		/// </summary>
		private unsafe void ReleaseNativeResources()
		{
			std.DataDispatcherPtr* nativeDispatcher = m_nativeDispatcher;
			m_nativeDispatcher = null;
			if (nativeDispatcher != null)
			{
				NativeMethods.DeleteDispatcher(nativeDispatcher);
			}
		}
	}
}
