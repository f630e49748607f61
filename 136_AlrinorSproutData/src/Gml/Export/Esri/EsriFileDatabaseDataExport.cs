/*
 * Exports a DataContext's catalog to an Esri file geodatabase, optionally packed into a zip
 * archive. ExportCatalog falls back to default options, opens a read operation unit to check
 * whether the catalog holds any exportable DOM type, and hands the writing to
 * EsriFileDatabaseExport. In archive mode the geodatabase is written into a temporary GUID-named
 * subfolder. CreateArchive zips that subfolder into a .gbax file beside it, and the finally block
 * then deletes the subfolder and clears the catalog's Gatherer. An audit log entry is written only
 * when data was exported without an exception.
 */
namespace Alrinor.Sprout.Data.Gml.Export.Esri
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Geometry;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Data.Gml.Properties;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Persistence.Contracts;
    using Model;
    using NLog;
    using SevenZip;
    using Utility;

    [SproutDataExport("EsriGeodatabase", 1)]
    public partial class EsriFileDatabaseDataExport : IDataExport, IDataConnector, IDataPrerequisiteContainer
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public string[] DependentFileExtensions => null;

        public virtual string DisplayName => Resources.EsriGeodatabase_FileGDB_DataFormat;

        public bool IsFixFilename => false;

        public virtual string Name => "EsriGeodatabase";

        public virtual int OrderIndex => 0x42;

        public DataExportFileOverwritingDescriptor OverwritingDescriptor => DataExportFileOverwritingDescriptor.Complex;

        public string PredefinedFilename => string.Empty;

        public SupportedFileType[] SupportedFileTypes => new[] { new SupportedFileType(Resources.EsriGeodatabase_SupportedFileType_Name, "gdb") };

        public bool SupportsMultithreading => false;

        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            // Options that don't implement IGeneralExportOptions are replaced by defaults with
            // archiving off, so the export writes straight into the given folder.
            if (context.Options is not IGeneralExportOptions options)
            {
                options = new GeneralExportOptions
                {
                    CreateArchive = false,
                };
            }

            var stopwatch = Stopwatch.StartNew();
            var result = new ExportResult(folder, fileName)
            {
                DataFormat = "EsriGeodatabase",
            };

            if (options.CreateArchive)
            {
                // The GUID uses the "N" format, 32 hex digits without hyphens, so C:\out becomes
                // C:\out\<guid>; the zip later lands in C:\out, the parent of this subfolder.
                folder = Path.Combine(folder, Guid.NewGuid().ToString("N"));
            }

            try
            {
                try
                {
                    if (options.CreateArchive)
                    {
                        Directory.CreateDirectory(folder);
                    }

                    using (var operationUnit = (ICatalogOperationUnit)context.Catalog.BeginRead())
                    {
                        // When none of the exportable types' DOM types is present, the initial
                        // result is returned unchanged; the finally block still runs, so the
                        // temporary folder is removed.
                        if (!operationUnit.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray()))
                        {
                            return result;
                        }
                    }

                    stopwatch.Stop();
                    Logger.Info("Export '{0}' took {1} ms.", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);

                    stopwatch.Restart();
                    using (var esriFileDatabaseExport = new EsriFileDatabaseExport(fileName, folder, context))
                    {
                        // The exporter's result replaces the initial result object as a whole.
                        result = esriFileDatabaseExport.Export();

                        if (options.CreateArchive && Directory.Exists(folder))
                        {
                            // The archive name keeps only the base name, so "parcels.gdb" becomes
                            // "parcels" with the "gbax" extension added.
                            var outputArchive = Path.GetFileNameWithoutExtension(fileName).TryAddFileExtension("gbax");

                            var arch = CreateArchive(folder, outputArchive);

                            result.FileName = Path.GetFileName(arch);
                            result.SetPath(Path.GetDirectoryName(arch));
                            // The aggregated per-file results are cleared because those files sit
                            // in the temporary folder, which the finally block deletes.
                            result.AggregatedExportResults = null;
                        }

                        stopwatch.Stop();
                        Logger.Info(CultureInfo.InvariantCulture, "Archiving data {0} took {1} ms.", stopwatch.ElapsedMilliseconds);
                    }
                }
                catch (Exception exception)
                {
                    // Failures are stored on the result instead of being rethrown, so callers must
                    // check result.Exception.
                    result.Exception = exception;
                }
            }
            finally
            {
                if (options.CreateArchive && Directory.Exists(folder))
                {
                    // This recursive delete runs after archiving, on failure and on the early
                    // return alike, but only in archive mode, so a non-archive export keeps its
                    // output.
                    Directory.Delete(folder, true);
                }

                context.Catalog.Gatherer = null;
            }

            // Empty or failed exports get no audit entry.
            if (result.HasDataExported && result.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, result);
            }

            return result;
        }

        public IList<DataPrerequisite> GetDataPrerequisites(DataContext context)
        {
            return new List<DataPrerequisite>
            {
                new MasterTransformationSetDataPrerequisite()
            };
        }

        /// <summary>
        /// Returns null when the directory is null or empty, doesn't exist, or has no parent
        /// directory, such as a drive root.
        /// </summary>
        private string CreateArchive(string inputDirectory, string outputFileName)
        {
            if (string.IsNullOrEmpty(inputDirectory))
            {
                return null;
            }

            if (!Directory.Exists(inputDirectory))
            {
                return null;
            }

            var directoryName = Path.GetDirectoryName(inputDirectory);
            if (string.IsNullOrEmpty(directoryName))
            {
                return null;
            }

            string outputArchiveFile = Path.Combine(directoryName, outputFileName);
            // The archive is a Deflate zip at fast level. With PreserveDirectoryRoot off, entries
            // are relative to the input folder, so the GUID folder name doesn't appear in the
            // archive.
            var plpusLoop = new SevenZipCompressor
            {
                ArchiveFormat = OutArchiveFormat.Zip,
                CompressionMode = CompressionMode.Create,
                CompressionMethod = CompressionMethod.Deflate,
                PreserveDirectoryRoot = false,
                DirectoryStructure = true,
                IncludeEmptyDirectories = false,
                CompressionLevel = CompressionLevel.Fast,
            };

            var archive = new FileStream(outputArchiveFile, FileMode.Create, FileAccess.ReadWrite);
            try
            {
                plpusLoop.CompressDirectory(inputDirectory, archive, true);
            }
            finally
            {
                // The stream is disposed in a finally block, so the file handle is released even
                // when compression throws, and the temporary folder can then be deleted.
                archive?.Dispose();
            }

            return outputArchiveFile;
        }
    }
}
