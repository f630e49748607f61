/*
 * Wraps a native CMonitorElementContainer pointer. The constructor rejects a null path and passes
 * it to Initialize, and Clear forwards to the native object. Dispose and the finalizer both end in
 * Cleanup, which finalizes and deletes the native object.
 */
using System;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using System.Security;
using Alrinor.Spider.MonitoringFramework.Abstractions;

namespace Alrinor.Spider.MonitoringFramework.Spider
{
	public partial class SpiderMonitoringElementContainer : IMonitoringElementContainer
	{
		public unsafe SpiderMonitoringElementContainer(string basePath)
		{
			this.m_container = null;
			if (basePath == null)
			{
				throw new ArgumentNullException("basePath");
			}
			this.Initialize(basePath);
		}

		~SpiderMonitoringElementContainer()
		{
			this.Dispose(false);
		}

		private void Destroy()
		{
			this.Cleanup();
		}

		private unsafe void Cleanup()
		{
			// The field is copied to a local and set to null afterwards, so a second Dispose, or
			// the finalizer after one, sees null and skips the native release.
			CMonitorElementContainer* container = this.m_container;
			if (container != null)
			{
				CMonitorElementContainer.Finalizer(container);
				NativeMethods.Delete(container, 80UL);
			}
			this.m_container = null;
			// KeepAlive stops this object from being finalized while the native call above still
			// uses its pointer.
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
				return;
			}
			this.Cleanup();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public virtual unsafe void Clear()
		{
			CMonitorElementContainer.Clear(this.m_container);
			GC.KeepAlive(this);
		}

		private unsafe CMonitorElementContainer* m_container;
	}
}
