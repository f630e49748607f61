/*
 * Registers an import connector for IFC data in .ifcxml, .ifc and .ifczip files. CheckFile chooses
 * a format name from the extension and probes the file through IfcFileImport.GetDetails. Import
 * reads the context options to decide whether any IFC domain is selected. If one is, it hands the
 * work to an IfcFile instance, times it and logs the elapsed time. Exceptions raised inside either
 * method's try block are stored on the returned result instead of being rethrown, and an audit
 * entry is written only when data was imported.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using NLog;

namespace Alrinor.Sprout.Data.Oda.Ifc
{
    [SproutDataImport("IFC Data", 1)]
    internal sealed class IfcDataImport : IDataImport
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// One supported file type covers all three extensions, and SupportedFileTypes returns this
        /// same shared array on every call.
        /// </summary>
        private static readonly SupportedFileType[] SupportedFileTypesInternal = { new SupportedFileType(Properties.Resources.SupportedFileTypeIFC, new[] { ".ifcxml", ".ifc", ".ifczip" }) };

        /// <summary>
        /// Gets the dependent file extensions.
        /// </summary>
        public string[] DependentFileExtensions
        {
            get
            {
                // Returns null rather than an empty array, so callers must handle a null value.
                return null;
            }
        }

        /// <summary>
        /// Gets the user friendly name that is displayed within the UI.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return Properties.Resources.FormatName_IFC;
            }
        }

        /// <summary>
        /// Gets the unique name that identifies the data connector.
        /// </summary>
        public string Name
        {
            get
            {
                return "IfcDataConnector";
            }
        }

        public int OrderIndex { get { return 90; } }

        /// <summary>
        /// Gets the supported file types.
        /// </summary>
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return SupportedFileTypesInternal;
            }
        }

        public bool SupportsMultithreading
        {
            get
            {
                // Reports that this connector does not support multithreading.
                return false;
            }
        }

        public CheckFileResult CheckFile(string fullPath)
        {
            // Starts from the plain IFC format so that .ifcxml, and any other extension not
            // matched below, keeps it. For example, "model.IFCZIP" matches the second test
            // case-insensitively and yields DataFormatIfcZip.
            var formatName = Constants.DataFormatIfc;

            try {
                if (string.Equals(System.IO.Path.GetExtension(fullPath), ".ifc", StringComparison.InvariantCultureIgnoreCase)) {
                    formatName = Constants.DataFormatIfc;
                }
                else if (string.Equals(System.IO.Path.GetExtension(fullPath), ".ifczip", StringComparison.InvariantCultureIgnoreCase)) {
                    formatName = Constants.DataFormatIfcZip;
                }

                // A null dictionary means the file is not accepted, and the result is flagged
                // false. A non-null dictionary is attached to the result as its file details.
                Dictionary<string, string> fileDetails = IfcFileImport.GetDetails(fullPath);

                if (fileDetails != null) {
                    return new CheckFileResult(this, formatName) { FileDetails = fileDetails };
                }
                else {
                    return new CheckFileResult(this, formatName, false);
                }
            }
            catch (Exception ex) {
                // The result carries whatever format name had already been chosen, so a .ifczip
                // file that fails inside GetDetails still reports DataFormatIfcZip.
                return new CheckFileResult(this, formatName, false) { Exception = ex };
            }
        }

        /// <summary>
        /// Performs an import from the specified file using the specified instance configuration.
        /// </summary>
        /// <param name="fileName">The name of the file to import.</param>
        /// <param name="context">A context that represents the parameters the import should use.</param>
        /// <returns>An instance of the <see cref="ImportResult"/> class that can be used to determine if any data was imported.</returns>
        public ImportResult Import(string fileName, DataContext context)
        {
            // The stopwatch runs from before the options check and is stopped in both branches,
            // but its time is logged only when an import actually ran.
            var watch = Stopwatch.StartNew();
            var importResult = new ImportResult();
            var fileInfo = new FileInfo(fileName);

            // This preliminary data source always says DataFormatIfc whatever the extension. It
            // survives only if the IfcFile import never assigns its own result.
            importResult.DataSource = new DataSource() { Name = fileInfo.Name, OriginalFilename = fileInfo.FullName, DataFormat = Constants.DataFormatIfc };

            try {
                // Defaults to importing when context.Options is null or is not an
                // IIfcImportOptions, because the as cast then yields null.
                bool importData = true;
                var ifcOptions = context.Options as IIfcImportOptions;
                if (ifcOptions != null) {
                    // Any single domain flag set to true enables the import, and the import is
                    // skipped only when all thirteen flags are false.
                    importData = ifcOptions.ImportIfcArchitectureDomain
                        || ifcOptions.ImportIfcBuildingControlsDomain
                        || ifcOptions.ImportIfcConstructionMgmtDomain
                        || ifcOptions.ImportIfcElectricalDomain
                        || ifcOptions.ImportIfcHvacDomain
                        || ifcOptions.ImportIfcPlumbingFireProtectionDomain
                        || ifcOptions.ImportIfcSharedBldgElements
                        || ifcOptions.ImportIfcSharedBldgServiceElements
                        || ifcOptions.ImportIfcSharedComponentElements
                        || ifcOptions.ImportIfcSharedFacilitiesElements
                        || ifcOptions.ImportIfcSharedMgmtElements
                        || ifcOptions.ImportIfcStructuralAnalysisDomain
                        || ifcOptions.ImportIfcStructuralElementsDomain;
                }

                if (importData) {
                    // The using block disposes the IfcFile even when Import throws, and that
                    // exception is then stored by the catch below.
                    using (var ifcImport = new IfcFile(context, fileName)) {
                        // Replaces the preliminary result object, including its data source, with
                        // the one built by IfcFile.
                        importResult = ifcImport.Import();
                    }

                    watch.Stop();

                    // The log text is built from the bare file name and the elapsed milliseconds,
                    // using the invariant culture.
                    Logger.Info(string.Format(CultureInfo.InvariantCulture, Properties.Resources.InfoLogIfcFile, Path.GetFileName(fileName), watch.ElapsedMilliseconds));
                }
                else {
                    watch.Stop();
                    importResult.HasDataImported = false;
                }
            }
            catch (Exception ex) {
                // The exception is stored on whichever result object is current at that point,
                // which is still the preliminary one if IfcFile.Import threw before returning.
                importResult.Exception = ex;
            }

            // The audit entry goes to the context catalog and is written only when the result
            // reports imported data.
            if (importResult.HasDataImported) {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }

            return importResult;
        }
    }
}
