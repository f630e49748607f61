using System;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.UAMAdminServer;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
	/// <summary>
	/// Where no Spider server can be reached, the setting SBC:InMemorySpiderServer:Enabled starts
	/// its in-memory stand-in in-process, with the users, packages, products, logged rover
	/// connections and reference-station sites (latitude and longitude in radians, as a Site holds
	/// them) under SBC:InMemorySpiderServer:Users, :Packages, :Products, :Connections and :Sites, in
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
			foreach (var package in section.GetSection("Packages").GetChildren())
				server.AddPackage(package["Name"], package["ArticleNumber"]);
			foreach (var product in section.GetSection("Products").GetChildren())
				server.AddProduct(product["ProductName"], product["HostName"]);
			foreach (var connection in section.GetSection("Connections").GetChildren())
				server.AddConnection(connection["SubscriptionId"], connection.GetValue<int>("UserId"), connection.GetValue<DateTimeOffset>("Start"), connection.GetValue<DateTimeOffset>("End"));
			foreach (var site in section.GetSection("Sites").GetChildren())
				server.AddSite(new Site { SiteCode = site["SiteCode"], SiteName = site["SiteName"], SiteServerName = site["SiteServerName"],
					SiteLatitude = site.GetValue<double>("SiteLatitude"), SiteLongitude = site.GetValue<double>("SiteLongitude"), SiteHeight = site.GetValue<double>("SiteHeight") });
			services.AddSingleton(server.Contract);
		}
	}
}
