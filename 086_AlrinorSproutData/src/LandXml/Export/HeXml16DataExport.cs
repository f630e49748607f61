namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using Alrinor.Sprout.Data.LandXml.Properties;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;

    /// <summary>
    ///   The class encapsulating a HeXmlLandXml version (Landxml 1.2 + vendor extensions) export.
    /// </summary>
    [SproutDataExport("HeXml16", 1)]
    internal sealed class HeXml16DataExport : LandXmlDataExport, ICodeTableExport
    {
        /// <inheritdoc />
        public override string DisplayName
        {
            get
            {
                return Resources.SupportedFileTypeExportHeXml16;
            }
        }

        /// <inheritdoc />
        public override string Name
        {
            get
            {
                return "HeXml16";
            }
        }

        /// <inheritdoc />
        public override int OrderIndex
        {
            get
            {
                return 6;
            }
        }

        /// <inheritdoc />
        public override ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            ExportResult exportResult;
            Stopwatch stopwatch = Stopwatch.StartNew();

            // The returned result carries the file name with the format's primary extension, but
            // the file itself is opened below with the caller's fileName as given.
            exportResult = new ExportResult(folder, FileUtils.TryAddFileExtension(fileName, this.SupportedFileTypes.Select(e => e.PrimaryFileExtension)))
            {
                DataFormat = Alrinor.Sprout.Data.LandXml.Properties.Resources.DataFormat_LandXml
            };

            try
            {
                // catalog export is supported
                using (ICatalogOperationUnit operationUnit = context.Catalog.BeginRead())
                {
                    // Returns an empty result without creating a file when the catalog holds none
                    // of the exportable types, so HasDataExported stays false and no audit entry
                    // is written.
                    if (!operationUnit.Any(HeXml16DataExport.ExportableTypes
                        .Select(TypeMetadataProvider.Instance.GetMetadataForType)
                        .Select(m => m.DomType)
                        .ToArray()))
                        return exportResult;
                }

                using (LandXmlFile landXmlFile = LandXmlFile.New(fileName, folder, HeXmlVersion.V16))
                {
                    // This first timing covers only the exportable-type check and the file
                    // creation; the export itself is timed separately after the restart.
                    stopwatch.Stop();
                    HeXml16DataExport.Logger.Info("The catalog was exported to the file: {0}. It took {1} milliseconds.", Path.GetFileName(fileName),
                                                  stopwatch.ElapsedMilliseconds);
                    stopwatch.Restart();
                    exportResult.HasDataExported = landXmlFile.Export(context);
                    stopwatch.Stop();
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    HeXml16DataExport.Logger.Info(CultureInfo.InvariantCulture, LandXmlResources.LogTimeForExport, stopwatch.ElapsedMilliseconds);
#endif
                }
            }

            #region Exception Handling

            catch (Exception ex)
            {
                // Failures are recorded in the result rather than thrown, so callers must check
                // Exception.
                exportResult.Exception = ex;
            }
            finally
            {
                // reset the export originator
                context.Catalog.Gatherer = null;
            }
            #endregion

            // The audit entry is written only when data was written and no exception occurred; an
            // empty export or a failure leaves no audit record.
            if (exportResult.HasDataExported && exportResult.Exception == null)
                ExportResult.CreateAuditLogEntry(context, exportResult);

            // this is the resulting file
            return exportResult;
        }

        /// <inheritdoc />
        public ExportResult ExportCodeTable(string fileName, string path, DataContext context, ICodeTable codeTable)
        {
            // Empty strings are rejected along with null, though both are reported as
            // ArgumentNullException.
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("fileName");
            if (string.IsNullOrEmpty(path))
                throw new ArgumentNullException("path");
            if (context == null)
                throw new ArgumentNullException("context");
            if (codeTable == null)
                throw new ArgumentNullException("codeTable");

            // Unlike ExportCatalog, the extended name is used both for the result and for creating
            // the file.
            fileName = FileUtils.TryAddFileExtension(fileName, this.SupportedFileTypes.Select(e => e.PrimaryFileExtension));

            ExportResult exportResult = new ExportResult(path, fileName) { DataFormat = Alrinor.Sprout.Data.LandXml.Properties.Resources.DataFormat_LandXml };

            // There is no pre-check for exportable data here, so a file is always created for a
            // valid code table.
            try
            {
                using (LandXmlFile theFile = LandXmlFile.New(fileName, path, HeXmlVersion.V16))
                {
                    exportResult.HasDataExported = theFile.Export(codeTable, context);
                }
            }
            #region Exception Handling
            catch (Exception ex)
            {
                // As in ExportCatalog, the exception is kept in the result; the Gatherer is not
                // reset on this path.
                exportResult.Exception = ex;
            }
            #endregion

            if (exportResult.HasDataExported && exportResult.Exception == null)
                ExportResult.CreateAuditLogEntry(context, exportResult);

            return exportResult;
        }
    }
}
