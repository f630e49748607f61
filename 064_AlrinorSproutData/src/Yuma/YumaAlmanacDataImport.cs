/*
 * Imports Yuma almanac files (.alm and .yum) as GNSS message groups. Each file is read by
 * ImportGNSSAlmanac, which returns an ImportResult and the message groups it produced. The import
 * methods then remove duplicates before writing. They seed a HashSet, using
 * GNSSMessageGroupAlmanacComparer, with the groups already in the query cache. Only groups the set
 * accepts as new are put into the catalog in one read-write operation unit, and the result of the
 * file they came from is marked HasDataImported. Failures are caught per file into the result,
 * with a fallback DataSource, and auditing follows the same single-versus-aggregate rule as the
 * other imports. The private helpers split "key: value" entry lines and parse the value with the
 * invariant culture.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Resources;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Yuma
{
    /// <summary>
    /// This data import will import Yuma almanac files.
    /// </summary>
    /// <remarks>
    /// Methods that are invoked on this DataImport instance will be invoked on an
    /// import thread.
    /// </remarks>
    /// <seealso cref="IDataImport" />
    [Export(typeof(IGNSSAlmanacImport))]
    [PartMetadata("Name", name)]
    [PartMetadata("Version", version)]
    internal sealed partial class YumaAlmanacDataImport : IDataImport, IBatchDataImport, IGNSSAlmanacImport
    {
        // ------------- Private Static Fields ----------------- //

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Serves as the attribute metadata name, the Name property, the CheckFileResult name and
        /// the DataFormat of fallback DataSources.
        /// </summary>
        private const string name = "YUMA";
        private const int version = 1;
        private ResourceManager resourceManager;

        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// Constructing YumaAlmanacDataImport
        /// </remarks>
        public YumaAlmanacDataImport()
        {
            // All display strings are looked up under this base name in this class's assembly.
            this.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", GetType().Assembly);
        }

        /// <summary>
        /// Gets the dependent file extensions.
        /// </summary>
        public string[] DependentFileExtensions => new string[1] { "*" };

        /// <summary>
        /// Gets the display name for this data import.
        /// </summary>
        /// <value>
        /// Gets the display name for this data import.
        /// </value>
        public string DisplayName => this.resourceManager.GetString("Yuma_Almanac");

        /// <summary>
        /// Gets the unique name of this import which is also configured in the associated
        /// metadata export of the type DataImport which includes a Name, OrderIndex
        /// and Version property.
        /// </summary>
        public string Name => name;
        
        /// <summary>
        /// Gets the SupportedFileTypes.
        /// </summary>
        /// <value>
        /// Gets the file types supported by this data import.
        /// </value>
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // Declares two extensions, each with its own resource-based description.
                return new SupportedFileType[2]
                {
                    new SupportedFileType(this.resourceManager.GetString("SupportedFileType_ALM"), ".alm"),
                    new SupportedFileType(this.resourceManager.GetString("SupportedFileType_YUM"), ".yum")
                };
            }
        }

        /// <summary>
        /// TRUE if the data import supports parallel invocations from multiple threads.
        /// </summary>
        /// <value>
        /// <c>True</c> if import supports multithreading; otherwise, <c>False</c>.
        /// </value>
        public bool SupportsMultithreading
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The import order.
        /// </summary>
        /// <value>
        /// The order in which this data import instance is to be invoked in relation
        /// to other import instances. Note that data import instances are ordered ascending.
        /// </value>
        public int OrderIndex => 117;

        /// <summary>
        /// The version of this import which is also configured in the associated
        /// metadata export of the type DataImport which includes a Name, OrderIndex
        /// and Version property.
        /// </summary>
        public int Version => version;

        /// <summary>
        /// Determines if the file has the expected contents.
        /// </summary>
        /// <param name="fullPath">The full path to the file.</param>
        /// <returns>an instance of CheckFileResult that holds discovered information 
        /// or the supported import</returns>
        public CheckFileResult CheckFile(string fullPath)
        {
            // Inspects only the name and size, never the almanac contents; a missing file makes
            // FileInfo.Length throw.
            CheckFileResult result = new CheckFileResult(this, name);
            var fileInfo = new FileInfo(fullPath);
            result.DisplayName = fileInfo.Name;
            result.AllFileSize = Convert.ToInt64(fileInfo.Length);
            result.FileDetails = new Dictionary<string, string>
            {
                { "FileDetailKey_FileName", fileInfo.Name },
                { "FileDetailKey_Size", FileSizeConverter.ToDisplayString(fileInfo.Length) }
            };
            return result;
        }

        /// <summary>
        /// Imports the files with the provided file-names and data context.
        /// </summary>
        /// <param name="fileNames">The names of the files to be imported.</param>
        /// <param name="context">The data context in which the import is to occur.</param>
        public IEnumerable<ImportResult> Import(IEnumerable<string> fileNames, DataContext context)
        {
            List<ImportResult> importResults = new List<ImportResult>();
            // Pairs each parsed group with the result of the file it came from, so the write step
            // below can mark that exact result as having imported data.
            var importedMessageGroups = new List<Tuple<IGNSSMessageGroup, ImportResult>>();

            foreach (var fileName in fileNames)
            {
                ImportResult importResult = new ImportResult();

                try
                {
                    IList<IGNSSMessageGroup> gnssMessageGroups = null;

                    // The groups come back through the out parameter and may be null, in which
                    // case nothing from this file is queued for writing.
                    importResult = ImportGNSSAlmanac(fileName, out gnssMessageGroups);

                    if (gnssMessageGroups != null)
                    {
                        foreach (var gnssMessageGroup in gnssMessageGroups)
                        {
                            importedMessageGroups.Add(new Tuple<IGNSSMessageGroup, ImportResult>(gnssMessageGroup, importResult));
                        }
                    }
                }
                catch (Exception exp)
                {
                    // If ImportGNSSAlmanac throws, none of this file's groups are queued, and the
                    // exception and fallback DataSource go on the fresh result.
                    importResult.Exception = exp;

                    if (importResult.DataSource == null)
                    {
                        importResult.DataSource = new DataSource()
                        {
                            Name = Path.GetFileNameWithoutExtension(fileName),
                            OriginalFilename = fileName,
                            DataFormat = Name
                        };
                    }
                }

                importResults.Add(importResult);
            }

            // Equality is decided by the almanac comparer rather than by reference, so a group
            // matching one already cached, or one already seen earlier in this batch, is treated
            // as known.
            var knownMessageGroups = new HashSet<IGNSSMessageGroup>(GNSSMessageGroupAlmanacComparer.Instance);

            // Seeded from the query cache before any write, so groups already in the catalog's
            // cache are not put again.
            foreach (var gnssMessageGroup in context.QueryCache.GNSSMessageGroups)
            {
                knownMessageGroups.Add(gnssMessageGroup);
            }

            // Every new group from every file is written through this one read-write unit, which
            // is disposed when the loop ends.
            using (var operationUnit = ((ICatalogOperationUnitProvider)context.Catalog).BeginReadWrite())
            {
                foreach (var importedMessageGroup in importedMessageGroups)
                {
                    // HashSet.Add returns true only the first time an equal group is seen. For
                    // example, if files A and B both contain a matching group, A's copy is written
                    // and A's result is flagged, while B's result stays unflagged.
                    if (knownMessageGroups.Add(importedMessageGroup.Item1))
                    {
                        // Item2 is the same object held in importResults, so the flag shows up in
                        // the returned list and in the audit entries.
                        importedMessageGroup.Item2.HasDataImported = true;
                        operationUnit.Put<Entity>(importedMessageGroup.Item1 as Entity, true);
                    }
                }
            }

            // Audited only after the writes, so the HasDataImported flags set above are already in
            // place.
            if (importResults.Count > 0)
            {
                if (importResults.Count > 1)
                {
                    var aggregatedImportResult = new ImportResult();

                    aggregatedImportResult.AggregatedImportResults = importResults;

                    ImportResult.CreateAuditLogEntry(context.Catalog, aggregatedImportResult);
                }
                else
                {
                    ImportResult.CreateAuditLogEntry(context.Catalog, importResults[0]);
                }
            }

            return importResults;
        }

        /// <summary>
        /// Imports the file with the provided file-name and data context.
        /// </summary>
        /// <param name="fileName">The name of the file to be imported.</param>
        /// <param name="context">The data context in which the import is to occur.</param>
        public ImportResult Import(string fileName, DataContext context)
        {
            // Follows the batch logic for one file, but the duplicate check and the write happen
            // inside the try block, so a catalog failure is also recorded on the result.
            ImportResult result = new ImportResult();

            try
            {
                IList<IGNSSMessageGroup> gnssMessageGroups = null;

                result = ImportGNSSAlmanac(fileName, out gnssMessageGroups);

                // The cache is queried and the catalog opened only when the file produced groups.
                if (gnssMessageGroups != null)
                {
                    var knownMessageGroups = new HashSet<IGNSSMessageGroup>(GNSSMessageGroupAlmanacComparer.Instance);

                    foreach (var gnssMessageGroup in context.QueryCache.GNSSMessageGroups)
                    {
                        knownMessageGroups.Add(gnssMessageGroup);
                    }

                    using (var operationUnit = ((ICatalogOperationUnitProvider)context.Catalog).BeginReadWrite())
                    {
                        foreach (var gnssMessageGroup in gnssMessageGroups)
                        {
                            if (knownMessageGroups.Add(gnssMessageGroup))
                            {
                                // Set only when at least one group was new, which decides the
                                // audit below.
                                result.HasDataImported = true;
                                operationUnit.Put<Entity>(gnssMessageGroup as Entity, true);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                result.Exception = exp;

                if (result.DataSource == null)
                {
                    result.DataSource = new DataSource()
                    {
                        Name = Path.GetFileNameWithoutExtension(fileName),
                        OriginalFilename = fileName,
                        DataFormat = Name
                    };
                }
            }

            // An almanac whose groups were all already known imports nothing and is not audited.
            if (result.HasDataImported)
                ImportResult.CreateAuditLogEntry(context.Catalog, result);

            return result;
        }

        /// <summary>
        /// Returns the trimmed text after the colon only when the line has exactly one colon. For
        /// example, "ID:   05" gives "05", but "Time: 12:30" splits into three parts and gives
        /// null, as does a line with no colon.
        /// </summary>
        private string GetYumaEntryValue(string yumaEntry)
        {
            var yumaEntryValueArr = yumaEntry.Split(new char[] { ':' });

            if (yumaEntryValueArr.Length == 2)
                return yumaEntryValueArr[1].Trim();

            return null;
        }

        private bool TryParseByte(string yumaEntry, ref byte result)
        {
            // Reset first so that a missing value returns false with 0.
            result = 0;

            var yumaEntryValue = GetYumaEntryValue(yumaEntry);

            if (String.IsNullOrEmpty(yumaEntryValue))
                return false;

            // NumberStyles.Any with the invariant culture allows surrounding spaces and a '.'
            // decimal point; a value outside 0–255, such as "256", makes TryParse return false.
            return Byte.TryParse(yumaEntryValue, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
        }

        private bool TryParseUInt16(string yumaEntry, ref UInt16 result)
        {
            result = 0;

            var yumaEntryValue = GetYumaEntryValue(yumaEntry);

            if (String.IsNullOrEmpty(yumaEntryValue))
                return false;
            
            // Accepts 0–65535; a negative or larger value fails and leaves result at 0.
            return UInt16.TryParse(yumaEntryValue, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
        }

        private bool TryParseDouble(string yumaEntry, ref double result)
        {
            // NaN stays only when the entry has no value; if the text is present but unparsable,
            // Double.TryParse returns false and sets result to 0.
            result = Double.NaN;

            var yumaEntryValue = GetYumaEntryValue(yumaEntry);

            if (String.IsNullOrEmpty(yumaEntryValue))
                return false;

            // Any allows exponent notation, so "0.5E-002" parses to 0.005, and the invariant
            // culture makes '.' the decimal separator whatever the machine's locale.
            return Double.TryParse(yumaEntryValue, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
        }
    }
}
