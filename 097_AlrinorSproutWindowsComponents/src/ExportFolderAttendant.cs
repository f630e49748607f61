namespace Alrinor.Sprout.Windows.Components
{
	using Caliburn.Micro;
	using Alrinor.Sprout.Branding;
	using Alrinor.Sprout.Data;
	using Alrinor.Sprout.Windows.Components.Properties;
	using Alrinor.Sprout.Windows.UserControls.TaskDialog;
	using NLog;
	using System;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows;

	/// <summary>
	/// Class which helps have an intermediate folder to export some files.
	/// The content of that folder is merged into the target folder afterwards.
	/// </summary>
	/// <example>
	/// Usage example:
	/// <code>
	/// var destinationFolder = @"c:\users\public\exportSamples";
	///
	/// // so first create an unused folder in destination folder
	/// using (var exportHelper = new ExportFolderAttendant(destinationFolder, true))
	/// {
	///   // export something to the folder which got created.
	///   var folderWhereFileHaveToBeExported = exportHelper.ExportPath;
	/// }
	/// // dispose then moves the folder content (subfolders and
	/// files) into the destination folder with the following rules:
	///
	/// // all destination files will remain, only files with same path are overwriten.
	/// </code>
	/// </example>
	public class ExportFolderAttendant : IDisposable
	{
		[Flags]
		private enum MergeForecastResult
		{
			NoMerge = 0,
			OverrideExistingFiles = 1,
			OrphanFileMyLeavedBehind = 1 << 1
		}

		private static readonly Logger Log = NLog.LogManager.GetCurrentClassLogger();
		private readonly bool askUserForOverwritting;
		private readonly string destinationFolder;
		private readonly Func<Window> parentWindow;
		private bool merged;
		private bool wasMoved;

		private readonly string path;

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="ExportFolderAttendant"/> class,
		/// with WithUserAsk parameter as default (false)
		/// </summary>
		/// <param name="destinationFolder">
		/// The destination folder.
		/// If it's not exists, will be created during merge
		/// </param>
		/// <param name="useTempFolder">
		/// If <c>true</c> - will create new path becouse AppFolder should have unique name.
		/// Otherwise contents of destinationFolder will be overwriten
		/// </param>
		public ExportFolderAttendant(string destinationFolder, bool useTempFolder)
			: this(destinationFolder, useTempFolder, false, null)
		{
		}

		/// <summary>
		/// Exports straight into the destination folder, with nothing to merge afterwards.
		/// </summary>
		public ExportFolderAttendant(string destinationFolder)
			: this(destinationFolder, false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportFolderAttendant" /> class.
		/// </summary>
		/// <param name="destinationFolder">
		/// The destination folder.
		/// If it's not exists, will be created during merge
		/// </param>
		/// <param name="useTempFolder">
		/// If <c>true</c> - will create new path becouse AppFolder should have unique name.
		/// Otherwise contents of destinationFolder will be overwriten
		/// </param>
		/// <param name="askUserForOverwritting">If <c>true</c> - will ask user for overwriten files or only aggregate</param>
		/// <param name="parentWindow">Parent window for asking question</param>
		public ExportFolderAttendant(string destinationFolder, bool useTempFolder, bool askUserForOverwritting, Func<Window> parentWindow)
		{
			this.destinationFolder = destinationFolder;
			this.askUserForOverwritting = askUserForOverwritting;
			this.parentWindow = parentWindow;
			if (useTempFolder)
			{
				Directory.CreateDirectory(destinationFolder);
				if (Directory.Exists(destinationFolder))
				{
					int index = 0;
					while (true)
					{
						DirectoryInfo tempFolder =
							new DirectoryInfo(Path.Combine(destinationFolder, $"#{Product.Name}{nameof(ExportFolderAttendant)}{index}"));
						// A candidate is only reclaimed when it is hidden and was created before
						// today, so a folder another running export is still filling today is
						// skipped and the loop moves on to the next index.
						if (tempFolder.Exists && tempFolder.CreationTime < DateTime.Today
												&& tempFolder.Attributes.HasFlag(FileAttributes.Hidden))
						{
							// Deletion runs in the background and failures are only logged; the
							// loop never waits for it, so the reclaimed index is not reused by
							// this instance.
							Task.Run(() =>
							{
								try
								{
									tempFolder.Delete(true);
								}
								catch (Exception e)
								{
									Log.Warn(e, Resources.ExportFolderAttendant_Dispose_Error_during_removing_temp_folder);
								}
							});
						}
						else if (!tempFolder.Exists)
						{
							// The first index with no folder becomes the export path; with folders
							// #0 and #1 present the path ends in index 2.
							this.path = tempFolder.FullName;
							break;
						}

						++index;
					}

					// The destination was created above when missing, so the export folder is
					// always created inside it.
					DirectoryInfo exportPath = Directory.CreateDirectory(this.ExportPath);
					// The hidden flag marks the folder as reclaimable by a later instance once the
					// day has passed.
					exportPath.Attributes |= FileAttributes.Hidden;
				}
			}
			else
			{
				this.path = destinationFolder;
				// Exporting straight into the destination means there is nothing to merge, so
				// Dispose does nothing.
				this.merged = true;
			}
		}

		public string ExportPath => this.path;

		public void Dispose()
		{
			if (!this.merged)
			{
				this.MergeToDestinationPath();
			}
		}

		/// <summary>
		/// Merges its temporary folder events content into destination folder.
		/// </summary>
		/// <returns>
		/// Nullable <c>False</c> when you want to retry export process, for example: many files has been aggregated, and the user
		/// specify to retry the export process.
		/// Nullable <c>True</c> when you want to continue without being aware that existing files will be overwritten, or that
		/// there was another error here.
		/// Null if merge alredy complete
		/// </returns>
		public bool? MergeToDestinationPath()
		{
			if (this.merged)
			{
				return null;
			}

			// Set before any work so a second call or Dispose after a failed or cancelled merge
			// returns null instead of merging again.
			this.merged = true;

			if (this.askUserForOverwritting)
			{
				MergeForecastResult forecastResult = this.CheckOverridingFiles();
				if (forecastResult.HasFlag(MergeForecastResult.OverrideExistingFiles))
				{
					// Stays 0 unless the dialog assigns it; only Cancel aborts, so Yes and No both
					// continue with the overwrite.
					TaskDialogResult result = 0;

					// The dialog must be shown on the UI thread; the call blocks until the user
					// answers so the result is set before it is read.
					Execute.OnUIThread(() =>
					{
						Window parent = this.parentWindow?.Invoke() ?? Application.Current.MainWindow;
						result = TaskDialog.Show(parent, Resources.FilesWillBeOverwriten, TaskDialogKind.YesNoCancel);
					});

					if (result == TaskDialogResult.Cancel)
					{
						// On cancel the exported files are discarded and the destination is left
						// untouched.
						Directory.Delete(this.ExportPath, true);
						return false;
					}
				}
			}

			try
			{
				MoveFolder(this.ExportPath, this.destinationFolder);
			}
			catch (Exception exception)
			{
				Execute.OnUIThread(() =>
				{
					Window parent = this.parentWindow?.Invoke() ?? Application.Current.MainWindow;
					TaskDialog.Show(parent, string.Empty, exception.Message, TaskDialogKind.Ok);
				});

				// The exported folder is still deleted by the finally block, so files not yet
				// moved are lost and files already moved stay in the destination.
				return false;
			}
			finally
			{
				// Set even when the move fails, so UpdateExportResult rewrites paths after a
				// partial merge as well.
				this.wasMoved = true;
				Directory.Delete(this.ExportPath, true);
			}

			return true;
		}

		/// <summary>
		/// Updates the export result paths to have the destination path set.
		/// </summary>
		/// <param name="exportResult">The export result.</param>
		public void UpdateExportResult(ExportResult exportResult)
		{
			if (!this.wasMoved)
			{
				return;
			}

			// A result at C:\out\#tmp0\a\b.csv becomes C:\out\a\b.csv; a path equal to the export
			// folder maps to the destination itself.
			if (exportResult.Path.StartsWith(this.ExportPath, StringComparison.InvariantCultureIgnoreCase))
			{
				exportResult.Path = exportResult.Path.Length == this.ExportPath.Length
										? this.destinationFolder
										: Path.Combine(
											this.destinationFolder,
											exportResult.Path.Substring(this.ExportPath.Length + 1));
			}

			// handle multioperations directive
			if (exportResult.AggregatedExportResults != null)
			{
				foreach (var operationExportResult in exportResult.AggregatedExportResults)
				{
					// Nested results are rewritten recursively so aggregated exports point into
					// the destination too.
					this.UpdateExportResult(operationExportResult);
				}
			}
		}

		/// <summary>
		/// Only compares top-level file names of one subfolder; deeper levels are not inspected.
		/// </summary>
		private static bool ContainsAdditionalFiles(object pathFromExport, object existingPath)
		{
			if (Directory.Exists((string)existingPath))
			{
				// both paths are existing folders
				string[] existingFiles = Directory.GetFiles((string)existingPath);
				for (int index = 0; index < existingFiles.Length; index++)
				{
					string existingFile = existingFiles[index];
					if (!File.Exists(Path.Combine(pathFromExport.ToString(), Path.GetFileName(existingFile))))
					{
						return true;
					}
				}

				return false;
			}

			return false;
		}

		/// <summary>
		/// Existing destination files with other names stay; a same-named file is deleted first
		/// because File.Move fails when the target exists.
		/// </summary>
		private static void MoveFolder(object source, object destination)
		{
			Directory.CreateDirectory((string)destination);

			string[] filesFromExport = Directory.GetFiles((string)source);
			for (int index = 0; index < filesFromExport.Length; index++)
			{
				string fileFromExport = filesFromExport[index];

				// path in desitnation folder
				string stringPath = Path.Combine((string)destination, Path.GetFileName(fileFromExport));
				if (File.Exists(stringPath))
				{
					try
					{
						File.Delete(stringPath);
					}
					catch (Exception e)
					{
						// Wraps the failure with the file name so the message shown to the user
						// names the blocked file.
						throw new IOException(
							string.Format(
								CultureInfo.InvariantCulture,
								Resources.ExportFolderAttendant_MoveFolder_Can_not_overwrite_file__0___File_may_be_write_protected_or_in_use_,
								fileFromExport),
							e);
					}
				}

				File.Move(fileFromExport, stringPath);
			}

			string[] directories = Directory.GetDirectories((string)source);
			for (int index = 0; index < directories.Length; index++)
			{
				string directory = directories[index];
				// Subfolders are merged recursively, creating each destination subfolder as
				// needed.
				MoveFolder(directory, Path.Combine((string)destination, Path.GetFileName(directory)));
			}
		}

		private MergeForecastResult CheckOverridingFiles()
		{
			MergeForecastResult result = MergeForecastResult.NoMerge;

			// An empty export folder can overwrite nothing, so no question is asked.
			if (!Directory.EnumerateFiles(this.ExportPath).Any() && !Directory.EnumerateDirectories(this.ExportPath).Any())
			{
				return result;
			}

			string[] currentMergingFiles = Directory.GetFiles(this.ExportPath);
			for (int index = 0; index < currentMergingFiles.Length; index++)
			{
				string currentMergingFile = currentMergingFiles[index];
				string currentDestinationPath = Path.Combine(this.destinationFolder, Path.GetFileName(currentMergingFile));

				if (!File.Exists(currentDestinationPath))
				{
					continue;
				}

				result |= MergeForecastResult.OverrideExistingFiles;
			}

			string[] subfolders = Directory.GetDirectories(this.ExportPath);
			for (int index = 0; index < subfolders.Length; index++)
			{
				string subExportFolder = subfolders[index];
				string subDestinationFolder = Path.Combine(this.destinationFolder, new DirectoryInfo(subExportFolder).Name);

				if (!Directory.Exists(subDestinationFolder))
				{
					continue;
				}

				// Any existing destination subfolder with the same name counts as an overwrite,
				// even when no file in it would be replaced.
				result |= MergeForecastResult.OverrideExistingFiles;

				if (ContainsAdditionalFiles(subExportFolder, subDestinationFolder))
				{
					result |= MergeForecastResult.OrphanFileMyLeavedBehind;
				}
			}

			return result;
		}
	}
}
