namespace Alrinor.Sprout.Data.Ascii.Export
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Dom;
    using Dom.Data;
    using Dom.Project;
    using Model;
    using Persistence.Contracts;
    using Properties;
    using ICatalogOperationUnit = Persistence.Contracts.ICatalogOperationUnit;

    /// <summary>
    /// This represents the main entrance for the exporting operations into Ascii format.
    /// </summary>
    [SproutDataExport("Ascii", 1)]
    public class AsciiDataExport : IDataExport
    {
        private bool isFixFilename;
        private string predefinedFilename;

        /// <summary>
        /// It is a list of all dependent file extension which at least one must exist beside the main file.
        /// The ascii export does not depend on a dependent file and returns null.
        /// </summary>
        public string[] DependentFileExtensions => null;

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string DisplayName => Resources.FormatName_Ascii;

        /// <summary>
        /// Gets a value indicating whether the file name must be fixed.
        /// </summary>
        public bool IsFixFilename
        {
            get => this.isFixFilename;
            private set => this.isFixFilename = value;
        }

        /// <summary>
        /// Gets the data connector name.
        /// </summary>
        public string Name => ApplicationNames.ProductWorkspaceTitle;

        /// <summary>
        /// Gets the order index.
        /// </summary>
        public int OrderIndex => 4;

        /// <summary>
        /// Gets the predefined filename.
        /// </summary>
        public string PredefinedFilename
        {
            get => this.predefinedFilename;
            private set => this.predefinedFilename = value;
        }

        /// <summary>
        /// Gets the array of <see cref="SupportedFileType" />.
        /// </summary>
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // A new array is built on each access, so callers may change it without affecting
                // later calls.
                var supportedFileTypes = new[] { new SupportedFileType(Resources.SupportedExtensions_Ascii, false, Name) };

                return supportedFileTypes;
            }
        }

        /// <summary>
        /// Gets a value indicating whether supports multithreading.
        /// </summary>
        public bool SupportsMultithreading => false;

        /// <summary>
        /// Gets the file overwriting descriptor.
        /// </summary>
        public DataExportFileOverwritingDescriptor OverwritingDescriptor => DataExportFileOverwritingDescriptor.SingleFile;

        /// <summary>
        /// Exports the given project catalog into the specified file and folder.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="context">The context.</param>
        /// <returns>A valid <see cref="ExportResult" />.</returns>
        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            var filePathToExport = new FileInfo(Path.Combine(folder, fileName));
            var exportResult = new ExportResult(filePathToExport) { DataFormat = Name };

            var options = context.Options as AsciiExportOptions;
            // Without ASCII options there is no template. The export is skipped and reported as
            // not having exported any data.
            if (options == null)
            {
                exportResult.HasDataExported = false;
                return exportResult;
            }

            var template = options.Template;

            try
            {
                // This is a separate read unit used only to check for points. It is disposed
                // before the export starts, so its reads never reach the gatherer that is
                // installed below.
                using (var mungedTechnicalPonts = ((ICatalogOperationUnitProvider)context.Catalog).BeginRead())
                {
                    if (!mungedTechnicalPonts.Any<TechnicalPoint>())
                    {
                        // With no points the result still has HasDataExported false and no
                        // exception. The export model is never called, so no file is written.
                        return exportResult;
                    }
                }

                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = (ICatalogOperationUnit unit, CatalogOperation catalogOperation, object obj) =>
                {
                    if (exportResult.HasDataExported)
                    {
                        return;
                    }

                    if (catalogOperation != CatalogOperation.Get)
                    {
                        return;
                    }

                    if (obj is ITechnicalPoint || (obj is IEnumerable<IEntity> entities && entities.Any(t => t is ITechnicalPoint)))
                    {
                        exportResult.HasDataExported = true;
                        unit.Gatherer = null;
                    }
                };

                AsciiExportModel.Instance.ExportAsciiFile(context, filePathToExport, template);
            }
            catch (Exception exception)
            {
                // Errors are kept in the result instead of being thrown, so the caller always gets
                // a result back. HasDataExported may already be true if points were read before
                // the failure.
                exportResult.Exception = exception;
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }

            // An audit entry is made only when at least one point was read during the export and
            // no exception was caught.
            if (exportResult.HasDataExported && exportResult.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, exportResult);
            }

            return exportResult;
        }
    }
}
