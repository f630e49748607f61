namespace Alrinor.Sprout.Data.Kml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Data.Kml.Base;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;

    using NLog;
    using Alrinor.Sprout.Data.Kml.Properties;

    /// <summary>
    /// Kml data export.
    /// </summary>
    [SproutDataExport("Kml", 1)]
    public sealed class KmlDataExport : IDataExport, ICameraExport
    {
        /// <summary>
        /// All objects that shall be exported in KML
        /// </summary>
        private static readonly List<Type> ExportableTypes = new List<Type> { typeof(Photo), typeof(Point), typeof(PointOfInterest), typeof(Pose) };

        /// <summary>
        /// Logger for this class.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public string[] DependentFileExtensions
        {
            get
            {
                return new string[0];
            }

        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string DisplayName => Properties.Resources.SupportedFileTypeExportKml;

        /// <summary>
        /// Gets a value indicating whether is fix filename.
        /// </summary>
        public bool IsFixFilename => false;

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name => "Kml";

        /// <summary>
        /// Gets the order index.
        /// </summary>
        public int OrderIndex => 33;

        /// <summary>
        /// Gets the predefined filename.
        /// </summary>
        public string PredefinedFilename => string.Empty;

        /// <summary>
        /// Gets the supported file types.
        /// </summary>
        public SupportedFileType[] SupportedFileTypes => new[] { new SupportedFileType("*.kml", "Kml Project File") };

        /// <inheritdoc />
        public bool SupportsMultithreading => false;

        public DataExportFileOverwritingDescriptor OverwritingDescriptor => DataExportFileOverwritingDescriptor.Complex;

        /// <summary>
        /// Export a file to KML.
        /// </summary>
        /// <param name="fileName">
        /// A file name.
        /// </param>
        /// <param name="folder">
        /// A folder where data should be exported.
        /// </param>
        /// <param name="context">
        /// An exported data.
        /// </param>
        /// <returns>
        /// Export result <see cref="ExportResult"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <c>ArgumentNullException</c>.
        /// </exception>
        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            Stopwatch stopwatch = Stopwatch.StartNew();

            // Adds the .kml extension when the name lacks it; the export itself still receives the
            // name as given.
            var result = new ExportResult(folder, FileUtils.TryAddFileExtension(fileName, this.SupportedFileTypes.Select(e => e.PrimaryFileExtension))) { DataFormat = "Kml" };
            try
            {
                // The read unit is disposed before the KML file is opened, so the check does not
                // hold the catalog open during export.
                using (var operationUnit = (ICatalogOperationUnit)context.Catalog.BeginRead())
                {
                    // Returns an empty result when none of the Photo, Point, PointOfInterest or
                    // Pose types exist in the catalog.
                    if (!operationUnit.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray()))
                    {
                        return result;
                    }
                }

                // Only reached when the catalog holds at least one exportable type, so an empty
                // catalog never creates a file.
                using (KmlFile kmlFile = KmlFile.New(fileName, folder))
                {
                    // This first timing covers the read check and opening the file, and is logged
                    // before the export itself runs.
                    stopwatch.Stop();
                    Logger.Info("File {0} exported succeeded. Elapsed time: {1}", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
                    // Restarted so the second log line measures only the KML export stage.
                    stopwatch.Restart();
                    // The result is passed by reference so the export can record what it wrote
                    // into the same object the caller gets back.
                    kmlFile.Export(context, ref result);
                    stopwatch.Stop();
                    Logger.Info(CultureInfo.InvariantCulture, "Stage: [Kml export API], Duration [ms]: {0}", stopwatch.ElapsedMilliseconds);
                }
            }
            //// ReSharper disable once CatchAllClause
            catch (Exception exception)
            {
                // Any failure is kept on the result instead of thrown, so callers must check the
                // Exception property.
                result.Exception = exception;

            }

            // The audit entry is written only when data was actually exported and nothing failed.
            if (result.HasDataExported && result.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, result);
            }

            return result;
        }

        /// <inheritdoc />
        public void ExportVirtualCamera(string fileName, string folder, DataCameraModel cameraModel, DataContext dataContext)
        {
            // An empty file name, folder or null context silently does nothing instead of
            // throwing.
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            if (string.IsNullOrEmpty(folder))
            {
                return;
            }

            if (dataContext == null)
            {
                return;
            }

            // The camera view always goes to the file named by the camera resource, not to the
            // given file name.
            using (KmlFile kmlFile = KmlFile.New(Properties.Resources.SupportedFileTypeExportCamera, folder))
            {
                kmlFile.ExportVirtualCamera(cameraModel, dataContext);
            }

            string path = Path.Combine(folder, fileName);

            // The synchronization file is only created once; an existing file at the path is left
            // untouched.
            if (!File.Exists(path))
            {
                using (KmlFile kmlFile = KmlFile.New(fileName, folder))
                {
                    kmlFile.CreateSyncronizationFile(Properties.Resources.SupportedFileTypeExportCamera);
                }
            }
        }
    }
}
