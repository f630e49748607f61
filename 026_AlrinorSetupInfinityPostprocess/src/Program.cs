/*
 * Runs the postprocess in a fixed order: parse arguments, point the log at its file, reset URL
 * reservations, copy files, then update the JSON settings. A stage is skipped unless all of its
 * inputs were supplied. The process exits with 1 when an exception reaches Main, for example a
 * missing flag value, and with 0 otherwise.
 */
using System;
using System.Linq;
using Alrinor.Setup.Infinity.Postprocess.Configuration;
using Alrinor.Setup.Infinity.Postprocess.Logging;
using Alrinor.Setup.Infinity.Postprocess.Stages;

namespace Alrinor.Setup.Infinity.Postprocess
{
	class Program
	{
		private static void AddRemoveUrlReservations(Config config)
		{
			foreach (var url in config.UrlReservation)
			{
				// Every listed reservation is deleted first, so Install re-creates it fresh and
				// Uninstall only deletes it.
				UrlReservation.RemoveUrlReservation(url);
				if(config.ActionType == ActionType.Install) {
				  UrlReservation.AddUrlReservation(url);
				}
			}
		}

		private static string GetCommandLineArgumentsString(string[] args) {
			// Example: ["/log", "C:\\My Logs\\a.log"] is logged as /log "C:\My Logs\a.log".
			return string.Join(" ", args.Select(x => x.Contains(" ") ? $@"""{x}""" : $"{x}"));
		}

		private static void Main(string[] args)
		{
			try
			{
				var config = new Config(args);
				Log.LogFilePath = config.LogFilePath;

				Log.Info("Starting Alrinor Infinity setup postprocess");
								      
			        Log.Info("Command line arguments: " + GetCommandLineArgumentsString(args));
				AddRemoveUrlReservations(config);

				if(!string.IsNullOrEmpty(config.SourceSearchPattern) && !string.IsNullOrEmpty(config.DestinationFolder)) {
				  CopyFiles.Copy(config.SourceSearchPattern, config.DestinationFolder);
				}
				
				if(!string.IsNullOrEmpty(config.JsonSettingsPath) && !string.IsNullOrEmpty(config.InfinityLogDirectory)) {
				  UpdateAppsettingsJson.UpdateInfinityLocalAppdata(System.IO.Path.GetFullPath(config.JsonSettingsPath), config.InfinityLogDirectory);
				}

				Environment.Exit(0);
			}
			catch (Exception e)
			{
				Log.Error($"Failed to execute Alrinor Infinity setup postprocess: {e}");
				Environment.Exit(1);
			}
		}
	}
}
