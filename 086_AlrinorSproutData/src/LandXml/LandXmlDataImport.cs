/*
 * Connects LandXML file import to the host's data-import framework: it reports the format's name,
 * extensions and license state, identifies a file's LandXML version and, for 1.2 files, its HeXML
 * sub-version, and imports a file into a persistence catalog. CheckFile calls
 * LandXmlFileImport.GetVersion and then reads the static IsHexagonXml and HexagonXmlVersion
 * properties right after that call for the same path. Import parses the file, attaches a gatherer
 * to the catalog to learn whether any data was stored, and runs the import with the shared
 * options. It then always detaches the gatherer and disposes the file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;

namespace Alrinor.Sprout.Data.LandXml
{
    [SproutDataImport("LandXml", 1)]
    [CLSCompliant(false)]
    public sealed class LandXmlDataImport : IDataImport, IDataConnector
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// One options object is exposed through ImportOptions and passed to every Import call, so
        /// settings changed through the metadata provider apply to later imports on this instance.
        /// </summary>
        private readonly LandXmlImportOptions m_ImportOptions = new LandXmlImportOptions();

        public DataConnectorCharacteristics Characteristics
        {
            // Returns the default value of the characteristics type, so no characteristic is set.
            get { return default(DataConnectorCharacteristics); }
        }

        public string[] DependentFileExtensions
        {
            // Returns null rather than an empty array, so callers must handle null.
            get { return null; }
        }

        public string Name
        {
            get { return "LandXml"; }
        }

        public string DisplayName
        {
            get { return Properties.Resources.DataFormat_LandXml; }
        }

        public IMetadataProvider ImportOptions
        {
            get { return this.m_ImportOptions; }
        }

        public SupportedFileType[] SupportedExtensions
        {
            get { return new SupportedFileType[] { new SupportedFileType("xml", Properties.Resources.SupportedFileTypeImportLandxml) }; }
        }

        public bool IsLicenseAvailable()
        {
            // Reports availability as a boolean through TryCheckOut, whereas Import calls CheckOut
            // directly.
            return LicenseManager.Instance.TryCheckOut(Features.ImportExport_LandXML);
        }

        public CheckFileResult CheckFile(string fullPath)
        {
            CheckFileResult result = null;
            var type = LandXmlFileImport.GetVersion(fullPath);
            // The enum's default value is reported as LandXML 1.0; anything other than that, V11
            // or V12 falls through to the unknown result at the end.
            if (type == default(LandXmlVersion))
            {
                result = new CheckFileResult(this, Properties.Resources.LandXMLFileVersion10)
                {
                    FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion10)
                };

                return result;
            }

            if (type == LandXmlVersion.V11)
            {
                result = new CheckFileResult(this, Properties.Resources.LandXMLFileVersion11)
                {
                    FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion11)
                };

                return result;
            }

            if (type == LandXmlVersion.V12)
            {
                bool isHexagonXml = LandXmlFileImport.IsHexagonXml;
                // The HeXML flag is only consulted for version 1.2 files.
                if (isHexagonXml)
                {
                    HeXmlVersion hexagonXmlVersion = LandXmlFileImport.HexagonXmlVersion;
                    switch (hexagonXmlVersion)
                    {
                        case HeXmlVersion.V11:
                            result = new CheckFileResult(this, Properties.Resources.HeXMLFileVersion11)
                            {
                                FileDetails = GetDetails(fullPath, Properties.Resources.HeXMLFileVersion11)
                            };
                            break;
                        case HeXmlVersion.V12:
                            result = new CheckFileResult(this, Properties.Resources.HeXMLFileVersion12)
                            {
                                FileDetails = GetDetails(fullPath, Properties.Resources.HeXMLFileVersion12)
                            };
                            break;
                        case HeXmlVersion.V13:
                            result = new CheckFileResult(this, Properties.Resources.HeXMLFileVersion13)
                            {
                                FileDetails = GetDetails(fullPath, Properties.Resources.HeXMLFileVersion13)
                            };
                            break;
                        case HeXmlVersion.V15:
                            result = new CheckFileResult(this, Properties.Resources.HeXMLFileVersion15)
                            {
                                FileDetails = GetDetails(fullPath, Properties.Resources.HeXMLFileVersion15)
                            };
                            break;
                        // A HeXML sub-version not listed above is labelled as plain LandXML 1.2
                        // rather than as unknown.
                        default:
                            result = new CheckFileResult(this, Properties.Resources.LandXMLFileVersion12)
                            {
                                FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion12)
                            };
                            break;
                    }
                    
                    return result;
                }
                else
                {
                    result = new CheckFileResult(this, Properties.Resources.LandXMLFileVersion12)
                    {
                        FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion12)
                    };

                    return result;
                }
            }

            // The false argument marks the file as not accepted, and no details are gathered for
            // it.
            return new CheckFileResult(this, Properties.Resources.LandXMLFileVersionUnknown, false);
        }

        /// <summary>
        /// Does nothing, so the session and project are not used by the import.
        /// </summary>
        public void Initialize(Session session, ProjectPerspective project)
        {
        }

        public ImportResult Import(string fileName, IPersistenceCatalog projectCatalog)
        {
            // Runs before the try block, so anything it throws reaches the caller instead of being
            // stored in the result.
            LicenseManager.Instance.CheckOut(Features.ImportExport_LandXML);
            Base.LandXmlFile file = null;
            ImportResult importResult = new ImportResult();
            try
            {
                var sw = Stopwatch.StartNew();
                file = Base.LandXmlFile.Open(fileName);
                sw.Stop();
                logger.Info("Parse XML {0} took {1}ms", Path.GetFileName(fileName), sw.ElapsedMilliseconds);
                sw.Restart();
                // On OperationFinished the callback marks the result as having imported data and
                // clears the gatherer on the unit it was raised for, so it acts only once per
                // unit.
                projectCatalog.Gatherer = (unit, catalogOperation, obj) =>
                    {
                        if (catalogOperation == CatalogOperation.OperationFinished)
                        {
                            importResult.HasDataImported = true;
                            unit.Gatherer = null;
                        }
                    };
                file.Import(projectCatalog, m_ImportOptions);
                sw.Stop();                
                logger.Info(string.Format(CultureInfo.InvariantCulture, Properties.Resources.LogImportDoneTimeCosts, new object[] { sw.ElapsedMilliseconds }));
                // The data source is only taken from the file after a successful import; on
                // failure the catch block builds one from the file name, full path and this
                // connector's Name.
                importResult.DataSource = file.DataSource;
            }
            catch (Exception ex)
            {
                importResult.Exception = ex;                
                if (importResult.DataSource == null)
                {
                    importResult.DataSource = new DataSource { Name = Path.GetFileName(fileName), OriginalFilename = fileName, DataFormat = Name };
                }
            }
            finally
            {
                // Detached even when parsing or import fails, so the catalog is not left holding a
                // callback that captures this result.
                projectCatalog.Gatherer = null;
                if (file != null)
                {
                    // The file is null if Open threw, so disposal is skipped in that case.
                    file.Dispose();
                }
            }

            // An audit entry is written whenever data was stored, even if an exception was
            // recorded afterwards; with nothing stored, no entry is made.
            if (importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(projectCatalog, importResult);
            }

            return importResult;
        }

        /// <summary>
        /// Delegates to LandXmlFileImport; the version text passed in is the same label used for
        /// the check result.
        /// </summary>
        private static Dictionary<string, object> GetDetails(string fullPath, string versionText)
        {
            return LandXmlFileImport.GetDetails(fullPath, versionText);
        }
    }
}
