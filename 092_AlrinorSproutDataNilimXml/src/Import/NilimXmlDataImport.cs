/*
 * Plugs the NilimXml format into the data import framework: the class reports its name, display
 * text, order index and an *.xml file filter, classifies a file by its version, and imports it.
 * CheckFile asks NilimXmlFileImport for the file's version and compares it with four known
 * versions, attaching file details labelled with the matching resource string. Import opens the
 * file through Base.NilimXmlFile and logs the open and import times separately. Any exception
 * becomes part of the returned result rather than propagating, the catalog's gatherer is cleared
 * after every attempt, and an audit entry is written only when data was imported.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Data.NilimXml.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using NLog;
namespace Alrinor.Sprout.Data.NilimXml.Import
{
    [SproutDataImport("NilimXml", 1)]
    internal sealed class NilimXmlDataImport : IDataImport, IDataConnector
    {
        /// <summary>
        /// Assigns the shared logger once, before any instance or static member is used.
        /// </summary>
        static NilimXmlDataImport()
        {
            Logger = LogManager.GetCurrentClassLogger();
        }

        public string[] DependentFileExtensions
        {
            get
            {
                // Returns null rather than an empty array, so callers must handle null.
                return null;
            }
        }

        public string DisplayName
        {
            get
            {
                return Resources.DataFormat_NILIM;
            }
        }

        public string Name
        {
            get
            {
                return "NilimXml";
            }
        }

        public int OrderIndex
        {
            get
            {
                return 103;
            }
        }

        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return new SupportedFileType[]
                {
                    new SupportedFileType(Resources.SupportedFileType_Name, "*.xml")
                };
            }
        }

        public bool SupportsMultithreading
        {
            get
            {
                return false;
            }
        }

        public CheckFileResult CheckFile(string fullPath)
        {
            VersionInfo current;
            // When no version can be read, the result carries the false flag and no file details,
            // unlike every other branch.
            if (!NilimXmlFileImport.TryGetVersion(fullPath, out current))
            {
                return new CheckFileResult(this, Resources.NilimXml_GetDetails_Unknown, false);
            }

            // Each known version uses the same resource string both as the result label and as the
            // format passed to GetDetails.
            if (current.Equals(NilimXmlFileImport.TSFormControlDataVersion40))
            {
                return new CheckFileResult(this, Resources.NilimXml_TSFormControl_FileVersion40)
                {
                    FileDetails = GetDetails(fullPath, Resources.NilimXml_TSFormControl_FileVersion40)
                };
            }
            else if (current.Equals(NilimXmlFileImport.TSFormControlDataVersion41))
            {
                return new CheckFileResult(this, Resources.NilimXml_TSFormControl_FileVersion41)
                {
                    FileDetails = GetDetails(fullPath, Resources.NilimXml_TSFormControl_FileVersion41)
                };
            }
            else if (current.Equals(NilimXmlFileImport.RoadGMXmlVersion10))
            {
                return new CheckFileResult(this, Resources.NilimXml_RoadGM_FileVersion10)
                {
                    FileDetails = GetDetails(fullPath, Resources.NilimXml_RoadGM_FileVersion10)
                };
            }
            else if (current.Equals(NilimXmlFileImport.RoadGMXmlVersion11))
            {
                return new CheckFileResult(this, Resources.NilimXml_RoadGM_FileVersion11)
                {
                    FileDetails = GetDetails(fullPath, Resources.NilimXml_RoadGM_FileVersion11)
                };
            }

            // A version that was read but matches none of the four still gets file details,
            // labelled unknown, and is built without the false flag used for unreadable files.
            return new CheckFileResult(this, Resources.NilimXml_GetDetails_Unknown)
            {
                FileDetails = GetDetails(fullPath, Resources.NilimXml_GetDetails_Unknown)
            };
        }

        public ImportResult Import(string fileName, DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // Stays null until estFile.Import returns, so if Open or Import throws, the catch
            // block builds a fresh result.
            ImportResult result = null;
            try
            {
                Stopwatch stopwatch = Stopwatch.StartNew();
                Base.NilimXmlFile estFile = Base.NilimXmlFile.Open(fileName);
                stopwatch.Stop();
                Logger.Info("Open(Import) '{0}' within {1} ms", Path.GetFileName(fileName),
                    stopwatch.ElapsedMilliseconds);
                // Restart resets the elapsed time to zero, so the second log line reports the
                // import time alone.
                stopwatch.Restart();
                result = estFile.Import(context);
                stopwatch.Stop();

                Logger.Info(CultureInfo.InvariantCulture, "Import finished within {0} ms", stopwatch.ElapsedMilliseconds);
            }
            catch (Exception ex)
            {
                if (result == null)
                {
                    result = new ImportResult();
                }

                // The exception is stored and not rethrown, so callers must inspect
                // result.Exception to detect failure.
                result.Exception = ex;

                if (result.DataSource == null)
                {
                    // Fallback source so a failed result still names the file; DataFormat matches
                    // the Name property.
                    result.DataSource = new DataSource
                    {
                        Name = Path.GetFileName(fileName),
                        OriginalFilename = fileName,
                        DataFormat = "NilimXml"
                    };
                }
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }

            // Failed imports that brought in no data skip the audit log, while partial successes
            // are still recorded.
            if (result != null && result.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, result);
            }

            return result;
        }

        /// <summary>
        /// Forwards to NilimXmlFileImport.GetDetails, where format is the label chosen by the
        /// matching version branch in CheckFile.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, string> GetDetails(string fullPath, string format)
        {
            return NilimXmlFileImport.GetDetails(fullPath, format);
        }

        /// <summary>
        /// Shared by all instances and assigned only in the static constructor.
        /// </summary>
        private static readonly NLog.Logger Logger;
    }
}
