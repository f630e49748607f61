using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager
{
    /// <summary>
    /// Exports transformation sets as a single zip archive. It delegates file writing to another
    /// registered exporter and adds an audit entry when data was written.
    /// </summary>
    public class ArchiveTrfSetDataExport : IDataExport, ITransformationSetExport
    {
        private readonly string displayName;
        private readonly string name;
        private readonly SupportedFileType[] supportedFileTypes;

        public ArchiveTrfSetDataExport()
        {
            this.name = "Archive TRF set";
            this.displayName = Properties.Resources.ArchiveTrfSetDataExport_DisplayName;
            this.supportedFileTypes = new[] { new SupportedFileType(Properties.Resources.ArchiveTrfSetDataExport_DisplayName, Properties.Resources.ArchiveTrfSetDataExport_Extension) };
        }

        #region ITransformationSetExport Members

        /// <inheritdoc />
        public string[] DependentFileExtensions
        {
            get { return null; }
        }

        /// <inheritdoc />
        public string DisplayName
        {
            get { return this.displayName; }
        }

        /// <inheritdoc />
        public bool IsFixFilename
        {
            get { return false; }
        }

        /// <inheritdoc />
        public string Name
        {
            get { return this.name; }
        }

        /// <inheritdoc />
        public int OrderIndex
        {
            // Position of this exporter in ordered exporter lists.
            get { return 28; }
        }

        /// <inheritdoc />
        public DataExportFileOverwritingDescriptor OverwritingDescriptor
        {
            get { return DataExportFileOverwritingDescriptor.CreateSingleFileTryAddFileExtension(this.SupportedFileTypes.Select(e => e.PrimaryFileExtension).ToArray()); }
        }

        /// <inheritdoc />
        public string PredefinedFilename
        {
            get { return "TransformationSets.zip"; }
        }

        /// <inheritdoc />
        public SupportedFileType[] SupportedFileTypes
        {
            get { return this.supportedFileTypes; }
        }

        /// <inheritdoc />
        public bool SupportsMultithreading
        {
            get { return true; }
        }

        /// <inheritdoc />
        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException("Export filename is null or empty");
            }

            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentException("Export directory is null or empty");
            }

            // The archive's primary extension is appended when the name lacks it, for example
            // "sets" becomes "sets" plus that extension.
            fileName = FileUtils.TryAddFileExtension(fileName, this.SupportedFileTypes.Select(e => e.PrimaryFileExtension));

            var exportResult = new ExportResult(fileName, folder) { DataFormat = "TransformationSets" };

            try
            {
                using (ICatalogOperationUnit catalogOperationUnit = ((ICatalogOperationUnitProvider)context.Catalog).BeginRead())
                {
                    // With no transformation sets in the catalogue, the result is returned without
                    // creating an archive, so no audit entry follows.
                    if (!catalogOperationUnit.Any(typeof(TransformationSet)))
                    {
                        return exportResult;
                    }

                    // The archive is written to the folder under the given file name.
                    exportResult = Export(Path.Combine(folder, fileName), context.GetFiltered(catalogOperationUnit.Get<TransformationSet>()), context) ?? exportResult;
                }
            }
            catch (Exception ex)
            {
                // Failures during export are reported through the result rather than thrown. Only
                // the argument checks above throw.
                exportResult.Exception = ex;
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }

            // An audit entry is recorded only when data was written and no exception was captured.
            if (exportResult.HasDataExported && exportResult.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, exportResult);
            }

            return exportResult;
        }

        /// <inheritdoc />
        public ExportResult ExportTransformationSets(string path, IEnumerable<TransformationSet> transformationSets, DataContext context)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("Export filename is null or empty");
            }

            path = FileUtils.TryAddFileExtension(path, this.SupportedFileTypes.Select(e => e.PrimaryFileExtension));

            var exportResult = new ExportResult(path) { DataFormat = "TransformationSets" };

            try
            {
                exportResult = Export(path, transformationSets, context) ?? exportResult;
            }
            catch (Exception ex)
            {
                exportResult.Exception = ex;
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }

            if (exportResult.HasDataExported && exportResult.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, exportResult);
            }

            return exportResult;
        }

        #endregion

        /// <summary>
        /// Exports type <see cref="TransformationSet"/>
        /// </summary>
        /// <param name="path"></param>
        /// <param name="transformationSets"></param>
        /// <param name="dataContext"></param>
        /// <returns></returns>
        private static ExportResult Export(object path, IEnumerable<TransformationSet> transformationSets, object dataContext)
        {
            ExportResult exportResult;

            // The temporary folder path is combined here but created only after any old archive is
            // deleted.
            var tempFolderPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                if (File.Exists((string)path))
                {
                    // ZipFile.CreateFromDirectory throws if the destination file already exists,
                    // so any earlier archive at this path is removed first.
                    File.Delete((string)path);
                }

                Directory.CreateDirectory(tempFolderPath);
                var exportFolderAttendant = new ExportFolderAttendant(tempFolderPath, false);

                exportResult = ExportTransformationSets(exportFolderAttendant, transformationSets, dataContext);

                // Everything the delegated exporter wrote into the temporary folder is zipped. An
                // empty folder still yields an archive.
                ZipFile.CreateFromDirectory(exportFolderAttendant.ExportPath, (string)path);
            }
            finally
            {
                // The temporary folder is always removed, whether the export or zipping succeeded
                // or threw. Its random name under the temp path keeps parallel exports from
                // sharing a folder.
                Directory.Delete(tempFolderPath, true);
            }

            return exportResult;
        }

        private static ExportResult ExportTransformationSets(object exportFolderAttendant, IEnumerable<TransformationSet> transformationSets, object dataContext)
        {
            // With no sets there is nothing to export, so null is returned before any lookup.
            if (!transformationSets.Any())
            {
                return null;
            }

            if (!Directory.Exists(((ExportFolderAttendant)exportFolderAttendant).ExportPath))
            {
                return null;
            }

            // The files themselves are written by the registered exporter named "Sprout archive
            // TRF set". If none is registered, null is returned and nothing is written.
#if OTHER_DOMAIN_VERSION
            var export = ServiceProvider.Current.GetExports<IDataExport>()
                .Select(e => e.Value)
                .OfType<ITransformationSetExport>()
                .FirstOrDefault(e => string.Equals(e.Name, "Sprout archive TRF set"));
#endif

#if OTHER_DOMAIN_VERSION
            if (export == null)
            {
                return null;
            }
#endif

            ((DataContext)dataContext).CreateExportAuditLogEntry = false;
            // The audit flag is switched off just above and back on just below so the delegated
            // exporter writes no audit entry of its own; the public methods record a single entry
            // for the whole archive. An exception here skips the reset and leaves the flag off.
#if OTHER_DOMAIN_VERSION
            var result = export.ExportTransformationSets(((ExportFolderAttendant)exportFolderAttendant).ExportPath, transformationSets, (DataContext)dataContext);
#endif
            ((DataContext)dataContext).CreateExportAuditLogEntry = true;

#if OTHER_DOMAIN_VERSION
            return result;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }
    }
}
