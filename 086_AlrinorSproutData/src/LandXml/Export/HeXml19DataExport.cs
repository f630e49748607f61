/*
 * Exports a data context's catalog, or a single code table, to an XML file that LandXmlFile
 * creates in HeXml version 19 form. Each export builds an ExportResult for the target folder and
 * file name, writes through LandXmlFile, and stores any caught exception on the result instead of
 * rethrowing it. An audit log entry is created only when no exception was caught and the write
 * reports that data was exported. The catalog export first checks whether any exportable type has
 * data, and returns without creating a file if none does.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    [SproutDataExport("HeXml19", 1)]

    internal sealed class HeXml19DataExport : LandXmlDataExport, ICodeTableExport
    {
        /// <summary>
        /// Gets the name of the data export.
        /// </summary>
        /// <value>The name.</value>
        public override string DisplayName => Properties.Resources.SupportedFileTypeExportHeXml19;

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public override string Name => "HeXml19";

        /// <summary>
        /// Gets the index sort criteria.
        /// </summary>
        /// <value>The index sort criteria.</value>
        public override int OrderIndex => 9;

        /// <summary>
        /// Exports the catalog.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="context">The context to export from.</param>
        /// <returns>The data export result.</returns>
        public override ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            var stopwatch = Stopwatch.StartNew();
            // The primary extension of each supported file type is passed so the file name can be
            // given one of them.
            ExportResult result = new ExportResult(folder, fileName.TryAddFileExtension(SupportedFileTypes.Select(e => e.PrimaryFileExtension).ToArray())) { DataFormat = Properties.Resources.DataFormatXML };

            try
            {
                // This read unit serves only the existence check below and is disposed before the
                // file is opened.
                ICatalogOperationUnit operationUnit = context.Catalog.BeginRead();

                try
                {
                    // Exportable types are mapped to their DOM types through the metadata
                    // provider, so the check covers every exportable type at once.
                    if (!operationUnit.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray()))
                    {
                        // Returning here still runs the outer finally, so the Gatherer is cleared
                        // even when nothing is exported.
                        return result;
                    }
                }
                finally
                {
                    operationUnit?.Dispose();
                }

                using (var landXmlFile = LandXmlFile.New(fileName, folder, HeXmlVersion.V19))
                {
                    stopwatch.Stop();
                    // The first timing covers the catalog check and file creation; Restart makes
                    // the second cover only Export.
                    Logger.Info<string, long>(Properties.Resources.DataExportCompleted, Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
                    stopwatch.Restart();

                    result.HasDataExported = landXmlFile.Export(context);

                    stopwatch.Stop();
                    Logger.Info(CultureInfo.InvariantCulture, Properties.Resources.DataExportFailed, stopwatch.ElapsedMilliseconds);
                }
            }
            catch (Exception e)
            {
                // A caught exception leaves the audit check below false, so failed exports are not
                // audited.
                result.Exception = e;
            }
            finally
            {
                // Runs on every path (early return, success or failure), leaving the catalog
                // without a Gatherer afterwards.
                context.Catalog.Gatherer = null;
            }

            if (result.Exception == null && result.HasDataExported)
            {
                ExportResult.CreateAuditLogEntry(context, result);
            }

            return result;
        }

        /// <summary>
        /// Exports the code table.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="path">The path.</param>
        /// <param name="context">The context.</param>
        /// <param name="codeTable">The code table.</param>
        /// <returns>The data export result.</returns>
        /// <exception cref="ArgumentNullException">
        /// context is null
        /// </exception>
        public ExportResult ExportCodeTable(string fileName, string path, DataContext context, ICodeTable codeTable)
        {
            // Empty strings are rejected here as well and, like null, raise ArgumentNullException.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException(nameof(path));
            }

            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (codeTable == null)
            {
                throw new ArgumentNullException(nameof(codeTable));
            }

            // Unlike the catalog export, this path has no data check, no timing and no Gatherer
            // reset.
            fileName = fileName.TryAddFileExtension(SupportedFileTypes.Select(e => e.PrimaryFileExtension).ToArray());
            ExportResult result = new ExportResult(path, fileName) { DataFormat = Properties.Resources.DataFormatXML };

            try
            {
                // The using block disposes the file even when Export throws, before the catch
                // records the exception.
                using (var landXmlFile = LandXmlFile.New(fileName, path, HeXmlVersion.V19))
                {
                    result.HasDataExported = landXmlFile.Export(codeTable, context);
                }
            }
            catch (Exception e)
            {
                result.Exception = e;
            }

            if (result.Exception == null && result.HasDataExported)
            {
                ExportResult.CreateAuditLogEntry(context, result);
            }

            return result;
        }
    }
}
