/*
 * Wraps a native data dispatcher server; its listen calls pass straight through to native methods
 * on the dispatcher pointer, and managed disposal releases the native side.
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
	internal partial class DataDispatcher : IDataDispatcher
	{
		private unsafe std.DataDispatcherPtr* m_nativeDispatcher;

		private unsafe SPCOMM.IDataDispatcherNotify* m_notify;

		private void Destroy()
		{
			ReleaseNativeResources();
		}

		public virtual unsafe void StopListen()
		{
			NativeMethods.StopListen(NativeMethods.GetDispatcher(m_nativeDispatcher));
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool StartListen(ushort usServerPort)
		{
			// The native result is returned unchanged; KeepAlive after the call keeps the object,
			// and so m_nativeDispatcher, alive until StartListen has finished with the port.
			bool num = NativeMethods.StartListen(NativeMethods.GetDispatcher(m_nativeDispatcher), usServerPort);
			GC.KeepAlive(this);
			return num;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Destroy();
				return;
			}
			ReleaseNativeResources();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
