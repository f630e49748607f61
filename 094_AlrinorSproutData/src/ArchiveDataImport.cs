/*
 * Imports data packed in archives that SevenZip can read, by handing the extracted files to one of
 * the inner importers given at construction. The inner importer is chosen by listing the archive's
 * file entries with the shallowest first and dropping entries that filtering importers name as
 * dependencies. The first importer, in OrderIndex order, with a specific file type matching a
 * remaining entry wins. Import extracts the whole archive to a new temp folder and feeds every
 * matching file to that importer. It merges the results and saves non-transient data sources to
 * the catalog under the caller's path. Temp copies and folders are removed in the finally block
 * whether or not the import succeeds.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

using Alrinor.Exchange.Services.ServiceInterface;

using Alrinor.Sprout.Data.Properties;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Extensions.Collections;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

using SevenZip;

#endregion

namespace Alrinor.Sprout.Data
{
	#region ArchiveDataImport Class

	internal sealed class ArchiveDataImport : IDataImportContainer
	{
		#region Fields

		private readonly List< IDataImport > dataImporters;
		#endregion

		#region Constructors

		public ArchiveDataImport( IEnumerable< IDataImport > importers )
		{
			dataImporters = new List< IDataImport >();

			// The list is built before the check, but a null argument still throws; duplicate
			// importers are kept as given.
			if ( importers == null )
			{
				throw new ArgumentNullException( "importers" );
			}

			dataImporters.AddRange( importers );
		}

		#endregion

		#region IDataImport Members

		/// <summary>
		/// Gets the file extensions that are dependent.
		/// </summary>
		public string[] DependentFileExtensions
		{
			get
			{
				// Null means the archive brings no dependent files of its own.
				return null;
			}
		}

		/// <summary>
		/// Gets the display name.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return Resources.ImportArchive_DisplayName;
			}
		}

		/// <summary>
		/// Gets the name of the data import.
		/// </summary>
		public string Name
		{
			get
			{
				return "Archive";
			}
		}

		public int OrderIndex
		{
			get
			{
				// The largest value sorts this importer after every other importer when importers
				// are ordered by OrderIndex.
				return int.MaxValue;
			}
		}

		/// <summary>
		/// Gets the supported file types and extensions of this data connector.
		/// </summary>
		public SupportedFileType[] SupportedFileTypes
		{
			get
			{
				// The patterns also admit split volumes, e.g. "x.7z.001" by the three-digit
				// pattern and "x.z01" by the two-digit one.
				return new[]
					{
						new SupportedFileType( Resources.ImportArchive_SupportedFileType,
							".001", ".002", ".7z", "*.7z.[0-9]{3}", "*.z[0-9]{2}" )
					};
			}
		}

		public bool SupportsMultithreading
		{
			get
			{
				return false;
			}
		}

		/// <summary>Get details of file with given name that the data connector can import.</summary>
		/// <param name="fullPath">Full Path of file with name that the data connector provide details about.</param>
		/// <returns><see cref="CheckFileResult"/>.</returns>
		public CheckFileResult CheckFile( string fullPath )
		{
			// With no inner importers, every file is reported as not importable.
			if ( dataImporters.Count > 0 )
			{
				SupportedFileType supportedFileType;

				// This returns null for files that cannot be opened as archives, since that
				// overload swallows the exception.
				IDataImport dataImport = GetDataImport( fullPath, out supportedFileType );

				if ( dataImport != null )
				{
					var fileInfo = new FileInfo( fullPath );

					// The matched inner file type's name is preferred for display, falling back to
					// the importer's own name.
					return new CheckFileResult( this,
						supportedFileType != null ? supportedFileType.DisplayName : dataImport.DisplayName, true )
					{
						FileDetails = new Dictionary< string, string >
						{
							{ "FileName", Path.GetFileName( fullPath ) },
							{ "FileSize", FileSizeConverter.ToDisplayString( fileInfo.Length ) }
						}
					};
				}
			}

			return new CheckFileResult( this, DisplayName, false );
		}

		#endregion

		#region IDataImportContainer Members

		public IDataImport GetDataImport( string filename )
		{
			SupportedFileType supportedFileType;

			return GetDataImport( filename, out supportedFileType );
		}
		#endregion

		#region Public Methods

		public ImportResult Import( string fileName, DataContext context )
		{
			var result = new ImportResult();

			string tempSubPath = string.Empty;
			string tempFilename = string.Empty;
			// The path the caller passed is kept so saved data sources point at it rather than at
			// a temporary copy.
			string originalFileName = fileName;

			try
			{
				// Use a local file to extract archive into.
				if ( FileUtils.IsNetworkPath( fileName ) )
				{
					// Network archives are copied to a local temp file first; the finally block
					// deletes it.
					tempFilename = Path.GetTempFileName();

					File.Copy( fileName, tempFilename, true );

					fileName = tempFilename;
				}

				using( var extractor = new SevenZipExtractor( fileName ) )
				{
					SupportedFileType supportedFileType;

					// Select and get archive import.
					IDataImport dataImporter = GetDataImport( dataImporters, extractor, out supportedFileType );

					if ( dataImporter != null )
					{
						var tempPath = Path.GetTempPath();
						// A GUID-named subfolder keeps extracted files of separate imports apart;
						// it is deleted recursively in finally.
						tempSubPath = Path.Combine(tempPath, Guid.NewGuid().ToString("D"));
						extractor.ExtractArchive( tempSubPath );

						// Every extracted file matching the chosen importer's specific types is
						// imported, not only the entry that selected it, and subfolders are
						// searched too.
						var files = Directory.EnumerateFiles( tempSubPath, "*", SearchOption.AllDirectories )
							.Where( f => dataImporter.SupportedFileTypes.Any( ft => !ft.IsAllFilesFilter && ft.IsMatch( f ) ) )
							.ToList();

						var importResults = new ConcurrentBag< ImportResult >();

						if ( !dataImporter.SupportsMultithreading )
						{
							// Importers without multithreading share one lock object per connector
							// name, so two archive imports never run the same such connector at
							// once.
							object rw = DataConnectorSyncRoots.GetSyncRootForConnector( dataImporter.Name );

							var lockTaken = false;

							try
							{
								Monitor.Enter( rw, ref lockTaken );

								// Batch importers receive the whole file list in one call; others
								// are called per file, and null results are dropped either way.
								if ( dataImporter is IBatchDataImport import )
								{
									importResults.AddRange( import.Import( files, context ).WhereNotNull() );
								}
								else
								{
									importResults.AddRange( files.Select( f => dataImporter.Import(f, context) )
										.WhereNotNull() );
								}
							}
							finally
							{
								if ( lockTaken )
								{
									Monitor.Exit( rw );
								}
							}
						}
						else
						{
							if ( dataImporter is IBatchDataImport import )
							{
								importResults.AddRange( import.Import( files, context ).WhereNotNull() );
							}
							else
							{
								importResults.AddRange( files.Select( f => dataImporter.Import(f, context) )
									.WhereNotNull() );
							}
						}

						// Several results are wrapped in the outer result, which counts as
						// imported if any inner one did. One result is returned as it is. With
						// none, First throws, and the catch below records that exception.
						if ( importResults.Count > 1 )
						{
							result.AggregatedImportResults = importResults.ToList();
							result.HasDataImported	= importResults.Any( x => x.HasDataImported );
						}
						else
						{
							result = importResults.First();
						}

						if ( result.HasDataImported )
						{
							var dataSources = new List< IDataSource >();

							if ( result.DataSource != null && !result.DataSource.IsTransient() )
							{
								dataSources.Add( result.DataSource );
							}

							if ( result.AggregatedImportResults != null )
							{
								// Only inner results that imported data and whose sources are not
								// transient are saved.
								dataSources.AddRange( result.AggregatedImportResults
									.Where( r => r.HasDataImported && !r.DataSource.IsTransient() )
									.Select( r => r.DataSource ) );
							}

							if ( dataSources.Count > 0 )
							{
								ICatalogOperationUnit unitOfWork = context.Catalog.BeginReadWrite();

								try
								{
									// CloneIfReadOnly lets read-only sources be stamped with the
									// archive path on a copy before each is put into the catalog.
									foreach ( IDataSource dataSource in dataSources.Select( ds => ds.CloneIfReadOnly() ) )
									{
										dataSource.OriginalFilename = originalFileName;
										unitOfWork.Put( (DataSource)dataSource, true );
									}
								}
								finally
								{
									// The unit of work is disposed even when a Put throws.
									if ( unitOfWork != null )
									{
										unitOfWork.Dispose();
									}
								}
							}
						}
					}
				}
			}
			catch( Exception exception )
			{
				// Add import result that the archive was not recognised by Sprout.
				result.Exception = exception;

				// Any failure, including an unreadable archive, is returned in the result rather
				// than thrown, with a placeholder ".7z" data source when none exists.
				if ( result.DataSource == null )
				{
					result.DataSource =
						new DataSource
							{
								Name = Path.GetFileName(fileName),
								OriginalFilename = fileName,
								DataFormat = ".7z"
							};
				}
			}
			finally
			{
				// Cleanup runs on success and failure alike.
				if ( !String.IsNullOrEmpty( tempFilename ) && File.Exists( tempFilename ) )
				{
					File.Delete( tempFilename );
				}

				if( !String.IsNullOrEmpty( tempSubPath ) && Directory.Exists(tempSubPath) )
					Directory.Delete(tempSubPath, true);
			}

			return result;
		}

		#endregion

		#region Other Methods

		private static IDataImport GetDataImport(
			IEnumerable< IDataImport > dataImporters,
			object sevenZipExtractor,
			out SupportedFileType supportedFileType )
		{
			supportedFileType = null;

			// Entries are sorted by separator count so top-level files are tried before nested
			// ones, e.g. "a.shp" before "dir\b.tif". The sort is stable, so archive order holds
			// within a depth.
			var fileEntries = ((SevenZipExtractor)sevenZipExtractor).ArchiveFileData
				.Where( ad => !ad.IsDirectory )
				.Select( fd => fd.FileName )
				.OrderBy( fn => fn.Count( c => c == Path.DirectorySeparatorChar ) )
				.ToList();

			if ( fileEntries.Count == 1 )
			{
				string extractedFile = fileEntries[ 0 ];

				// A lone entry named "Default" is replaced by the archive name without its last
				// extension, e.g. "roads.shp.7z" becomes "roads.shp", so matching uses a
				// meaningful name.
				if ( String.Equals( "Default", extractedFile ) )
				{
					fileEntries.Clear();
					fileEntries.Add( Path.GetFileNameWithoutExtension( ((SevenZipExtractor)sevenZipExtractor).FileName ) );
				}
			}

			// Importers with lower OrderIndex are asked first.
			List< IDataImport > importers = dataImporters.OrderBy( i => i.OrderIndex ).ToList();

			HashSet<string> dependencyFiles = new HashSet<string>();

			foreach (
				IDataImportFileFilter import in importers.OfType< IDataImportFileFilter >() )
			{
				// Entries reported by filtering importers are excluded as candidates, so they
				// cannot decide which importer is picked.
				dependencyFiles.AddRange( import.FilterDependencyFiles( fileEntries ) );
			}

			// Files form the outer loop, so the first file any importer matches decides, with
			// importer order only breaking ties on that file.
			foreach( string archiveFileName in fileEntries.Where(f => !dependencyFiles.Contains(f)) )
			{
				foreach ( IDataImport dataImporter in importers )
				{
					supportedFileType = dataImporter.SupportedFileTypes.Where( t => !t.IsAllFilesFilter )
						.FirstOrDefault( fileType => fileType.IsMatch( archiveFileName ) );

					if ( supportedFileType != null )
					{
						return dataImporter;
					}
				}
			}

			return null;
		}

		private IDataImport GetDataImport( string filename, out SupportedFileType supportedFileType )
		{
			if ( filename == null )
				throw new ArgumentNullException( "filename" );

			supportedFileType = null;

			// Any failure to open or list the archive yields null, which callers treat as "no
			// importer".
			try
			{
				using( var sevenZipExtractor = new SevenZipExtractor( filename ) )
				{
					return GetDataImport( dataImporters, sevenZipExtractor, out supportedFileType );
				}
			}
			catch
			{
				return null;
			}
		}
		#endregion
	}
	#endregion
}
