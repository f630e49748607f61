using Alrinor.Sprout.Data.Legacy.Export.TrimbleDC;
using Alrinor.Sprout.Data.Legacy.Import.TrimbleDC;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using System;
using System.Collections.Generic;
using System.IO;

namespace Alrinor.Sprout.Data.Legacy.Base
{
	/// <summary>
	/// Class that represents the Trimble DC file format.
	/// </summary>
	internal class TrimbleDcFile : ILegacyFile
	{
		#region Constants
		/// <summary>
		/// The exporter version reported by every instance of the Trimble DC type.
		/// </summary>
		internal const int ExporterVersion = 1;

		/// <summary>
		/// The trimble dc specific file extension.
		/// </summary>
		internal const string FileExtension = ".dc";

		/// <summary>
		/// The importer version reported by every instance of the Trimble DC type.
		/// </summary>
		internal const int ImporterVersion = 1;

		/// <summary>
		/// The name of the type that is used internally.
		/// </summary>
		internal const string NameInternal = "TrimbleDC";
		#endregion

		#region Fields
		/// <summary>
		/// The WGS84 ellipsoid.
		/// </summary>
		internal static readonly Ellipsoid WGS84Ellipsoid;

		/// <summary>
		/// The data source of this file.
		/// </summary>
		private IDataSource _dataSource;
		#endregion

		public IDataSource DataSource { get => _dataSource; set => _dataSource = value; }

		/// <summary>
		/// Same rule as Open in reverse: a folder is required, and fileName is handed to the
		/// exporter as given.
		/// </summary>
		public static ILegacyFile New(string fileName, string folder)
		{
			if (!string.IsNullOrEmpty(folder))
			{
				return new TrimbleDcFileExport(fileName, folder);
			}

			throw new ArgumentNullException(nameof(folder));
		}

		/// <summary>
		/// A missing or empty file name and a file that does not exist are rejected here, so the
		/// importer always receives an existing path.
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

			return new TrimbleDcFileImport(fileName);
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Export and ExportTransformationSets work only on the instance returned by New and give
		/// null on an opened file.
		/// </summary>
		public virtual ExportResult Export(DataContext dataContext)
		{
			if (this is TrimbleDcFileExport fileToExport)
			{
				return fileToExport.Export(dataContext);
			}

			return null;
		}

		public virtual ExportResult ExportTransformationSets(IList<TransformationSet> transformationSets, DataContext dataContext)
		{
			return (this as TrimbleDcFileExport)?.ExportTransformationSets(transformationSets, dataContext);
		}

		/// <summary>
		/// The dataSource parameter is ignored, and null is returned for a null context or for an
		/// instance not created by Open.
		/// </summary>
		public virtual ImportResult Import(DataContext dataContext, IDataSource dataSource = default(IDataSource))
		{
			if (dataContext != null)
			{
				if (this is TrimbleDcFileImport fileToImport)
				{
					return fileToImport.Import(dataContext);
				}
			}

			return null;
		}

		public virtual ImportResult ImportTransformationSet(IList<ITransformationSet> transformationSets, DataContext dataContext)
		{
			return (this as TrimbleDcFileImport)?.ImportTransformationSet(transformationSets, dataContext);
		}

		/// <summary>
		/// Builds the shared WGS84 reference ellipsoid once for all Trimble DC instances. The
		/// flattening is the reciprocal of 298.257223563, about 0.0033528, and the semi-major axis
		/// is in metres.
		/// </summary>
		static TrimbleDcFile()
		{
			WGS84Ellipsoid = new Ellipsoid(nameof(WGS84Ellipsoid))
			{
				SemiMajorAxis = 6378137,
				Flattening = 1 / 298.257223563
			};
		}
	}
}
