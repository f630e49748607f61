/*
 * Exports the Scan objects of a project catalog to a .ptg point cloud file. ExportCatalog first
 * checks that a Scan exists. It then points the catalog's gatherer at an UpdateExportResult, so
 * operations during the write are collected into the result, and has PclFile write the file.
 * Errors end up in result.Exception, the gatherer is cleared and the writer disposed afterwards,
 * and an audit entry follows only a clean export.
 */
#region using

using System;
using System.Diagnostics;
using System.IO;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

#endregion

namespace Alrinor.Sprout.Data.Pcl
{
    [SproutDataExport( name,
                       version )]
    internal sealed class PtgDataExport : PclDataExport
    {
        #region Constants

        private const string name    = "Point cloud - PTG (*.ptx)";
        private const int    version = 1;

        #endregion

        #region Fields

        private static IMetadataProvider options = null;

        #endregion

        #region IDataExport Members

        public override string Name
        {
            get { return name; }
        }


        public override int OrderIndex
        {
            get { return 21; }
        }

        public override string DisplayName
        {
            get { return ResourceManager.GetString( "SupportedFileType_PointCloud_Ptg" ); }
        }

        public override int Version
        {
            get { return version; }
        }

        public sealed override ExportResult ExportCatalog( string      fileName,
                                                           string      folder,
                                                           DataContext context )
        {
            // DataFormat is set before the early return, so even an empty result reports PTG.
            var result = new ExportResult( folder, fileName );
            result.DataFormat = "PTG";

            var catalog = context.Catalog;

            // Get the types we can export
            var oTypes = new Type[] { typeof( Scan ) };
            // With no Scan in the catalog nothing is written, and the result comes back without a
            // file, exception or audit entry.
            if ( !AnyExportableTypes( catalog, oTypes ) )
                return result;

            PclFile writer = null;
            Exception exception = null;
            try
            {
                var stopwatch = Stopwatch.StartNew();

                // Set update result exports gatherer up
                var update = new UpdateExportResult( result, oTypes );
                // Installed before ExportPtg runs so catalog operations made while writing reach
                // UpdateExportResult along with the Scan type list.
                catalog.Gatherer = update.ProjectCatalogGatherer;

                // Create the PTG file
                writer = PclFile.New( fileName, folder, ".ptg" );

                // Do the job
                writer.ExportPtg( context );

                stopwatch.Stop();

                Logger.Info( "Exported {0} in {1}ms", Path.GetFileName( fileName ), stopwatch.ElapsedMilliseconds );
            }
            catch ( Exception ex )
            {
                // Failures are kept on the result rather than rethrown, so the caller must inspect
                // result.Exception.
                exception        = ex;
                result.Exception = exception;
            }
            finally
            {
                catalog.Gatherer = null;
                writer?.Dispose();
            }

            // An audit entry needs both exported data and no captured exception, so a failed
            // export leaves no audit entry even if some data went out first.
            if ( result.HasDataExported && result.Exception == null )
            {
                ExportResult.CreateAuditLogEntry( context, result );
            }

            return result;
        }

        public override SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return new[]
                       {
                           new SupportedFileType( ResourceManager.GetString( "SupportedFileType_PointCloud_Ptg" ),
                                                  ".ptg" )
                       };
            }
        }

        #endregion
    }
}
