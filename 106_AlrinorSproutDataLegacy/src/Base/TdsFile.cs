using Alrinor.Sprout.Data.Legacy.Import.TDS;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using System;
using System.Collections.Generic;
using System.IO;

namespace Alrinor.Sprout.Data.Legacy.Base
{
	/// <summary>
	/// Class that represents the TDS file format.
	/// </summary>
	internal class TdsFile : ILegacyFile
	{
		#region Constants
		/// <summary>
		/// The importer version reported by instances of the TDS type.
		/// </summary>
		internal const int ImporterVersion = 1;

		/// <summary>
		/// The name of the type that is used internally.
		/// </summary>
		internal const string NameInternal = "TDS";
		#endregion

		#region Fields
		/// <summary>
		/// The data source driving this legacy file.
		/// </summary>
		private IDataSource _dataSource;
		#endregion

		public IDataSource DataSource { get => _dataSource; set => _dataSource = value; }

		/// <summary>
		/// This is the only factory for TDS, so every usable instance is a TdsFileImport. A null or
		/// empty name and a file that does not exist are rejected before construction.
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

			return new TdsFileImport(fileName);
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unlike the other formats, which return null, export here always throws
		/// NotSupportedException, so callers must not rely on a null check.
		/// </summary>
		public ExportResult Export(DataContext dataContext)
		{
			// TDS format is import only.
			throw new NotSupportedException();
		}

		public ExportResult ExportTransformationSets(IList<TransformationSet> transformationSets, DataContext dataContext)
		{
			// TDS format is import only.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns null when dataContext is null. The dataSource argument is never read.
		/// </summary>
		public virtual ImportResult Import(DataContext dataContext, IDataSource dataSource = default(IDataSource))
		{
			if (dataContext != null)
			{
				if (this is TdsFileImport fileToExport)
				{
					return fileToExport.Import(dataContext);
				}
			}

			return null;
		}
		/// <summary>
		/// Always throws, even for an opened file, because TDS import carries no transformation
		/// sets.
		/// </summary>
		public ImportResult ImportTransformationSet(IList<ITransformationSet> transformationSets, DataContext dataContext)
		{
			// TDS import does not support transformation sets.
			throw new NotSupportedException();
		}

	}
}
