/*
 * Copies the files that match a pattern such as "C:\in\*.dll" into a destination folder. The
 * pattern is split into a directory ("C:\in") and a file-name wildcard ("*.dll"). Existing
 * destination files are overwritten. Failures are logged, not thrown: a failed file does not stop
 * the other files.
 */
using System;
using System.IO;
using Alrinor.Setup.Infinity.Postprocess.Logging;

namespace Alrinor.Setup.Infinity.Postprocess.Stages
{
	internal static class CopyFiles
	{
		public static void Copy(string searchPattern, string destinationFolder) {
			if (string.IsNullOrEmpty(searchPattern) || string.IsNullOrEmpty(destinationFolder)) {
				return;
			}

			SafeCopyFiles(searchPattern, destinationFolder);
		}

		private static void SafeCopyFiles(string searchPattern, string destinationFolder)
		{
			try
			{
				Log.Info($"Copy files. searchPattern='{searchPattern}'; destinationFolder='{destinationFolder}'");
				var directoryName = Path.GetDirectoryName(searchPattern);
				// A pattern with no directory part, such as "*.dll", gives an empty directoryName
				// and is skipped with a warning.
				if (string.IsNullOrEmpty(directoryName) || !Directory.Exists(directoryName))
				{
					Log.Warning("Directory path (parsed from search pattern) is empty or directory doesn't exist: " + directoryName);
					return;
				}

				var fileNameCriteria = Path.GetFileName(searchPattern);
				var files = Directory.GetFiles(directoryName, fileNameCriteria);

				if (files.Length == 0)
				{
					Log.Info($"No files matching the pattern '{fileNameCriteria}' found in the directory '{directoryName}'");
					return;
				}

				// The destination is created only when there is at least one file to copy.
				if (!Directory.Exists(destinationFolder))
					Directory.CreateDirectory(destinationFolder);

				foreach (var file in files)
				{
					try
					{
						Log.Info($"Copying the file '{file}' into '{destinationFolder}'");
						File.Copy(file, Path.Combine(destinationFolder, Path.GetFileName(file)), true);
					}
					catch (Exception e)
					{
						Log.Error($"Couldn't copy file '{file}'. Exception occurred {e}");
					}
				}
			}
			catch (Exception e)
			{
				Log.Error($"Copying files failed: {e}");
			}
		}
	}
}
