/*
 * Imports GSI files into a DataContext and describes them for file selection, through the
 * IDataImport and IDataConnector members. CheckFile asks AlrinorGsiFile for the file's version and
 * maps it to a display label. It then passes that label to GetDetails, which builds the name,
 * size, date, version and type entries. Import opens the file with AlrinorGsiFile.Open, lets the
 * returned ILegacyFile import into the context, and copies its DataSource onto the result.
 * Exceptions are stored on the result instead of being thrown, and an audit entry is written only
 * when the result reports imported data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math.Units;
using NLog;
namespace Alrinor.Sprout.Data.Legacy.Import
{
    [SproutDataImportAttribute("GSI", 1)]
    internal sealed class AlrinorGsiDataImport : IDataImport, IDataConnector
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        public string[] DependentFileExtensions
        {
            get
            {
                // No dependent file extensions are declared, and the value is null, not an empty
                // array.
                return null;
            }
        }
        public string DisplayName
        {
            get
            {
                return Resources.DataFormat_Gsi;
            }
        }
        public string Name
        {
            get
            {
                return Resources.LegacyConnectorGsiName;
            }
        }
        public int OrderIndex
        {
            get
            {
                // Fixed ordering value of 12 among the registered imports; the XML import uses 11.
                return 12;
            }
        }
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return new SupportedFileType[]
                {
					new SupportedFileType(Resources.SupportedFileTypeGsi_Name, Resources.SupportedFileTypeGsi_Filter)
				};
            }
        }
        public bool SupportsMultithreading
        {
            get
            {
                // Reports that this import does not support multithreaded use.
                return false;
            }
        }
        public CheckFileResult CheckFile(string fullPath)
        {
            // The returned version is compared by equality with the two known GSI versions, and
            // any other value gets the unknown-version label.
            Alrinor.Sprout.Dom.VersionInfo version = AlrinorGsiFile.GetVersion(fullPath);
            string name;
            if (version == AlrinorGsiFile.Version8)
            {
                name = Resources.LevelGsiFileVersion8;
            }
            else
            {
                if (version == AlrinorGsiFile.Version16)
                {
                    name = Resources.LevelGsiFileVersion16;
                }
                else
                {
                    name = Resources.LevelGsiFileVersionUnknown;
                }
            }
            // GetDetails throws ArgumentNullException for a null or empty path and returns null
            // when the file does not exist, so FileDetails can be null here.
            return new CheckFileResult(this, name)
            {
                FileDetails = GetDetails(fullPath, name)
            };
        }
        public ImportResult Import(string fileName, DataContext context)
        {
            ImportResult importResult;            
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            // The result is created before the try block, so the catch block has an object to
            // store the exception on even when Open fails.
            importResult = new ImportResult();
            try
            {
                // The first measurement covers only opening the file; the stopwatch is then
                // restarted so the import step is timed separately.
                Stopwatch stopwatch = Stopwatch.StartNew();
                using (ILegacyFile legacyFile = AlrinorGsiFile.Open(fileName))
                {
                    stopwatch.Stop();
                    Logger.Info<string, long>("Import of '{0}' successful: {1}ms", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
                    stopwatch.Restart();
                    // Replaces the initial result with the one built by the legacy file; if this
                    // call throws, the earlier empty result receives the exception.
                    importResult = legacyFile.Import(context, null);
                    stopwatch.Stop();
                    Logger.Info(CultureInfo.InvariantCulture, "Import took {0}ms", stopwatch.ElapsedMilliseconds);
                    // Copied while the legacy file is still inside the using block, before it is
                    // disposed.
                    importResult.DataSource = legacyFile.DataSource;
                }
            }
            catch (Exception exception)
            {
                importResult.Exception = exception;
                // The data source is still null when the exception came before the assignment
                // above, so a placeholder named after the file is attached to identify the source.
                if (importResult.DataSource == null)
                {
                    Alrinor.Sprout.Dom.DataSource dataSource = new Alrinor.Sprout.Dom.DataSource();
                    dataSource.Name = Path.GetFileName(fileName);
                    dataSource.OriginalFilename = fileName;
                    dataSource.DataFormat = Resources.DataFormatGsi;
                    importResult.DataSource = dataSource;
                }                
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }
            // Results that report no imported data are returned without an audit log entry.
            if (importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }
            return importResult;
        }
        private static Dictionary<string, string> GetDetails(string fileName, string version)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            // Details are built only for a file that exists; otherwise the method returns null.
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                FileInfo fileInfo = new FileInfo(fileName);
                // The size is formatted for display, the modification date is the last write time,
                // and the file type label depends on whether AlrinorGsiFile.IsGsiLevelFile accepts
                // the file.
                return new Dictionary<string, string>
                {
					{
						Resources.DetailsProperty_FileName,
						Path.GetFileName(fileName)
					},

					{
						Resources.DetailsProperty_FileSize,
						FileSizeConverter.ToDisplayString(fileInfo.Length)
					},

					{
						Resources.DetailsProperty_ModificationDate,
						DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime)
					},

					{
						Resources.DetailsProperty_Version,
						version
					},

					{
						Resources.DetailsProperty_FileType,
						AlrinorGsiFile.IsGsiLevelFile(fileName) ? Resources.DetailsProperty_FileTypeLevel_GSI : Resources.DetailsProperty_FileTypeTps_GSI
					}
				};
            }
            return null;
        }
    }
}
