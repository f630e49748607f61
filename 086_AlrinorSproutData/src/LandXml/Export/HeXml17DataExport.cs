/*
 * Exports data as HeXml 1.7 LandXML files, one path for a whole catalog and one for a single code
 * table. Both paths add the format's primary extension to the file name, create a V17 LandXmlFile,
 * store any exception in the ExportResult instead of throwing it, and write an audit log entry
 * only when data was exported without error. The catalog path also times its steps and clears the
 * catalog's Gatherer afterwards.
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
    [SproutDataExport("HeXml17", 1)]
    internal sealed class HeXml17DataExport : LandXmlDataExport, ICodeTableExport
    {
        private const string DataFormatName = "<data-format>";

        public override string DisplayName => Properties.Resources.SupportedFileTypeExportHeXml17;

        public override string Name => "HeXml17";

        public override int OrderIndex => 7;

        public override ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            var sw = Stopwatch.StartNew();

            // The result records the file name with the primary extension of one of the supported
            // file types added.
            ExportResult exportResult = new ExportResult(folder, FileUtils.TryAddFileExtension(fileName, SupportedFileTypes.Select(e => e.PrimaryFileExtension)))
            {
                DataFormat = DataFormatName
            };

            try
            {
                using (var catalogUnit = context.Catalog.BeginRead())
                {
                    // The exportable types are mapped to their DOM types through the metadata
                    // provider. If the catalog holds none of them, the method returns before any
                    // file is created, though the finally block still runs.
                    if (!catalogUnit.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray()))
                    {
                        return exportResult;
                    }

                    using (var xmlFile = LandXmlFile.New(fileName, folder, HeXmlVersion.V17))
                    {
                        // The first timing covers everything from the method's start through the
                        // catalog check and file creation.
                        sw.Stop();
                        LandXmlDataExport.Logger.Info("LandXml Exportdaten wurden geschrieben. '{0}'", Path.GetFileName(fileName), sw.ElapsedMilliseconds);

                        sw.Restart();
                        // The timer restarts here so that the second log entry measures only this
                        // export call.
                        exportResult.HasDataExported = xmlFile.Export(context);
                        sw.Stop();

                        LandXmlDataExport.Logger.Info(CultureInfo.InvariantCulture, "LandXml-Daten erfolgreich exportiert. (Versionsinitialisierung:{0}ms)", sw.ElapsedMilliseconds);
                    }
                }
            }
            catch (Exception exception)
            {
                // A failure is reported through the result rather than thrown, so callers must
                // check Exception.
                exportResult.Exception = exception;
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

        public ExportResult ExportCodeTable(string fileName, string path, DataContext context, ICodeTable codeTable)
        {
            // Empty strings are rejected just like null ones and also raise ArgumentNullException.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (codeTable == null)
            {
                throw new ArgumentNullException("codeTable");
            }

            // The extension is added before the result is built, so the stored name and the
            // created file use the same name.
            fileName = FileUtils.TryAddFileExtension(fileName, SupportedFileTypes.Select(e => e.PrimaryFileExtension));

            ExportResult exportResult = new ExportResult(path, fileName)
            {
                DataFormat = DataFormatName
            };

            try
            {
                using (var xmlFile = LandXmlFile.New(fileName, path, HeXmlVersion.V17))
                {
                    exportResult.HasDataExported = xmlFile.Export(codeTable, context);
                }
            }
            catch (Exception exception)
            {
                exportResult.Exception = exception;
            }

            if (exportResult.HasDataExported && exportResult.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, exportResult);
            }

            return exportResult;
        }
    }
}
