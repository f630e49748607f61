using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// An implementation of the <see cref="LandXmlDataExport"/> class which exports IconField catalog datasets in LandXml file format.  
    /// </summary>
    [SproutDataExport("IconField", 1)]
    internal sealed class IconFieldDataExport : LandXmlDataExport
    {
        #region Public Properties

        /// <inheritdoc />
        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public override string DisplayName => Properties.Resources.SupportedFileTypeExportIconField;

        /// <inheritdoc />
        /// <summary>
        /// Gets the order index.
        /// </summary>
        /// <value>The order index.</value>
        public override int OrderIndex => 3; // show in third position of list boxes containing the name when available (like data export wizard)

        /// <inheritdoc />
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public override string Name => SproutDataExport.NameOrDefault<IconFieldDataExport>();

        #endregion

        #region LandXmlDataExport Implementations

        /// <summary>
        /// Exports the catalog to a LandXml file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="context">The <see cref="T:Alrinor.Sprout.Data.DataContext" /> for export.</param>
        /// <returns>An <see cref="T:Alrinor.Sprout.Data.Export.ExportResult" /> object.</returns>
        public override ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The file name gets the primary extension of a supported file type added, so the
            // result points at the file that is written.
            var result = new ExportResult(folder, Alrinor.Sprout.Utility.FileUtils.TryAddFileExtension(fileName, SupportedFileTypes.Select(e => e.PrimaryFileExtension)));
            result.DataFormat = SproutDataExport.NameOrDefault<IconFieldDataExport>();
            try
            {
                // The read unit is disposed before the file is created, so the catalog is not held
                // open while the LandXML file is written.
                using (var op = (ICatalogOperationUnit) context.Catalog.BeginRead())
                {
                    // Returns early when the catalog holds no instance of any exportable type; no
                    // file is created, HasDataExported stays unset and no audit entry is written.
                    if (!op.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray()))
                    {
                        return result;
                    }
                }

                LandXmlFile landxmlfile = null;
                try
                {
                    landxmlfile = LandXmlFile.New(fileName, folder, HeXmlVersion.V19);
                    watch.Stop();
                    Logger.Info("Created LandXml file '{0}' ({1} ms)", Path.GetFileName(fileName), watch.ElapsedMilliseconds);
                    // The watch first measures file creation and is then restarted, so the second
                    // log entry covers the export alone.
                    watch.Restart();
                    result.HasDataExported = landxmlfile.Export(context);
                    watch.Stop();
                    Logger.Info(System.Globalization.CultureInfo.InvariantCulture, "Exported LandXml file ({0} ms)", watch.ElapsedMilliseconds);
                }
                finally
                {
                    // Disposes the file even when creation succeeded but the export threw; the
                    // exception still reaches the outer catch.
                    landxmlfile?.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors are recorded in the result instead of rethrown, so callers must check
                // Exception.
                result.Exception = ex;
            }
            finally
            {
                // Runs on every path, including the early return, so the catalog never keeps a
                // gatherer after an export.
                context.Catalog.Gatherer = null;
            }

            // An audit entry is written only when data was exported and no error was recorded.
            if (result.HasDataExported && result.Exception == null)
            {
                // create audit log of successful export.
                ExportResult.CreateAuditLogEntry(context, result);
            }

            return result;
        }

        #endregion
    }
}
