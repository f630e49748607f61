using System.Reflection;
using System.ServiceProcess;

namespace Alrinor.Spider.BusinessCenter.Utils.Extensions
{
	public static class ServiceBaseExtensions
	{
		// SERVICE_ACCEPT_PRESHUTDOWN
		private const int AcceptPreShutdown = 0x100;

		/// <summary>
		/// Asks Windows for the pre-shutdown notice, so the service can stop before the system
		/// does. ServiceBase keeps the accepted commands in a private field.
		/// </summary>
		public static void EnablePreShutdown(this ServiceBase service)
		{
			var field = typeof(ServiceBase).GetField("_acceptedCommands", BindingFlags.Instance | BindingFlags.NonPublic);
			if (field != null)
				field.SetValue(service, (int)field.GetValue(service) | AcceptPreShutdown);
		}
	}
}
