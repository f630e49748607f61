/*
 * Connects the InfraGml format to the import framework by advertising its XML file patterns,
 * recognising a file from the details InfraGmlFileImport.GetDetails returns, and importing it
 * through InfraGmlFile. CheckFile accepts a file only when details come back. Import opens the
 * file, imports it into the given DataContext and logs how long each step took. Failures are
 * returned inside the ImportResult rather than thrown, and the catalog's Gatherer is reset to null
 * whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Data.Gml.Base.Infragml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
    [SproutDataImport("InfraGml", 1)]
    internal sealed class InfraGmlDataImport : IDataImport, IDataConnector
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public string[] DependentFileExtensions
            => null;

        public string DisplayName
            => Properties.Resources.InfraGml_DataFormat;

        public string Name
            => "InfraGml";

        public int OrderIndex
            => 100;

        public SupportedFileType[] SupportedFileTypes
            => new[] { new SupportedFileType(Properties.Resources.InfraGml_SupportedFileType_Name_XML, new[] { "*.xml", "*.xggml", "*.xgml" }) };

        /// <summary>
        /// Reported as false, so callers should not run this import on several threads at once.
        /// </summary>
        public bool SupportsMultithreading
            => false;

        /// <summary>
        /// A null details dictionary means the version was not recognised, so the file is reported
        /// as not importable with that message.
        /// </summary>
        public CheckFileResult CheckFile(string fullPath)
        {
            var details = GetDetails(fullPath);
            if (details != null)
            {
                return new CheckFileResult(this, Properties.Resources.InfraGml_DataFormat) { FileDetails = details };
            }

            return new CheckFileResult(this, Properties.Resources.InfraGml_GetDetails_UnknownVersion, false);
        }

        public ImportResult Import(string fileName, DataContext context)
        {
            ImportResult importResult = null;
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            Stopwatch sw = null;
            try
            {
                sw = Stopwatch.StartNew();
                var file = InfraGmlFile.Open(fileName);
                sw.Stop();
                Logger.Info("Opened Infagml file {0} with file class {1}", Path.GetFileName(fileName), sw.ElapsedMilliseconds);

                sw.Restart();
                importResult = file.Import(context);

                sw.Stop();
                Logger.Info(CultureInfo.InvariantCulture, "Imported InfraGml in {0} ms", sw.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                // The result is still null when opening or importing threw; it is non-null only if
                // a later step such as logging failed after Import returned, and then the partial
                // result and its data source are kept.
                if (importResult == null)
                {
                    importResult = new ImportResult();
                }

                importResult.Exception = e;
                if (importResult.DataSource == null)
                {
                    importResult.DataSource = new DataSource { Name = Path.GetFileName(fileName), OriginalFilename = fileName, DataFormat = "InfraGml" };
                }
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }

            // An audit log entry is written only when data was actually imported, so failed or
            // empty imports leave none.
            if (importResult is { HasDataImported: true })
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }

            return importResult;
        }

        private static Dictionary<string, string> GetDetails(object fileName) => InfraGmlFileImport.GetDetails(fileName);
    }
}
