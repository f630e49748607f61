using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Configuration;

namespace Alrinor.Spider.BusinessCenter.Utils
{
	public static class SettingsTool
	{
		/// <summary>
		/// The settings in the order they override each other: the given defaults, the
		/// appsettings files of the content root, the environment (SBC_ prefix) and the command
		/// line. The "SBC:Ssl:Enabled" setting switches HTTPS on.
		/// </summary>
		public static IConfigurationBuilder AddSbcConfiguration(IConfigurationBuilder builder, string[] args, IDictionary<string, string> defaults)
		{
			builder.Sources.Insert(0, new Microsoft.Extensions.Configuration.Memory.MemoryConfigurationSource { InitialData = defaults });
			builder.AddJsonFile(Path.Combine(Directory.GetCurrentDirectory(), "appsettings.json"), optional: true)
				.AddEnvironmentVariables("SBC_")
				.AddCommandLine(args ?? new string[0]);
			var configuration = builder.Build();
			SSLConfiguration.Instance.IsSslEnabled = configuration.GetValue("SBC:Ssl:Enabled", false);
			return builder;
		}
	}
}
