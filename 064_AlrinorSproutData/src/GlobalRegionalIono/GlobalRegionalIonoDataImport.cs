/*
 * Imports global or regional ionosphere model files with the .ion extension. Every entry point
 * opens the file through GlobalRegionalIonoFile and logs open and import times separately. Each
 * one turns an exception into an ImportResult with a fallback DataSource and disposes the file in
 * finally. The three entry points differ in auditing: batch Import writes one entry for the whole
 * batch, single-file Import writes one only when data was imported, and
 * ImportGNSSGlobalRegionalIonoModel fills a caller-supplied list and writes none.
 */
namespace Alrinor.Sprout.Data.GlobalRegionalIono
{
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Resources;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The name and version in this attribute match what the Name and Version properties return.
    /// </summary>
    [SproutDataImport("ION", 1)]
    internal sealed class GlobalRegionalIonoDataImport : IDataImport, IBatchDataImport, IGNSSGlobalRegionalIonoModelImport
    {
        private const string name = "ION";
        private const int version = 1;
        private ResourceManager resourceManager;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public GlobalRegionalIonoDataImport()
        {
            this.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", base.GetType().Assembly);
        }

        public string[] DependentFileExtensions
        {
            get
            {
                return new string[] { "*" };
            }
        }

        public string DisplayName
        {
            get
            {
                return this.resourceManager.GetString("SupportedFileType_GLOBALREGIONALIONO_DisplayName");
            }
        }

