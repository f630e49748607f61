using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;
using DataContext = Alrinor.Sprout.Data.DataContext;

namespace Alrinor.Sprout.Data.Legacy.Import.TrimbleDC
{
    [SproutDataImport(DataFormat, 1)]
    internal sealed class TrimbleDcDataImport : IDataImport, IDataConnector, ITransformationSetImport
    {
        private const string DataFormat = "TrimbleDC";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Gets dependent file extensions; non-<c>null</c> empty if none.
        /// </summary>
        public string[] DependentFileExtensions
        {
            // Returns null even though the summary promises a non-null empty array, so callers
            // must guard against null.
            get { return null; }
        }

        /// <summary>
        /// Gets the descriptive name for the data format, e.g. for MSEXCEL the name is 'Microsoft Excel (.xls)'
        /// </summary>
        public string DisplayName
        {
            get { return Properties.Resources.DataFormat_TrimbleDC; }
        }

        /// <summary>
        /// Gets the unique name of this data connector; e.g. 'MSEXCEL'
        /// </summary>
        public string Name
        {
            get { return DataFormat; }
        }

        /// <summary>
        /// Gets this data connector's unique sorting order
        /// </summary>
        public int OrderIndex
        {
            get { return 110; }
        }

        /// <summary>
        /// Gets the collection of supported file types
        /// </summary>
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return new[]
                {
                    new SupportedFileType(Properties.Resources.SupportedFileTypeTrimbleDC_Name, false, "*.dc")
                };
            }
        }

        /// <summary>
        /// Gets a value indicating whether this data connector supports multithreading.
        /// </summary>
        public bool SupportsMultithreading
        {
            // Imports through this connector must not run concurrently.
            get { return false; }
        }

        /// <summary>
        /// Determines whether the specified file can be handled by this data connector
        /// </summary>
        /// <param name="fullPath">Filename with full path</param>
        /// <returns>CheckFileResult object</returns>
        public CheckFileResult CheckFile(string fullPath)
        {
            // A null, empty or nonexistent path yields null instead of a result, telling the
            // caller this connector cannot handle the file.
            if (string.IsNullOrEmpty(fullPath))
            {
                return null;
            }

            if (!File.Exists(fullPath))
            {
                return null;
            }

            FileInfo fileInfo = new FileInfo(fullPath);

            var fileDetails = new Dictionary<string, string>
            {
                {"Name", Path.GetFileName(fullPath)},
                {"Size", FileSizeConverter.ToDisplayString(fileInfo.Length)},
                {"LastModified", DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime)}
            };

            // Any existing file is accepted regardless of its extension or content; only the
            // details shown to the user are gathered here.
            return new CheckFileResult(this, Properties.Resources.DataFormat_TrimbleDC)
            {
                FileDetails = fileDetails
            };
        }

        /// <summary>
        /// Imports the specified file into the Sprout object model
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="context">DataContext needed for validation of Control Points against Sprout data</param>
        /// <returns>Object containing the converted Sprout data.</returns>
        public ImportResult Import(string fileName, DataContext context)
        {
            // The context is checked before the try block, so a null context surfaces as an
            // exception rather than as a failed ImportResult.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            ImportResult result;

            try
            {
                using (ILegacyFile file = TrimbleDcFile.Open(fileName))
                {
                    result = file.Import(context);
                }
            }
            catch (System.Exception e)
            {
                result = new ImportResult();
                result.Exception = e;

                // A freshly created result has no data source here, so this always attaches one
                // naming the file and format, which lets callers report which file failed.
                if (result.DataSource == null)
                {
                    result.DataSource = new Dom.DataSource
                    {
                        Name = Path.GetFileName(fileName),
                        OriginalFilename = fileName,
                        DataFormat = DataFormat
                    };
                }
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }

            // An audit entry is written only when data actually reached the catalog; a failed open
            // or an empty file leaves no audit trace.
            if (result.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, result);
            }

            return result;
        }

        public ImportResult ImportTransformationSet(string fileName, IList<ITransformationSet> transformationSets, DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // Created up front so the catch block has a result to record the exception on when
            // Open itself throws.
            ImportResult importResult = new ImportResult();
            try
            {
                using (ILegacyFile legacyFile = TrimbleDcFile.Open(fileName))
                {
                    importResult = legacyFile.ImportTransformationSet(transformationSets, context);
                }
            }
            catch (System.Exception exception)
            {
                importResult.Exception = exception;
                // This check matters here because a result returned by the file before the
                // exception may already carry its own data source.
                if (importResult.DataSource == null)
                {
                    importResult.DataSource = new Dom.DataSource
                    {
                        Name = Path.GetFileName(fileName),
                        OriginalFilename = fileName,
                        DataFormat = DataFormat
                    };
                }
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }

            if (importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }

            return importResult;
        }

        /// <summary>
        /// Only the overload that takes target transformation sets is supported for this format.
        /// </summary>
        public ImportResult ImportTransformationSet(string fileName, DataContext context)
        {
            throw new NotSupportedException();
        }
    }
}
