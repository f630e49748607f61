using Alrinor.Sprout.Data.Legacy.Export.SBG;
using Alrinor.Sprout.Data.Legacy.Import.SBG;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using System;
using System.Collections.Generic;
using System.IO;

namespace Alrinor.Sprout.Data.Legacy.Base
{
	/// <summary>
	/// Class that represents the SBG localization file format.
	/// </summary>
	internal class SbgLocalizationFile : ILegacyFile
	{
		#region Constants
		/// <summary>
		/// The exporter version reported by every instance of the SBG localization type.
		/// </summary>
		internal const int ExporterVersion = 1;

		/// <summary>
		/// The SBG localization specific file extension.
		/// </summary>
		internal const string FileExtension = ".lok";

		/// <summary>
		/// The importer version reported by every instance of the SBG localization type.
		/// </summary>
		internal const int ImporterVersion = 1;

		/// <summary>
		/// The name of the type that is used internally.
		/// </summary>
		internal const string NameInternal = "SBGLocalizationLOK";
		#endregion

		#region Fields
		/// <summary>
		/// The data source of this file.
		/// </summary>
		private IDataSource _dataSource;
		#endregion

		public IDataSource DataSource { get => _dataSource; set => _dataSource = value; }

		/// <summary>
		/// Creates the export variant; fileName is passed on unchecked, but an empty or null folder
		/// throws ArgumentNullException, so a new file always has a folder.
		/// </summary>
		public static ILegacyFile New(string fileName, string folder)
		{
			if (string.IsNullOrEmpty(folder))
			{
				throw new ArgumentNullException(nameof(folder));
			}

			return new SbgLocalizationFileExport(fileName, folder);
		}

		/// <summary>
		/// Opens the import variant only for a file that already exists; null or empty throws
		/// ArgumentNullException, a missing file throws ArgumentException.
		/// </summary>
		public static ILegacyFile Open(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException(nameof(fileName));
			}

			if (!File.Exists(fileName))
			{
				throw new ArgumentException("File does not exist", nameof(fileName));
			}

			return new SbgLocalizationFileImport(fileName);
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Only an instance created by New can export; an instance created by Open returns null
		/// rather than throwing.
		/// </summary>
		public virtual ExportResult Export(DataContext dataContext)
		{
			if (this is SbgLocalizationFileExport fileToExport)
			{
				return fileToExport.Export(dataContext);
			}

			return null;
		}

		public virtual ExportResult ExportTransformationSets(IList<TransformationSet> transformationSets, DataContext dataContext)
		{
			return (this as SbgLocalizationFileExport)?.ExportTransformationSets(transformationSets, dataContext);
		}

		/// <summary>
		/// The dataSource argument is not used. A null dataContext, or an instance created by New,
		/// yields null instead of an exception.
		/// </summary>
		public virtual ImportResult Import(DataContext dataContext, IDataSource dataSource = default(IDataSource))
		{
			if (dataContext != null)
			{
				if (this is SbgLocalizationFileImport fileToExport)
				{
					return fileToExport.Import(dataContext);
				}
			}

			return null;
		}

		/// <summary>
		/// Returns null when this instance was not created by Open, so callers must check the
		/// result.
		/// </summary>
		public virtual ImportResult ImportTransformationSet(IList<ITransformationSet> transformationSets, DataContext dataContext)
		{
			return (this as SbgLocalizationFileImport)?.ImportTransformationSet(transformationSets, dataContext);
		}
	}
}