        public string Name
        {
            get
            {
                return "ION";
            }
        }

        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // A single .ion extension with its localized description; a new array is built on
                // each read.
                SupportedFileType[] res = new SupportedFileType[] { new SupportedFileType(this.resourceManager.GetString("SupportedFileType_GLOBALREGIONALIONO"), ".ion") };
                return res;
            }
        }

        public bool SupportsMultithreading
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        public int OrderIndex
        {
            get
            {
                return 6;
            }
        }

        public int Version
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Uses only file-system metadata and never opens the file. FileInfo.Length throws
        /// FileNotFoundException for a missing path, uncaught here.
        /// </summary>
        public CheckFileResult CheckFile(string fullPath)
        {
            CheckFileResult res = new CheckFileResult(this, "ION");
            FileInfo fileInfo = new FileInfo(fullPath);
            res.DisplayName = fileInfo.Name;
            res.AllFileSize = Convert.ToInt64(fileInfo.Length);
            Dictionary<string, string> fileDetails = new Dictionary<string, string>();
            fileDetails.Add("FileDetailKey_FileName", fileInfo.Name);
            fileDetails.Add("FileDetailKey_Size", FileSizeConverter.ToDisplayString(fileInfo.Length));
            res.FileDetails = fileDetails;
            return res;
        }

        /// <summary>
        /// Processes the files one at a time, in order, and never stops early: a failing file gets
        /// a result holding its exception and the loop moves on to the next.
        /// </summary>
        public IEnumerable<ImportResult> Import(IEnumerable<string> fileNames, DataContext context)
        {
            List<ImportResult> importResult = new List<ImportResult>();
            // One result is added per input file, failed or not, so the returned list lines up
            // index by index with fileNames.
            foreach (string str in fileNames)
            {
                IGlobalRegionalIonoFile globalRegionalIono = null;
                // A new result for each file keeps one file's exception or DataSource from
                // carrying over to the next.
                ImportResult result = new ImportResult();
                Exception ex = null;
                try
                {
                    Stopwatch clock = Stopwatch.StartNew();
                    globalRegionalIono = GlobalRegionalIonoFile.Open(str);
                    clock.Stop();

                    Logger.Info("Opened {0} in {1}ms", Path.GetFileName(str), clock.ElapsedMilliseconds);
                    clock.Restart();
                    result = globalRegionalIono.Import(context);
                    clock.Stop();
                    Logger.Info("Imported {0} in {1}ms", Path.GetFileName(str), clock.ElapsedMilliseconds);
                }
                catch (Exception ex1)
                {
                    ex = ex1;
                    // When Open or the import throws, result is still the empty object created for
                    // this file, so it ends up holding only the exception and a fallback
                    // DataSource.
                    result.Exception = ex;
                    if (result.DataSource == null)
                    {
                        DataSource dataSource = new DataSource();
                        dataSource.Name = Path.GetFileNameWithoutExtension(str);
                        dataSource.OriginalFilename = str;
                        dataSource.DataFormat = "ION";
                        result.DataSource = dataSource;
                    }
                }
                finally
                {
                    // Disposes the file before the next one is opened; a file whose Open threw was
                    // never assigned and is skipped.
                    if (globalRegionalIono != null)
                    {
                        globalRegionalIono.Dispose();
                    }
                }
                importResult.Add(result);
            }
            // Unlike the single-file Import, this audits whatever each file's outcome. With three
            // files, one entry wraps all three through AggregatedImportResults; with one file, its
            // own result is audited directly; an empty fileNames writes nothing and returns an
            // empty list.
            if (importResult.Count > 0)
            {
                if (importResult.Count > 1)
                {
                    ImportResult auditImportResult = new ImportResult();
                    auditImportResult.AggregatedImportResults = importResult;
                    ImportResult.CreateAuditLogEntry(context.Catalog, auditImportResult);
                }
                else
                {
                    ImportResult.CreateAuditLogEntry(context.Catalog, importResult[0]);
                }
            }
            return importResult;
        }

        /// <summary>
        /// Runs the same open, import, log and dispose steps as one batch iteration, but returns
        /// the result directly and audits it only when HasDataImported is true.
        /// </summary>
        public ImportResult Import(string fileName, DataContext context)
        {
            ImportResult importResult = new ImportResult();
            Exception ex = null;
            IGlobalRegionalIonoFile globalRegionalIono = null;
            try
            {
                Stopwatch clock = Stopwatch.StartNew();
                globalRegionalIono = GlobalRegionalIonoFile.Open(fileName);
                clock.Stop();

                Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), clock.ElapsedMilliseconds);
                clock.Restart();
                importResult = globalRegionalIono.Import(context);
                clock.Stop();
                Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), clock.ElapsedMilliseconds);
            }
            catch (Exception ex1)
            {
                ex = ex1;
                // If Open or the import throws, importResult is still the empty object from the
                // top, so only the exception and the fallback DataSource are set on it.
                importResult.Exception = ex;
                if (importResult.DataSource == null)
                {
                    DataSource dataSource = new DataSource();
                    dataSource.Name = Path.GetFileNameWithoutExtension(fileName);
                    dataSource.OriginalFilename = fileName;
                    dataSource.DataFormat = "ION";
                    importResult.DataSource = dataSource;
                }
            }
            finally
            {
                if (globalRegionalIono != null)
                {
                    globalRegionalIono.Dispose();
                }
            }
            // A failed import, or one that brought in nothing, leaves no audit entry.
            if (importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }
            return importResult;
        }

        /// <summary>
        /// Passes the caller's list to the file so it can add the models it reads. No audit entry
        /// is written here, and the file is disposed in finally before returning.
        /// </summary>
        public ImportResult ImportGNSSGlobalRegionalIonoModel(string fileName, DataContext context, IList<IGNSSGlobalRegionalIonoModel> gnssGlobalRegionalIonoModels)
        {
            ImportResult importResult = new ImportResult();
            Exception ex = null;
            IGlobalRegionalIonoFile globalRegionalIono = null;
            try
            {
                Stopwatch clock = Stopwatch.StartNew();
                globalRegionalIono = GlobalRegionalIonoFile.Open(fileName);
                clock.Stop();

                Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), clock.ElapsedMilliseconds);
                clock.Restart();
                // The timing log brackets only this call, separately from the open time logged
                // above.
                importResult = globalRegionalIono.ImportGNSSGlobalRegionalIonoModel(context, gnssGlobalRegionalIonoModels);
                clock.Stop();
                Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), clock.ElapsedMilliseconds);
            }
            catch (Exception ex1)
            {
                ex = ex1;
                importResult.Exception = ex;
                if (importResult.DataSource == null)
                {
                    DataSource dataSource = new DataSource();
                    dataSource.Name = Path.GetFileNameWithoutExtension(fileName);
                    dataSource.OriginalFilename = fileName;
                    dataSource.DataFormat = "ION";
                    importResult.DataSource = dataSource;
                }
            }
            finally
            {
                if (globalRegionalIono != null)
                {
                    globalRegionalIono.Dispose();
                }
            }
            return importResult;
        }
    }
}
