/*
 * Provides the shared AutoCAD import entry points that concrete importers build on, leaving the
 * name, order, supported types and type-filter support to subclasses. CheckFile reads file details
 * through OdaFileReader and reports whether the file is supported. Import gives the actual reading
 * to OdaFileReader.OpenAndImport. While that runs, a catalog hook notes whether anything was
 * stored. That note later decides whether an audit entry is written. Both entity-reader interfaces
 * also pass straight through to OdaFileReader.
 */
namespace Alrinor.Sprout.Data.Oda
{
    using System.Globalization;
    using System.IO;
    using Data;
    using Dom;
    using Model;
    using NLog;
    using Persistence.Contracts;
    using Teigha.Core;

    internal abstract class OdaDataImport : IDataImport, IDataConnector, IEntityReader, IFilteredEntityReader
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public abstract string Name { get; }

        public abstract int OrderIndex { get; }

        public abstract SupportedFileType[] SupportedFileTypes { get; }

        public string[] DependentFileExtensions
        {
            get
            {
                // Null means this importer declares no companion files alongside the main drawing.
                return null;
            }
        }

        public string DisplayName
        {
            get
            {
                return Properties.Resources.FormatName_Autocad;
            }
        }

        public bool SupportsMultithreading
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Any exception from reading the details, like a null details result, becomes a
        /// not-supported result instead of propagating. Any file that is not DWG is labelled as an
        /// exchange file.
        /// </summary>
        public CheckFileResult CheckFile(string fullPath)
        {
            var fileInfo = new FileInfo(fullPath);
            try
            {
                var details = GetDetails(fileInfo.FullName);
                if (details == null)
                {
                    return NotSupportedResult(fileInfo);
                }

                return new CheckFileResult(this, fileInfo.IsDwg() ? "AutoCAD Drawing" : "AutoCAD Drawing Exchange File")
                {
                    FileDetails = details
                };
            }
            catch (System.Exception)
            {
                return NotSupportedResult(fileInfo);
            }
        }

        /// <summary>
        /// A gatherer is installed on the catalog before the import and removed in the finally
        /// block, so it cannot outlive this call even when the import throws.
        /// </summary>
        public ImportResult Import(string fileName, DataContext context)
        {
            var importResult = new ImportResult();
            var stopWatch = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = (unit, catalogOperation, obj) =>
                {
                    if (catalogOperation == CatalogOperation.Put || catalogOperation == CatalogOperation.PutOverwrite)
                    {
                        importResult.HasDataImported = true;
                        // Clearing the unit's gatherer after the first Put or PutOverwrite means
                        // later stores in that unit skip the callback, since one store is enough
                        // to set the flag.
                        unit.Gatherer = null;
                    }
                };

                var file = OdaFileReader.OpenAndImport(context, fileName);
                importResult.DataSource = file.DataSource;
                stopWatch.Stop();
                Logger.Info(string.Format(CultureInfo.InvariantCulture, "File import succeeded: '{0}' after {1} ms", Path.GetFileName(fileName), stopWatch.ElapsedMilliseconds));
            }
            catch (System.Exception exception)
            {
                // OdError is rewrapped as an ApplicationException that keeps only the message;
                // other exceptions are stored unchanged, and none are rethrown.
                var odaException = exception as OdError;
                importResult.Exception = odaException != null ? new System.ApplicationException(odaException.Message) : exception;
                // If opening failed before a data source existed, a minimal one is built from the
                // file name, so callers always get a non-null DataSource.
                if (importResult.DataSource == null)
                {
                    var fileInfo = new FileInfo(fileName);
                    importResult.DataSource = new DataSource
                    {
                        Name = fileInfo.Name,
                        OriginalFilename = fileInfo.FullName,
                        DataFormat = fileInfo.IsDwg() ? "AutoCAD Drawing" : "AutoCAD Drawing Exchange File"
                    };
                }
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }

            // An audit entry is written only when something was stored, even if the import later
            // failed partway.
            if (importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }

            return importResult;
        }

        /// <summary>
        /// Only the context is checked here; the filtered variant below checks only the type
        /// filter.
        /// </summary>
        System.Collections.Generic.IEnumerable<IEntity> IEntityReader.OpenAndReadEntities(DataContext dataContext, string fileName)
        {
            if (dataContext == null)
            {
                throw new System.ArgumentNullException("dataContext");
            }

            return OdaFileReader.OpenAndReadEntities(dataContext, fileName);
        }

        System.Collections.Generic.IEnumerable<IEntity> IFilteredEntityReader.OpenAndReadEntities(DataContext dataContext, string fileName, params System.Type[] typeFilter)
        {
            if (typeFilter == null)
            {
                throw new System.ArgumentNullException("typeFilter");
            }

            return OdaFileReader.OpenAndReadEntities(dataContext, fileName, typeFilter);
        }

        public abstract bool IsTypeFilterSupported(params System.Type[] typeFilter);

        /// <summary>
        /// Null means the file is not supported, as CheckFile reads it.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, string> GetDetails(string fullPath)
        {
            return OdaFileReader.GetDetails(fullPath);
        }

        private CheckFileResult NotSupportedResult(FileInfo fileInfo)
        {
            return new CheckFileResult(this, fileInfo.IsDwg() ? "AutoCAD Drawing" : "AutoCAD Drawing Exchange File", false);
        }
    }
}
