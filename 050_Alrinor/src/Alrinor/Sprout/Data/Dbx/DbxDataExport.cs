/*
 * Writes catalog data to DBX job files through DbxFileFactory, creating one file per exported
 * surface, alignment or road, either in its own subfolder or directly in the export folder. The
 * per-item exporters create the folder before the file, always dispose the file in a finally
 * block, and log a failure without stopping the loop. Every item successfully exported is recorded
 * twice: in the ExportResult and, through AddTransferItem, as a LexMessage that lists only files
 * new or changed since the previous scan. That filtering relies on a shared cache of FileInfo
 * keyed by relative path. The class also exports code tables while a gatherer watches catalog
 * reads, reports the prerequisites that the chosen options need, and zips a finished folder.
 */
using Converters;
using Alrinor.Exchange.Services.ServiceInterface;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using SevenZip;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;

namespace Alrinor.Sprout.Data.Dbx
{
    public abstract partial class DbxDataExport : IDataExport, ICodeTableExport, ILxDataExport, IDataPrerequisiteContainer
    {
        /// <summary>
        /// Default returned by Version; derived exporters can override Version instead of changing
        /// this constant.
        /// </summary>
        private const int VersionConstant = 1;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Builds one regex character class from the invalid file name and invalid path characters,
        /// escaped so they are read literally; each match is one character, and characters shared
        /// by both sets do no harm inside a class.
        /// </summary>
        private static readonly Regex InvalidPathCharsRegex = new Regex(string.Format(@"[{0}]", Regex.Escape(new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars()))));

        protected System.Resources.ResourceManager resourceManager;

        public DbxDataExport()
        {
            // Localized strings such as display names and prerequisite messages are read from the
            // resources embedded in this assembly, so derived exporters share one resource set.
            resourceManager = new ResourceManager("Alrinor.Sprout.Data.Dbx.Properties.Resources", typeof(DbxDataExport).Assembly);
        }

        public abstract int OrderIndex { get; }

        public abstract string Name { get; }

        public abstract string DisplayName { get; }

        public abstract SupportedFileType[] SupportedFileTypes { get; }

        /// <summary>
        /// When true, each exported item gets a subfolder named after it under the export folder;
        /// when false, every DBX file is created directly in the export folder.
        /// </summary>
        public virtual bool ShouldCreateDirectoryForEachJob => true;

        public virtual bool IsFixFilename => false;

        public virtual string PredefinedFilename => string.Empty;

        public virtual int Version => VersionConstant;

        public virtual bool SupportsMultithreading => false;

        public virtual string[] DependentFileExtensions => new string[1] { "*" };

        public virtual DataExportFileOverwritingDescriptor OverwritingDescriptor => DataExportFileOverwritingDescriptor.Complex;

        /// <summary>
        /// Passes false to ExportImpl and discards the message list, so callers get only the
        /// ExportResult.
        /// </summary>
        public virtual ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            ICollection<LexMessage> message;

