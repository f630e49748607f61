namespace Alrinor.Spider.DataDispatcher.Unmanaged
{
	internal partial class DDAutoConnector
	{
		/// <summary>
		/// Creates the native auto connector once; a repeated Start keeps the running one.
		/// </summary>
		public static unsafe void Start()
		{
			if (m_autoConnector == null)
			{
				m_autoConnector = NativeMethods.CreateAutoConnector();
			}
		}
	}
}
