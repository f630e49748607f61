using System;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.UAMAdminServer;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
	/// <summary>
	/// Where no Spider server can be reached, the setting SBC:InMemorySpiderServer:Enabled starts
	/// its in-memory stand-in in-process, with the users under SBC:InMemorySpiderServer:Users, in
	/// place of the net.tcp client.
	/// </summary>
	internal static class InMemorySpiderServer
	{
		public static void AddIfEnabled(IServiceCollection services, IConfiguration configuration)
		{
			var section = configuration.GetSection("SBC:InMemorySpiderServer");
			if (!section.GetValue("Enabled", false)) return;
			var server = new InMemoryUAMAdminService();
			foreach (var user in section.GetSection("Users").GetChildren())
				server.AddUser(user["UserName"], user["Password"], Enum.Parse<UserPrivileges>(user["Privileges"]));
			services.AddSingleton(server.Contract);
		}
	}
}
