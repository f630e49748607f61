/*
 * Exports a catalog as a KMZ archive. Under a read operation it first checks that the catalog
 * holds at least one exportable entity. It then has KmlFile write a KML file into a new, randomly
 * named scratch folder inside the target folder, zips that folder into the target file and deletes
 * it. Only a null context throws; every later failure is stored on the returned ExportResult. An
 * audit log entry is written only when data was exported and no exception was recorded.
 */
using Alrinor.Sprout.Data.Kml.Base;
using Alrinor.Sprout.Data.Kml.Properties;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Alrinor.Sprout.Data.Kml.Export
{
    [SproutDataExportAttribute("Kmz", 1)]
    public sealed class KmzDataExport : IDataExport, IDataConnector
    {
        /// <summary>
        /// These types are mapped through TypeMetadataProvider to their DOM types for the existence
        /// check in ExportCatalog; if none has an instance, nothing is written.
        /// </summary>
        private static readonly List<Type> ExportableTypes = new List<Type>
        {
            typeof(Catalog),
            typeof(AttachmentFolder),
            typeof(GeometricCluster),
            typeof(Attachment)
        };

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public string[] DependentFileExtensions { get { return new string[0]; } }

        public string DisplayName => Resources.SupportedFileTypeExportKmz;

        public bool IsFixFilename { get { return false; } }

        public string Name => "Kmz";

        public int OrderIndex { get { return 34; } }

        public string PredefinedFilename { get { return string.Empty; } }

        public SupportedFileType[] SupportedFileTypes => new[] { new SupportedFileType("kmz", "KMZ") };

        /// <summary>
        /// Gets a value indicating whether this instance of data export provider supports multithreading.
        /// </summary>
        public bool SupportsMultithreading { get { return false; } }

        public DataExportFileOverwritingDescriptor OverwritingDescriptor => DataExportFileOverwritingDescriptor.SingleFileNoOverride;

        /// <summary>
        /// Exports the Sprout catalog
        /// </summary>
        /// <param name="context">The <see cref="DataContext"/> that needs to be exported</param>
        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            var exportReadWatch = Stopwatch.StartNew();
            // The result's file name gets the primary extension of SupportedFileTypes, here "kmz",
            // through FileUtils.TryAddFileExtension.
            ExportResult exportResult = new ExportResult(folder, FileUtils.TryAddFileExtension(fileName, SupportedFileTypes.Select(e => (string)e.PrimaryFileExtension))) { DataFormat = "Kmz" };

            try
            {
                using (ICatalogOperationUnit operationUnit = context.Catalog.BeginRead())
                {
                    // Returning here happens before any scratch folder or archive exists, so an
                    // empty catalog leaves the target folder untouched.
                    if (!operationUnit.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray()))
                    {
                        return exportResult;
                    }
                }

                var createTemporaryDictionaryPath = Path.Combine(folder, Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
                // The path is regenerated while the random name already exists; when the counter
                // reaches zero, the ArgumentException is caught below and stored on exportResult.
                var remainingAttempts = 50;
                while (Directory.Exists(createTemporaryDictionaryPath))
                {
                    createTemporaryDictionaryPath = Path.Combine(folder, Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
                    remainingAttempts--;
                    if (remainingAttempts == 0)
                    {
                        throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Could not create a unique temporary folder."), "folder");
                    }
                }
                Directory.CreateDirectory(createTemporaryDictionaryPath);

                // The KML file is named after fileName without its extension, so "trip.kmz" yields
                // "trip.kml" in the scratch folder.
                var exporterKmxFile = KmlFile.New(Path.GetFileNameWithoutExtension(fileName) + ".kml", createTemporaryDictionaryPath);
                try
                {
                    // This first measurement covers the read check and scratch folder setup; the
                    // watch is then restarted so Export is timed on its own.
                    exportReadWatch.Stop();
                    Logger.Info<string, long>("Export of file '{0}' finished. Elapsed time : {1}", Path.GetFileName(fileName), exportReadWatch.ElapsedMilliseconds);
                    exportReadWatch.Restart();
                    // exportResult is passed by reference, so Export may update or replace the
                    // result object returned at the end.
                    exporterKmxFile.Export(context, ref exportResult);
                    exportReadWatch.Stop();
                    Logger.Info(string.Format(CultureInfo.InvariantCulture, "Export of Database finished. Elapsed time : {0}", exportReadWatch.ElapsedMilliseconds));
                }
                finally
                {
                    // Disposal happens before CreateZipArchive reads the scratch folder's files.
                    if (exporterKmxFile != null)
                    {
                        exporterKmxFile.Dispose();
                    }
                }

                CreateZipArchive(Path.Combine(folder, fileName), createTemporaryDictionaryPath, CompressionLevel.Optimal);
                Directory.Delete(createTemporaryDictionaryPath, true);
            }
            catch (Exception exception)
            {
                // Every failure inside the try block ends up here, including a target file that
                // already exists, which makes CreateZipArchive throw.
                exportResult.Exception = exception;
            }

            if (exportResult.HasDataExported && exportResult.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, exportResult);
            }
            return exportResult;
        }

        /// <summary>
        /// Files directly in sourcePath become root entries. For each immediate subfolder, its own
        /// files are added through the object returned by archive.CreateDirectory. Files nested
        /// deeper than one subfolder level are not read.
        /// </summary>
        private static void CreateZipArchive(string targetPath, string sourcePath, CompressionLevel compresionLevel)
        {
            // FileMode.CreateNew throws an IOException when targetPath already exists, so an
            // earlier archive is never overwritten.
            using (var zipToOpen = new FileStream(targetPath, FileMode.CreateNew))
            using (var archive = new ZipArchive(zipToOpen, ZipArchiveMode.Create))
            {
                string[] sourceDownloadFiles = Directory.GetFiles(sourcePath);
                for (int i = 0; i < sourceDownloadFiles.Length; i++)
                {
                    string file = sourceDownloadFiles[i];
                    archive.CreateEntryFromFile(file, Path.GetFileName(file), compresionLevel);
                }

                string[] sourceFiles = Directory.GetDirectories(sourcePath);
                for (int i = 0; i < sourceFiles.Length; i++)
                {
                    string directory = sourceFiles[i];
                    var entries = archive.CreateDirectory(Path.GetFileName(directory));
                    string[] files = Directory.GetFiles(directory);
                    for (int j = 0; j < files.Length; j++)
                    {
                        string file = files[j];
                        entries.CreateEntryFromFile(file, Path.GetFileName(file), compresionLevel);
                    }
                }
            }
        }
    }
}
