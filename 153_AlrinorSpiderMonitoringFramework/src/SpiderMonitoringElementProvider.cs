/*
 * Holds a base name and a non-negative telnet port, and creates a new
 * SpiderMonitoringElementContainer for each requested path. Dispose, the finalizer and Stop all
 * reach NativeMethods.StopMonitoring, and the m_isStopped flag lets it run only once per provider.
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
	public class SpiderMonitoringElementProvider : IMonitoringElementProvider, IDisposable
	{
		public SpiderMonitoringElementProvider(string baseName, int telnetPort)
		{
			if (baseName == null)
			{
				throw new ArgumentNullException("baseName");
			}
			if (telnetPort < 0)
			{
				throw new ArgumentOutOfRangeException("telnetPort");
			}
			this.m_baseName = baseName;
			this.m_telnetPort = telnetPort;
			this.m_isStopped = false;
		}

		/// <summary>
		/// Passes port 0, which the check in the two-argument constructor accepts because only
		/// negative values are rejected.
		/// </summary>
		public SpiderMonitoringElementProvider(string baseName) : this(baseName, 0)
		{
		}

		~SpiderMonitoringElementProvider()
		{
			this.Dispose(false);
		}

		private void Destroy()
		{
			this.Cleanup();
		}

		private void Cleanup()
		{
			this.Stop();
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

		/// <summary>
		/// The provider keeps no reference to the returned container, so the caller must dispose
		/// it.
		/// </summary>
		public virtual IMonitoringElementContainer CreateContainer(string basePath)
		{
			return new SpiderMonitoringElementContainer(basePath);
		}

		public virtual void Stop()
		{
			// Once the flag is set, later calls from Dispose, the finalizer or user code return
			// here without calling native code again.
			if (this.m_isStopped)
			{
				return;
			}
			this.m_isStopped = true;
			NativeMethods.StopMonitoring();
			GC.KeepAlive(this);
		}

		private string m_baseName;

		private int m_telnetPort;

		private bool m_isStopped;
	}
}
