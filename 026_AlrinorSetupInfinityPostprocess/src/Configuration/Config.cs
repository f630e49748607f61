/*
 * Turns the command-line array into read-only settings for the postprocess run. ParseArgs walks
 * the array, and each element it lands on must be a "/" flag. ReadArgument sets the matching
 * property and returns how many following values it consumed, and ParseArgs adds that to its index
 * to skip them. GetArgument reads those values by position and throws when the array ends too
 * early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Setup.Infinity.Postprocess.Logging;

namespace Alrinor.Setup.Infinity.Postprocess.Configuration
{
	internal class Config
	{
		public Config(string[] args)
		{
			if (args == null) throw new ArgumentNullException(nameof(args));
			ParseArgs(ref args);
		}

		/// <summary>
		/// Stays at Install, the enum's default member, when neither /i nor /u is given.
		/// </summary>
		public ActionType ActionType { get; private set; }
		/// <summary>
		/// Each /url flag appends one entry, so several reservations can be passed.
		/// </summary>
		public List<string> UrlReservation { get; } = new List<string>();
		public string LogFilePath { get; private set; }
		public string DestinationFolder { get; private set; }
		public string SourceSearchPattern { get; private set; }
		public string JsonSettingsPath { get; private set; }
		public string InfinityLogDirectory { get; private set; }

		private void ParseArgs(ref string[] args)
		{
			for (var i = 0; i < args.Length; i++)
			{
				// Only flag positions reach this check, because consumed values are skipped.
				if (!args[i].StartsWith("/")) throw new ArgumentException("Argument not recognized");
				var iAdd = ReadArgument(i, ref args);
				// Example: for ["/copy", "src\\*.dll", "dest", "/i"], the /copy case returns 2, i
				// becomes 2, and the loop increment moves it on to "/i" at 3.
				i += iAdd;
			}
		}

		private int ReadArgument(int index, ref string[] args)
		{
			switch (args[index])
			{
					case "/i":
						ActionType = ActionType.Install;
						Log.Info($"config: ActionType: {ActionType}");
						break;
					case "/u":
						ActionType = ActionType.Uninstall;
						Log.Info($"config: ActionType: {ActionType}");
						break;
					case "/log":
						LogFilePath = GetArgument(ref args, index + 1, "logfilePath");
						Log.Info($"config: Log: {LogFilePath}");
						return 1;
					case "/url":
						UrlReservation.Add(GetArgument(ref args, index+1, "url"));
						Log.Info($"config: url: {UrlReservation.Last()}");
						return 1;
					 case "/copy":
						SourceSearchPattern = GetArgument(ref args, index+1, "sourceSearchPattern");
						DestinationFolder = GetArgument(ref args, index + 2, "destinationDirectory");
						Log.Info($"config: Copy from {SourceSearchPattern} to {DestinationFolder}"); 
						return 2;
					case "/jsonSettings":
						JsonSettingsPath = GetArgument(ref args, index + 1, "jsonSettingsPath");
						Log.Info($"config: JsonSettingsPath: {JsonSettingsPath}"); 
						return 1;
					case "/infinityLogDir":
						InfinityLogDirectory = GetArgument(ref args, index + 1, "infinityLogDirectory");
						Log.Info($"config: InfinityLogDirectory: {InfinityLogDirectory}"); 
						return 1;
					// An unknown flag consumes nothing, so a value after it is read as the next
					// flag and throws unless it also starts with "/".
					default:
						Log.Warning("config: Unrecognized argument: " + args[index]);
						break;
			}
			
			return 0;
		}
		
		private static string GetArgument(ref string[] args, int index, string argumentName)
		{
			// Example: "/log" as the last element asks for index 1 of a one-element array and
			// throws.
			if (index >= args.Length)
				throw new ArgumentException("Missing argument " + argumentName);
			return args[index];
		}
	}

	enum ActionType
	{
		Install,
		Uninstall,
	}
}
