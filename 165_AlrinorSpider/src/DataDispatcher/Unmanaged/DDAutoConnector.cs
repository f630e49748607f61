/*
 * Keeps one process-wide native auto connector in a static pointer; Stop takes the pointer and
 * clears the field before deleting the object, so a second Stop finds null and does nothing.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Alrinor.Spider.DataDispatcher.Unmanaged
{
	internal partial class DDAutoConnector
	{
		internal static unsafe COMM.CAutoConnector* m_autoConnector;

		public static unsafe void Stop()
		{
			COMM.CAutoConnector* autoConnector = m_autoConnector;
			m_autoConnector = null;
			if (autoConnector != null)
			{
				NativeMethods.DeleteAutoConnector(autoConnector);
			}
		}

		static unsafe DDAutoConnector()
		{
			m_autoConnector = null;
		}
	}
}
