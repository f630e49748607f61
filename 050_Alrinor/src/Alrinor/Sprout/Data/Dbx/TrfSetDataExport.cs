using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Resources;
using Gathering;
using Alrinor.Sprout.Data.Oda;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Data.Dbx
{
    /// <summary>
    /// Implementation of <see cref="IDataExport"/> for the export of TransformationSets to TRFSET.DAT.
    /// </summary>
    [SproutDataExport( "Coordinate Systems", 1 )]
    public sealed class TrfSetDataExport : IDataExport
    {
        private const string PredefinedFilenameTRFSET = "TRFSET.DAT";
        private const string NameCoordinateSystems = "Coordinate Systems";

        private const int VersionNumber = 1;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private ResourceManager _resourceManager;

        /// <summary>
        /// Constructor
        /// </summary>
        public TrfSetDataExport()
        {
            _resourceManager = new ResourceManager( "Alrinor.Sprout.Data.Dbx.Properties.Resources", GetType().Assembly );
        }

        /// <summary>
        /// true if filename should be set as local project filename
        /// </summary>      
        public bool IsFixFilename
        {
            get { return true; }
        }

        public string Name
        {
            get { return NameCoordinateSystems; }
        }

        public string DisplayName
        {
            get { return _resourceManager.GetString( "Coordinate_Systems" ); }
        }

        public string PredefinedFilename
        {
            get { return PredefinedFilenameTRFSET; }
        }

        public int Version
        {
            get { return VersionNumber; }
        }

        /// <summary>
        /// Checks the specified file/folder for use with this DataConnector implementation
        /// </summary>
        public CheckFileResult CheckFile( string fullPath )
        {
            return null;
        }

        public ExportResult ExportEntities( string name, string path, IEnumerable<IEntity> entities, IPersistenceCatalog catalog )
        {
            Diagnostics.BreakInDebugOnly();
            return ExportProject( name, path, catalog );
        }

        /// <summary>
        /// Exports transformation sets to TRFSET.DAT.
        /// There is only one file with all TransformationSets in it.
        /// </summary>
        public ExportResult ExportProject( string name, string path, IPersistenceCatalog catalog )
        {
            // The result names the fixed TRFSET.DAT file, whatever name is passed in; the name
            // parameter is not used.
            var result = new ExportResult( path, PredefinedFilenameTRFSET ) { DataFormat = "DBX" };
            IDbxFile newDBXfile = null;

            try
            {
                var swExport = Stopwatch.StartNew();

                // Type List for which temporary instance users have to follow
                var includeTypes = new[] { typeof(TransformationSet) };

                // The gatherer is set only for this export and is reset in finally, so later
                // catalog operations do not report into this result.
                catalog.Gatherer = new CatalogGatherer( result, includeTypes ).Gather;

                using ( ICatalogOperationUnit operationUnit = catalog.BeginRead() ) {
                    var objectList = operationUnit.Get<TransformationSet>().ToList();

                    // With no transformation sets, no file is created and the result returns with
                    // nothing exported. The audit entry below is then skipped.
                    if ( objectList.Count > 0 ) {
                        // NewGlobalTranformationSets returns null for a missing directory; the
                        // NullReferenceException that follows is caught and stored in the result.
                        newDBXfile = DbxFile.NewGlobalTranformationSets( path );

                        swExport.Stop();
                        Logger.Info( "Create new transformation set file in {0}ms", swExport.ElapsedMilliseconds );
                        swExport.Restart();

                        //---------------------------------
                        // Export transformation set file 
                        //---------------------------------
                        newDBXfile.ExportTransformationSets( objectList, catalog );

                        swExport.Stop();
                        Logger.Info( "Exported transformation set file at {0} in {1}ms", path, swExport.ElapsedMilliseconds );
                    }
                }
            }
            catch ( Exception ex ) {
                // Exceptions are not rethrown; callers must check result.Exception to find out
                // whether the export failed.
                result.Exception = ex;
            }
            finally {
                catalog.Gatherer = null;
                if ( newDBXfile != null )
                    newDBXfile.Dispose();
            }

            // The audit log entry is written only when something was exported, and only after the
            // file has been disposed.
            if ( result.HasDataExported )
                ExportResult.CreateAuditLogEntry( catalog, result );

            return result;
        }


        /// <summary>
        /// Exports transformation sets to TRFSET.DAT.
        /// There is only one file with all TransformationSets in it.
        /// </summary>
        public ExportResult ExportTransformationSets( string path, IEnumerable<TransformationSet> transformationSets, IPersistenceCatalog catalog )
        {
            IDbxFile newDBXfile = null;

            #region ... license ...
            // The license is checked out before any work is done, so a missing license throws to
            // the caller and is not stored in the result.
            LicenseManager.Instance.CheckOut( Features.ImportExport_SmartWorx );
            #endregion


            newDBXfile = null;

            var result = new ExportResult( path, PredefinedFilenameTRFSET ) { DataFormat = "DBX" };

            // Type List for which temporary instance users have to follow
            var includeTypes = new[] { typeof(TransformationSet) };

            // This checks the catalog for any transformation set, not the passed-in sequence. If
            // the catalog is empty, the method returns before any file is created, even when sets
            // were supplied.
            using ( ICatalogOperationUnit operationUnit = catalog.BeginRead() ) {
                if ( !operationUnit.Any( includeTypes ) )
                    return result;
            }

            try {
                var swExport = Stopwatch.StartNew();

                // The gatherer is assigned inside try, so the finally block always clears it once
                // it has been set.
                catalog.Gatherer = new CatalogGatherer( result, includeTypes ).Gather;

                newDBXfile = DbxFile.NewGlobalTranformationSets( path );

                swExport.Stop();
                Logger.Info( "Create new transformation set file in {0}ms", swExport.ElapsedMilliseconds );
                swExport.Restart();

                //---------------------------------
                // Export transformation set file 
                //---------------------------------
                newDBXfile.ExportTransformationSets( transformationSets, catalog );

                swExport.Stop();
                Logger.Info( "Exported transformation set file at {0} in {1}ms", path, swExport.ElapsedMilliseconds );
            }
            catch ( Exception ex ) {
                result.Exception = ex;
            }
            finally {
                catalog.Gatherer = null;
                if ( newDBXfile != null )
                    newDBXfile.Dispose();
            }

            if ( result.HasDataExported )
                ExportResult.CreateAuditLogEntry( catalog, result );

            return result;
        }

        /// <summary>
        /// Supported File extensions of this Data Connector along with a position flag
        /// </summary>     
        public SupportedFileType[] SupportedExtensions
        {
            get
            {
                // The display text comes from resources, while the ".dat" extension is fixed.
                var fileTypeDBX = _resourceManager.GetString( "Coordinate_System_TrfSet_Dat" );
                return new[] {
                    new SupportedFileType( ".dat", fileTypeDBX )
                };
            }
        }

        [SuppressMessage( "Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate" )]
        public bool IsLicenseAvailable()
        {
            return LicenseManager.Instance.TryCheckOut( Features.ImportExport_SmartWorx );
        }

        /// <summary>
        /// ImportExport options for data connector
        /// </summary>
        public IMetadataProvider ExportOptions
        {
            get { return null; }
        }

        /// <summary>
        /// Gets extensions of files that are not natively supported by the Data Connector
        /// but should be transferred as well when they are encountered together with supported files.
        /// </summary>
        public string[] DependentFileExtensions
        {
            // The "*" entry means files of every extension count as dependent files.
            get { return new[] { "*" }; }
        }

        /// <summary>
        /// Characteristics of the data connector
        /// </summary>
        public DataConnectorCharacteristics Characteristics
        {
            get { return 0; }
        }

        public void Initialize( Session session, ProjectPerspective project )
        {}
    }
}
