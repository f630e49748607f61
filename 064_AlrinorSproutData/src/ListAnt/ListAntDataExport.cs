using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Resources;

using NLog;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Data.ListAnt
{
	[Export(typeof(IGNSSAntennaExport))]
	[PartMetadata("Name", ListAntDataExport.name)]
	[PartMetadata("Version", ListAntDataExport.version)]
	internal sealed class ListAntDataExport : IDataExport, IGNSSAntennaExport
	{
		private const string name = "LIST.ANT";
		private const string predefinedtFileName = name;
		private const int version = 1;

		/// <summary>
		/// Export Logger
		/// </summary>
		private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		private ResourceManager resourceManager;


		public ListAntDataExport()
		{
			resourceManager = new System.Resources.ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources",
				typeof(ListAntDataExport).Assembly);
		}

		#region IDataExport Members

		///<summary>
		/// Gets a value indicating whether [fix filename].
		///</summary>
		///<value><c>true</c> if [fix filename]; otherwise, <c>false</c>.</value>
		public bool IsFixFilename
		{
			get { return true; }
		}

		/// <summary>
		/// OrderIndex is used for sorting
		/// </summary>
		public int OrderIndex
		{
			get { return 45; }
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
			get { return resourceManager.GetString("SupportedFileType_ListAnt_DisplayName"); }
		}

		///<summary>
		/// Gets the name of the predefined filename.
		///</summary>
		public string PredefinedFilename
		{
			get { return predefinedtFileName; }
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
			get { return new[] {new SupportedFileType(resourceManager.GetString("SupportedFileType_ListAnt"), ".ant")}; }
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
			// The name passed in is ignored; the output is always called LIST.ANT, which matches
			// IsFixFilename being true.
			string s = Path.GetFileNameWithoutExtension(Path.Combine(path, predefinedtFileName));
			ExportResult result = new ExportResult(path, s);
			result.DataFormat = "LISTANT";

			if (gnssAntennas == null)
				return result;

			IListAntFile listAntFile = null;
			try
			{
				string s2 = predefinedtFileName;
				listAntFile = ListAntFile.New(s2, path);
				return listAntFile.ExportGNSSAntenna(context, gnssAntennas);
			}
			catch (Exception ex)
			{
				result.Exception = ex;
				Logger.ErrorException("Export failed", ex);
			}
			finally
			{
				if(listAntFile != null)
					listAntFile.Dispose();
			}

			return result;
		}
		#endregion
	}
}
