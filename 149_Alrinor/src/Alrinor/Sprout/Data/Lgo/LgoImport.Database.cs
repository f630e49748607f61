#pragma warning disable 1591

namespace Alrinor.Sprout.Data.Lgo
{
	using System.Collections.Generic;
	using System.IO;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.CoordinateSystems;
	using Alrinor.Sprout.Dom.Data;

	/// <summary>
	/// The half of LgoImport that reads the LGO databases through the native project-database
	/// engine: each reader opens its database first, so without the engine it refuses there.
	/// </summary>
	internal sealed partial class LgoImport
	{
		public static DataSource CreateDataSource(DataContext context, string fileName)
		{
			return new DataSource
			{
				Name = Path.GetFileNameWithoutExtension(fileName),
				OriginalFilename = fileName,
				DataFormat = DataSourceMetadata.DataFormat.Lgo
			};
		}

		public static void Uninitialize()
		{
			LgoProjectDatabase.Uninitialize();
		}

		public void ImportTransformationSets(string fileName, IList<ITransformationSet> trfSets)
		{
			dataSource = CreateDataSource(context, fileName);
			ImportCoordinateSystems(fileName);
			AddCoordinateSystems(null, trfSets);
		}

		public void ImportTransformationSet(string fileName)
		{
			dataSource = CreateDataSource(context, fileName);
			using (var unit = BeginImport(context.Catalog))
			{
				ImportCoordinateSystems(fileName);
				PutCoordinateSystems(unit, null);
			}
		}

		private static void Initialize(string odbDirectoryName)
		{
			LgoProjectDatabase.Initialize(odbDirectoryName);
		}

		private void ImportGNSSAntennas(string fileName, LgoImportOptions options)
		{
			LgoProjectDatabase.Open(fileName);
		}

		private void ImportCoordinateSystems(string fileName)
		{
			LgoProjectDatabase.Open(fileName);
		}

		private void ImportCustomSites(string fileName, LgoImportOptions options)
		{
			LgoProjectDatabase.Open(fileName);
		}

		private void ImportPredefinedSites(string fileName, LgoImportOptions options)
		{
			LgoProjectDatabase.Open(fileName);
		}

		private void ImportProject(string fileName, LgoImportOptions options)
		{
			LgoProjectDatabase.Open(fileName);
		}
	}
}
