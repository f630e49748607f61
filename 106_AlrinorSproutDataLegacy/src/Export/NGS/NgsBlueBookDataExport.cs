namespace Alrinor.Sprout.Data.Legacy.Export.NGS
{
    using System;

    using System.Linq;

    using Alrinor.Sprout.Data.Legacy.Properties;
    using Alrinor.Sprout.Data.Legacy.Base;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;

    [SproutDataExport("NGSBlueBook", 1)]
    internal sealed class NgsBlueBookDataExport : IDataExport, IDataConnector
    {
        #region IDataExport-Implementation

        /// <summary>
        /// Retrieves the supported (known) file types.
        /// </summary>
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // A new array is built on every access, so changes to it by a caller do not
                // persist.
                return new[]
                           {
                               new SupportedFileType(Resources.SupportedFileTypeNGSBlueBook_Name,
                                   NgsBlueBookFile.Extension)
                           };
            }
        }

        /// <summary>
        /// Retrieves the set of file extensions which signals associated/depending files.
        /// </summary>
        /// <remarks>This could be a way to identify file extensions which should not be exported or at least indicate
        /// different exporting scenarios.</remarks>
        public string[] DependentFileExtensions
        {
            // Null rather than an empty array signals that no dependent file extensions exist.
            get { return null; }
        }

        /// <summary>
        /// Retrieves the data exporter name.
        /// </summary>
        public string Name
        {
            get { return "NGSBlueBook"; }
        }

        /// <summary>
        /// Retrieves the display name of the exporter.
        /// </summary>
        public string DisplayName
        {
            get { return Resources.SupportedFileTypeNGSBlueBook_Name; }
        }

        /// <summary>
        /// Retrieves the position of the exporter in the ordered list of exporters.
        /// </summary>
        public int OrderIndex
        {
            get { return 53; }
        }

        /// <summary>
        /// Determines if the exporter can be used from several threads at once.
        /// </summary>
        public bool SupportsMultithreading
        {
            // The exporter holds no state, but callers are told to run it on one thread at a time.
            get { return false; }
        }

        /// <summary>
        /// Determines if the export is overwriting the file with the exact given name or not. If so, the framework
        /// ensures with an excessive questioning on the UI that the destination file was known before initiating the
        /// operation.
        /// </summary>
        public bool IsFixFilename
        {
            get { return false; }
        }

        /// <summary>
        /// Retrieves how existing export destinations are handled. This could be, for example, the overwriting of
        /// resources where the exporter is, at least in one scenario, not capable of merging different export data.
        /// </summary>
        public DataExportFileOverwritingDescriptor OverwritingDescriptor
        {
            get { return DataExportFileOverwritingDescriptor.Complex; }
        }

        /// <summary>
        /// Retrieves the predefined export filename. This exporter does not support a predefined filename, so it is
        /// <c>null</c>.
        /// </summary>
        public string PredefinedFilename
        {
            get { return null; }
        }

        /// <summary>
        /// Retrieves the export result based on the given data context.
        /// </summary>
        /// <param name="fileName">The optional file name, without a path. The path is retrieved from the current
        /// workspace. In case the predefined file name is supported, the given file name has to fit to
        /// <see cref="IDataConnector.PredefinedFilename"/>.</param>
        /// <param name="folder">The optional folder where the result is placed.</param>
        /// <param name="context">The associated data context.</param>
        /// <returns>The result of the export operation as <see cref="ExportResult"/>.</returns>
        /// <exception cref="ArgumentException">If <paramref name="fileName"/> is either <c>null</c> or not valid or
        /// <paramref name="folder"/> is not valid.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="context"/> is <c>null</c>.</exception>
        /// <remarks>If the operation points out that not all operations have succeeded, it is recommended to request
        /// all awaiting runtime exceptions for supporting the error indication with some information relevant to the
        /// end user.</remarks>
        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            // An empty folder is rejected with a plain argument exception, though the folder is
            // not checked for existence here.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException(Resources.MandatoryFileNameNullOrEmpty);
            }
            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentException(Resources.FolderNotExisting);
            }

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // The file name is normalized before the result is built, so the result and the
            // written file both use the name with the Blue Book extension.
            fileName = FileUtils.TryAddFileExtension(fileName,
                                                          SupportedFileTypes.Select(e => e.PrimaryFileExtension));

            ExportResult result = new ExportResult(fileName, folder);
            result.DataFormat = Name;

            try
            {
                // The catalog must implement the operation unit provider interface; any other
                // catalog makes this cast throw, and that is recorded on the result.
                using (
                    ICatalogOperationUnit ctx =
                        (ICatalogOperationUnit) ((ICatalogOperationUnitProvider) context.Catalog).BeginRead())
                {
                    // An empty catalog is not an error: the result returned here carries only file
                    // name, folder and data format, with no exception and no exported data, so no
                    // audit entry is written.
                    if (!ctx.Any(typeof (Alrinor.Sprout.Dom.Gnss.GNSSBaseline)))
                    {
                        return result;
                    }

                    using (ILegacyFile dataConnector = (ILegacyFile) NgsBlueBookFile.New(fileName, folder))
                    {
                        // The result from the file export replaces the one created above, so only
                        // the file name, folder and format it sets itself survive a successful
                        // export.
                        result = dataConnector.Export(context);
                    }
                }
            }
            catch (Exception exception)
            {
                result.Exception = exception;
            }
            finally
            {
                ((ICatalogOperationUnitProvider) context.Catalog).Gatherer = null;
            }

            // An audit entry is written only when data was actually exported and no exception was
            // recorded, which excludes both the empty-catalog return and caught failures.
            if (result.HasDataExported && result.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, result);
            }

            return result;
        }

        #endregion
    }
}
