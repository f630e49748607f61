using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Resources;

using NLog;

using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Data.Rinex
{
	///<summary>
	/// Provides data export functionality for exporting rinex data.
	///</summary>
	[SproutDataExport(RinexDataExport.name, RinexDataExport.version)]
	sealed class RinexDataExport : IDataExport
	{
		private const string name = "RINEX";
		private const int version = 1;

		/// <summary>
		/// Export Logger
		/// </summary>
		private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		private ResourceManager resourceManager;

		/// <summary>
		/// Gets the relative path.
		/// </summary>
		/// <param name="filespec">The filespec.</param>
		/// <param name="folder">The folder.</param>
		/// <returns></returns>
		string GetRelativePath(string filespec, string folder)
		{
			Uri pathUri = new Uri(filespec);
			// Folders must end in a slash
			char scv_Separator = Path.DirectorySeparatorChar;
			// Without a trailing separator, MakeRelativeUri treats the last folder as a file and
			// the relative path loses that level.
			if (!folder.EndsWith(scv_Separator.ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase))
			{
				folder += Path.DirectorySeparatorChar;
			}
			Uri folderUri = new Uri(folder);
			return Uri.UnescapeDataString(folderUri.MakeRelativeUri(pathUri).ToString()
				.Replace('/', Path.DirectorySeparatorChar));
		}

		public RinexDataExport()
		{
			resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources",
				typeof(RinexDataExport).Assembly);
		}
		#region IDataExport Members

		///<summary>
		/// Gets a value indicating whether [fix filename].
		///</summary>
		public bool IsFixFilename
		{
			get { return true; }
		}

		/// <summary>
		/// OrderIndex is used for sorting
		/// </summary>
		public int OrderIndex
		{
			get { return 38; }
		}

		///<summary>
		/// Gets the name.
		///</summary>
		public string Name
		{
			get { return name; }
		}

		///<summary>
		/// Gets the display name.
		///</summary>
		public string DisplayName
		{
			get { return resourceManager.GetString("SupportedFileType_RINEX"); }
		}

		///<summary>
		/// Gets the name of the predefined filename.
		///</summary>
		public string PredefinedFilename
		{
			get { return string.Empty; }
		}
		#endregion

		#region IDataExport Members

		///<summary>
		/// Gets the version.
		///</summary>
		///<value>The version.</value>
		public int Version
		{
			get { return version; }
		}

		///<summary>
		/// Gets the type of the supported file.
		///</summary>
		///<value>The type of the supported file.</value>
		public SupportedFileType[] SupportedFileTypes
		{
			get
			{
				string rinexString = resourceManager.GetString("SupportedFileType_RINEX");
				return new[]
				       	{
				       		new SupportedFileType(rinexString, "^\\.[0-9]{2}[o|n|g|l|f|q|p]$")
				       	};
			}
		}

		///<summary>
		/// Gets a value indicating whether this instance supports multithreading.
		///</summary>
		public bool SupportsMultithreading
		{
			get { return false; }
		}

		///<summary>
		/// Gets the dependent file extensions.
		///</summary>
		public string[] DependentFileExtensions
		{
			get { return new[] {"*"}; }
		}

		///<summary>
		/// Gets the overwriting descriptor.
		///</summary>
		public DataExportFileOverwritingDescriptor OverwritingDescriptor
		{
			get { return DataExportFileOverwritingDescriptor.Complex; }
		}

		///<summary>
		/// Exports a file to the specified folder.
		///</summary>
		///<param name="fileName">Name of the file.</param>
		///<param name="folder">The folder.</param>
		///<param name="context">The context.</param>
		///<returns>Information returned about the export.</returns>
		public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
		{
			Exception exception = null;
			IRinexFile rinexFile = null;
			string fullFilename = Path.GetFileNameWithoutExtension(Path.Combine(folder, fileName));
			ExportResult result = new ExportResult(folder, fullFilename);
			result.DataFormat = name;

			Type[] CheckTypes = new[]
				{
					typeof (Alrinor.Sprout.Dom.Gnss.GNSSTrack), 
				};

			// The export is skipped, with no file created, when the catalogue has no GNSS tracks.
			using (var op = context.Catalog.BeginRead())
			{
				if (!op.Any(CheckTypes))
					return result;
			}

			try
			{
				Stopwatch stopwatch = Stopwatch.StartNew();
				rinexFile = RinexFile.New(fullFilename, folder);
				stopwatch.Stop();
				Logger.Info("Create new {0} in {1}ms", Path.GetFileName(fullFilename), stopwatch.ElapsedMilliseconds);

				stopwatch.Restart();
				// A successful export replaces the prepared result, so its folder and name come
				// from the writer.
				result = rinexFile.Export(context);
				stopwatch.Stop();
				Logger.Info("Exported {0} in {1}ms", Path.GetFileName(fullFilename), stopwatch.ElapsedMilliseconds);
			}
			catch (Exception ex)
			{
				exception = ex;
				result.Exception = exception;

			}
			finally
			{
				if (rinexFile != null)
				{
					rinexFile.Dispose();
				}
			}

			// An audit entry is written only for an export that produced data and did not fail.
			if (result.HasDataExported && result.Exception == null)
			{
				ExportResult.CreateAuditLogEntry(context, result);
			}
			return result;
		}
		#endregion
	}
}
