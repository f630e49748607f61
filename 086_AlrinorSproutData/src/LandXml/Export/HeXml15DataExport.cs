using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Implements exporting a hexagon xml file, V 1.5.
    /// </summary>
    [SproutDataExport("HeXml15", 1)]
    internal sealed class HeXml15DataExport : LandXmlDataExport, ICodeTableExport
    {
        #region Properties

        /// <summary>
        /// Gets the display name of the plugin.
        /// </summary>
        /// <remarks>
        /// Concrete implementations are allowed to return a more complex name.<br/>
        /// Multiple plugins of the same type might return the same name however.<br/>
        /// Implementing an interface overwrites this implementation.
        /// </remarks>
        /// <returns>The <see cref="string"/> containing the plugins display name.</returns>
        public override string DisplayName
        {
            get
            {
                return Properties.Resources.SupportedFileTypeExportHeXml15;
            }
        }

        /// <summary>
        /// Gets the name of the plugin or the key.
        /// </summary>
        /// <remarks>
        /// Concrete implementations must return a unique name or key only if they need to refer to it from another place.<br/>
        /// Implementing an interface overwrites the given implementation.
        /// </remarks>
        /// <returns>The <see cref="string"/> containing the plugins name.</returns>
        public override string Name
        {
            get { return "HeXml15"; }
        }

        /// <summary>
        /// Position of this export among the registered exports.
        /// </summary>
        public override int OrderIndex
        {
            get { return 5; }
        }

        #endregion

        #region Methods

        public override ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            var sw = Stopwatch.StartNew();

            var exportResult = new ExportResult(folder, FileUtils.TryAddFileExtension(fileName, this.SupportedFileTypes.Select(e => e.PrimaryFileExtension)));
            exportResult.DataFormat = Properties.Resources.SupportedFileTypeExportHeXml15;

            try
            {
                // The read scope is disposed before the file is opened, so it is not held during
                // the export.
                using (var catalog = context.Catalog.BeginRead())
                {
                    // When the catalog holds no objects of any exportable type, the result is
                    // returned with HasDataExported left unset and no file is created; the finally
                    // block still runs.
                    if (!catalog.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray()))
                    {
                        return exportResult;
                    }
                }

                using(LandXmlFile landXmlFile = LandXmlFile.New(fileName, folder, HeXmlVersion.V15))
                {
                    // The first timing covers the catalog check and file creation; the watch is
                    // then restarted so the second covers only the export.
                    sw.Stop();
                    Logger.Info("Exporting {0} in {1} ms.", Path.GetFileName(fileName), sw.ElapsedMilliseconds);
                    sw.Restart();
                    exportResult.HasDataExported = landXmlFile.Export(context);
                    sw.Stop();
                    Logger.Info(CultureInfo.InvariantCulture, "Nothing to export in {0} ms.", sw.ElapsedMilliseconds);
                }
            }
            catch(Exception ex)
            {
                // Exceptions are not rethrown; callers must check the Exception property of the
                // result.
                exportResult.Exception = ex;
            }
            finally
            {
                // Runs on every path, including the early return for an empty catalog and a failed
                // export, so the catalog's Gatherer is always reset when the method leaves.
                context.Catalog.Gatherer = null;
            }

            // An audit entry is written only when data was actually written and no exception was
            // caught; an empty catalog or a failed export leaves none.
            if (exportResult.HasDataExported && exportResult.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, exportResult);
            }

            return exportResult;
        }

        /// <summary>
        /// Writes the given coding table instead of the catalog data, with the same result and
        /// audit rules as ExportCatalog but without timing or the empty-catalog check.
        /// </summary>
        public ExportResult ExportCodeTable(string fileName, string path, DataContext context, ICodeTable codeTable)
        {
            // An empty string is rejected like null, both with ArgumentNullException.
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

            // The extension is added before the result is built, so the result and the file both
            // use the full name.
            fileName = FileUtils.TryAddFileExtension(fileName, this.SupportedFileTypes.Select(e => e.PrimaryFileExtension));

            var exportResult = new ExportResult(path, fileName);
            exportResult.DataFormat = Alrinor.Sprout.Data.LandXml.Properties.Resources.SupportedFileTypeExportHeXml15;

            try
            {
                using (LandXmlFile landXmlFile = LandXmlFile.New(fileName, path, HeXmlVersion.V15))
                {
                    exportResult.HasDataExported = landXmlFile.Export(codeTable, context);
                }
            }
            catch (Exception ex)
            {
                exportResult.Exception = ex;
            }

            if (exportResult.HasDataExported && exportResult.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, exportResult);
            }

            return exportResult;
        }

        #endregion
    }
}
