using Alrinor.Sprout.Dom.Project;
using System;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Dom.Data;
using System.IO;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Data.Ascii.Properties;

namespace Alrinor.Sprout.Data.Ascii.Import
{
    /// <summary>
    /// Data import interface for ascii text based measurement files.
    /// </summary>
    [SproutDataImport("Ascii", 1)]
    internal sealed class AsciiDataImport : IDataImport, IDataConnector
    {
        #region import validation

        /// <summary>
        /// Checks if the given ascii file is a valid import file for ascii measurement files.
        /// </summary>
        /// <param name="fullPath">Full path to the file.</param>
        /// <returns>Result of file check. Has check been fulfilled or not and the remarks.</returns>
        public CheckFileResult CheckFile(string fullPath)
        {
            var successful = AsciiImportModel.IsAsciiFile(fullPath);
            return new CheckFileResult(this, Resources.CheckFileResult_Ascii, successful);
        }

        /// <summary>
        /// Gets a value indicating whether [supports multithreading].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [supports multithreading]; otherwise, <c>false</c>.
        /// </value>
        public bool SupportsMultithreading
        {
            // Imports with this class run one at a time.
            get { return false; }
        }

        /// <summary>
        /// Gets a light weighted list with important import informations.
        /// Necessary for import strategy and to setup the import pipeline.
        /// </summary>
        /// <value>
        /// The supported file types.
        /// </value>
        public SupportedFileType[] SupportedFileTypes
        {
            get { return new[] { new SupportedFileType(Resources.SupportedExtensions_Ascii, false, "Ascii") }; }
        }

        #endregion

        #region import

        /// <summary>
        /// Imports the  the specified file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="context">The context.</param>
        /// <returns>Import result instance.</returns>
        public ImportResult Import(string fileName, DataContext context)
        {
            // Options from another importer type produce an empty result with no data source and
            // no exception.
            var template = context.Options as Alrinor.Sprout.Dom.Data.AsciiImportOptions;
            if (template == null)
                return new ImportResult { HasDataImported = false };

            var importTemplate = template.Template;
            var importResult = new ImportResult();

            try
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = (catalogSave, catalogOperation, obj) =>
                {
                    // Operations other than Add do not count as imported data.
                    if (catalogOperation != CatalogOperation.Put)
                        return;

                    importResult.HasDataImported = true;
                    // Removes itself after the first Add, so later adds are not tracked one by
                    // one.
                    catalogSave.Gatherer = null;
                };
                // The catalog hook must be set before this call, or adds made during the import
                // would be missed.
                var result = AsciiImportModel.Instance.ImportAsciiFile(context.Catalog, new FileInfo(fileName), importTemplate);
                if (result != null)
                    importResult.DataSource = result.DataSource;
            }
            catch (Exception e)
            {
                importResult.Exception = e;

                // After a failure there is still a data source made from the file name, so the
                // error can be traced to its file.
                if (importResult.DataSource == null)
                    importResult.DataSource = new DataSource { Name = Path.GetFileName(fileName), OriginalFilename = fileName, DataFormat = "Ascii" };
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }

            // An audit entry is written only when data was added, including partial imports that
            // then threw.
            if (importResult.HasDataImported)
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            return importResult;
        }

        /// <summary>
        /// Gets the templates.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">unit</exception>
        private static IEnumerable<AsciiTemplate> GetTemplates(object unit)
        {
            if (unit == null)
                throw new ArgumentNullException("unit");

            // The cast throws InvalidCastException if the object is not an ICatalogOperationUnit.
            var catalogOperationUnit = (ICatalogOperationUnit)unit;
            return catalogOperationUnit.Get<AsciiImportTemplate>();
        }

        #endregion

        #region format information

        /// <summary>
        /// Gets the file name extensions.
        /// </summary>
        /// <value>
        /// The file name extensions.
        /// </value>
        public string[] DependentFileExtensions
        {
            get
            {
                // Null means there are no companion files to import along with the main file.
                return null;
            }
        }

        /// <summary>
        /// Gets the numeric ordering index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public int OrderIndex
        {
            get { return 55; }
        }

        /// <summary>
        /// Gets the name of the format.
        /// </summary>
        /// <value>
        /// The name of the format.
        /// </value>
        public string Name
        {
            get { return "Ascii"; }
        }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <value>
        /// The name of the display.
        /// </value>
        public string DisplayName
        {
            get { return Resources.FormatName_Ascii; }
        }
        #endregion
    }
}
