/*
 * Exports a data context to DBX. ExportImpl resolves the options and writes one point, line and
 * area job through a DBX file object. It then opens a single catalog read unit and passes
 * surfaces, alignments, infrastructure and roads to per-kind exporters. All of them share the same
 * result, message list and file cache. Failures are caught into the result instead of being
 * thrown, and an audit entry follows only an export that produced data without error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Exchange.Services.ServiceInterface;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.Dbx
{
    public abstract partial class DbxDataExport
    {
        /// <summary>
        /// Writes the export options' content as DBX jobs under folder: one job named after the file
        /// for points, lines and areas, then one job per surface, alignment and road. With
        /// collectMessages the transfer items of the written files are returned for upload.
        /// </summary>
        private ExportResult ExportImpl(string fileName, string folder, DataContext context, bool collectMessages, out ICollection<LexMessage> message)
        {
            var jobName = RemoveInvalidPathChars(Path.GetFileNameWithoutExtension(fileName));
            var result = new ExportResult(folder, jobName) { DataFormat = "DBX" };
            // message and cache stay null when collectMessages is false, so every helper below
            // receives null for both.
            message = collectMessages ? new List<LexMessage>() : null;
            var cache = collectMessages ? new Dictionary<string, FileInfo>() : null;
            // Options of any other type fall back to default DbxExportOptions, so the default
            // include flags decide what is written.
            var exportOptions = context.Options as DbxExportOptions ?? new DbxExportOptions();

            IDbxFile dbxFile = null;
            try
            {
                if (exportOptions.IncludePoints || exportOptions.IncludeLinesAreas)
                {
                    // With per-job directories the job goes into a subfolder of folder named by
                    // GetDbxFileName; otherwise it goes straight into folder.
                    var path = ShouldCreateDirectoryForEachJob ? Path.Combine(folder, GetDbxFileName(jobName)) : folder;
                    Directory.CreateDirectory(path);
                    dbxFile = DbxFileFactory.CreateDbxFile(jobName, path);
                    dbxFile.Export(context);
                    result.HasDataExported = true;
                    // The transfer item is registered against folder, not against path, even when
                    // a per-job subfolder was created.
                    AddTransferItem(message, folder, Alrinor.Sprout.Web.DataType.PointJob, jobName, cache);
                    AddDbxAggregatedExport(result, path, jobName);
                }

                // All catalog reads happen inside this one read unit, which is disposed when the
                // block ends.
                using (var unit = context.Catalog.BeginRead())
                {
                    if (exportOptions.SurfacesAsDtm)
                    {
                        ExportSurfaceAsDtm(context.GetFiltered(unit.Get<Surface>()).ToList(), context, folder, result, message, cache);
                    }

                    GetJobEntities(context, exportOptions, unit, out EntitySet<Alignment> alignments, out EntitySet<Road> roads);
                    ExportAlignments(alignments, context, folder, result, message, cache);
                    if (exportOptions.IncludeInfrastructures)
                    {
                        ExportInfrastructureAsRoadrunnerObject(roads, context, folder, result, message, cache);
                    }

                    // Roads are exported only when SurfacesAsDtm is set, while infrastructure
                    // objects depend on IncludeInfrastructures.
                    if (exportOptions.SurfacesAsDtm)
                    {
                        ExportRoad(roads, context, folder, result, message, cache);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so callers must check result.Exception to detect
                // a failed export.
                result.Exception = ex;
                Logger.Error(ex, "Export failed");
            }
            finally
            {
                dbxFile?.Dispose();
            }

            // The audit entry is written only when something set HasDataExported and no exception
            // was caught.
            if (result.HasDataExported && result.Exception is null)
            {
                ExportResult.CreateAuditLogEntry(context, result);
            }

            return result;
        }

        /// <summary>
        /// Lists a written DBX job under the export's aggregated results, creating the list the
        /// first time.
        /// </summary>
        private static void AddDbxAggregatedExport(ExportResult exportResult, string path, string filename)
        {
            if (exportResult.AggregatedExportResults == null)
            {
                exportResult.AggregatedExportResults = new List<ExportResult>();
            }

            exportResult.AggregatedExportResults.Add(new ExportResult(path, filename) { DataFormat = "DBX" });
        }
    }
}
