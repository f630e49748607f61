/*
 * Event data with a settable IConnection; the value is not checked.
 */
using System;

namespace Alrinor.Common.Web.Sockets
{
	public class NewConnectionEventArgs : EventArgs
	{
		public IConnection Connection { get; set; }
	}
}
