using System.IO;
using Microsoft.Extensions.Configuration;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Alrinor.Spider.BusinessCenter.Utils
{
	public static class NLogHelper
	{
		/// <summary>
		/// Uses nlog.config beside the program when there is one; else logs at the level of the
		/// "SBC:LogLevel" setting (Info when unset) to the console and to
		/// logs/{baseName}.log.
		/// </summary>
		public static void SetupLogging(string baseName, IConfiguration configuration)
		{
			if (File.Exists(Path.Combine(Directory.GetCurrentDirectory(), "nlog.config"))) return;
			var level = LogLevel.FromString(configuration?["SBC:LogLevel"] ?? "Info");
			var config = new LoggingConfiguration();
			var layout = "${longdate} ${level:uppercase=true} ${logger} ${message} ${exception:format=tostring}";
			config.AddRule(level, LogLevel.Fatal, new ConsoleTarget("console") { Layout = layout });
			config.AddRule(level, LogLevel.Fatal, new FileTarget("file") { FileName = Path.Combine("logs", baseName + ".log"), Layout = layout });
			LogManager.Configuration = config;
		}
	}
}
