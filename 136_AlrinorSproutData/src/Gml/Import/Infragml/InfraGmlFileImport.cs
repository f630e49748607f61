/*
 * Imports a LandInfra dataset into a data context's catalog, and reads project details from a file
 * header without importing it. Import builds a DataSource from the dataset and registers a
 * gatherer on the catalog. It returns early when no feature carries an item. Otherwise BeginImport
 * opens a read-write unit and loads existing points and the code lookup table. The Create steps
 * run first, then the Put steps write their results into the unit, which is disposed even on
 * failure. Coordinate converters to WGS84 are cached by EPSG code in coordinateConverters, so each
 * code's converter is built at most once per instance.
 */
using DotSpatial.Projections;
using Alrinor.Sprout.Data.Gml.Base.Infragml;
using Alrinor.Sprout.Data.InfraGml.V100;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Math.Units;
using Area = Alrinor.Sprout.Dom.Features.Area;
using JetBrains.Annotations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
    sealed partial class InfraGmlFileImport : InfraGmlFile
    {
        #region Private Properties

        /// <summary>
        /// Assigned in BeginImport from the catalog's existing table, or a new one;
        /// PutCodeLookupTable merges codes into it and writes it back.
        /// </summary>
        private CodeLookupTable codeLookupTable = null;

        /// <summary>
        /// Created fresh in BeginImport; PutCodeLookupTable expects it non-null and writes only
        /// when IsModified reports collected codes.
        /// </summary>
        private CodeTableBuilder codeTableBuilder = null;

        /// <summary>
        /// The WGS84 projection info.
        /// </summary>
        private static readonly ProjectionInfo WGS84ProjectionInfo = ProjectionInfo.FromEpsgCode(4326);

        /// <summary>
        /// The coordinate converters.
        /// </summary>
        private readonly Dictionary<int, Converter> coordinateConverters = new Dictionary<int, Converter>();

        /// <summary>
        /// The logger instance.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #region Conversion imports

        /// <summary>
        /// Used for the data source's OriginalFilename, and as its Name when the dataset has no
        /// name.
        /// </summary>
        private readonly string fileName;

        /// <summary>
        /// GML reader whose NativeCoordinateReferenceSystem CreateArea assigns to each area.
        /// </summary>
        private readonly GmlImport gmlImport;

        /// <summary>
        /// Source dataset; its name, author, description and feature list feed Import.
        /// </summary>
        private readonly LandInfraDatasetType landInfraDatasetType;

        #endregion Conversion imports

        /// <summary>
        /// Built in Import and replaced by the gatherer with whatever data source the result holds
        /// at the first write.
        /// </summary>
        private DataSource dataSource = null;

        // Geometries
        private readonly Dictionary<string, AbstractPoint> abstractPoints = new Dictionary<string, AbstractPoint>();

        private readonly List<Area> areas = new List<Area>();

        private readonly List<Figure> figures = new List<Figure>();

        private readonly List<Line> lines = new List<Line>();

        private readonly List<Surface> surfaces = new List<Surface>();

        private readonly List<TechnicalPoint> technicalPoints = new List<TechnicalPoint>();

        // Infrastructure stuff
        private readonly Dictionary<string, ICurve> alignmentCurves = new Dictionary<string, ICurve>();

        private readonly Dictionary<string, Alignment> alignments = new Dictionary<string, Alignment>();

        private readonly Dictionary<IAlignment, IRoad> alignmentToRoad = new IdentityDictionary<IAlignment, IRoad>();

        private readonly Dictionary<string, ICrossSectionComponentTemplate> crossSectionComponentTemplates = new Dictionary<string, ICrossSectionComponentTemplate>();

        private readonly Dictionary<string, IHorizontalAlignment> horizontalAlignments = new Dictionary<string, IHorizontalAlignment>();

        private readonly HashSet<string> predefinedRoadElementNames = new HashSet<string>();

        private readonly HashSet<string> predefinedRoadNames = new HashSet<string>();

        private readonly Dictionary<string, IRoadElement> roadElements = new Dictionary<string, IRoadElement>();

        private readonly Dictionary<IRoadElement, ISurface> roadElementToSurface = new IdentityDictionary<IRoadElement, ISurface>();

        private readonly Dictionary<string, global::Alrinor.Sprout.Dom.Infrastructure.Road.Road> roads = new Dictionary<string, Road>();

        private readonly Dictionary<string, IVerticalAlignment> verticalAlignments = new Dictionary<string, IVerticalAlignment>();

        #endregion Private Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InfraGmlFileImport" /> class.
        /// </summary>
        /// <param name="landInfraDatasetType">The land infra dataset type.</param>
        /// <param name="fileName">Name of the file.</param>
        public InfraGmlFileImport(LandInfraDatasetType landInfraDatasetType, string fileName)
        {
            // Both arguments are required; an empty file name is rejected as well as null.
            if (landInfraDatasetType == null)
            {
                throw new ArgumentNullException(nameof(landInfraDatasetType));
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            this.landInfraDatasetType = landInfraDatasetType;
            this.fileName = fileName;

            // The grid coordinate system kind is set here once and applies to every geometry read
            // through this importer.
            this.gmlImport = new Gml321Import
                {
                    NativeCoordinateSystemKind = Dom.CoordinateSystemKind.Grid
                };
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Gets the details.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">fileName</exception>
        public static Dictionary<string, string> GetDetails([NotNull] object fileName)
        {
            // The argument is typed object but is cast to string below, so any other type fails
            // with InvalidCastException.
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            using (var fileStream = File.OpenRead((string)fileName))
            {
                string projectName = null;
                string projectDescription = null;
                string projectNumber = null;
                string projectManager = null;
                string projectEngineer = null;

                // XmlResolver is set to null, so external resources the document references are
                // not fetched.
                var reader = new XmlTextReader(fileStream) { XmlResolver = null };
                var infraModelInformation = false;
                // Counts element nodes only; text, comments and end tags do not count toward the
                // limit.
                var numberOfTags = 0;
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }

                    numberOfTags++;
                    // The check runs before the element is looked at, so the 20th element stops
                    // the scan and only the first 19 are read. A file whose InfraModelInformation
                    // element comes later yields null.
                    if (numberOfTags == 20)
                    {
                        break;
                    }

                    var name = reader.Name.Trim();
                    // Names are matched by suffix, so prefixed names such as a namespace-qualified
                    // element still match.
                    if (name.EndsWith("InfraModelInformation"))
                    {
                        infraModelInformation = true;
                        continue;
                    }

                    // Elements before InfraModelInformation are skipped, so a name or description
                    // earlier in the header is ignored.
                    if (!infraModelInformation)
                    {
                        continue;
                    }

                    // The branches are tried in order, and the first suffix that matches decides
                    // which field receives the element's inner XML.
                    if (name.EndsWith("name"))
                    {
                        projectName = reader.ReadInnerXml();
                    }
                    else if (name.EndsWith("description"))
                    {
                        projectDescription = reader.ReadInnerXml();
                    }
                    else if (name.EndsWith("projectNumber"))
                    {
                        projectNumber = reader.ReadInnerXml();
                    }
                    else if (name.EndsWith("projectEngineer"))
                    {
                        projectEngineer = reader.ReadInnerXml();
                    }
                    else if (name.EndsWith("projectManager"))
                    {
                        projectManager = reader.ReadInnerXml();
                    }
                }
                // Null signals that the file is not recognized, as opposed to a dictionary with no
                // project fields.
                if (!infraModelInformation)
                {
                    return null;
                }

                // SourceFileName, FileSizeString and DateModified are always present; each project
                // field is added only when non-empty.
                var resultDictionary = new Dictionary<string, string>
                    {
                        { "SourceFileName", Path.GetFileName((string)fileName) }
                    };
                if (!string.IsNullOrEmpty(projectNumber))
                {
                    resultDictionary.Add("ProjectNumber", projectNumber);
                }
                if (!string.IsNullOrEmpty(projectName))
                {
                    resultDictionary.Add("ProjectName", projectName);
                }
                if (!string.IsNullOrEmpty(projectDescription))
                {
                    resultDictionary.Add("ProjectDescription", projectDescription);
                }
                if (!string.IsNullOrEmpty(projectManager))
                {
                    resultDictionary.Add("ProjectManager", projectManager);
                }
                if (!string.IsNullOrEmpty(projectEngineer))
                {
                    resultDictionary.Add("ProjectEngineer", projectEngineer);
                }
                var fileInfo = new FileInfo((string)fileName);
                resultDictionary.Add("FileSizeString", FileSizeConverter.ToDisplayString(fileInfo.Length));             
                resultDictionary.Add("DateModified", DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime));
                return resultDictionary;
            }
        }

        /// <summary>
        /// Imports the specified data context.
        /// </summary>
        /// <param name="dataContext">The data context.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">dataContext</exception>
        public override ImportResult Import([NotNull] DataContext dataContext)
        {
            if (dataContext == null)
            {
                throw new ArgumentNullException(nameof(dataContext));
            }

            // If the dataset name is null or empty, the name falls back to the file name without
            // its directory.
            this.dataSource = new DataSource
                {
                    Name = !string.IsNullOrEmpty(this.landInfraDatasetType.name1) ? this.landInfraDatasetType.name1 : Path.GetFileName(this.fileName),
                    OriginalFilename = this.fileName,
                    DataFormat = "DATA_SOURCE_FORMAT",
                    Version = new VersionInfo(1, 0),
                    Creator = (string)this.landInfraDatasetType.author,
                    Description = this.landInfraDatasetType.description1
                };

            var result = new ImportResult { DataSource = this.dataSource };
            // Throws InvalidCastException if the catalog does not implement
            // ICatalogOperationUnitProvider.
            var dataContextInternal = (ICatalogOperationUnitProvider)dataContext.Catalog;
            // The catalog unit calls the gatherer on each of its operations; it acts once, at the
            // first write of the import unit, so it reads the data source back from the result and
            // writes the code table before the data source. The code table and builder are set only
            // in BeginImport, whose reads it passes over.
            dataContextInternal.Gatherer = (catalogUnit, catalogOperation, fileNameObject) =>
            {
                // Read operations leave the gatherer in place, so it waits for the first write.
                if (catalogOperation == CatalogOperation.Get) return;
                // Clearing the gatherer first keeps the writes below from calling it again.
                catalogUnit.Gatherer = null;
                result.HasDataImported = true;
                this.dataSource = (DataSource)result.DataSource;
                // Requires codeTableBuilder, so it relies on BeginImport having run before any
                // write reaches this point.
                this.PutCodeLookupTable(catalogUnit);
                catalogUnit.Put(this.dataSource, false);
            };

            // With no feature carrying an item, no unit is opened and the result is returned with
            // the gatherer still registered.
            if (this.landInfraDatasetType.feature == null
                || !this.landInfraDatasetType.feature.OfType<FeaturePropertyType1>().Any(featureProperty => featureProperty.Item != null))
            {
                return result;
            }

            // BeginImport loads existing points and codes first, so the Create steps can use them.
            var unit = BeginImport(dataContext);
            try
            {
                // All Create steps finish before any Put, so every object exists before the unit
                // receives it.
                CreateFeatures();
                this.CreateLandFeatures();
                this.CreateAlignments();
                this.CreateRoads();

                this.PutTechnicalPoints(unit);
                this.PutLines(unit);
                this.PutAreas(unit);
                this.PutSurfaces(unit);
                this.PutAlignments(unit);
                this.PutRoads(unit);
            }
            finally
            {
                // Runs even when a Create or Put step throws, so the read-write unit is always
                // released.
                unit?.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="idType">Type of the identifier.</param>
        /// <returns></returns>
        private static string GetValue(object idType) => idType == null ? null : ((IDType)idType).identifier;

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Merges the collected codes into the code lookup table and adds the table to the unit.
        /// </summary>
        /// <param name="unit">The unit to add the lookup table to.</param>
        private void PutCodeLookupTable(ICatalogOperationUnit unit)
        {
            // A null unit is ignored, so no table is written and the builder is left untouched.
            if (unit == null)
            {
                return;
            }

            // When no codes were collected, the lookup table is not rewritten.
            if (this.codeTableBuilder.IsModified)
            {
                this.codeTableBuilder.Build();
                // The codes are added under this import's data source before the table is stored.
                this.codeLookupTable.AddFieldCodeTable(this.dataSource, this.codeTableBuilder, true);
                unit.Put(this.codeLookupTable, true);
            }
        }

        /// <summary>
        /// Creates the converter.
        /// </summary>
        /// <param name="epsgCode">The EPSG code.</param>
        /// <returns></returns>
        private static Converter CreateConverter(int epsgCode)
        {
            ProjectionInfo sourceProjectionInfo = null;
            try
            {
                sourceProjectionInfo = ProjectionInfo.FromEpsgCode(epsgCode);
            }
            catch (Exception exception)
            {
                // An unknown or unsupported EPSG code is logged at debug level and yields a null
                // converter instead of an exception.
                Logger.Debug(exception);
            }
            return sourceProjectionInfo == null ? null : new Converter(sourceProjectionInfo, WGS84ProjectionInfo);
        }

        /// <summary>
        /// Gets a cached converter for the coordinate reference system or creates one.
        /// </summary>
        /// <param name="crsName">The name of the coordinate reference system.</param>
        /// <returns></returns>
        private Converter GetOrCreateConverter(string crsName)
        {
            // A null or empty name means no conversion, as does a name from which TryGetSrsCode
            // cannot read an EPSG code.
            if (string.IsNullOrEmpty(crsName))
            {
                return null;
            }

            int epsgCode;
            if (!Base.Extensions.TryGetSrsCode(crsName, out epsgCode))
            {
                return null;
            }

            // The factory runs only for a code not yet in the cache.
            return this.coordinateConverters.GetOrAdd(epsgCode, code => CreateConverter(code));
        }

        /// <summary>
        /// Begins the import.
        /// </summary>
        /// <param name="dataContext">The data context.</param>
        /// <returns></returns>
        private ICatalogOperationUnit BeginImport(DataContext dataContext)
        {
            // The unit stays open for the caller; Import disposes it after the Put steps.
            var unit = ((ICatalogOperationUnitProvider)dataContext.Catalog).BeginReadWrite();
            // Get existing points and code lookup table
            var existingPointsAndCodeLookupTables = unit.Get<Entity>(new[]
                                                                      {
                                                                          typeof(AbstractPoint),
                                                                          typeof(CodeLookupTable),
                                                                      });
            // Each existing catalog point is passed to Add before any new features are created.
            existingPointsAndCodeLookupTables.OfType<AbstractPoint>().ForEach(this.Add);
            // SingleOrDefault throws if the catalog holds more than one code lookup table; with
            // none, an empty table is started.
            this.codeLookupTable =
                existingPointsAndCodeLookupTables.OfType<CodeLookupTable>().SingleOrDefault() ?? new CodeLookupTable();

            // A new builder per import, so IsModified reflects only codes collected in this run.
            this.codeTableBuilder = new CodeTableBuilder();

            return unit;
        }

        /// <summary>
        /// Creates the area.
        /// </summary>
        /// <param name="featureId">The feature identifier.</param>
        /// <param name="shape">The shape.</param>
        /// <returns></returns>
        private Area CreateArea(string featureId, IShape shape)
        {
            // A missing shape gives a null area rather than one without geometry, so callers must
            // check for null.
            if (shape == null)
            {
                return null;
            }

            var area = new Area();
            area.FeatureId = featureId;

            area.Shape = shape;
            // The CRS comes from the GML reader's native system, not from the shape itself.
            area.CRS = this.gmlImport.NativeCoordinateReferenceSystem;

            return area;
        }
        #endregion Private Methods
    }
}
