using Alrinor.Spider.DataDispatcher.Abstractions;

namespace Alrinor.Spider.DataDispatcher.Unmanaged
{
	/// <summary>
	/// One event through the dispatcher: either received from native code, or built from an event
	/// id and its payload to be sent.
	/// </summary>
	internal class DDTransfer : IDDTransfer
	{
		private readonly unsafe SPCOMM.CTransfer* m_transfer;

		private readonly int m_eventId;

		private readonly IStreamObject m_streamObject;

		public unsafe DDTransfer(SPCOMM.CTransfer* transfer)
		{
			m_transfer = transfer;
		}

		public DDTransfer(int eventId, IStreamObject streamObject)
		{
			m_eventId = eventId;
			m_streamObject = streamObject;
		}
	}
}
