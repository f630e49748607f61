/*
 * Wraps a native data dispatcher client: it reads the server's version info through the native
 * pointer, forwards received native transfers to the managed callback as DDTransfer objects, and
 * releases native resources on dispose.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using Alrinor.Spider.DataDispatcher.Abstractions;

namespace Alrinor.Spider.DataDispatcher.Unmanaged
{
	internal partial class DDClient : IDDClient
	{
		private unsafe std.DDClientPtr* m_nativeClient;

		private IDDClientCallback m_clientCallback;

		private unsafe SPCOMM.IDDClientNotify* m_notify;

		public virtual unsafe IDataDispatcherInfo ServerInfo
		{
			get
			{
				SPCOMM.DDServerInfo* info = NativeMethods.GetServerInfo(NativeMethods.GetClient(m_nativeClient));
				DataDispatcherInfo result = new DataDispatcherInfo(new Version(NativeMethods.GetMajorVersion(info), NativeMethods.GetMinorVersion(info), NativeMethods.GetBuildVersion(info), NativeMethods.GetRevisionVersion(info)));
				// KeepAlive keeps this object from being collected, with its native resources
				// released, before the native calls that use m_nativeClient have returned.
				GC.KeepAlive(this);
				return result;
			}
		}

		internal unsafe void OnReceive(SPCOMM.CTransfer* transfer)
		{
			m_clientCallback.OnReceive(new DDTransfer(transfer));
		}

		private void Destroy()
		{
			ReleaseNativeResources();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Destroy();
				return;
			}
			// Both branches end in ReleaseNativeResources, since Destroy only calls it, so the
			// flag changes nothing here.
			ReleaseNativeResources();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
