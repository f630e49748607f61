/*
 * Imports point cloud files (.pts, .ptx, .ply, .las, .laz, .xyz and .sdb) into a project catalog
 * under the import name "PCL". Import opens the file with PclFile and installs an
 * UpdateImportResult gatherer on the catalog, so the first Put marks the result as having imported
 * data. It then lets the reader fill the catalog and logs how long opening and importing took.
 * Exceptions are stored on the result instead of being thrown, and a DataSource is built from the
 * file name when none exists yet. Display names come from the assembly's string resources.
 */
#region using

using System;
using System.Diagnostics;
using System.IO;
using System.Resources;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence.Contracts;

#endregion

namespace Alrinor.Sprout.Data.Pcl
{
    [ SproutDataImport( name,
                        version ) ]
    internal sealed partial class PclDataImport : IDataImport
    {
        #region Constants

        private const string name    = "PCL";
        private const int    version = 1;

        #endregion

        #region Static Fields

        /// <summary>
        /// Static, yet replaced by every constructor call, so all instances share the most recently
        /// created ResourceManager. DisplayName and SupportedFileTypes read it directly, so an
        /// instance must have been constructed before they are used.
        /// </summary>
        private static ResourceManager resourceManager;

        #endregion

        #region Constructors

        public PclDataImport()
        {
            resourceManager = new ResourceManager( "Alrinor.Sprout.Data.Pcl.Properties.Resources",
                                                   typeof( PclDataImport ).Assembly );
        }

        #endregion

        #region Properties

        private static ResourceManager ResourceManager
        {
            get { return resourceManager; }
            set { resourceManager = value; }
        }

        #endregion

        #region IDataImport Members

        public string Name
        {
            get { return name; }
        }

        public string DisplayName
        {
            get { return resourceManager.GetString( "ImporterName_Pcl" ); }
        }

        public int Version
        {
            get { return version; }
        }

        public int OrderIndex
        {
            get { return 71; }
        }

        public ImportResult Import(string      fileName,
                                   DataContext context)
        {
            var result = new ImportResult();
            // Declared outside the try so that finally can dispose it. It stays null if
            // PclFile.Open throws.
            PclFile reader = null;
            Exception exception = null;

            try
            {
                // Open the PCL file to be imported
                var stopwatch = Stopwatch.StartNew();
                reader = PclFile.Open( fileName );
                stopwatch.Stop();

                Logger.Info( "Opened {0} in {1}ms", Path.GetFileName( fileName ), stopwatch.ElapsedMilliseconds );

                // Restarted so the second log line measures only gatherer setup and the catalog
                // import, not the open.
                stopwatch.Restart();

                // Setup update result gatherer up
                var update = new UpdateImportResult( result );
                // Must be installed before reader.Import so the first Put into the catalog sets
                // result.HasDataImported. The gatherer then detaches itself from its unit.
                context.Catalog.Gatherer = update.ProjectCatalogGatherer;

                reader.Import( context.Catalog,
                               context.Options );

                stopwatch.Stop();

                Logger.Info( "Imported {0} in {1}ms", Path.GetFileName( fileName ), stopwatch.ElapsedMilliseconds );

                result.DataSource = reader.DataSource;

                // Audit entries are written only when the gatherer saw at least one Put during the
                // import.
                if ( result.HasDataImported )
                {
                    // Create audit log entries
                    ImportResult.CreateAuditLogEntry( context.Catalog, result );
                }
            }
            catch ( Exception ex )
            {
                exception        = ex;
                result.Exception = exception;

                // Create a data source if not created already
                if ( result.DataSource == null )
                {
                    // Fallback so a failed import still reports a source, named by the file name
                    // without its folder.
                    result.DataSource = new DataSource
                                        {
                                                Name             = Path.GetFileName( fileName ),
                                                OriginalFilename = fileName,
                                                DataFormat       = DataSourceMetadata.DataFormatFromFileName( fileName )
                                        };

                    // When DataFormatFromFileName gives an empty string, the format falls back to
                    // "XYZ".
                    if ( result.DataSource.DataFormat == "" )
                    {
                        result.DataSource.DataFormat = "XYZ";
                    }
                }
            }
            finally
            {
                // Cleared after both success and failure. Otherwise later catalog operations would
                // still call into this import's result object.
                context.Catalog.Gatherer = null;
                // Null-conditional because Open may have thrown before a reader existed.
                reader?.Dispose();
            }

            return result;
        }

        public string[] DependentFileExtensions
        {
            get { return new[] { "*" };}
        }

        public bool SupportsMultithreading
        {
            get { return false; }
        }

        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return new[]
                       {
                               new SupportedFileType( resourceManager.GetString( "SupportedFileType_PointCloud_Pts" ),   ".pts" ),
                               new SupportedFileType( resourceManager.GetString( "SupportedFileType_PointCloud_Ptx" ),   ".ptx" ),
                               new SupportedFileType( resourceManager.GetString( "SupportedFileType_PointCloud_Ply" ),   ".ply" ),
                               new SupportedFileType( resourceManager.GetString( "SupportedFileType_PointCloud_Las" ),   ".las" ),
                               new SupportedFileType( resourceManager.GetString( "SupportedFileType_PointCloud_Laz" ),   ".laz" ),
                               new SupportedFileType( resourceManager.GetString( "SupportedFileType_PointCloud_Xyz" ),   ".xyz" ),
                               new SupportedFileType( resourceManager.GetString( "SupportedFileType_PointCloud_Sdb" ), false, ".sdb" )
                       };
            }
        }

        #endregion

        #region Static Properties & Fields

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion
    }
}
