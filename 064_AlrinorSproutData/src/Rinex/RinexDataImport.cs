/*
 * Provides a RINEX import plug-in that checks candidate files and imports them into a DataContext
 * through RinexFile. Each import opens a file, calls its Import, disposes it in finally and logs
 * the open and import times. An exception is stored on the ImportResult rather than propagated,
 * and a placeholder DataSource is built from the file name. Audit log entries are then written to
 * the context's catalog.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Rinex
{
	[SproutDataImport("RINEX", 1)]
	internal sealed class RinexDataImport : IDataImport, IBatchDataImport
	{
		private const string name = "RINEX";

		private const int version = 1;

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Looks up localized display strings in this assembly's resources; it is created in the
		/// constructor.
		/// </summary>
		private ResourceManager resourceManager;

		public string Name => name;

		public int OrderIndex => 5;

		public string DisplayName => resourceManager.GetString("SupportedFileType_RINEX");

		public int Version => 1;

		private static Dictionary<string, string> GetDetails(string fullPath)
		{
			return RinexFile.GetPreview(fullPath);
		}

		public RinexDataImport()
		{
			resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(RinexDataImport).Assembly);
		}

		/// <summary>
		/// Labels the file with this importer's Name when RinexFile.IsValid accepts it, otherwise
		/// with FileDetailValue_Unknown. The preview dictionary must contain FileName and Size
		/// keys, because the dictionary indexer throws on a missing key. The raw size is kept in
		/// AllFileSize before that entry is replaced by its display text.
		/// </summary>
		public CheckFileResult CheckFile(string fullPath)
		{
			CheckFileResult result = new CheckFileResult(this, RinexFile.IsValid(fullPath) ? this.Name : "FileDetailValue_Unknown");
			result.FileDetails = RinexFile.GetPreview(fullPath);
			result.DisplayName = result.FileDetails["FileDetailKey_FileName"];
			string fileSizeKey = "FileDetailKey_Size";
			result.AllFileSize = Convert.ToInt64(result.FileDetails[fileSizeKey]);
			result.FileDetails[fileSizeKey] = FileSizeConverter.ToDisplayString(Convert.ToInt64(result.FileDetails[fileSizeKey]));
			return result;
		}

		/// <summary>
		/// Files are sorted with the default string comparer before import, so results come back in
		/// that order rather than the caller's. A file that fails does not stop the rest.
		/// </summary>
		public IEnumerable<ImportResult> Import(IEnumerable<string> fileNames, DataContext context)
		{
			List<ImportResult> resultList = new List<ImportResult>();
			Exception exception = null;
			string[] sortedFileNames = fileNames.ToArray();
			Array.Sort(sortedFileNames);
			string[] array = sortedFileNames;
			foreach (string fileName in array)
			{
				IRinexFile file = null;
				ImportResult result = new ImportResult();
				try
				{
					Stopwatch sw = Stopwatch.StartNew();
					file = RinexFile.Open(fileName);
					sw.Stop();
					Logger.Info<string, long>("Opened {0} in {1}ms", Path.GetFileName(fileName), sw.ElapsedMilliseconds);
					sw.Restart();
					result = file.Import(context);
					sw.Stop();
					Logger.Info<string, long>("Imported {0} in {1}ms", Path.GetFileName(fileName), sw.ElapsedMilliseconds);
				}
				catch (Exception e)
				{
					exception = e;
					result.Exception = exception;
					// When Open or Import threw, result is usually still the empty one created
					// above, so a DataSource is filled in to name the failed file.
					if (result.DataSource == null)
					{
						result.DataSource = new Alrinor.Sprout.Dom.DataSource
						{
							Name = Path.GetFileNameWithoutExtension(fileName),
							OriginalFilename = fileName,
							DataFormat = Name
						};
					}
				}
				finally
				{
					file?.Dispose();
				}
				resultList.Add(result);
			}
			// Several results get one aggregated audit entry, a single result gets its own entry,
			// and an empty list gets none; failed results are included.
			if (resultList.Count > 0)
			{
				if (resultList.Count > 1)
				{
					ImportResult importResult = new ImportResult();
					importResult.AggregatedImportResults = resultList;
					ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
				}
				else
				{
					ImportResult.CreateAuditLogEntry(context.Catalog, resultList[0]);
				}
			}
			return resultList;
		}

		public ImportResult Import(string fileName, DataContext context)
		{
			Exception exception = null;
			IRinexFile file = null;
			ImportResult result = new ImportResult();
			try
			{
				Stopwatch sw = Stopwatch.StartNew();
				file = RinexFile.Open(fileName);
				sw.Stop();
				Logger.Info<string, long>("Opened {0} in {1}ms", Path.GetFileName(fileName), sw.ElapsedMilliseconds);
				sw.Restart();
				result = file.Import(context);
				sw.Stop();
				Logger.Info<string, long>("Imported {0} in {1}ms", Path.GetFileName(fileName), sw.ElapsedMilliseconds);
			}
			catch (Exception e)
			{
				exception = e;
				result.Exception = exception;
				if (result.DataSource == null)
				{
					result.DataSource = new Alrinor.Sprout.Dom.DataSource
					{
						Name = Path.GetFileNameWithoutExtension(fileName),
						OriginalFilename = fileName,
						DataFormat = Name
					};
				}
			}
			finally
			{
				file?.Dispose();
			}
			// Unlike the batch overload, this writes an audit entry only when data was imported.
			if (result.HasDataImported)
			{
				ImportResult.CreateAuditLogEntry(context.Catalog, result);
			}
			return result;
		}

		/// <summary>
		/// Two anchored patterns (a dot followed by two digits and a letter, or .rx followed by a
		/// letter), then four plain extensions.
		/// </summary>
		public SupportedFileType[] SupportedFileTypes => new SupportedFileType[1]
		{
			new SupportedFileType(resourceManager.GetString("SupportedFileType_RINEX"), true, new string[6]
			{
				"^\\.[0-9]{2}[o|d|n|g|l|f|q|p]$",
				"^\\.rx[d|g|n|o]$",
				".rnx",
				".crx",
				".obs",
				".nav"
			})
		};

		public string[] DependentFileExtensions => new string[1] { "*" };

		public bool SupportsMultithreading => false;

	}
}
