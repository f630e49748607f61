/*
 * Plugs DGN files into the import framework. CheckFile decides whether a file can be read, Import
 * loads it into a data context's catalog, and the entity-reader interfaces stream entities out
 * without importing them. The actual reading is delegated to OdaDgnFileReader. This class adds
 * argument checks, shapes results and errors, and tracks whether anything was written to the
 * catalog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using NLog;
using Teigha.Core;

namespace Alrinor.Sprout.Data.Oda.Dgn.Import
{
    /// <summary>
    /// Represents an import for Bentley DGN file.
    /// </summary>
    [SproutDataImport("Bentley DGN", 1)]
    internal sealed class OdaDgnFileImport : IDataImport, IDataConnector, IEntityReader, IFilteredEntityReader
    {
        private const string FormatName = "DGN";
        private const string FileExtension = "dgn";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private static readonly SupportedFileType[] SupportedFileTypesInternal = new[]
        {
            new SupportedFileType(Properties.Resources.SupportedFileTypeDgn, FileExtension)
        };

        public string[] DependentFileExtensions => null;

        public string Name => "Bentley DGN File (DGN)";

        public int OrderIndex => 82;

        public SupportedFileType[] SupportedFileTypes => SupportedFileTypesInternal;

        public bool SupportsMultithreading => false;

        public string DisplayName => Properties.Resources.FormatName_Autocad;

        /// <summary>
        /// A file counts as supported only when OdaDgnFileReader.GetDetails returns details. A null
        /// result, or any exception (such as from a missing or unreadable file), gives a
        /// not-supported result instead of throwing.
        /// </summary>
        public CheckFileResult CheckFile(string fullPath)
        {
            FileInfo fileInfo = new FileInfo(fullPath);

            try
            {
                var details = GetDetails(fileInfo.FullName);

                if (details != null)
                {
                    return new CheckFileResult(this, FormatName)
                    {
                        FileDetails = details
                    };
                }

                return NotSupportedResult();
            }
            catch (Exception)
            {
                return NotSupportedResult();
            }
        }

        /// <summary>
        /// Read failures are stored on the result rather than thrown. The catalog's gatherer is set
        /// for the duration of the import and cleared in finally, so catalog operations after the
        /// import are not counted.
        /// </summary>
        public ImportResult Import(string fileName, DataContext context)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            ImportResult result = new ImportResult();
            try
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = (unit, catalogOperation, obj) =>
                {
                    // Only put operations count as imported data. After the first one, the unit's
                    // gatherer is cleared so later puts on that unit skip this callback.
                    if (catalogOperation == CatalogOperation.Put || catalogOperation == CatalogOperation.PutOverwrite)
                    {
                        result.HasDataImported = true;
                        unit.Gatherer = null;
                    }
                };

                OdaFile odaFile = OdaDgnFileReader.OpenAndImport(context, fileName);
                result.DataSource = odaFile.DataSource;
                stopwatch.Stop();
                Logger.Info(String.Format(CultureInfo.InvariantCulture, Properties.Resources.ImportedFileInTime, Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds));
            }
            catch (Exception ex)
            {
                // An OdError is rewrapped as an ApplicationException carrying only its message;
                // other exceptions are kept as they are.
                result.Exception = ex is OdError odError ? new ApplicationException(odError.Message) : ex;
                // If the failure came before a data source was set, a minimal one is built from
                // the file name so callers still see which file failed.
                if (result.DataSource == null)
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                    result.DataSource = new DataSource()
                    {
                        Name = fileInfo.Name,
                        OriginalFilename = fileInfo.FullName,
                        DataFormat = FormatName
                    };
                }
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }

            // The audit entry is written only when something was put into the catalog, whether or
            // not the import later failed.
            if (result.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, result);
            }

            return result;
        }

        /// <summary>
        /// Returns true when any requested type is the same as, or a base of, any type the reader
        /// supports. For example, typeof(object) matches whenever the reader supports at least one
        /// type.
        /// </summary>
        public bool IsTypeFilterSupported(params Type[] typeFilter)
        {
            if (typeFilter == null)
            {
                throw new ArgumentNullException(nameof(typeFilter));
            }

            foreach (Type t in OdaDgnFileReader.OdaDgnSupportedFileTypes)
            {
                if (typeFilter.Any(f => f.IsAssignableFrom(t)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks the context for null, then streams entities through OdaDgnFileReader without the
        /// catalog tracking that Import sets up.
        /// </summary>
        IEnumerable<IEntity> IEntityReader.OpenAndReadEntities(DataContext dataContext, string fileName)
        {
            if (dataContext == null)
            {
                throw new ArgumentNullException(nameof(dataContext));
            }
            return OdaDgnFileReader.OpenAndReadEntities(dataContext, fileName);
        }

        /// <summary>
        /// Only the filter is checked for null here; the context is passed on unchecked.
        /// </summary>
        IEnumerable<IEntity> IFilteredEntityReader.OpenAndReadEntities(DataContext dataContext, string fileName, params Type[] typeFilter)
        {
            if (typeFilter == null)
            {
                throw new ArgumentNullException(nameof(typeFilter));
            }
            return OdaDgnFileReader.OpenAndReadEntities(dataContext, fileName, typeFilter);
        }

        private static System.Collections.Generic.Dictionary<string, string> GetDetails(string fullPath)
        {
            return OdaDgnFileReader.GetDetails(fullPath);
        }

        private CheckFileResult NotSupportedResult()
        {
            return new CheckFileResult(this, FormatName, false);
        }
    }
}
