/*
 * Writes the catalog's transformation sets into a newly created transformation set file and
 * reports the outcome as an ExportResult. Both export methods follow the same path. An
 * ExportCompletionTracker is installed as the catalog's Gatherer, so a Get that yields a
 * TransformationSet marks the result as having exported data. The file is created empty, filled
 * through the DBX file access layer, and both steps are timed in the log. The Gatherer is cleared
 * and the operation unit and file are disposed in finally blocks whether or not the export throws.
 * An audit log entry is written only when data was exported and no exception was recorded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using Alrinor.Exchange.Services.ServiceInterface;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Dbx;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Converters
{
    [SproutDataExport("Coordinate Systems", 1)]
    internal sealed class CoordinateSystemExport : IDataExport, ITransformationSetExport
    {
        /// <summary>
        /// Fixed output file name, used both as the ExportResult's file name and as
        /// PredefinedFilename; IsFixFilename returning true belongs with it.
        /// </summary>
        private const string PredefinedDataFileName = "TRFSET.DAT";

        private const string DataExportModelName = "Coordinate Systems";

        private const int DataExportFormatVersion = 1;

        private static readonly ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Looks up display strings by key from the resource set named in the constructor;
        /// GetString yields null for a key it cannot find.
        /// </summary>
        private readonly ResourceManager resources;
        public bool IsFixFilename
        {
            get { return true; }
        }

        public int OrderIndex
        {
            // Position of this export among the registered exports, fixed at 27.
            get { return 27; }
        }

        public string Name
        {
            get { return CoordinateSystemExport.DataExportModelName; }
        }

        public string DisplayName
        {
            get { return this.resources.GetString("Coordinate_System_TrfSet_Dat"); }
        }

        public string PredefinedFilename
        {
            get { return CoordinateSystemExport.PredefinedDataFileName; }
        }

        public int Version
        {
            get { return CoordinateSystemExport.DataExportFormatVersion; }
        }

        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // Builds a new one-element array on every access, pairing the localized display
                // name with the .dat extension.
                return new SupportedFileType[]
                                       {
                                           new SupportedFileType( this.resources.GetString("Coordinate_System_TrfSet_Dat"), ".dat" )
                                       };
            }
        }

        public string[] DependentFileExtensions
        {
            get
            {
                return new string[]
                {
                    "*"
                };
            }
        }

        public bool SupportsMultithreading
        {
            // Reports false, so the host is told not to run this export on several threads at
            // once.
            get { return false; }
        }

        public DataExportFileOverwritingDescriptor OverwritingDescriptor
        {
            get
            {  
                // Declares the single-file, no-override overwriting mode to the host.
                return  DataExportFileOverwritingDescriptor.SingleFileNoOverride;
            }
        }
        public CoordinateSystemExport()
        {
            // The base name points into the DBX data library's resources, but they are loaded from
            // the assembly containing this class, so they must be embedded there under that name.
            this.resources = new ResourceManager("Alrinor.Sprout.Data.Dbx.Properties.Resources", this.GetType().Assembly);
        }

        /// <summary>
        /// Exports the transformation set in the catalog.
        /// </summary>
        /// <param name="outputDirectory">The output directory.</param>
        /// <param name="context">The context to access the catalog and to be used as <see cref="T:ExportFinishedEventArgs.ExportContext" /> in the export finished event.</param>
        /// <returns>The export result.</returns>
        public ExportResult ExportCatalog(string outputDirectory, string outputFilePath, DataContext context)
        {
            Stopwatch sw = null;
            // The result carries the target path and the predefined file name with data format
            // TRFS, and it is returned even when nothing was written.
            ExportResult result = new ExportResult(outputFilePath, CoordinateSystemExport.PredefinedDataFileName);
            result.DataFormat = "TRFS";
            List<TransformationSet> transformationSets = null;
            Exception exception = null;
            // The one entity type whose retrieval counts as exported data for the tracker.
            Type[] transformationSetTypes = new Type[] { typeof(TransformationSet) };
            ICatalogOperationUnit operationUnit = null;
            IDbxFile dbxFile = null;
            try
            {
                sw = Stopwatch.StartNew();
                // The tracker must become the Gatherer before the read starts so the Get below is
                // seen; on its first TransformationSet match it sets HasDataExported on this
                // result and detaches itself from the unit.
                ExportCompletionTracker exportCompletionTracker = new ExportCompletionTracker(result, transformationSetTypes);
                context.Catalog.Gatherer = exportCompletionTracker.TrackExportedEntities;
                operationUnit = context.Catalog.BeginRead();
                // Every TransformationSet is read and then narrowed by the context's filter;
                // ToList materializes the sequence before the operation unit is disposed in
                // finally.
                transformationSets = context.GetFiltered(operationUnit.Get<TransformationSet>()).ToList<TransformationSet>();
                // With an empty filtered list no file is created and nothing is written, but the
                // result is still returned.
                if (transformationSets.Count > 0)
                {
                    // The file is created empty first and filled in a second step, so the log
                    // shows creation time and export time separately.
                    dbxFile = DbxFileAccess.CreateEmptyTransformationSetFile(outputFilePath);
                    sw.Stop();
                    CoordinateSystemExport.logger.Info("Create new transformation set file in {0}ms", sw.ElapsedMilliseconds);
                    sw.Restart();
                    dbxFile.ExportTransformationSets(context, transformationSets);
                    sw.Stop();
                    CoordinateSystemExport.logger.Info("Exported transformation set file at {0} in {1}ms", outputFilePath, sw.ElapsedMilliseconds);
                }
            }
            catch (Exception exception_catch)
            {
                // Failures are stored on the result instead of being rethrown, so callers must
                // check result.Exception.
                exception = exception_catch;
                result.Exception = exception;
                CoordinateSystemExport.logger.Error(exception, "Export failed");
            }
            finally
            {
                // Cleared even on failure so the tracker does not keep watching later catalog
                // operations; the unit and file are checked for null because an earlier step may
                // have thrown before they were assigned.
                context.Catalog.Gatherer = null;
                if (operationUnit != null)
                {
                    operationUnit.Dispose();
                }
                if (dbxFile != null)
                {
                    dbxFile.Dispose();
                }
            }
            // An audit entry needs both a tracked TransformationSet and no stored exception.
            if (result.HasDataExported && result.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, result);
            }
            return result;
        }

        /// <summary>
        /// Exports the transformation sets.
        /// </summary>
        /// <param name="outputDirectory">The output directory.</param>
        /// <param name="transformationSets">The transformation sets.</param>
        /// <param name="context">The context to be used as <see cref="T:ExportFinishedEventArgs.ExportContext"/> in the export finished event.</param>
        /// <returns>The export result.</returns>
        public ExportResult ExportTransformationSets(string outputDirectory, IEnumerable<TransformationSet> transformationSets, DataContext context)
        {
            Stopwatch sw = null;
            // Here the result is built from outputDirectory, which is also the path handed to
            // CreateEmptyTransformationSetFile below.
            ExportResult result = new ExportResult(outputDirectory, CoordinateSystemExport.PredefinedDataFileName);
            result.DataFormat = "TRFS";
            Type[] transformationSetType = new Type[] { typeof(TransformationSet) };
            ICatalogOperationUnit operationUnit = null;
            try
            {
                // A separate short read only checks whether the catalog holds any
                // TransformationSet at all; this unit is disposed before the export begins.
                operationUnit = context.Catalog.BeginRead();
                if (!operationUnit.Any(transformationSetType))
                {
                    // Early return: no file is created, no Gatherer is installed and no audit
                    // entry is written, while the finally block still disposes the unit.
                    return result;
                }
            }
            finally
            {
                if (operationUnit != null)
                {
                    operationUnit.Dispose();
                }
            }
            ExportCompletionTracker exportCompletionTracker;
            IDbxFile dbxFile = null;
            Exception exception = null;
            try
            {
                sw = Stopwatch.StartNew();
                exportCompletionTracker = new ExportCompletionTracker(result, transformationSetType);
                // No operation unit is open here; the sets to write come from the caller, so the
                // tracker only sees Get operations made while the file is being written.
                context.Catalog.Gatherer = exportCompletionTracker.TrackExportedEntities;
                dbxFile = DbxFileAccess.CreateEmptyTransformationSetFile(outputDirectory);
                sw.Stop();
                CoordinateSystemExport.logger.Info("Create new transformation set file in {0}ms", sw.ElapsedMilliseconds);
                sw.Restart();
                dbxFile.ExportTransformationSets(context, transformationSets);
                sw.Stop();
                CoordinateSystemExport.logger.Info("Exported transformation set file at {0} in {1}ms", outputDirectory, sw.ElapsedMilliseconds);
            }
            catch (Exception exception_catch)
            {
                exception = exception_catch;
                result.Exception = exception;
                CoordinateSystemExport.logger.Error(exception, "Export failed");
            }
            finally
            {
                // Only the file needs disposing here, since the checking unit was already released
                // above.
                context.Catalog.Gatherer = null;
                if (dbxFile != null)
                {
                    dbxFile.Dispose();
                }
            }
            if (result.HasDataExported && result.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, result);
            }
            return result;
        }
    }
}
