/*
 * Resolves survey-point references from a project folder into technical points with positions,
 * quality and roles, and attaches image files from that folder to entities. The first lookup loads
 * several SQLite tables from the folder's database and imports GNSS observation files. It then
 * loads post-processing results and merges survey rows into one map of technical points keyed by
 * point index, and later lookups only read that map. Folder paths that do not exist are kept as
 * null, and each dependent feature then quietly does nothing. A coordinate transformation set is
 * built on first use from the project settings file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.ShapeFile.Models;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using NLog;

namespace Alrinor.Sprout.Data.ShapeFile.Base;

internal sealed class ZenoConnector
{
    internal const string DefaultDatabaseFileName = "gdb.zmsys";
    internal const string DefaultImagesDirectoryName = "Images";

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Abstract points keyed by point id. It holds points from the catalog and points created from
    /// survey rows, and GNSS imports share it through their import context.
    /// </summary>
    private readonly Dictionary<string, AbstractPoint> abstractPoints;

    private readonly string databaseFileName;
    private readonly DataContext dataContext;
    private readonly DataSource dataSource;

    private readonly string imagesDirectoryName;
    private readonly string observationsDirectoryName;

    /// <summary>
    /// Post-processed GNSS point results keyed by marker name. They are matched against a technical
    /// point's PointId() when survey rows are merged.
    /// </summary>
    private readonly Dictionary<string, ZenoGNSSPostProcessingData.Point> postProcessingPointResults;
    /// <summary>
    /// Technical points keyed by point index, which is the same number stored as SURVEYPOINT_IDENT
    /// in the vertex link table.
    /// </summary>
    private readonly Dictionary<uint, TechnicalPoint> technicalPoints;
    private DataTable? featureClassTable;
    private DataTable? featureVertexToSurveyPointTable;
    private DataTable? gnssMetadataTable;
    private DataTable? gnssPostProcessingDataTable;
    /// <summary>
    /// Set once Initialize has run, even when tables failed to load, so loading is attempted only
    /// once per instance.
    /// </summary>
    private bool isDataInitialized;
    private DataTable? processedPointTable;
    private DataTable? surveyPointTable;
    private Lazy<ITransformationSet?>? transformationSet;

    internal ZenoConnector(DataContext? dataContext, DataSource? dataSource, string? directoryName)
    {
        abstractPoints = [];
        postProcessingPointResults = [];
        technicalPoints = [];
        ImportResults = [];

        this.dataContext = dataContext!;
        this.dataSource = dataSource!;

        // Each path below is kept only if the file or directory exists on disk; null marks the
        // feature as unavailable for the rest of the instance's life.
        databaseFileName = directoryName is not null ? Path.Combine(directoryName, DefaultDatabaseFileName) : null;

        if (databaseFileName is not null && !File.Exists(databaseFileName))
        {
            databaseFileName = null;
        }

        imagesDirectoryName = directoryName is not null ? Path.Combine(directoryName, DefaultImagesDirectoryName) : null;

        if (imagesDirectoryName is not null && !Directory.Exists(imagesDirectoryName))
        {
            imagesDirectoryName = null;
        }

        observationsDirectoryName = directoryName is not null ? Path.Combine(directoryName, "00-TpsObservation") : null;

        if (observationsDirectoryName is not null && !Directory.Exists(observationsDirectoryName))
        {
            observationsDirectoryName = null;
        }

        var zenoProjectFileName = directoryName is not null ? Path.Combine(directoryName, "ZenoProject.ini") : null;

        // Without a project settings file the transformation set stays null, so TransformationSet
        // returns null.
        if (zenoProjectFileName is null || !File.Exists(zenoProjectFileName))
        {
            return;
        }

        // The set is created lazily on first access of TransformationSet and is given this
        // connector's data source before it is returned.
        transformationSet = new Lazy<ITransformationSet?>(() =>
        {
            var createdTransformationSet = Alrinor.Sprout.Data.ShapeFile.ZenoCoordinateSystems.Converter.CreateTransformationSet(zenoProjectFileName);

            if (createdTransformationSet is not null)
            {
                createdTransformationSet.DataSource = this.dataSource;
            }

            return createdTransformationSet;
        });

        Alrinor.Sprout.Data.ShapeFile.ZenoCoordinateSystems.Converter.CreateTransformationSet(zenoProjectFileName);
    }

    internal List<ImportResult> ImportResults { get; }

    /// <summary>
    /// Forces creation of the transformation set on first read; it is null when no project file was
    /// found.
    /// </summary>
    internal ITransformationSet? TransformationSet => transformationSet?.Value;

    public string GetImageFullFileName(string imageFileName)
    {
        // Assumes the images directory exists; when it was not found, imagesDirectoryName is null.
        return Path.Combine(imagesDirectoryName!, imageFileName);
    }

    /// <summary>
    /// Maps a feature vertex to its technical point in three steps. The feature name gives the GUID
    /// row in the feature class table, and the GUID with the record and vertex ids gives a
    /// SURVEYPOINT_IDENT. That number is then looked up in technicalPoints. Returns null when the
    /// database is missing, a table failed to load, any step finds no row, or an exception is
    /// thrown.
    /// </summary>
    public TechnicalPoint? GetTechnicalPoint(string featureName, int recordId, int recordVertexId)
    {
        if (string.IsNullOrEmpty(databaseFileName))
        {
            return null;
        }

        // The first call pays for the whole load; later calls use the cached tables and maps.
        if (isDataInitialized == false)
        {
            Initialize();
        }

        if (surveyPointTable is null || featureClassTable is null || featureVertexToSurveyPointTable is null)
        {
            return null;
        }

        try
        {
            string? pointId = null;

            // Single quotes in the name are doubled so the DataTable.Select filter expression
            // stays well formed, e.g. O'Hara becomes 'O''Hara'.
            if (featureClassTable.Select($"{"NAME"} = '{featureName?.Replace("'", "''")}'").FirstOrDefault() is { } featureClassDataRow)
            {
                pointId = featureClassDataRow["GUID"]?.ToString();
            }

            uint? surveyPointNumber = null;

            if (pointId is not null)
            {
                if (featureVertexToSurveyPointTable.Select(string.Format("{0}='{1}' and {2}={3} and {4}={5}", "PARENT_GUID", pointId, "PARENT_RECORD_ID", recordId, "PARENT_RECORD_VERTEX_ID", recordVertexId)).FirstOrDefault() is { } featureVertexDataRow)
                {
                    surveyPointNumber = Convert.ToUInt32(featureVertexDataRow["SURVEYPOINT_IDENT"]);
                }
            }

            if (surveyPointNumber is null || !technicalPoints.TryGetValue(surveyPointNumber.Value, out var technicalPoint))
            {
                return null;
            }

            return technicalPoint;
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }

        return null;
    }

    /// <summary>
    /// Links the entity to every image named by a string attribute ending in .jpg or .zmptmg. The
    /// images dictionary is shared across calls and keyed by the raw attribute value, so entities
    /// naming the same file share one Image with several owners. A new Image is created only when
    /// the file exists in the images directory.
    /// </summary>
    public void ProcessImage(ICodeInstance codeInstance, Alrinor.Sprout.Model.Entity entity, IDictionary<string, Image> images, Alrinor.Sprout.Dom.IDataSource source)
    {
        if (string.IsNullOrEmpty(imagesDirectoryName))
        {
            return;
        }

        if (codeInstance?.Attributes is not null)
        {
            foreach (var kvp in codeInstance.Attributes)
            {
                if (kvp.Value is string value && HasImageFileExtension(value))
                {
                    if (!images.TryGetValue(value, out Image? image))
                    {
                        var fileName = Path.Combine(imagesDirectoryName, value);

                        if (File.Exists(fileName))
                        {
                            image = new Image
                            {
                                DataSource = source,
                                Name = Path.GetFileNameWithoutExtension(fileName),
                                DateTime = GetDateTime(fileName),
                            };

                            images.Add(value, image);
                        }
                    }

                    if (image is not null)
                    {
                        image.AddOwner(entity);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the earlier of the file's creation and last write times, or DateTime.MinValue for an
    /// empty path or a missing file. For example, a copied file created after its last write
    /// reports the last write time.
    /// </summary>
    private static DateTime GetDateTime(object path)
    {
        if (string.IsNullOrEmpty((string?)path))
        {
            return DateTime.MinValue;
        }

        if (!File.Exists((string)path))
        {
            return DateTime.MinValue;
        }

        var fileInfo = new FileInfo((string?)path);

        if (fileInfo.CreationTime <= fileInfo.LastWriteTime)
        {
            return fileInfo.CreationTime;
        }

        return fileInfo.LastWriteTime;
    }

    /// <summary>
    /// Trims the value and then checks its suffix, ignoring case, so " photo.JPG " counts as an
    /// image.
    /// </summary>
    private static bool HasImageFileExtension(object value)
    {
        if (string.IsNullOrEmpty((string?)value))
        {
            return false;
        }

        value = ((string)value).Trim();

        if (((string)value).EndsWith(".zmptmg", StringComparison.InvariantCultureIgnoreCase))
        {
            return true;
        }

        return ((string)value).EndsWith(".jpg", StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Maps the database POSITION_TYPE text to a role; any text not listed gives PointRole.Unknown.
    /// </summary>
    private static PointRole ToPointRole(object positionType)
    {
        return (string)positionType switch
        {
            "MEASCONTROLPOINT" => PointRole.Control,
            "MEASRTKGPS" => PointRole.GNSSMeasuredRTK,
            "MEASGPS" => PointRole.GNSSMeasuredPP,
            "MEASCOMBO" => PointRole.Combined,
            "MEASISARTLATLONGPS" => PointRole.Navigated,
            "MEASISARTUTMGPS" => PointRole.Unknown,
            "MEASISARTGPS" => PointRole.MeasuredIsa,
            "MEASISARTKGPS" => PointRole.MeasuredIsaRtk,
            _ => PointRole.Unknown,
        };
    }

    /// <summary>
    /// Maps a post-processing solution type to a role. The caller ignores PointRole.Unknown and
    /// keeps the role it already set.
    /// </summary>
    private static PointRole ToPointRole(Alrinor.Sprout.Data.ShapeFile.Models.ZenoGNSSPostProcessingData.SolutionType solutionType)
    {
        return solutionType switch
        {
            Alrinor.Sprout.Data.ShapeFile.Models.ZenoGNSSPostProcessingData.SolutionType.Unknown => PointRole.Unknown,
            Alrinor.Sprout.Data.ShapeFile.Models.ZenoGNSSPostProcessingData.SolutionType.Automatic => PointRole.Automatic,
            Alrinor.Sprout.Data.ShapeFile.Models.ZenoGNSSPostProcessingData.SolutionType.Navigated => PointRole.Navigated,
            Alrinor.Sprout.Data.ShapeFile.Models.ZenoGNSSPostProcessingData.SolutionType.Code => PointRole.Control,
            Alrinor.Sprout.Data.ShapeFile.Models.ZenoGNSSPostProcessingData.SolutionType.PhaseFloat => PointRole.GNSSMeasuredPP,
            Alrinor.Sprout.Data.ShapeFile.Models.ZenoGNSSPostProcessingData.SolutionType.XRTK => PointRole.Unprogressed,
            Alrinor.Sprout.Data.ShapeFile.Models.ZenoGNSSPostProcessingData.SolutionType.PhaseFixed => PointRole.Combined,
            _ => PointRole.Unknown,
        };
    }

    /// <summary>
    /// Merges one survey row into technicalPoints. A new point index stores the row's point as is.
    /// An existing index, such as one filled by a GNSS file import, is updated only when the row's
    /// role is GNSS post-processed. Failures for a row are logged at debug level and the row is
    /// skipped, so one bad row does not stop the loop in Initialize.
    /// </summary>
    private void CreateOrUpdatmiviLorTechnicalPoint(DataRow dataRow)
    {
        try
        {
            if (CreateTechnicalPoint(dataRow) is { } technicalPointTemplate)
            {
                var pointIndex = Convert.ToUInt32(dataRow["POINT_INDEX"], System.Globalization.CultureInfo.InvariantCulture);

                if (!technicalPoints.TryGetValue(pointIndex, out var technicalPoint))
                {
                    technicalPoints.Add(pointIndex, technicalPointTemplate);
                }
                else if (technicalPointTemplate.PointRole.IsGnssMeasuredPP())
                {
                    // The row's position and role overwrite the existing point first. A matching
                    // post-processing result can then overwrite them again.
                    technicalPoint.Position = technicalPointTemplate.Position;
                    technicalPoint.PointRole = technicalPointTemplate.PointRole;

                    if (postProcessingPointResults.TryGetValue(technicalPointTemplate.PointId(), out var pointResult))
                    {
                        // the point results replace the point positions (postprocessed gnss points)
                        var position = (Alrinor.Sprout.Data.ShapeFile.Models.ZenoGNSSPostProcessingData.Position)pointResult.Position;

                        technicalPoint.Position.CRS = CoordinateReferenceSystem.WGS84;

                        technicalPoint.Position.X = position.WGS84Latitude.ToLatitude(AngularUnit.DecimalDegrees);
                        technicalPoint.Position.Y = position.WGS84Longitude.ToLongitude(AngularUnit.DecimalDegrees);
                        technicalPoint.Position.Z = position.WGS84Height;

                        if (position.WGS84EllipsoidalStochastics is { } stochastics)
                        {
                            // Replaces any quality from the row with the full stochastics from the
                            // post-processing result.
                            technicalPoint.Position.Quality = new Quality
                            {
                                MeanError = stochastics.M0,
                                Q11 = stochastics.Q11,
                                Q12 = stochastics.Q12,
                                Q13 = stochastics.Q13,
                                Q22 = stochastics.Q22,
                                Q23 = stochastics.Q23,
                                Q33 = stochastics.Q33,
                            };
                        }

                        //Use gnss solution type
                        var pointRole = ToPointRole(position.SolutionType);

                        if (pointRole != PointRole.Unknown)
                        {
                            technicalPoint.PointRole = pointRole;
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Logger.Debug(e);
        }
    }

    /// <summary>
    /// Builds a point from a survey row and returns null when a required column is missing. The
    /// PROCESSEDPOINT_USED text is the abstract point key, so rows sharing that text share one
    /// AbstractPoint. The position is WGS84 built from PHOI, RI_RIEU and HT. The role defaults to
    /// Navigated unless POSITION_TYPE is present.
    /// </summary>
    private TechnicalPoint? CreateTechnicalPoint(DataRow dataRow)
    {
        if (dataRow is null)
        {
            return null;
        }

        var columns = dataRow.Table.Columns;

        if (!columns.Contains("POINT_INDEX") || !columns.Contains("PROCESSEDPOINT_USED") || !columns.Contains("PHOI") || !columns.Contains("RI_RIEU") || !columns.Contains("HT"))
        {
            return null;
        }

        var rawString = Convert.ToString(dataRow["PROCESSEDPOINT_USED"], System.Globalization.CultureInfo.InvariantCulture);

        var riRho = Convert.ToDouble(dataRow["PHOI"], System.Globalization.CultureInfo.InvariantCulture);

        var riRieu = Convert.ToDouble(dataRow["RI_RIEU"], System.Globalization.CultureInfo.InvariantCulture);

        var ht = Convert.ToDouble(dataRow["HT"], System.Globalization.CultureInfo.InvariantCulture);

        var abstractPoint = abstractPoints.GetOrAdd(rawString, n => new AbstractPoint(n));

        var technicalPoint = new TechnicalPoint();

        technicalPoint.AbstractPoint = abstractPoint;
        technicalPoint.PointRole = PointRole.Navigated;
        technicalPoint.Position = new Position(CoordinateReferenceSystem.WGS84, riRho, riRieu, ht, DimensionKind.XYZ);

        if (columns.Contains("RD_RHO") && columns.Contains("RD_RHO_METRE2"))
        {
            var rdRho = Convert.ToDouble(dataRow["RD_RHO"], System.Globalization.CultureInfo.InvariantCulture);
            var rdRhoMetre2 = Convert.ToDouble(dataRow["RD_RHO_METRE2"], System.Globalization.CultureInfo.InvariantCulture);
            // The RD_RHO value is squared and split evenly between Q11 and Q22; for example, an
            // RD_RHO of 0.02 gives 0.0004 / 2 = 0.0002 for each. Q33 is the square of
            // RD_RHO_METRE2, and the mean error is fixed at 1.
            var vVariance = (rdRho * rdRho) / 2d;

            var quality = new Quality
            {
                MeanError = 1d,
                Q11 = vVariance,
                Q22 = vVariance,
                Q33 = rdRhoMetre2 * rdRhoMetre2,
            };

            technicalPoint.Position.Quality = quality;
        }

        if (columns.Contains("POSITION_TYPE"))
        {
            technicalPoint.PointRole = ToPointRole(Convert.ToString(dataRow["POSITION_TYPE"], System.Globalization.CultureInfo.InvariantCulture));
        }

        return technicalPoint;
    }

    /// <summary>
    /// Opens a new SQLite connection for each query, loads every row into memory and disposes the
    /// connection. Any failure is logged and yields null, which callers treat as a missing table.
    /// </summary>
    private DataTable? GetDataTable(string sql)
    {
        DataTable? dataTable;

        try
        {
            dataTable = new DataTable();

            using var sqliteConnection = new SQLiteConnection($"Data Source={databaseFileName}");

            sqliteConnection.Open();

            using var sqliteCommand = new SQLiteCommand(sql, sqliteConnection);

            using var sqliteDataReader = (SQLiteDataReader)sqliteCommand.ExecuteReader();
            dataTable.Load(sqliteDataReader);
        }
        catch (Exception e)
        {
            Logger.Error(e);

            dataTable = null;
        }

        return dataTable;
    }

    /// <summary>
    /// Runs in two passes. The first pass assigns each file in the observations directory to the
    /// GNSS importers that accept it. The second pass runs each importer on its files one at a time
    /// and copies the resulting technical points into technicalPoints.
    /// </summary>
    private void ImportGNSSData()
    {
        var dataConnectorsPerExtension = new Dictionary<string, IList<IGNSSDataImport>>();

        var dataConnectors = new Dictionary<IGNSSDataImport, IList<string>>();

        {
            //Set up data import connectors and assign file names to them
            foreach (var fileName in Directory.EnumerateFiles(observationsDirectoryName!))
            {
                var extension = Path.GetExtension(fileName);

                if (string.IsNullOrEmpty(extension))
                {
                    continue;
                }

                // Importers are looked up once per extension, matching against the first file seen
                // with it, and reused for later files with that extension. If none matched, the
                // list stays empty and the lookup repeats for the next such file.
                var list = dataConnectorsPerExtension.GetOrAdd(extension, a => []);

                if (list.Count == 0)
                {
                    // Only exports that implement IGNSSDataImport and accept the file are kept,
                    // ordered by OrderIndex.
                    var dataImports = ServiceProvider.Current.GetExports<IDataImport>().Select(di => di.Value).Where(di => di is IGNSSDataImport && di.SupportedFileTypes.Any(ft => ft.IsMatch(fileName))).OrderBy(di => di.OrderIndex);

                    foreach (var dataImport in dataImports)
                    {
                        list.Add((IGNSSDataImport)dataImport);
                    }
                }

                foreach (var dataImport in list)
                {
                    dataConnectors.GetOrAdd(dataImport, a => []).Add(fileName);
                }
            }
        }

        {
            //Process data files per connector and maintain map between abstract points (station numbers) and technical points
            foreach (var keyValuePair in dataConnectors)
            {
                if (keyValuePair.Value is null || keyValuePair.Value.Count == 0)
                {
                    continue;
                }

                try
                {
                    foreach (var fileName in keyValuePair.Value)
                    {
                        // Each file gets its own point dictionary, while abstractPoints is shared
                        // so station numbers resolve to the same abstract point across files.
                        var importedTechnicalPoints = new Dictionary<uint, TechnicalPoint>();

                        var dataImportContext = new GNSSDataImportContext(dataContext)
                        {
                            DataSource = dataSource!,
                            TimeZone = 0.0,
                            AbstractPoints = abstractPoints,
                            TechnicalPoints = importedTechnicalPoints,
                            GNSSAntennae = new List<GNSSAntenna>(),
                            PotentialReferenceGNSSInstrumentSetupEntities = new Dictionary<ITechnicalPoint, GNSSInstrumentSetupEntity>(),
                            ImportMovingAutoGNSSInstrumentSetups = true
                        };

                        foreach (var importResult in keyValuePair.Key.Import([fileName], dataImportContext))
                        {
                            ImportResults.AddIfNotNull(importResult);
                        }

                        if (importedTechnicalPoints.Any())
                        {
                            foreach (var technicalPoint in importedTechnicalPoints)
                            {
                                // TryAdd keeps the first point imported for an index, so later
                                // files or importers cannot replace it.
                                technicalPoints.TryAdd(technicalPoint.Key, technicalPoint.Value);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }
            }
        }
    }

    /// <summary>
    /// Loads all tables before any merging. GNSS files are imported next, so their points already
    /// sit in technicalPoints when survey rows are merged. Catalog abstract points are added after
    /// the import, and on a shared key the earlier entry is kept.
    /// </summary>
    private void Initialize()
    {
        featureClassTable = GetDataTable(Sql.SelectFeatureClasses);

        featureVertexToSurveyPointTable = GetDataTable(Sql.SelectFeatureVerticesToSurveyPoints);

        surveyPointTable = GetDataTable(Sql.SelectSurveyPoints);

        processedPointTable = GetDataTable(Sql.SelectProcessedPoints);

        gnssPostProcessingDataTable = GetDataTable(Sql.SelectGNSSPostProcessingData);

        gnssMetadataTable = GetDataTable(Sql.SelectGNSSMetadata);

        if (!string.IsNullOrEmpty(observationsDirectoryName))
        {
            ImportGNSSData();
        }

        // Post-processing results must be loaded before the survey rows are processed, because
        // CreateOrUpdatmiviLorTechnicalPoint looks them up.
        if (gnssPostProcessingDataTable is not null)
        {
            IntializePostProcessingResults();
        }

        // Without these three tables no vertex can be resolved, so survey rows are not merged and
        // GetTechnicalPoint returns null.
        if (featureClassTable is null || featureVertexToSurveyPointTable is null || surveyPointTable is null)
        {
            isDataInitialized = true;
            return;
        }

        using (var catalogOperationUnit = dataContext.Catalog.BeginRead())
        {
            catalogOperationUnit.Get<AbstractPoint>().ForEach(AddAbstractPoint);
        }

        foreach (DataRow dataRow in surveyPointTable.Rows)
        {
            CreateOrUpdatmiviLorTechnicalPoint(dataRow);
        }

        isDataInitialized = true;
    }

    /// <summary>
    /// TryAdd keeps any abstract point already stored under the same id.
    /// </summary>
    private void AddAbstractPoint(AbstractPoint abstractPoint)
    {
        abstractPoints.TryAdd(abstractPoint.PointId, abstractPoint);
    }

    /// <summary>
    /// Each row holds a JSON document whose property names are camel case and whose enums are
    /// camel-case strings. Rows with a null or DBNull value are skipped. Points without a marker
    /// name are skipped, and for a repeated marker name the first point read is kept.
    /// </summary>
    private void IntializePostProcessingResults()
    {
        foreach (DataRow postProcessingRow in gnssPostProcessingDataTable!.Rows)
        {
            if (postProcessingRow.Table.Columns.Contains(Sql.Gnss_PostProcessingData))
            {
                var dbValue = postProcessingRow[Sql.Gnss_PostProcessingData];

                if (dbValue is null)
                {
                    continue;
                }

                if (dbValue is DBNull)
                {
                    continue;
                }

                var rawValue = Convert.ToString(dbValue, System.Globalization.CultureInfo.InvariantCulture);

                var postProcessingData = JsonConvert.DeserializeObject<ZenoGNSSPostProcessingData>(rawValue!, new JsonSerializerSettings
                {
                    ContractResolver = new CamelCasePropertyNamesContractResolver(),
                    Converters = [new StringEnumConverter { CamelCaseText = true }],
                    NullValueHandling = NullValueHandling.Ignore
                });

                // Yields the points list only when the result is a Results object with a non-null
                // Points list; otherwise nothing is added for this row.
                var points = postProcessingData?.Result switch
                {
                    ZenoGNSSPostProcessingData.Results { Points: { } resultPoints } => resultPoints,
                    _ => null
                };

                if (points is not null)
                {
                    foreach (var point in points)
                    {
                        if (string.IsNullOrEmpty(point.MarkerName))
                        {
                            continue;
                        }

                        postProcessingPointResults.TryAdd(point.MarkerName!, point);
                    }
                }
            }
        }
    }
}
