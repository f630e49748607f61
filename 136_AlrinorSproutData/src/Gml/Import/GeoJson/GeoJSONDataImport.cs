/*
 * Reads a GeoJSON file as a feature collection and stores its points, lines and areas in the
 * workspace catalog, along with a code lookup table for the codes collected. CheckFile does not
 * parse the JSON; it only gathers the file name, size and modification time through GetDetails.
 * Import deserializes the whole file, converts the features with GeoJSONImport.TryCreateEntities
 * and writes them inside one read-write catalog unit. Success or the caught exception is reported
 * through an ImportResult, and an audit entry is written only when data was imported.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using GeoJSON.Net.Feature;
using Alrinor.Sprout.Data.Gml.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using Newtonsoft.Json;
using Path = System.IO.Path;

namespace Alrinor.Sprout.Data.Gml.Import.GeoJson
{
	/// <summary>
	/// Implements the import of geometry and attribute data from a valid GeoJSON file.
	/// </summary>
	[ SproutDataImport( "GeoJSON", 1 ) ]
	internal sealed class GeoJSONDataImport : IDataImport, IDataConnector
	{
		/// <summary>
		/// The _logger.
		/// </summary>
		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		/// <inheritdoc />
		public string[] DependentFileExtensions => null;

		/// <inheritdoc />
		public string DisplayName =>
			Resources.GeoJSON_DataFormat;

		/// <inheritdoc />
		public string Name => "GeoJSON";

		/// <inheritdoc />
		public int OrderIndex => 96;

		/// <inheritdoc />
		public SupportedFileType[] SupportedFileTypes =>
			new[] { new SupportedFileType( Resources.GeoJSON_SupportedFileType_Name, "*.json" ) };


		/// <inheritdoc />
		public bool SupportsMultithreading => false;


		/// <inheritdoc />
		public CheckFileResult CheckFile( string fullPath )
		{
			// Only file system metadata is read here, so a missing file surfaces as an exception
			// from FileInfo rather than as a negative result.
			var details = GetDetails( fullPath );

			return details == null
					   ? new CheckFileResult( this, Resources.GeoJSON_GetDetails_UnknownVersion, false )
					   : new CheckFileResult( this, Resources.GeoJSON_DataFormat )
						 {
							 FileDetails = details
						 };
		}

		/// <inheritdoc />
		public ImportResult Import( string fileName, DataContext context )
		{
			// The null check sits outside the try block, so a missing context throws instead of
			// being recorded in the result.
			if( context == null )
				throw new ArgumentNullException( nameof( context ) );

			var dataSource = new DataSource
							 {
								 Name             = Path.GetFileName( fileName ),
								 OriginalFilename = fileName,
								 DataFormat       = nameof( GeoJSON )
							 };

			// construct basic import result
			var importResult = new ImportResult
							   {
								   DataSource = dataSource
							   };

			// Failures in reading, parsing or storing are kept in importResult.Exception instead
			// of propagating; the finally block clears the catalog's Gatherer in every case.
			try
			{
				var stopwatch = Stopwatch.StartNew();

				using( var reader = new System.IO.StreamReader( fileName ) )
				{
					// The whole file is read into memory before deserializing; malformed JSON
					// throws and ends up in the catch block.
					var collection = JsonConvert.DeserializeObject<FeatureCollection>( reader.ReadToEnd() );

					// When the collection is null, the conversion fails or no entities come back,
					// nothing is written and HasDataImported stays false.
					if( collection != null
						&& GeoJSONImport.TryCreateEntities( collection, Path.GetFileNameWithoutExtension( fileName ), dataSource, out var entities, out var styles )
						&& entities.Count > 0 )
					{
						using( var dataCatalog = (ICatalogOperationUnit) ( (ICatalogOperationUnitProvider) context.Catalog ).BeginReadWrite() )
						{
							// All three Put calls share this code group, so the codes from points,
							// lines and areas are gathered together.
							var codeGroup = CodeGroup.CreateDefaultCodeGroup();

							Base.Extensions.Put<TechnicalPoint>( dataCatalog, entities, codeGroup, null );
							Base.Extensions.Put<Dom.Features.Line>( dataCatalog, entities, codeGroup, null );
							Base.Extensions.Put<Dom.Features.Area>( dataCatalog, entities, codeGroup, null );

							if( codeGroup.Codes.Count > 0 )
							{
								// SingleOrDefault reuses the only existing table or creates a new
								// one; more than one table throws and lands in the catch block.
								var codeTable = dataCatalog.Get<CodeLookupTable>().SingleOrDefault() ?? new CodeLookupTable();

								var codeTableBuilder = new CodeTableBuilder();
								codeTableBuilder.AddCodeGroup( codeGroup );

								codeTable.AddFieldCodeTable( dataSource, codeTableBuilder, true );
								dataCatalog.Put( codeTable, true );
							}

							// Set only after every Put has completed inside the catalog unit.
							importResult.HasDataImported = true;
						}
					}
				}

				stopwatch.Stop();
				Logger.Info( System.Globalization.CultureInfo.InvariantCulture, "Read data in {0}ms", stopwatch.ElapsedMilliseconds );
			}
			catch( Exception ex )
			{
				importResult.Exception = ex;
			}
			finally
			{
				( (ICatalogOperationUnitProvider) context.Catalog ).Gatherer = null;
			}

			// Runs after the finally block, so the audit entry is skipped whenever an exception
			// was caught.
			if( importResult.HasDataImported )
				ImportResult.CreateAuditLogEntry( context.Catalog, importResult );

			return importResult;
		}
		   
		/// <summary>
		/// Gets the details.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <returns>Dictionary&lt;System.String, System.String&gt;.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		private static Dictionary<string, string> GetDetails( object fileName )
		{
			if( fileName == null )
				throw new ArgumentNullException();

			var details = new Dictionary<string, string>
						  {
							  { Resources.GeoJSON_GetDetails_File, Path.GetFileName( (string)fileName ) }
						  };

			var fileInfo = new System.IO.FileInfo( (string)fileName );
			details.Add( Resources.GeoJSON_GetDetails_FileSize, Utility.FileSizeConverter.ToDisplayString( fileInfo.Length ) );
			details.Add( Resources.GeoJSON_GetDetails_ModificationTime, DateTimeFormatter.Default.ToString( fileInfo.LastWriteTime ) );

			return details;
		}
	}
}
