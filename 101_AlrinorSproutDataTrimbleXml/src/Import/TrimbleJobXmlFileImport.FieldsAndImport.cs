/*
 * Imports a parsed job file, or a set of feature coding definitions, into a data context's
 * catalog, and reports what was written in an ImportResult. Each import entry point first builds a
 * fresh data source for the file. The full import then opens a read-write catalog unit through
 * BeginImport, which seeds the lookup dictionaries from entities already stored and from the query
 * cache. It then processes the job file or the coding definitions, and finally merges layers,
 * blocks and codes into a code table before putting the code lookup table back. The dictionaries
 * below are the state shared by these steps, and audit entries gathered along the way are returned
 * with the result.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Comparer;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.FeatureCoding;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using DataSource = Alrinor.Sprout.Dom.DataSource;
using Enum = System.Enum;
using VersionInfo = Alrinor.Sprout.Dom.VersionInfo;

namespace Alrinor.Sprout.Data.TrimbleXml.Import
{
    /// <summary>
    /// Trimble Job XML File Class
    /// </summary>
    internal partial class TrimbleJobXmlFileImport : TrimbleXmlFile
    {
        #region Private Fields

        /// <summary>
        /// Camera and image lookups: the maps keyed by unique id, station id or camera id for
        /// interior orientation ignore case, while cameraCalibrationByCameraId, imagesByName and
        /// unresolvedCameraPoseIdByName compare keys exactly, so "Cam1" and "CAM1" are separate
        /// entries there.
        /// </summary>
        private readonly Dictionary<string, CameraCalibration> cameraCalibrationByCameraId = new Dictionary<string, CameraCalibration>();
        private readonly Dictionary<string, CameraDesignRecord> cameraDesignRecordByUniqueId = new Dictionary<string, CameraDesignRecord>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, CameraPose> cameraPoseByUniqueId = new Dictionary<string, CameraPose>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, CameraRecord2> cameraRecordByUniqueId = new Dictionary<string, CameraRecord2>(StringComparer.InvariantCultureIgnoreCase);
        private readonly List<ImageGroup> imageGroups = new List<ImageGroup>();
        private readonly Dictionary<string, Image> imagesByName = new Dictionary<string, Image>();
        private readonly Dictionary<string, Image> imagesByStationId = new Dictionary<string, Image>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, Image> imagesByUniqueId = new Dictionary<string, Image>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, InteriorOrientation> interiorOrientationByCameraId = new Dictionary<string, InteriorOrientation>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, PhotoInstrumentRecord> photoInstrumentRecordByUniqueId = new Dictionary<string, PhotoInstrumentRecord>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, string> unresolvedCameraPoseIdByName = new Dictionary<string, string>();

        /// <summary>
        /// Case-insensitive name maps filled by PrepareLayersAndBlocks with TryAdd, so the first
        /// layer or block seen under a name wins and a later "road" does not replace an earlier
        /// "Road".
        /// </summary>
        private readonly Dictionary<string, IBlock> blocksByName = new Dictionary<string, IBlock>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, Code> codesByName = new Dictionary<string, Code>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, ILayer> layersByName = new Dictionary<string, ILayer>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// GNSS lookups; the two name-keyed maps compare names exactly, the unique-id maps ignore
        /// case.
        /// </summary>
        private readonly Dictionary<string, AntennaRecord> antennaRecordByUniqueId = new Dictionary<string, AntennaRecord>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, GNSSBaseline> gnssBaselineByUniqueId = new Dictionary<string, GNSSBaseline>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, GNSSInstrumentSetupEntity> gnssInstrumentSetupEntityByUniqueId = new Dictionary<string, GNSSInstrumentSetupEntity>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, TechnicalPoint> gnssReferenceTechnicalPointsByName = new Dictionary<string, TechnicalPoint>();
        private readonly Dictionary<string, GPSEquipmentRecord> gpsEquipmentRecordsByUniqueId = new Dictionary<string, GPSEquipmentRecord>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, GNSSInstrumentSetupEntity> unresolvedGnssInstrumentSetupEntityByName = new Dictionary<string, GNSSInstrumentSetupEntity>();

        private readonly List<StakeoutApplication> stakeoutApplications = new List<StakeoutApplication>();
        /// <summary>
        /// Keys are compared exactly, unlike most of the unique-id maps in this class.
        /// </summary>
        private readonly Dictionary<string, StakeoutApplication> stakeoutApplicationsByAlignmentDesignId = new Dictionary<string, StakeoutApplication>();

        /// <summary>
        /// Total station lookups; tpsSetupObservationsBySourcePointName groups observations per
        /// source point name, and tpsTargetByUniqueId, backBearings and
        /// unresolvedTpsInstrumentSetupByName compare keys exactly.
        /// </summary>
        private readonly Dictionary<string, TPSCorrection> tpsCorrectionByStationRecordUniqueId = new Dictionary<string, TPSCorrection>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, TPSCorrection> tpsCorrectionByUniqueId = new Dictionary<string, TPSCorrection>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, TPSInstrumentInfo> tpsInstrumentInfoByUniqueId = new Dictionary<string, TPSInstrumentInfo>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, TPSInstrumentMeasurement> tpsInstrumentMeasurementByUniqueId = new Dictionary<string, TPSInstrumentMeasurement>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, TPSInstrumentSetup> tpsInstrumentSetupByUniqueId = new Dictionary<string, TPSInstrumentSetup>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Holds one reflector per name, resolved through TPSReflectorComparer; BeginImport seeds
        /// it with the reflectors already in the catalog.
        /// </summary>
        private readonly DistinctValueCollection<string, TPSReflector> tpsReflectors = new DistinctValueCollection<string, TPSReflector>(r => r.Name, TPSReflectorComparer.Instance);
        private readonly Dictionary<string, List<TPSSetupObservation>> tpsSetupObservationsBySourcePointName = new Dictionary<string, List<TPSSetupObservation>>();
        private readonly Dictionary<string, TPSTarget> tpsTargetByUniqueId = new Dictionary<string, TPSTarget>();
        private readonly Dictionary<string, TPSTraverseApplication> tpsTraverseApplicationByUniqueId = new Dictionary<string, TPSTraverseApplication>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, TPSTraverseParameter> tpsTraverseParameterByUniqueId = new Dictionary<string, TPSTraverseParameter>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, BackBearingRecord> backBearings = new Dictionary<string, BackBearingRecord>(); // back bearings by "<traverse id>.<station index>", read by the traverse application
        private readonly Dictionary<string, TPSInstrumentSetup> unresolvedTpsInstrumentSetupByName = new Dictionary<string, TPSInstrumentSetup>();
        
        /// <summary>
        /// Filled by BeginImport with transformation sets already in the catalog;
        /// ImportTransformationSet adds a new set only when TransformationSetComparer finds no
        /// match here.
        /// </summary>
        private readonly IList<ITransformationSet> existingTransformationSets = new List<ITransformationSet>();
        /// <summary>
        /// Keyed by PointId with exact comparison and seeded from the catalog by BeginImport; on
        /// duplicate ids the first point read is kept.
        /// </summary>
        private readonly Dictionary<string, AbstractPoint> abstractPoints = new Dictionary<string, AbstractPoint>();

        /// <summary>
        /// Name lookup compares exactly while the unique-id lookup ignores case.
        /// </summary>
        private readonly Dictionary<string, TechnicalPoint> technicalPointsByName = new Dictionary<string, TechnicalPoint>();
        private readonly Dictionary<string, TechnicalPoint> technicalPointsByUniqueId = new Dictionary<string, TechnicalPoint>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, string> technicalPointsNameToUniqueId = new Dictionary<string, string>(); // map a technical point name to an unique id: used for identifying a point instance during import as the association uses the name

        /// <summary>
        /// Cleared at the start of every import entry point and handed to the result only when it
        /// holds entries.
        /// </summary>
        private readonly List<DataAuditInfo> dataAuditInfos = new List<DataAuditInfo>();

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the TrimbleJobXmlFileImport class.
        /// </summary>
        /// <param name="fileName">name of file</param>
        /// <param name="jobFile"><see cref="JOBFile"/> object</param>
        /// <exception cref="ArgumentNullException">if <paramref name="fileName"/> or <paramref name="jobFile"/> is null</exception>
        public TrimbleJobXmlFileImport(string fileName, JOBFile jobFile)
        {
            // An empty name is rejected with ArgumentNullException too, not only null.
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException(nameof(fileName));
            this.fileName = fileName;
            this.jobFile = jobFile ?? throw new ArgumentNullException(nameof(jobFile));
        }

        /// <summary>
        /// Feature coding variant: leaves the job file unset, so Import takes its coding branch
        /// instead of the job branch.
        /// </summary>
        public TrimbleJobXmlFileImport(string fileName, FeatureCodingDefinitions featureCodingDefinitions)
        {
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException(nameof(fileName));
            this.fileName = fileName;
            this.featureCodingDefinitions =
                featureCodingDefinitions ?? throw new ArgumentNullException(nameof(featureCodingDefinitions));
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Full import: collects everything into one catalog read-write unit that is disposed when
        /// the using block ends, after the code lookup table has been put.
        /// </summary>
        public override ImportResult Import(DataContext dataContext)
        {
            if (dataContext is null) throw new ArgumentNullException(nameof(dataContext));

            // The result's audit list is this same instance, so it is emptied so that entries from
            // a previous call on this object are not returned again.
            dataAuditInfos.Clear();
            this.dataSource = new DataSource
            {
                Name = Path.GetFileName(this.fileName), OriginalFilename = this.fileName, DataFormat = "TrimbleJobXml"
            };
            if (jobFile != null)
            {
                // The floating version is split into major and one decimal digit, e.g. 5.1 gives
                // trunc 5, (0.1 × 10) rounds to 1, so VersionInfo(5, 1); 10.25 gives 2.5, which
                // Math.Round rounds to even, so VersionInfo(10, 2).
                var trunc = (int)System.Math.Truncate(jobFile.version);
                var dec = (int)System.Math.Round((jobFile.version - trunc) * 10);
                this.dataSource.Version = new VersionInfo(trunc, dec);
            }

            var importResult = new ImportResult
            {
                DataSource = this.dataSource
            };

            // Hook catalog operation unit
            // to notify the importer about changes
            dataContext.Catalog.Gatherer = ((unit, operation, arg) =>
            {
                // Only Put and Update count as imported data; once one is seen the flag is set and
                // the reporting unit's Gatherer is cleared so later writes do not call back again.
                if (operation == CatalogOperation.Put || operation == CatalogOperation.Update)
                {
                    importResult.HasDataImported = true;
                    unit.Gatherer = null;
                }
            });

            // BeginImport must run before any processing step, because it fills the lookup
            // dictionaries, the code lookup table and the code table builder that the steps below
            // rely on.
            using (var unit = BeginImport(dataContext))
            {
                if (jobFile != null)
                {
                    // Field book, reductions and environment run before EnsureQualitySet, which
                    // reaches only setups, measurements and baselines already in the dictionaries
                    // when it runs.
                    ProcessFieldBook(dataContext);
                    ProcessReductions(dataContext);
                    ProcessEnvironment(dataContext);

                    EnsureQualitySet(dataContext);

                    // Put steps come last so the objects they write have been fully built by the
                    // processing steps above.
                    PutCoordinateSystems(unit);
                    PutTechnicalPoints(unit);
                    PutStakeoutApplications(unit);
                }
                else if (featureCodingDefinitions != null)
                {
                    CreateCoding(featureCodingDefinitions);
                }

                // BeginImport always assigns codeLookupTable, loading the stored one or creating
                // an empty one, and the lookup table is written back only when the builder reports
                // a change.
                if (codeLookupTable != null)
                {
                    if (codeTableBuilder?.IsModified == true)
                    {
                        ICodeTable codeTable = null;
                        if (jobFile != null)
                        {
                            // For a job file the builder's codes are added as a field code table
                            // for this data source, and that table is then found again by matching
                            // its data source.
                            codeLookupTable.AddFieldCodeTable(this.dataSource, codeTableBuilder, true);
                            codeTable =
                                codeLookupTable.FieldCodeTables.FirstOrDefault(ct => ct.DataSource() == dataSource);
                        }
                        else if (featureCodingDefinitions != null)
                        {
                            // For a feature coding file a fresh code table is created, stamped
                            // with the data source and built from the builder. It is then added
                            // to CodeTables and looked up there again by data source so layers
                            // and blocks can be attached to it.
                            var newCodeTable = new CodeTable {Name = dataSource.Name};
                            ((Groupable)newCodeTable).DataSource = dataSource;
                            // The table takes its creation stamp from the data source rather than
                            // from the current time.
                            newCodeTable.Created = dataSource.Created;
                            codeTable = newCodeTable;
                            codeTableBuilder.Build(codeTable);
                            codeLookupTable.CodeTables.Add(newCodeTable);
                            codeTable = codeLookupTable.CodeTables.FirstOrDefault(ct => ct.DataSource() == dataSource);
                        }

                        // Layers and blocks are compared by reference, not by name: if the table
                        // holds layer instance A named "Road" and layersByName holds a different
                        // instance B named "Road", B is still added.
                        if (codeTable != null)
                        {
                            var hashLayers = codeTable.Layers.ToHashSet(IdentityComparer<ILayer>.Instance);
                            foreach (var layer in layersByName.Values)
                            {
                                if (hashLayers.Contains(layer) == false)
                                {
                                    codeTable.Layers.Add(layer);
                                }
                            }

                            var hashBlocks = codeTable.Blocks.ToHashSet(IdentityComparer<IBlock>.Instance);
                            foreach (var block in blocksByName.Values)
                            {
                                if (hashBlocks.Contains(block) == false)
                                {
                                    codeTable.Blocks.Add(block);
                                }
                            }
                        }

                        // overwrite: true replaces the stored code lookup table, or adds the one
                        // BeginImport created when the catalog had none.
                        unit.Put(codeLookupTable, overwrite: true);
                    }
                }
            }

            // With no audit entries DataAuditInfos keeps its default value rather than receiving
            // an empty list.
            if (dataAuditInfos.Count > 0)
            {
                importResult.DataAuditInfos = dataAuditInfos;
            }

            return importResult;
        }
        
        /// <summary>
        /// Merges feature coding definitions into a given code table without opening a catalog
        /// unit; nothing is put, the table is changed in place.
        /// </summary>
        public override ImportResult Import(ICodeTable codeTable, DataContext dataContext)
        {
            if (dataContext is null) throw new ArgumentNullException(nameof(dataContext));

            dataAuditInfos.Clear();
            this.dataSource = new DataSource
            {
                Name = Path.GetFileName(this.fileName),
                OriginalFilename = this.fileName,
                DataFormat = "TrimbleFeatureCodingXml"
            };
            if (jobFile != null)
            {
                var trunc = (int)System.Math.Truncate(jobFile.version);
                var dec = (int)System.Math.Round((jobFile.version - trunc) * 10);
                this.dataSource.Version = new VersionInfo(trunc, dec);
            }

            var importResult = new ImportResult
            {
                DataSource = this.dataSource
            };

            // Without coding definitions nothing is merged and HasDataImported stays at its
            // default.
            if (featureCodingDefinitions != null)
            {
                // first test if the code table has changed
                var groupCount = codeTable.CodeGroups.Count;
                // Counts taken before the merge are the only measure of change: if a merge alters
                // existing groups, layers, line styles or blocks but none of the four counts,
                // HasDataImported stays false.
                var layerCount = codeTable.Layers.Count;
                var lineStyleCount = codeTable.LineStyles.Count;
                var blockCount = codeTable.Blocks.Count;

                // A builder seeded from the target table replaces any earlier builder, so the
                // coding is merged onto its current contents.
                codeTableBuilder = new CodeTableBuilder(codeTable);

                // Layers and blocks from the table itself are registered first, so on a name clash
                // they win over those from the project's query cache.
                PrepareLayersAndBlocks(codeTable);
                if (dataContext.Catalog is IProjectCatalog)
                {
                    PrepareLayersAndBlocks(dataContext);
                }

                CreateCoding(featureCodingDefinitions);
                if (codeTableBuilder?.IsModified == true)
                {
                    // The table is rebuilt and layers and blocks added only when the builder
                    // reports a change; otherwise the table is left untouched.
                    codeTableBuilder.Build(codeTable);

                    // Same reference-based merge as in the full import, so equal names held by
                    // different instances both end up in the table.
                    var hashLayers = codeTable.Layers.ToHashSet(IdentityComparer<ILayer>.Instance);
                    foreach (var layer in layersByName.Values)
                    {
                        if (hashLayers.Contains(layer) == false)
                        {
                            codeTable.Layers.Add(layer);
                        }
                    }

                    var hashBlocks = codeTable.Blocks.ToHashSet(IdentityComparer<IBlock>.Instance);
                    foreach (var block in blocksByName.Values)
                    {
                        if (hashBlocks.Contains(block) == false)
                        {
                            codeTable.Blocks.Add(block);
                        }
                    }
                }

                importResult.HasDataImported = codeTable.CodeGroups.Count != groupCount ||
                                               codeTable.Layers.Count != layerCount ||
                                               codeTable.LineStyles.Count != lineStyleCount ||
                                               codeTable.Blocks.Count != blockCount;
            }

            if (dataAuditInfos.Count > 0)
            {
                importResult.DataAuditInfos = dataAuditInfos;
            }

            return importResult;
        }

        /// <summary>
        /// Extracts only the coordinate system from a job file and appends it to the caller's list,
        /// without opening a catalog unit.
        /// </summary>
        public override ImportResult ImportTransformationSet(IList<ITransformationSet> transformationSets,
            DataContext dataContext)
        {
            if (dataContext is null) throw new ArgumentNullException(nameof(dataContext));

            dataAuditInfos.Clear();
            this.dataSource = new DataSource
            {
                Name = Path.GetFileName(this.fileName), OriginalFilename = this.fileName, DataFormat = "TrimbleFeatureCodingXml"
            };

            var importResult = new ImportResult
            {
                DataSource = this.dataSource
            };

            // Any exception from version parsing or processing is caught and returned in
            // importResult.Exception instead of being thrown to the caller.
            try
            {
                if (jobFile != null)
                {
                    var trunc = (int)System.Math.Truncate(jobFile.version);
                    var dec = (int)System.Math.Round((jobFile.version - trunc) * 10);
                    this.dataSource.Version = new VersionInfo(trunc, dec);

                    // process environment information
                    if (jobFile.Environment != null)
                    {
                        ProcessFieldBook(dataContext);
                        ProcessReductions(dataContext);
                        ProcessEnvironment(dataContext);
                        // A set is appended only if environment processing produced one and no
                        // equivalent set is found in existingTransformationSets; it is stamped
                        // with this data source before being added.
                        if (transformationSet != null &&
                            null == TransformationSetComparer.GetExistingTransformationSet(existingTransformationSets,
                                transformationSet))
                        {
                            ((Groupable)transformationSet).DataSource = this.dataSource;
                            transformationSets.Add(transformationSet);
                            importResult.HasDataImported = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                importResult.Exception = ex;
            }

            if (dataAuditInfos.Count > 0)
            {
                importResult.DataAuditInfos = dataAuditInfos;
            }

            return importResult;
        }

        /// <summary>
        /// After the null check on the file name it always returns an empty dictionary; the format
        /// argument is not used.
        /// </summary>
        internal static Dictionary<string, string> GetDetails(string fileName, string format)
        {
            if (fileName == null) throw new ArgumentNullException(nameof(fileName));

            return new Dictionary<string, string>();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Each TPS instrument setup, TPS measurement and GNSS baseline collected so far gets the
        /// quality provider's default errors applied.
        /// </summary>
        protected void EnsureQualitySet(DataContext dataContext)
        {
            foreach (var instrumentSetup in this.tpsInstrumentSetupByUniqueId.Values)
            {
                dataContext.QualityProvider.ApplyDefaultErrors(instrumentSetup);
            }

            foreach (var instrumentMeasurement in this.tpsInstrumentMeasurementByUniqueId.Values)
            {
                dataContext.QualityProvider.ApplyDefaultErrors(instrumentMeasurement);
            }

            foreach (var baseline in this.gnssBaselineByUniqueId.Values)
            {
                dataContext.QualityProvider.ApplyDefaultErrors(baseline);
            }
        }

        #endregion Protected Methods

        #region Import Methods

        /// <summary>
        /// Opens the read-write unit that the caller owns and must dispose, and loads stored
        /// points, reflectors, code lookup tables and transformation sets in a single Get call.
        /// </summary>
        private ICatalogOperationUnit BeginImport(DataContext context)
        {
            if (context is null) throw new ArgumentNullException(nameof(context));

            var unit = context.Catalog.BeginReadWrite();

            var entities = unit.Get<Entity>(typeof(AbstractPoint),
                    typeof(TPSReflector),
                    typeof(CodeLookupTable),
                    typeof(TransformationSet))
                .ToList();

            // TryAdd keeps the first point for each PointId, so a duplicate id among the stored
            // points does not throw.
            entities.OfType<AbstractPoint>()
                .ForEach(e => this.abstractPoints.TryAdd(e.PointId, e));

            entities.OfType<TPSReflector>()
                .ForEach(e => this.tpsReflectors.GetOrAdd(e));

            entities.OfType<TransformationSet>()
                .ForEach(e => this.existingTransformationSets.Add(e));

            // SingleOrDefault throws if the catalog holds more than one code lookup table; with
            // none, an empty table is created and later written with overwrite.
            this.codeLookupTable = entities.OfType<CodeLookupTable>().SingleOrDefault() ?? new CodeLookupTable();
            // A fresh, empty builder per import; its IsModified flag decides later whether the
            // code lookup table is written back.
            this.codeTableBuilder = new CodeTableBuilder();

            // Code table layers and blocks are registered before the query cache ones, so on a
            // case-insensitive name clash the code table instance is kept.
            foreach (var codeTable in this.codeLookupTable.CodeTables)
            {
                PrepareLayersAndBlocks(codeTable);
            }

            PrepareLayersAndBlocks(context);

            return unit;
        }

        /// <summary>
        /// Does nothing without a job file or environment; only a coordinate system in the
        /// environment leads to a transformation set being created.
        /// </summary>
        private void ProcessEnvironment(DataContext dataContext)
        {
            if (this.jobFile?.Environment == null)
            {
                return;
            }

            if (this.jobFile.Environment.CoordinateSystem != null)
            {
                CreateTransformationSet(this.jobFile.Environment.CoordinateSystem);
            }
        }

        /// <summary>
        /// Adds the query cache's layers of kind Normal and all its blocks by name; with no query
        /// cache it adds nothing.
        /// </summary>
        private void PrepareLayersAndBlocks(DataContext dataContext)
        {
            if (dataContext.QueryCache != null)
            {
                foreach (var layer in dataContext.QueryCache.Layers.Where(e =>
                             e.LayerKind == LayerKind.Normal))
                {
                    // TryAdd leaves an existing entry in place, so if "Road" was registered
                    // earlier, a cached "ROAD" is ignored.
                    layersByName.TryAdd(layer.Name, layer);
                }

                foreach (var block in dataContext.QueryCache.Blocks)
                {
                    blocksByName.TryAdd(block.Name, block);
                }
            }
        }

        #endregion Import Methods
    }
}
