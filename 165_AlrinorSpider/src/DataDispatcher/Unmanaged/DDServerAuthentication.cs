using Alrinor.Spider.DataDispatcher.Abstractions;

namespace Alrinor.Spider.DataDispatcher.Unmanaged
{
	/// <summary>
	/// How a server checks its clients: not at all, by a password, or by a password kept in the
	/// registry under a key and value name.
	/// </summary>
	internal class DDServerAuthentication : IDataDispatcherAuthentication
	{
		private readonly string m_password;

		private readonly string m_regKey;

		private readonly string m_regValue;

		public DDServerAuthentication()
		{
		}

		public DDServerAuthentication(string password)
		{
			m_password = password;
		}

		public DDServerAuthentication(string regKey, string regValue)
		{
			m_regKey = regKey;
			m_regValue = regValue;
		}
	}
}