            return ExportImpl(fileName, folder, context, false, out message);
        }

        /// <summary>
        /// Passes true to ExportImpl and returns the message list, handing the ExportResult back
        /// through the out parameter.
        /// </summary>
        public virtual ICollection<LexMessage> ExportMessage(string fileName, string folder, DataContext context, out ExportResult exportResult)
        {
            ICollection<LexMessage> message;

            exportResult = ExportImpl(fileName, folder, context, true, out message);

            return message;
        }

        /// <summary>
        /// Returns an ExportResult with nothing exported, and writes no file, when the code table
        /// is null, has no code groups or the catalog holds no CodeTable entity.
        /// </summary>
        public virtual ExportResult ExportCodeTable(string filename, string path, DataContext context, Sprout.Dom.Coding.ICodeTable codeTable)
        {
            var result = new ExportResult(path, Path.GetFileNameWithoutExtension(filename)) { DataFormat = "DBX" };

            if (codeTable != null && codeTable.CodeGroups.Count != 0)
            {
                Type[] requestedTypes = new Type[1] { typeof(Sprout.Dom.Coding.CodeTable) };
                using (var unit = context.Catalog.BeginRead())
                {
                    // The read unit is disposed before the file is written, so the early return
                    // leaves no catalog unit open.
                    if (!unit.Any(requestedTypes))
                    {
                        return result;
                    }
                }

                IDbxFile dbxFile = null;
                try
                {
                    Stopwatch stopwatch = null;
                    stopwatch = Stopwatch.StartNew();
                    // The gatherer is hooked into catalog operations for the duration of the
                    // export and sets HasDataExported as soon as a CodeTable is read.
                    var dataExportGatherer = new ExportGatherer(result, requestedTypes);
                    context.Catalog.Gatherer = dataExportGatherer.MarkExportedIfMatched;

                    // result.FileName comes from the constructor, which keeps only the name
                    // without its extension, so "codes.xcf" becomes "codes".
                    dbxFile = DbxFileFactory.CreateDbxFile(result.FileName, path);

                    stopwatch.Stop();
                    Logger.Info("Create new {0} in {1}ms", Path.GetFileName(result.FileName), stopwatch.ElapsedMilliseconds);

                    stopwatch.Restart();
                    dbxFile.ExportCodeTable(context, codeTable);

                    stopwatch.Stop();
                    Logger.Info("Exported {0} in {1}ms", Path.GetFileName(result.FileName), stopwatch.ElapsedMilliseconds);

                    // Set explicitly after a successful export, so the flag is true even if the
                    // gatherer never saw a matching read.
                    result.HasDataExported = true;
                }
                catch (Exception ex)
                {
                    // The exception is stored on the result rather than rethrown, so callers must
                    // check result.Exception to detect a failure.
                    result.Exception = ex;
                    Logger.Error(ex, "Export failed");
                }
                finally
                {
                    // Cleared in finally so the gatherer does not keep watching later catalog
                    // operations after a success or a failure.
                    context.Catalog.Gatherer = null;
                    if (dbxFile != null)
                    {
                        dbxFile.Dispose();
                    }
                }

                // The audit log entry is written only when data was exported and no exception was
                // stored.
                if (result.HasDataExported && result.Exception is null)
                {
                    ExportResult.CreateAuditLogEntry(context, result);
                }

                return result;
            }

            return result;
        }

        /// <summary>
        /// Without DbxExportOptions, only the transformation set prerequisite is returned. Lines,
        /// areas, points and surfaces exported as DTM also need it. Infrastructure export adds the
        /// road centerline error when a road has no elements and no centerline, or when any of its
        /// elements has no LocatedBy.
        /// </summary>
        public virtual IList<DataPrerequisite> GetDataPrerequisites(DataContext context)
        {
            var dataPrerequisites = new List<DataPrerequisite>();

            // The cast yields null for any other options type, and that case is handled by the
            // fixed result below.
            var exportOptions = context.Options as DbxExportOptions;

            if (exportOptions is null)
            {
                dataPrerequisites.Add(new MasterTransformationSetDataPrerequisite());
                return dataPrerequisites;
            }

            if (exportOptions.IncludeLinesAreas || exportOptions.IncludePoints || exportOptions.SurfacesAsDtm)
            {
                dataPrerequisites.Add(new MasterTransformationSetDataPrerequisite());
            }

            if (exportOptions.IncludeInfrastructures)
            {
                var missingCenterline = new DataPrerequisite(resourceManager.GetString("DataPrerequisite_RoadCenterline"), DataPrerequisiteLevel.Error);
                using (var unit = context.Catalog.BeginRead())
                {
                    EntitySet<Alignment> alignments;
                    EntitySet<Road> roads;
                    // With IncludeInfrastructures set, GetJobEntities fills roads with the
                    // planning roads, which are what the centerline check walks.
                    GetJobEntities(context, exportOptions, unit, out alignments, out roads);
                    foreach (var item in roads)
                    {
                        // A road with neither elements nor a centerline adds the error and ends
                        // the scan of the remaining roads.
                        if (item.RoadElements.Count == 0 && item.Centerline is null)
                        {
                            dataPrerequisites.Add(missingCenterline);
                            break;
                        }

                        foreach (var road in item.RoadElements)
                        {
                            // Each road element is cast to SurfaceElement; the first one without
                            // LocatedBy adds the error and skips the rest of that road's elements.
                            if (((SurfaceElement)road).LocatedBy is null)
                            {
                                dataPrerequisites.Add(missingCenterline);
                                break;
                            }
                        }
                    }
                }
            }

            return dataPrerequisites;
        }

        /// <summary>
        /// Strips every invalid character rather than replacing it, so "A/B" becomes "AB" and a
        /// name made only of invalid characters becomes empty.
        /// </summary>
        private static string RemoveInvalidPathChars(string pathWithInvalidChars)
        {
            return InvalidPathCharsRegex.Replace(pathWithInvalidChars, string.Empty);
        }

        private static string GetDbxFileName(string name)
        {
            // Names of 64 or more characters keep only their first 63, so a 70-character name
            // becomes 63 characters and a 63-character name is unchanged.
            return name.Length < 64 ? name : $"{name.Substring(0, 63)}";
        }

        /// <summary>
        /// Does nothing when lxMessage or cache is null. Otherwise it scans every file under path
        /// recursively and skips any file whose relative path is cached with the same last-write
        /// time. Repeated calls on the same root therefore list only the files the latest item
        /// added or changed. The message keeps the type passed in, but each listed file is typed by
        /// its parent folder name.
        /// </summary>
        private static void AddTransferItem(ICollection<LexMessage> lxMessage, string path, Guid type, string name, Dictionary<string, FileInfo> cache)
        {
            if (lxMessage is not null && cache is not null)
            {
                var transferItem = new LexMessage { Type = type, Name = name, Text = name };
                // One timestamp is shared, so the modification, expiration and upload-finished
                // dates are identical.
                var utcNow = DateTime.UtcNow;
                transferItem.ModificationDate = utcNow;
                transferItem.ExpirationDate = utcNow;
                transferItem.UploadFinished = utcNow;
                var exportedFiles = new List<LexFile>();

                foreach (var fileName in Directory.GetFiles(path, "*.*", SearchOption.AllDirectories))
                {
                    var relativeFileName = GetRelativePath(fileName, path);
                    var file = new FileInfo(fileName);
                    if (cache.ContainsKey(relativeFileName))
                    {
                        if (cache[relativeFileName].LastWriteTimeUtc.Equals(file.LastWriteTimeUtc))
                        {
                            continue;
                        }
                    }

                    // Stores the current FileInfo, so the next call skips this file unless it is
                    // written again.
                    cache[relativeFileName] = file;
                    // Only the immediate parent folder name decides the file type, compared
                    // without case: "images", "map files", or anything else for job files.
                    if (string.Equals(file.Directory.Name, "images", StringComparison.OrdinalIgnoreCase))
                    {
                        type = Alrinor.Sprout.Web.DataType.ImageFiles;
                    }
                    else if (string.Equals(file.Directory.Name, "map files", StringComparison.OrdinalIgnoreCase))
                    {
                        type = Alrinor.Sprout.Web.DataType.MapFiles;
                    }
                    else
                    {
                        type = Alrinor.Sprout.Web.DataType.JobFiles;
                    }

                    exportedFiles.Add(new LexFile(-1, relativeFileName, file.Length, file.LastWriteTimeUtc, type));
                }

                transferItem.Files = exportedFiles.ToArray();

                lxMessage.Add(transferItem);
            }
        }

        /// <summary>
        /// Converts an absolute file path into one relative to folder; for example, folder
        /// "C:\jobs" and file "C:\jobs\A\x.dbx" give "A\x.dbx".
        /// </summary>
        private static string GetRelativePath(string filespec, string folder)
        {
            Uri pathUri = new Uri(filespec);
            char directorySeparatorChar = Path.DirectorySeparatorChar;

            // Folders must end in a slash
            if (!folder.EndsWith(directorySeparatorChar.ToString(CultureInfo.InvariantCulture)))
            {
                // Without the trailing separator, Uri treats the last folder segment as a file,
                // and the relative path would keep that folder's name.
                folder += Path.DirectorySeparatorChar;
            }

            Uri folderUri = new Uri(folder);
            Uri relativeUri = folderUri.MakeRelativeUri(pathUri);
            // Uri paths use '/' and percent escapes, so they are converted back to the platform
            // separator and unescaped, turning "map%20files" into "map files".
            return Uri.UnescapeDataString(relativeUri.ToString().Replace('/', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Fills the out sets from the entities the context's filter keeps, ignoring non-planning
        /// roads and alignments. Roads are collected only with IncludeInfrastructures; otherwise,
        /// with IncludeAlignments, a planning road's alignments are collected. Throws
        /// ArgumentException when workUnit is null.
        /// </summary>
        private static void GetJobEntities(DataContext dataContext, DbxExportOptions exportOptions, ICatalogOperationUnit workUnit, out EntitySet<Alignment> alignments, out EntitySet<Road> roads)
        {
            if (workUnit is null)
            {
                throw new ArgumentException(@"The catalog operation unit is invalid", nameof(workUnit));
            }

            alignments = new EntitySet<Alignment>();
            roads = new EntitySet<Road>();

            // Reads alignments and roads in a single catalog query; the set is edited below, so
            // the later alignment pass sees the removals.
            var entities = DomExtensions.ToEntitySet(dataContext.GetFiltered(workUnit.Get<Entity>(new Type[] { typeof(Alignment), typeof(Road) })));

            var roadsInExport = entities.OfType<Road>();

            foreach (var item in roadsInExport)
            {
                if (!item.IsPlanning())
                {
                    continue;
                }

                if (exportOptions.IncludeInfrastructures)
                {
                    roads.Add(item);
                }
                else if (exportOptions.IncludeAlignments)
                {
                    foreach (Alignment item1 in item.Alignments())
                    {
                        alignments.Add(item1);
                    }
                }
            }

            // We resort to sent the roadrunner objects separately beause of two reason:
            // First reason is to increase the performance by sending the object separately if there is no infrastructure
            // Second reason is to avoid sending duplicated roadrunner object twice if there is infrastructure.
            if (exportOptions.IncludeInfrastructures && exportOptions.IncludeAlignments)
            {
                // Removing the alignments and string lines that belong to collected roads keeps
                // the alignment pass below from adding them as separate jobs.
                foreach (var item in roads)
                {
                    foreach (var alignment in item.Alignments().OfType<Entity>())
                    {
                        entities.Remove(alignment);
                    }

                    foreach (var stringLine in item.StringLines().OfType<Entity>())
                    {
                        entities.Remove(stringLine);
                    }
                }
            }

            // Adds every planning alignment still in the entity set, including free-standing ones
            // that belong to no road.
            if (exportOptions.IncludeAlignments)
            {
                foreach (var item in entities.OfType<Alignment>())
                {
                    if (!item.IsPlanning())
                    {
                        continue;
                    }

                    alignments.Add(item);
                }
            }
        }

        /// <summary>
        /// Exports each library surface as its own DTM job and skips all other surfaces. A failing
        /// surface is logged and skipped without setting result.Exception, so the remaining
        /// surfaces are still exported.
        /// </summary>
        private void ExportSurfaceAsDtm(IEnumerable<Surface> sfms, DataContext context, string dbxPath, ExportResult result, ICollection<LexMessage> lxMessage, Dictionary<string, FileInfo> cache)
        {
            foreach (var item in sfms)
            {
                if (!item.IsLibraryObject())
                {
                    continue;
                }

                IDbxFile dbxFile = null;
                try
                {
                    // The FeatureId, stripped of invalid characters, names the file, and also the
                    // subfolder after truncation to 63 characters.
                    var fileName = RemoveInvalidPathChars(((FeatureEntity)item).FeatureId);

                    string path;
                    if (ShouldCreateDirectoryForEachJob)
                    {
                        path = Path.Combine(dbxPath, GetDbxFileName(fileName));
                    }
                    else
                    {
                        path = dbxPath;
                    }

                    // The folder must exist before DbxFileFactory creates the file in it.
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    dbxFile = DbxFileFactory.CreateDbxFile(fileName, path);

                    dbxFile.ExportSurfaceAsDtmJob(context, item);

                    result.HasDataExported = true;

                    // The whole export folder is scanned, not just this item's folder; the shared
                    // cache limits the listing to files written since the previous item.
                    AddTransferItem(lxMessage, dbxPath, Alrinor.Sprout.Web.DataType.DtmJob, ((FeatureEntity)item).FeatureId, cache);
                    AddDbxAggregatedExport(result, path, fileName);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Failed to export dtm surface");
                }
                finally
                {
                    if (dbxFile != null)
                    {
                        dbxFile.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Exports each alignment as a RoadRunner job. Items for which IsAlignment is true get an
        /// "ALI_" prefix, so FeatureId "A1" gives folder and file "ALI_A1". Failures are logged per
        /// item and the loop continues.
        /// </summary>
        private void ExportAlignments(IEnumerable<Alignment> alignments, DataContext context, string dbxPath, ExportResult result, ICollection<LexMessage> lxMessage, Dictionary<string, FileInfo> cache)
        {
            foreach (var item in alignments)
            {
                IDbxFile dbxFile = null;
                try
                {
                    string roadrunnerPrefix = item.IsAlignment() ? "ALI_" : string.Empty;
                    var fileName = RemoveInvalidPathChars(((FeatureEntity)item).FeatureId);

                    string path;
                    if (ShouldCreateDirectoryForEachJob)
                    {
                        // The folder name is truncated after the prefix is added, while the file
                        // name set below is the untruncated prefixed name.
                        path = Path.Combine(dbxPath, GetDbxFileName(string.Concat(roadrunnerPrefix, fileName)));
                    }
                    else
                    {
                        path = dbxPath;
                    }

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    fileName = string.Concat(roadrunnerPrefix, fileName);
                    dbxFile = DbxFileFactory.CreateDbxFile(fileName, path);
                    dbxFile.ExportAlignmentAsRoadRunnerJob(context, item);

                    result.HasDataExported = true;
                    // The transfer name uses the raw FeatureId with the prefix, so it can still
                    // contain the characters stripped from the file name.
                    AddTransferItem(lxMessage, dbxPath, Alrinor.Sprout.Web.DataType.RoadJob, string.Concat(roadrunnerPrefix, ((FeatureEntity)item).FeatureId), cache);
                    AddDbxAggregatedExport(result, path, fileName);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Failed to export alignment");
                }
                finally
                {
                    if (dbxFile != null)
                    {
                        dbxFile.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Exports each road as a RoadRunner road job named after its FacilityPart name, listing it
        /// as a road job; a failing road is logged and the next one is tried.
        /// </summary>
        private void ExportInfrastructureAsRoadrunnerObject(IEnumerable<Road> roads, DataContext context, string dbxPath, ExportResult result, ICollection<LexMessage> lxMessage, Dictionary<string, FileInfo> cache)
        {
            foreach (var road in roads)
            {
                IDbxFile dbxFile = null;
                try
                {
                    var fileName = RemoveInvalidPathChars(((FacilityPart)road).Name);

                    string path;
                    if (ShouldCreateDirectoryForEachJob)
                    {
                        path = Path.Combine(dbxPath, GetDbxFileName(fileName));
                    }
                    else
                    {
                        path = dbxPath;
                    }

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    dbxFile = DbxFileFactory.CreateDbxFile(fileName, path);

                    dbxFile.ExportRoadAsRoadRunnerRoadJob(context, road);

                    result.HasDataExported = true;
                    AddTransferItem(lxMessage, dbxPath, Alrinor.Sprout.Web.DataType.RoadJob, ((FacilityPart)road).Name, cache);
                    AddDbxAggregatedExport(result, path, fileName);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Failed to export dtm road");
                }
                finally
                {
                    if (dbxFile != null)
                    {
                        dbxFile.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Exports each road that has surfaces as a DTM job and skips roads without surfaces; file,
        /// folder and transfer name come from the FacilityPart name.
        /// </summary>
        private void ExportRoad(IEnumerable<Road> roads, DataContext context, string dbxPath, ExportResult result, ICollection<LexMessage> lxMessage, Dictionary<string, FileInfo> cache)
        {
            foreach (var road in roads)
            {
                if (!road.HasSurfaces())
                {
                    continue;
                }

                IDbxFile dbxFile = null;
                try
                {
                    var fileName = RemoveInvalidPathChars(((FacilityPart)road).Name);

                    string path;
                    if (ShouldCreateDirectoryForEachJob)
                    {
                        path = Path.Combine(dbxPath, GetDbxFileName(fileName));
                    }
                    else
                    {
                        path = dbxPath;
                    }

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    dbxFile = DbxFileFactory.CreateDbxFile(fileName, path);
                    dbxFile.ExportRoadAsDtmJob(context, road);

                    result.HasDataExported = true;

                    AddTransferItem(lxMessage, dbxPath, Alrinor.Sprout.Web.DataType.DtmJob, ((FacilityPart)road).Name, cache);
                    AddDbxAggregatedExport(result, path, fileName);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Failed to export dtm road");
                }
                finally
                {
                    if (dbxFile != null)
                    {
                        dbxFile.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Zips the contents of path into targetName in the parent folder, so "C:\out\job" with
        /// "job.zip" gives "C:\out\job.zip". Files sit at the archive root with subfolders kept and
        /// empty folders dropped. The source folder is deleted in finally, even when compression
        /// throws.
        /// </summary>
        private string CompressDirectory(string path, string targetName)
        {
            var jxFilepath = Path.Combine(Path.GetDirectoryName(path), targetName);

            var compressor = new SevenZipCompressor();
            compressor.ArchiveFormat = OutArchiveFormat.Zip;
            compressor.CompressionMode = CompressionMode.Create;
            compressor.CompressionMethod = CompressionMethod.Deflate;
            compressor.PreserveDirectoryRoot = false;
            compressor.DirectoryStructure = true;
            compressor.IncludeEmptyDirectories = false;
            compressor.CompressionLevel = CompressionLevel.Fast;

            FileStream stream = null;
            try
            {
                // FileMode.Create truncates an existing archive of the same name instead of
                // failing.
                stream = new FileStream(jxFilepath, FileMode.Create, FileAccess.ReadWrite);
                compressor.CompressDirectory(path, stream, true);
            }
            finally
            {
                if (stream is not null)
                {
                    // The stream is flushed and closed before the folder is deleted, so the
                    // archive is complete on disk when its path is returned.
                    stream.Flush();
                    stream.Close();
                    stream.Dispose();
                }

                Directory.Delete(path, true);
            }

            return jxFilepath;
        }
    }
}
