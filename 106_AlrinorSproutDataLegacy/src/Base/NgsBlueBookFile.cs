/*
 * Represents an NGS Blue Book legacy file that supports export only. New checks the file name and
 * folder and returns an NgsBlueBookFileExport, which Export hands the work to. Open, import and
 * transformation-set export all throw NotSupportedException, and Dispose has nothing to release.
 */
using Alrinor.Sprout.Data.Legacy.Export.NGS;
using Alrinor.Sprout.Dom;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Legacy.Base
{
	internal class NgsBlueBookFile : ILegacyFile, IDisposable
	{
		internal const string Extension = ".G";

		internal const string GFileExtension = ".gfl";

		internal const string StationNameFileExtension = ".lst";

		internal const string BFileExtension = ".bf0";

		internal const string B1FileExtension = ".bf1";

		private IDataSource dataSource;

		public IDataSource DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
			}
		}

		/// <summary>
		/// A null or empty file name or folder throws ArgumentException before any export object is
		/// created.
		/// </summary>
		public static ILegacyFile New(string fileName, string folder)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(146));
			}
			if (string.IsNullOrEmpty(folder))
			{
				throw new ArgumentException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(14454));
			}
			return new NgsBlueBookFileExport(fileName, folder);
		}

		/// <summary>
		/// Existing files of this format cannot be read, so instances come only from New.
		/// </summary>
		public static ILegacyFile Open(string fileName)
		{
			throw new NotSupportedException();
		}

		public void Dispose()
		{
		}

		public virtual ExportResult Export(DataContext dataContext)
		{
			// The null check comes before the type check, so a null context throws even on
			// instances that cannot export.
			if (dataContext == null)
			{
				throw new ArgumentNullException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(1070));
			}
			// An instance that is not an NgsBlueBookFileExport returns null rather than throwing,
			// so callers must check the result.
			NgsBlueBookFileExport ngsBlueBookFileExport = this as NgsBlueBookFileExport;
			if (ngsBlueBookFileExport == null)
			{
				return null;
			}
			return ngsBlueBookFileExport.Export(dataContext);
		}

		public ExportResult ExportTransformationSets(IList<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> transformationSets, DataContext dataContext)
		{
			throw new NotSupportedException();
		}

		public ImportResult Import(DataContext dataContext, IDataSource dataSource = null)
		{
			throw new NotSupportedException();
		}

		public ImportResult ImportTransformationSet(IList<Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet> transformationSets, DataContext dataContext)
		{
			throw new NotSupportedException();
		}
	}
}
