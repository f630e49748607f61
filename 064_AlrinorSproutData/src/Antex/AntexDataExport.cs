using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Resources;

using NLog;

using Alrinor.Sprout.Dom;
using System.IO;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Data.Antex
{
	///<summary>
	/// Provides data export functionality for exporting antex data.
	///</summary>
	[Export(typeof(IGNSSAntennaExport))]
	[PartMetadata("Version", 1)]
	[PartMetadata("Name", AntexDataExport.name)]
	internal sealed class AntexDataExport : IDataExport, IGNSSAntennaExport
	{
		private const string name = "Antex";
		private const int version = 1;

		/// <summary>
		/// Export Logger
		/// </summary>
		private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		private ResourceManager resourceManager;

		public AntexDataExport()
		{
			resourceManager = new System.Resources.ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources",
				typeof(AntexDataExport).Assembly);
		}

		#region IDataExport Members

		///<summary>
		/// Gets a value indicating whether this instance is fix filename.
		///</summary>
		public bool IsFixFilename
		{
			get { return false; }
		}


		/// <summary>
		/// OrderIndex is used for sorting
		/// </summary>
		public int OrderIndex
		{
			get { return 44; }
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
			get { return resourceManager.GetString("SupportedFileType_ANTEX_DisplayName"); }
		}

		///<summary>
		/// Gets the name of the predefined file.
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
		public int Version
		{
			get { return version; }
		}

		#region IDataExport Members

		///<summary>
		/// Gets the type of the supported file.
		///</summary>
		///<value>The type of the supported file.</value>
		public SupportedFileType[] SupportedFileTypes
		{
			get { return new[] {new SupportedFileType(resourceManager.GetString("SupportedFileType_ANTEX"), new[] {".atx", ".rtx"})}; }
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

		#endregion

		///<summary>
		/// Exporting the whole catalog is not supported.
		///</summary>
		///<param name="fileName">Name of the file.</param>
		///<param name="folder">The folder.</param>
		///<param name="context">The context.</param>
		///<returns>Information returned about the export.</returns>
		public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
		{
			throw new NotSupportedException();
		}

		#endregion

		#region IGNSSAntennaExport Members

		public ExportResult ExportGNSSAntenna(string filename, string path, DataContext context, IEnumerable<IGNSSAntenna> gnssAntennas)
		{
			// Any extension in the given name is removed; the ANTEX writer chooses its own.
			string s = Path.GetFileNameWithoutExtension(Path.Combine(path, filename));
			ExportResult result = new ExportResult(path, s);
			result.DataFormat = "ANTEX";

			// A null antenna list returns an empty result without creating a file.
			if (gnssAntennas == null)
				return result;

			IAntexFile atxFile = null;
			try
			{
				atxFile = AntexFile.New(s, path);
				return atxFile.ExportGNSSAntenna(context, gnssAntennas);
			}
			catch (Exception ex)
			{
				result.Exception = ex;
				Logger.ErrorException("Export failed", ex);
			}
			finally
			{
				if(atxFile != null)
					atxFile.Dispose();
			}

			return result;
		}
		#endregion
	}
}
