using System;
using Alrinor.Spider.DataDispatcher.Abstractions;

namespace Alrinor.Spider.DataDispatcher.Unmanaged
{
	/// <summary>
	/// The name, id and password by which a client identifies itself to a server.
	/// </summary>
	internal class DDClientInfo : IDDClientInfo
	{
		private readonly string m_clientName;

		private readonly Guid m_clientId;

		private readonly string m_password;

		public DDClientInfo(string clientName, Guid clientId, string password)
		{
			m_clientName = clientName;
			m_clientId = clientId;
			m_password = password;
		}
	}
}
