using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Teigha.Core;
using Teigha.TD;

namespace Alrinor.Sprout.Data.Oda
{
    internal abstract class OdaDataExport : IDataExport, IDataConnector
    {
        #region Variables
        /// <summary>
        /// Filled once in the static constructor and shared by every subclass.
        /// </summary>
        protected static readonly List<Type> ExportableTypes;
        private static readonly Logger Logger;

        private bool _isFixFilename;
        private Alrinor.Sprout.Workspace.Project.OrdinateProvider _ordinateProvider;
        private string _predefinedFilename;
        #endregion

        #region Properties
        public abstract string DisplayName { get; }
        public abstract string Name { get; }
        public abstract int OrderIndex { get; }
        public abstract SupportedFileType[] SupportedFileTypes { get; }
        protected abstract string DataFormat { get; }
        protected abstract SaveType SaveType { get; }
        #endregion


        #region Extended methods
        public string[] DependentFileExtensions => null;

        /// <summary>
        /// Indicates whether the fileName set in PredefinedFilename should be used for the export.
        /// </summary>
        public bool IsFixFilename
        {
            get => _isFixFilename;
            private set => _isFixFilename = value;
        }

        /// <summary>
        /// Gets a value which can be used to transform coordinates into the target file.
        /// </summary>
        public Alrinor.Sprout.Workspace.Project.OrdinateProvider OrdinateProvider
        {
            get => _ordinateProvider;
            private set => _ordinateProvider = value;
        }

        /// <summary>
        /// Indicates whether the instance only supports to create new instances of this export or if can extended the current data.
        /// </summary>
        public DataExportFileOverwritingDescriptor OverwritingDescriptor => DataExportFileOverwritingDescriptor.Complex;

        /// <summary>
        /// Defines the filename of the exported catalog.
        /// If nothing is defined the fileName will be created.
        /// The predefined filename should always contain the extenion.
        /// </summary>
        public string PredefinedFilename
        {
            get => _predefinedFilename;
            private set => _predefinedFilename = value;
        }

        /// <summary>
        /// Indicates whether this export can be run in multithreading mode.
        /// Export across all technologies can be used for this, for which no shared physical file resource exists.
        /// </summary>
        public bool SupportsMultithreading => false;
        #endregion

        #region Constructor
        static OdaDataExport()
        {
            // This list decides whether an export runs at all. A model type left out of it cannot
            // trigger an export on its own.
            ExportableTypes = new List<Type>
            {
                typeof(Alrinor.Sprout.Dom.TechnicalPoint),
                typeof(Alrinor.Sprout.Dom.Features.Area),
                typeof(Alrinor.Sprout.Dom.Features.Line),
                typeof(Alrinor.Sprout.Dom.Features.Surface)
            };
            Logger = LogManager.GetCurrentClassLogger();
        }
        #endregion Constructor

        #region Methods
        /// <summary>
        /// Called to export a catalog to disk for a single Technology, a single interpretation of a project site and an optional selected and visible range.
        /// </summary>
        /// <param name="fileName">The file name to be saved.
        /// Must contain the extension. If the ExportType has more than one file type, 
        /// the primary extension is used if no other is specified.</param>
        /// <param name="context">The operation context to export and target for the export.</param>
        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            var stopwatch = Stopwatch.StartNew();

            // The primary extension of a supported file type is appended only when fileName lacks
            // one, following the rule that the name must carry its extension.
            fileName = FileUtils.TryAddFileExtension(fileName, SupportedFileTypes.Select(e => e.PrimaryFileExtension));
            var result = new ExportResult(folder, fileName)
            {
                DataFormat = DataFormat
            };

            try
            {
                using (var catalogRead = context.Catalog.BeginRead())
                {
                    // The check runs under a read scope that is released before the write starts.
                    // If the catalog holds none of the exportable types, the result is returned
                    // without creating a file, logging, or auditing.
                    if (!catalogRead.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray()))
                    {
                        return result;
                    }
                }

                // The path is built from fileName, which already carries any extension that
                // TryAddFileExtension added, matching the name on the result. Passing result by ref
                // lets the writer record what it exported.
                var fileInfo = OdaFileWriter.ExportProject(this, SaveType, Path.Combine(folder, fileName), context, null, ref result);
                stopwatch.Stop();
                Logger.Info(string.Format(CultureInfo.InvariantCulture, OdaActionKeys.DataExport.Oda.ExportTimeSpent, Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds));

                // When the writer returns no file, the export is treated as producing nothing: it
                // is still logged but gets no audit entry.
                if (fileInfo == null)
                {
                    return result;
                }

                ExportResult.CreateAuditLogEntry(context, result);
                return result;
            }
            catch (Exception ex)
            {
                // Only an OdError is rewrapped, keeping just its message as an
                // ApplicationException; any other exception is stored as it is. Nothing is
                // rethrown, so callers must check result.Exception.
                result.Exception = ex is OdError ? new ApplicationException(((OdError)ex).Message) : ex;
            }

            // Reached only after an exception. If the writer had already filled in exported data
            // before failing, that partial output still gets an audit entry.
            if (result.HasDataExported)
            {
                ExportResult.CreateAuditLogEntry(context, result);
            }
            return result;
        }
        #endregion Methods
    }
}
