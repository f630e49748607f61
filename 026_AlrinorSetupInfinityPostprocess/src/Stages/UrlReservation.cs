/*
 * Adds and removes HTTP URL reservations by running netsh http urlacl. Add grants the reservation
 * to the builtin Users group, whose account name is resolved from its well-known SID. Each address
 * is joined into a single netsh argument string, so addresses containing whitespace or double
 * quotes are rejected first. Exceptions are logged and not rethrown.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Security.Principal;
using Alrinor.Setup.Infinity.Postprocess.Logging;

namespace Alrinor.Setup.Infinity.Postprocess.Stages
{
	internal class UrlReservation
	{
		public static void AddUrlReservation(string address)
		{
			try
			{
				Log.Info("Add URL reservation. URL="+address);
				if (!IsSafeArgument(address)) {
					Log.Error("URL contains whitespace or quotes and is rejected. URL=" + address);
					return;
				}
				// Resolving through the SID gives the group's name as the local system reports it,
				// not a fixed spelling.
				var identId = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
				var name = identId.Translate(typeof(NTAccount)).Value;
				if (string.IsNullOrWhiteSpace(name)) {
					Log.Error("Couldn't get builtin group 'Users'");
					return;
				}

				Log.Info("Builtin group 'users' recognized under the name="+name);
				ExecuteNetshCommand("http add urlacl url=" + address + " user=" + name);
			}
			catch (Exception e)
			{
				Log.Error($"Exception thrown when trying to do URL reservation for URL={address}. Exception: {e}");
			}
		}

		public static void RemoveUrlReservation(string address)
		{
			try
			{
				Log.Info("Remove URL reservation. URL="+address);
				if (!IsSafeArgument(address)) {
					Log.Error("URL contains whitespace or quotes and is rejected. URL=" + address);
					return;
				}
				ExecuteNetshCommand("http delete urlacl url=" + address);
			}
			catch (Exception e)
			{
				Log.Error($"Exception thrown when trying to delete URL reservation for URL={address}. Exception: {e}");
			}
		}

		private static bool IsSafeArgument(string value)
		{
			return value == null || !value.Any(c => char.IsWhiteSpace(c) || c == '"');
		}

		private static void ExecuteNetshCommand(string arguments)
		{
			var startInfo = new ProcessStartInfo("netsh", arguments)
			{
				CreateNoWindow = true,
				ErrorDialog = false,
				WindowStyle = ProcessWindowStyle.Hidden,
				UseShellExecute = false,
				RedirectStandardOutput = true,
			};
			
			Log.Info($"Starting command: {startInfo.FileName} {startInfo.Arguments}");
			var process = Process.Start(startInfo);
			if (process != null)
			{
				// Standard output is read to the end before waiting, so a full output buffer
				// cannot block the child process.
				var output = process.StandardOutput.ReadToEnd().Trim(' ', '\r', '\n');
				// Waits at most 2000 ms, and neither the wait result nor the exit code is checked;
				// only the captured output is logged.
				process.WaitForExit(2000);
				
				Log.Info("Captured output from netsh command");
				Log.Info(output);
			}
			else
			{
				Log.Error("Couldn't start netsh process. Arguments=" + arguments);
			}
		}
	}
}
