/*
 * Imports one shapefile into the data context's catalog as a single data source, with a main layer
 * and a thematic layer. The constructor checks the file and builds the data source and both
 * layers. Import reads the attribute rows through DbaseFileReader, the header, and each geometry
 * record, located through ShxFile offsets when an index exists and read in sequence otherwise.
 * Each record becomes technical points, a line, an area or a solid figure, tagged with a code
 * instance built from the attribute row of the same position. The collected entities, images, code
 * lookup table and coordinate system are then written in one read-write catalog unit. When a zeno
 * connector is given, it supplies existing technical points, images and the transformation set,
 * and areas and lines get numbered feature ids on the thematic layer.
 */
namespace Alrinor.Sprout.Data.ShapeFile
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using DBase;
  using Dom;
  using Dom.Coding;
  using Dom.CoordinateSystems;
  using Dom.CoordinateSystems.Projections;
  using Dom.CoordinateSystems.Transformations;
  using Dom.Features;
  using Dom.Imaging;
  using Dom.Persistence;
  using Extensions;
  using Geomatics.Contracts.CoordinateSystems;
  using Geometry;
  using Geometry.Contracts;
  using Geometry.Shapes;
  using Media;
  using Model;
  using Prj;
  using Records;
  using Base;
  using Workspace;
  using Math.Units;
  using Persistence.Contracts;
  using Utility;
  using Area = Dom.Features.Area;

  /// <summary>
  /// Represents shape file import.
  /// </summary>
  internal sealed partial class ShapeFileImport
  {
    /// <summary>
    /// Heights below this value mean "no data".
    /// </summary>
    private const double NoDataThreshold = -1e39;

    /// <summary>
    /// Areas.
    /// </summary>
    private readonly IList<Area> areas;

    /// <summary>
    /// Context of data access.
    /// </summary>
    private readonly DataContext dataContext;

    /// <summary>
    /// Imported data source.
    /// </summary>
    private readonly DataSource dataSource;

    /// <summary>
    /// Figures.
    /// </summary>
    private readonly IList<Figure> figures;

    /// <summary>
    /// File name.
    /// </summary>
    private readonly string fileName;

    /// <summary>
    /// Images.
    /// </summary>
    private readonly IDictionary<string, Image> images;

    /// <summary>
    /// Main layer.
    /// </summary>
    private readonly Layer layer;

    /// <summary>
    /// Lines.
    /// </summary>
    private readonly IList<Line> lines;

    /// <summary>
    /// Technical points.
    /// </summary>
    private readonly IList<TechnicalPoint> technicalPoints;

    /// <summary>
    /// Thematic layer.
    /// </summary>
    private readonly Layer thematicLayer;

    /// <summary>
    /// Zeno connector.
    /// </summary>
    private readonly ZenoConnector zenoConnector;

    /// <summary>
    /// Angular unit measure.
    /// </summary>
    private AngularUnit angularUnit;

    /// <summary>
    /// Code lookup table.
    /// </summary>
    private CodeLookupTable codeLookupTable;

    /// <summary>
    /// Code table builder.
    /// </summary>
    private CodeTableBuilder codeTableBuilder;

    /// <summary>
    /// Represents coordinate reference system.
    /// </summary>
    private CoordinateReferenceSystem crs;

    /// <summary>
    /// File header.
    /// </summary>
    private FileHeader header;

    /// <summary>
    /// Linear unit measure.
    /// </summary>
    private LinearUnit linearUnit;

    /// <summary>
    /// Initializes a new instance of the <see cref="ShapeFileImport"/> class.
    /// </summary>
    /// <param name="dataContext">Context of data access.</param>
    /// <param name="fileName">File name.</param>
    /// <param name="zenoConnector">Zeno connector.</param>
    internal ShapeFileImport(DataContext dataContext, string fileName, ZenoConnector zenoConnector = null)
    {
      // Empty buffers that CreateAndAddEntity fills during Import; they are written to the catalog
      // only after every record has been read.
      this.areas = new List<Area>();
      this.figures = new List<Figure>();
      this.images = new Dictionary<string, Image>();
      this.lines = new List<Line>();
      this.technicalPoints = new List<TechnicalPoint>();

      // The context is checked first, so a null context throws before the file name is examined.
      this.dataContext = dataContext ?? throw new ArgumentNullException(nameof(dataContext));

      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException("fileName");
      }

      // The existence check happens here, so the readers opened later in Import and GetDetails can
      // assume a file is present.
      if (!File.Exists(fileName))
      {
        throw new FileNotFoundException("fileName");
      }

      this.fileName = fileName;
      this.zenoConnector = zenoConnector;

      // Gives each import a randomly chosen non-transparent predefined colour as stroke, with its
      // inverse as shading, so layers from separate imports are likely to differ.
      var random = new Random();
      var colors = PredefinedColor.Colors.Where(predefinedColor => !predefinedColor.Color.IsTransparent()).ToList();
      var color = colors.ElementAtOrDefault(random.Next(colors.Count));
      var style = new FeatureStyle()
                    {
                      StrokeColor = color.Color,
                      ShadingColor = color.Color.Invert()
                    };

      // The data source name keeps the extension; code names, code instance names and feature id
      // prefixes strip it again with GetFileNameWithoutExtension.
      this.dataSource = new DataSource()
                          {
                            Name = Path.GetFileName(fileName),
                            OriginalFilename = fileName,
                            DataFormat = ""
                          };

      this.layer = new Layer()
                     {
                       Name = Path.GetFileNameWithoutExtension(fileName),
                       LayerKind = LayerKind.DataSource,
                       Style = style,
                       DataSource = this.dataSource
                     };

      // The thematic layer is constructed from the main layer and only its kind is changed; points
      // returned by the connector and numbered features are moved onto it.
      this.thematicLayer = new Layer(this.layer)
                             {
                               LayerKind = LayerKind.Thematic
                             };
    }

    /// <summary>
    /// Gets data source.
    /// </summary>
    public IDataSource DataSource => this.dataSource;

    /// <summary>
    /// Gets details.
    /// </summary>
    /// <param name="fileName">File name.</param>
    /// <param name="fileHeader">File header.</param>
    /// <returns>The <see cref="Dictionary{String, String}"/>.</returns>
    internal static Dictionary<string, string> GetDetails(string fileName, FileHeader fileHeader)
    {
      // Works from the file alone, without an instance, so details can be shown before any import
      // runs.
      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException("fileName");
      }

      var details = new Dictionary<string, string>()
                      {
                        { ImportConstants.FileNameString, Path.GetFileName(fileName) }
                      };
      // Size and last write time come from the file system; FileInfo.Length throws if the file
      // does not exist.
      var fileInfo = new FileInfo(fileName);
      details.Add(ImportConstants.FileSizeString, FileSizeConverter.ToDisplayString(fileInfo.Length));
      details.Add(ImportConstants.LastUpdateString, DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime));
      // Shape type is listed only when the caller has already read a header.
      if (fileHeader != null)
      {
        details.Add(ImportConstants.ShapeTypeString, fileHeader.FileShapeType.ToString());
      }

      // The data type entry appears only when the projection reader is not undefined, and is then
      // either geodetic or metric.
      var prjFileReader = new PrjFileReader(fileName);
      if (!prjFileReader.IsUndefined)
      {
        details.Add(ImportConstants.DataTypeString, prjFileReader.IsGeodetic ? ImportConstants.Geodetic : ImportConstants.Metric);
      }

      return details;
    }

    /// <summary>
    /// Import.
    /// </summary>
    /// <returns>Import result.</returns>
    internal ImportResult Import()
    {
      // HasDataImported stays false unless at least one of the entity buffers ends up non-empty.
      var result = new ImportResult()
      {
        DataSource = this.dataSource
      };

      // The index may be absent, which selects the sequential read loop further down.
      var shxFile = ShxFile.Create(this.fileName);
      var prjFileReader = new PrjFileReader(this.fileName);
      // Units and CRS must be assigned before any record is read, because CreatePoint3 reads them
      // for every coordinate.
      this.linearUnit = prjFileReader.LinearUnit;
      this.angularUnit = prjFileReader.AngularUnit;
      this.crs = prjFileReader.CRS;
      // Every write below shares this single read-write unit; the file readers are nested inside
      // it and are disposed before it closes.
      using (var catalogOperationUnit = this.dataContext.Catalog.BeginReadWrite())
      {
        using (var dbaseFileReader = new DbaseFileReader(this.fileName))
        {
          using (var fileStream = File.OpenRead(this.fileName))
          {
            using (var binaryReader = new EndianAwareBinaryReader(fileStream))
            {
              // All attribute rows are loaded at once, so CreateCodeInstance can index them by
              // record position.
              var result1 = dbaseFileReader.ReadAll();
              this.header = FileHeader.Read(binaryReader);
              this.dataSource.Version = this.header.EstablishVersionInfo();

              Record record = null;
              IList<ICodeAttribute> codeAttributes = null;
              // Code attributes are built only when the attribute file reads successfully and has
              // rows; otherwise codeAttributes stays null and every CreateCodeInstance call
              // returns null.
              if (result1 && dbaseFileReader.Header != null && dbaseFileReader.Data.Count != 0)
              {
                codeAttributes = dbaseFileReader.Header.CreateCodeAttributes()?.ToList();
                if (codeAttributes != null && codeAttributes.Any())
                {
                  // Reuses the catalog's lookup table, or starts a new one if none exists;
                  // SingleOrDefault throws if the catalog holds more than one.
                  this.codeLookupTable = catalogOperationUnit.Get<CodeLookupTable>().SingleOrDefault() ?? new CodeLookupTable();
                  this.codeTableBuilder = new CodeTableBuilder();
                  var dataSourceName = this.DataSource.Name;
                  // The default group holds one code named after the file, with a kind derived
                  // from the header shape type and every attribute column attached.
                  var defaultCodeGroup = CodeGroup.CreateDefaultCodeGroup();
                  var defaultCode = new Code(Path.GetFileNameWithoutExtension(dataSourceName), ToCodeKind(this.header.FileShapeType));
                  defaultCode.Attributes.AddRange(codeAttributes);
                  defaultCodeGroup.Codes.Add(defaultCode);

                  this.codeTableBuilder.AddCodeGroup(defaultCodeGroup);
                }
              }

              if (shxFile != null && shxFile.Records.Count > 0)
              {
                for (var i = 0; i < shxFile.Records.Count; i++)
                {
                  // Index offsets count 16-bit words, so doubling gives the byte position; for
                  // example, offset 50 becomes byte 100, directly after the 100-byte main header.
                  // The long cast keeps the product from overflowing int.
                  var dbfPos = shxFile.Records[i].Offset * (long)2;

                  // Entries whose seek does not land on the requested position are skipped, but i
                  // still advances, so attribute row i stays paired with index entry i.
                  if (binaryReader.BaseStream.Seek(dbfPos, SeekOrigin.Begin) != dbfPos)
                  {
                    continue;
                  }

                  // Records that cannot be parsed come back null and are dropped without creating
                  // an entity.
                  record = Record.CreateFromStream(binaryReader, this.header.FileShapeType);
                  if (record != null)
                  {
                    this.CreateAndAddEntity(record, this.CreateCodeInstance(codeAttributes, dbaseFileReader, i));
                  }
                }
              }
              else
              {
                // Without an index, records are read one after another from just past the header
                // until CreateFromStream returns null; index counts records so each one is matched
                // with its attribute row.
                var index = 0;
                while (true)
                {
                  record = Record.CreateFromStream(binaryReader, this.header.FileShapeType);
                  if (record == null)
                  {
                    break;
                  }

                  this.CreateAndAddEntity(record, this.CreateCodeInstance(codeAttributes, dbaseFileReader, index));
                  index = index + 1;
                }
              }

              // Each non-empty buffer is stored and marks the import as having data; images alone
              // never set HasDataImported.
              if (this.technicalPoints.Count > 0)
              {
                result.HasDataImported = true;
                catalogOperationUnit.Put<TechnicalPoint>(this.technicalPoints, true);
              }

              if (this.areas.Count > 0)
              {
                result.HasDataImported = true;
                this.PutFeatures(this.areas, catalogOperationUnit);
              }

              if (this.lines.Count > 0)
              {
                result.HasDataImported = true;
                this.PutFeatures(this.lines, catalogOperationUnit);
              }

              if (this.figures.Count > 0)
              {
                result.HasDataImported = true;
                catalogOperationUnit.Put<Figure>(this.figures, true);
              }

              // Images are gathered only through the connector; each one is imported from the full
              // file path the connector returns for its key before all of them are stored.
              if (this.zenoConnector != null && this.images.Count > 0)
              {
                foreach (var item in this.images)
                {
                  item.Value.ImportImage(
                    catalogOperationUnit,
                    this.dataContext.TransformationSetProvider,
                    this.zenoConnector.GetImageFullFileName(item.Key));
                }

                catalogOperationUnit.Put<Image>(this.images.Values, true);
              }

              // The code table and coordinate system are written only when at least one entity was
              // imported, so an empty file leaves the catalog unchanged apart from images.
              if (result.HasDataImported)
              {
                // The field code table is attached only if the builder reports a modification.
                if (this.codeLookupTable != null && this.codeTableBuilder?.IsModified == true)
                {
                  this.codeLookupTable.AddFieldCodeTable(this.DataSource, this.codeTableBuilder, true);
                  catalogOperationUnit.Put(this.codeLookupTable, true);
                }

                this.PutCoordinateSystem(prjFileReader, catalogOperationUnit);
              }
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Creates the and add solid components.
    /// </summary>
    /// <param name="outerPoints">Outer points.</param>
    /// <param name="innerPoints">Inner points.</param>
    /// <param name="vertices">Vertices.</param>
    /// <param name="triangles">Triangles.</param>
    /// <param name="wireframe">Wireframe.</param>
    private static void CreateAndAddSolidComponents(IList<IPoint3> outerPoints, IList<IList<IPoint3>> innerPoints, ICollection<IPoint3> vertices, ICollection<IndexedTriangle> triangles, ICollection<IndexedLineSegment> wireframe)
    {
      // Missing outer points or output collections make the call a silent no-op.
      if (outerPoints == null || outerPoints.Count == 0 || vertices == null || triangles == null || wireframe == null)
      {
        return;
      }

      IList<IndexedTriangle> triangulation;
      IList<IPoint3> triangulationVertices;
      // The outer ring and its holes are tessellated together; if tessellation fails, the ring
      // contributes nothing.
      if (!Geometry.Shapes.Polygon.TryTessellate(outerPoints, innerPoints, DimensionKind.Mixed, out triangulationVertices, out triangulation))
      {
        return;
      }

      // New vertices are appended after the existing ones, so triangle indices are shifted by the
      // earlier count; with 10 vertices already present, a tessellated triangle (0,1,2) becomes
      // (10,11,12).
      var firstVertexIndex = vertices.Count;
      foreach (var item in triangulationVertices)
      {
        vertices.Add(item);
      }

      foreach (var item in triangulation)
      {
        item.A += firstVertexIndex;
        item.B += firstVertexIndex;
        item.C += firstVertexIndex;
        triangles.Add(item);
      }

      // Chains the first outerPoints.Count appended indices in order; four outer points starting
      // at 10 give 10-11, 11-12 and 12-13, with no segment closing back to 10.
      var a = firstVertexIndex;
      for (int b = firstVertexIndex + 1; b < firstVertexIndex + outerPoints.Count; b++)
      {
        wireframe.Add(new IndexedLineSegment(a, b));
        a = b;
      }
    }

    /// <summary>
    /// Creates the and add triangle strip.
    /// </summary>
    /// <param name="points">Points.</param>
    /// <param name="vertices">Vertices.</param>
    /// <param name="triangles">Triangles.</param>
    /// <param name="wireframe">Wireframe.</param>
    private static void CreateAndAddTriangleStrip(IList<IPoint3> points, ICollection<IPoint3> vertices, ICollection<IndexedTriangle> triangles, ICollection<IndexedLineSegment> wireframe)
    {
      // Fewer than three points cannot form a triangle, so nothing is appended.
      if (points == null || points.Count < 3)
      {
        return;
      }

      var firstVertexIndex = vertices.Count;
      foreach (var item in points)
      {
        vertices.Add(item);
      }

      // Each point from the third onward forms a triangle with the two before it. Five points at
      // offset 0 give (0,1,2), (1,2,3) and (2,3,4).
      for (int i = 2; i < points.Count; i++)
      {
        var i1 = i - 2 + firstVertexIndex;
        var i2 = i - 1 + firstVertexIndex;
        var i3 = i + firstVertexIndex;
        triangles.Add(new IndexedTriangle(i1, i2, i3));
        // The first edge is added once, then each triangle adds only its two new edges, so shared
        // edges are not repeated; four points give 0-1, 1-2, 2-0, 2-3 and 3-1.
        if (i == 2)
        {
          wireframe.Add(new IndexedLineSegment(i1, i2));
        }

        wireframe.Add(new IndexedLineSegment(i2, i3));
        wireframe.Add(new IndexedLineSegment(i3, i1));
      }
    }

    /// <summary>
    /// To code kind.
    /// </summary>
    /// <param name="shapeType">Shape type.</param>
    /// <returns>The <see cref="CodeKind"/>.</returns>
    private static CodeKind ToCodeKind(ShapeType shapeType)
    {
      // M and Z variants map to the same kind as their base type; a null shape and any unlisted
      // type map to None.
      switch (shapeType)
      {
        case ShapeType.NullShape:
          return CodeKind.None;
        case ShapeType.Point:
        case ShapeType.MultiPoint:
        case ShapeType.PointM:
        case ShapeType.MultiPointM:
        case ShapeType.PointZ:
        case ShapeType.MultiPointZ:
          return CodeKind.Point;
        case ShapeType.PolyLine:
        case ShapeType.PolyLineM:
        case ShapeType.PolyLineZ:
          return CodeKind.Line;
        case ShapeType.Polygon:
        case ShapeType.PolygonM:
        case ShapeType.PolygonZ:
          return CodeKind.Area;
        case ShapeType.MultiPatch:
          return CodeKind.Figure;
        default:
          return CodeKind.None;
      }
    }

    /// <summary>
    /// Creates the and add entity.
    /// </summary>
    /// <param name="record">Record.</param>
    /// <param name="codeInstance">Code instance.</param>
    private void CreateAndAddEntity(Record record, ICodeInstance codeInstance)
    {
      // Null shape is not supported yet.
      switch (record.RecordShapeType)
      {
        // Plain and measured points carry no height, so NaN yields a 2D point, and the measure
        // value is not used; vertex id 0 is used for the connector lookup.
        case ShapeType.Point:
        case ShapeType.PointM:
          var point = (Records.Point)record;
          var newTechnicalPoint =
            this.CreateTechnicalPoint(point.X, point.Y, double.NaN, codeInstance, record.Header.RecordNumber, 0);
          this.technicalPoints.AddIfNotNull(newTechnicalPoint);
          break;
        case ShapeType.PointZ:
          var pointZ = (PointZ)record;
          var newPointZ = this.CreateTechnicalPoint(pointZ.X, pointZ.Y, pointZ.Z, codeInstance, record.Header.RecordNumber, 0);
          this.technicalPoints.AddIfNotNull(newPointZ);
          break;
        case ShapeType.MultiPoint:
        case ShapeType.MultiPointM:
          // Heights are passed as double.MinValue, which is below NoDataThreshold, so CreatePoint3
          // turns them into NaN and these points are 2D; the list index serves as the vertex id.
          var multipoint03D = (Multipoint)record;
          multipoint03D.Points.ForEach(
            (p, i) =>
            {
              var newPoint = this.CreateTechnicalPoint(p.X, p.Y, double.MinValue, codeInstance, record.Header.RecordNumber, i);
              this.technicalPoints.AddIfNotNull(newPoint);
            });
          break;
        case ShapeType.MultiPointZ:
          var multipointZ = (MultipointZ)record;
          // Z multipoints pair Points[i] with Heights[i] for each of NumPoints entries.
          for (var i = 0; i < multipointZ.NumPoints; i++)
          {
            var newPoint = this.CreateTechnicalPoint(multipointZ.Points[i].X, multipointZ.Points[i].Y, multipointZ.Heights[i], codeInstance, record.Header.RecordNumber, i);
            this.technicalPoints.AddIfNotNull(newPoint);
          }

          break;
        case ShapeType.PolyLine:
        case ShapeType.PolyLineM:
        case ShapeType.PolyLineZ:
          // A record that yields no polyline is dropped, and no line is added for it.
          var polyline = this.CreatePolyline(record);
          if (polyline == null)
          {
            return;
          }

          var line = new Line();
          line.Shape = polyline;
          line.DataSource = this.dataSource;
          line.Layer = this.layer;
          // The code instance list is created only when an attribute row produced an instance;
          // otherwise it stays null.
          line.CodeInstances = codeInstance != null ? new List<ICodeInstance>() { codeInstance } : null;
          // The import CRS is assigned only without a connector; with a connector, the line has no
          // CRS set here.
          if (this.zenoConnector == null)
          {
            line.CRS = this.crs;
          }

          this.lines.Add(line);
          // The connector sees the line after it is buffered, together with the shared image
          // dictionary it may add to.
          if (this.zenoConnector != null)
          {
            this.zenoConnector.ProcessImage(codeInstance, line, this.images, this.dataSource);
          }

          break;
        case ShapeType.Polygon:
        case ShapeType.PolygonM:
        case ShapeType.PolygonZ:
          // Areas follow the same pattern as lines: dropped when no polygon is produced, CRS only
          // without a connector, then image processing.
          var polygon = this.CreatePolygon(record);
          if (polygon == null)
          {
            return;
          }

          var numberedFeatureArea = new Area();
          numberedFeatureArea.Shape = polygon;
          numberedFeatureArea.DataSource = this.dataSource;
          numberedFeatureArea.Layer = this.layer;
          numberedFeatureArea.CodeInstances = codeInstance != null ? new List<ICodeInstance>() { codeInstance } : null;
          if (this.zenoConnector == null)
          {
            numberedFeatureArea.CRS = this.crs;
          }

          this.areas.Add(numberedFeatureArea);
          if (this.zenoConnector != null)
          {
            this.zenoConnector.ProcessImage(codeInstance, numberedFeatureArea, this.images, this.dataSource);
          }

          break;
        // Figures always get the import CRS and are never passed to the connector; record types
        // not listed in this switch, such as a null shape, add nothing.
        case ShapeType.MultiPatch:
          var solid = this.CreateSolid(record);
          if (solid != null)
          {
            var numberedFeatureFigure = new Figure();
            numberedFeatureFigure.Shape = solid;
            numberedFeatureFigure.CRS = this.crs;
            numberedFeatureFigure.DataSource = this.dataSource;
            numberedFeatureFigure.Layer = this.layer;
            numberedFeatureFigure.CodeInstances = codeInstance != null ? new List<ICodeInstance>() { codeInstance } : null;
            this.figures.Add(numberedFeatureFigure);
          }

          break;
      }
    }

    /// <summary>
    /// Creates the code instance.
    /// </summary>
    /// <param name="codeAttributes">DBF attributes.</param>
    /// <param name="dbaseFileReader">Dbase file reader.</param>
    /// <param name="index">Index.</param>
    /// <returns>The <see cref="CodeInstance"/>.</returns>
    private ICodeInstance CreateCodeInstance(IList<ICodeAttribute> codeAttributes, DbaseFileReader dbaseFileReader, int index)
    {
      // Returns null when there are no attribute columns, the reader is disposed, or the record
      // position is past the last row, so surplus records get no code.
      if (codeAttributes == null || codeAttributes.Count == 0 || dbaseFileReader.IsDisposed || dbaseFileReader.Data == null || dbaseFileReader.Data.Count <= index)
      {
        return null;
      }

      var data = dbaseFileReader.Data[index];
      // A row whose value count differs from the column count yields no instance rather than a
      // partial one.
      if (codeAttributes.Count != data.Count)
      {
        return null;
      }

      // Named like the default code, the file name without extension, so it refers to that code.
      var codeInstance = new CodeInstance(Path.GetFileNameWithoutExtension(this.DataSource.Name), this.DataSource);
      for (int i = 0; i < codeAttributes.Count; i++)
      {
        if (codeInstance.Attributes == null)
        {
          codeInstance.Attributes = new Dictionary<string, object>();
        }

        // TryAdd keeps the first value if two columns share a name.
        codeInstance.Attributes.TryAdd(codeAttributes[i].Name, data[i]);
      }

      return codeInstance;
    }

    /// <summary>
    /// Creates the point 3.
    /// </summary>
    /// <param name="x">X coordinate.</param>
    /// <param name="y">Y coordinate.</param>
    /// <param name="z">The z.</param>
    /// <returns>The <see cref="Point3"/>.</returns>
    private Point3 CreatePoint3(double x, double y, double z = double.NaN)
    {
      DimensionKind dimensionKind;
      // Heights below the threshold count as no data; for example, -1e40 or double.MinValue
      // becomes NaN, so the point is built as XY.
      if (z < NoDataThreshold)
      {
        z = double.NaN;
      }

      if (double.IsNaN(z))
      {
        dimensionKind = DimensionKind.XY;
      }
      else
      {
        dimensionKind = DimensionKind.XYZ;
      }

      // Grid systems store y as the first coordinate and x as the second, each converted with the
      // linear unit; ellipsoidal systems convert y to latitude and x to longitude with the angular
      // unit. Height always uses the linear unit, and any other system kind throws.
      var coordinateSystem = this.crs.CoordinateSystem;
      switch (coordinateSystem)
      {
        case CoordinateSystemKind.Grid:
          return new Point3(y.ToDistance(this.linearUnit), x.ToDistance(this.linearUnit), dimensionKind == DimensionKind.XY ? double.NaN : z.ToDistance(this.linearUnit), dimensionKind);
        case CoordinateSystemKind.Ellipsoidal:
          return new Point3(y.ToLatitude(this.angularUnit), x.ToLongitude(this.angularUnit), dimensionKind == DimensionKind.XY ? double.NaN : z.ToDistance(this.linearUnit), dimensionKind);
        default:
          throw new InvalidDataException(ExceptionMessages.InvalidCoordinateSystem);
      }
    }

    /// <summary>
    /// Creates the solid.
    /// </summary>
    /// <param name="record">Record.</param>
    /// <returns>The <see cref="Solid"/>.</returns>
    private Shape CreateSolid(Record record)
    {
      // A record that is not a multipatch yields no solid.
      if (!(record is MultiPatch multiPatch))
      {
        return null;
      }

      var triangles = new List<IndexedTriangle>();
      var vertices = new List<IPoint3>();
      var wireframe = new List<IndexedLineSegment>();
      // currentOuterPoints is the pending ring that is still collecting holes, and innerPoints
      // holds its holes or a first ring seen without an outer. Each new part that starts a ring
      // flushes the pending one first.
      IList<IPoint3> currentOuterPoints = null;
      IList<IList<IPoint3>> innerPoints = null;

      for (var partIndex = 0; partIndex < multiPatch.NumParts; ++partIndex)
      {
        // Parts with an invalid point range come back empty and are skipped without changing the
        // pending state.
        var points = this.GetPoints(multiPatch, partIndex);
        if (points.Count == 0)
        {
          continue;
        }

        var partType = (PartType)multiPatch.PartTypes[partIndex];
        switch (partType)
        {
          // A strip flushes the pending outer without its holes, clears both pending values and
          // appends its triangles directly.
          case PartType.TriangleStrip:
            {
              if (currentOuterPoints != null)
              {
                CreateAndAddSolidComponents(currentOuterPoints, null, vertices, triangles, wireframe);
              }

              currentOuterPoints = null;
              innerPoints = null;
              CreateAndAddTriangleStrip(points, vertices, triangles, wireframe);
              break;
            }

          // A fan is kept as a pending outer ring and later tessellated as a polygon, not expanded
          // as a fan.
          case PartType.TriangleFan:
            {
              if (currentOuterPoints != null)
              {
                CreateAndAddSolidComponents(currentOuterPoints, null, vertices, triangles, wireframe);
              }

              currentOuterPoints = points;
              innerPoints = null;
              break;
            }

          case PartType.OuterRing:
            {
              if (currentOuterPoints != null)
              {
                CreateAndAddSolidComponents(currentOuterPoints, innerPoints, vertices, triangles, wireframe);
              }

              currentOuterPoints = points;
              innerPoints = null;
              break;
            }

          // Inner rings accumulate as holes for the pending outer, or wait in the list until a
          // later ring takes them.
          case PartType.InnerRing:
            {
              if (innerPoints == null)
              {
                innerPoints = new List<IList<IPoint3>>();
              }

              innerPoints.Add(points);
              break;
            }

          // A first ring flushes a pending outer, or, if the previous part was also a lone first
          // ring, tessellates that ring by itself. The new ring then waits in innerPoints with no
          // outer.
          case PartType.FirstRing:
            {
              if (currentOuterPoints != null)
              {
                CreateAndAddSolidComponents(currentOuterPoints, innerPoints, vertices, triangles, wireframe);
              }
              else if (innerPoints != null && innerPoints.Count == 1 && partIndex > 0 && (PartType)multiPatch.PartTypes[partIndex - 1] == PartType.FirstRing)
              {
                CreateAndAddSolidComponents(innerPoints[0], null, vertices, triangles, wireframe);
              }

              currentOuterPoints = null;
              innerPoints = new List<IList<IPoint3>>() { points };
              break;
            }

          // Ring leaves innerPoints untouched, so a ring after a first ring is tessellated with
          // the first ring as its hole.
          case PartType.Ring:
            {
              if (currentOuterPoints != null)
              {
                CreateAndAddSolidComponents(currentOuterPoints, innerPoints, vertices, triangles, wireframe);
              }

              currentOuterPoints = points;
              break;
            }

          // An unrecognised part type aborts the whole record by throwing.
          default:
            throw new ArgumentOutOfRangeException();
        }
      }

      // The last pending ring is flushed here, including the case where the final part is a lone
      // first ring.
      if (currentOuterPoints != null)
      {
        CreateAndAddSolidComponents(currentOuterPoints, innerPoints, vertices, triangles, wireframe);
      }
      else if (innerPoints != null && innerPoints.Count == 1 && (PartType)multiPatch.PartTypes[multiPatch.NumParts - 1] == PartType.FirstRing)
      {
        CreateAndAddSolidComponents(innerPoints[0], null, vertices, triangles, wireframe);
      }

      // A multipatch that produced no triangles yields null, so CreateAndAddEntity adds no figure.
      if (triangles.Count == 0)
      {
        return null;
      }

      var solid = new Solid();
      // All vertices, triangles and wireframe segments go into group 0 of one solid before normals
      // are computed.
      solid.Add(vertices, triangles, 0);
      foreach (var item in wireframe)
      {
        solid.Add(item, 0);
      }

      solid.CalculateNormals(MeshNormalCalculationMethod.PreferPlanarity);

      return solid;
    }

    /// <summary>
    /// Create technical point.
    /// </summary>
    /// <param name="x">X coordinate.</param>
    /// <param name="y">Y coordinate.</param>
    /// <param name="z">Z coordinate.</param>
    /// <param name="codeInstance">Code instance.</param>
    /// <param name="recordId">Record Identifier.</param>
    /// <param name="recordVertexId">Record Vertex Identifier.</param>
    /// <returns>The <see cref="TechnicalPoint"/>.</returns>
    private TechnicalPoint CreateTechnicalPoint(double x, double y, double z, ICodeInstance codeInstance, int recordId, int recordVertexId)
    {
      // A null result is passed on as null, and AddIfNotNull then skips the point.
      var point = this.GetOrCreatePoint(recordId, recordVertexId, x, y, z);
      if (point == null)
      {
        return null;
      }

      // A technical point supplied by the connector is reused and its abstract point moved to the
      // thematic layer. Otherwise the plain coordinate is wrapped in a new technical point in the
      // import CRS, with a virtual abstract point on the main layer.
      var technicalPoint = point as TechnicalPoint;
      if (technicalPoint != null)
      {
        technicalPoint.AbstractPoint.Layer = this.thematicLayer;
      }
      else
      {
        technicalPoint = new TechnicalPoint();
        technicalPoint.Position = new Position(point) { CRS = this.crs };
        technicalPoint.DataSource = this.dataSource;
        technicalPoint.AbstractPoint = new VirtualAbstractPoint(this.layer);
      }

      // The code list is replaced with this record's instance, or set to null when there is none.
      if (technicalPoint.AbstractPoint != null)
      {
        technicalPoint.AbstractPoint.CodeInstances = codeInstance != null ? new List<ICodeInstance>() { codeInstance } : null;
      }

      // The connector receives the finished technical point, so it can attach images keyed by the
      // code instance.
      if (this.zenoConnector != null)
      {
        this.zenoConnector.ProcessImage(codeInstance, technicalPoint, this.images, this.dataSource);
      }

      return technicalPoint;
    }

    /// <summary>
    /// Gets or creates the point.
    /// </summary>
    /// <param name="recordId">Record Identifier.</param>
    /// <param name="recordVertexId">Record Vertex Identifier.</param>
    /// <param name="x">X coordinate.</param>
    /// <param name="y">Y coordinate.</param>
    /// <param name="z">Z coordinate.</param>
    /// <returns>The <see cref="IPoint3"/>.</returns>
    private IPoint3 GetOrCreatePoint(int recordId, int recordVertexId, double x, double y, double z = double.NaN)
    {
      // Without a connector, the lookup is skipped; with one, the key is the main layer name,
      // record number and vertex index.
      var technicalPoint = this.zenoConnector == null ? null : this.zenoConnector.GetTechnicalPoint(this.layer.Name, recordId, recordVertexId);

      if (technicalPoint != null)
      {
        // A point found by the connector is re-owned by this import's data source before being
        // returned.
        technicalPoint.DataSource = this.dataSource;
        return technicalPoint;
      }

      return this.CreatePoint3(x, y, z);
    }

    /// <summary>
    /// Gets points.
    /// </summary>
    /// <param name="multiPatch">Multipatch.</param>
    /// <param name="partIndex">Part Index.</param>
    /// <returns>The <see cref="IList"/>.</returns>
    private unsafe List<IPoint3> GetPoints(MultiPatch multiPatch, int partIndex)
    {
      // A part spans from its start index to IndexOfLastPoint; an inverted range, or one running
      // past the points or heights arrays, yields an empty list.
      var firstPoint = multiPatch.Parts[partIndex];
      var lastPoint = multiPatch.IndexOfLastPoint(partIndex);
      if (firstPoint < 0 || lastPoint < firstPoint || lastPoint >= multiPatch.Points.Length || lastPoint >= multiPatch.Heights.Length)
      {
        return new List<IPoint3>();
      }

      var vertices = new List<IPoint3>(lastPoint - firstPoint + 1);
      // Both arrays are pinned at the first point so the points and heights are walked in step;
      // the list is sized to lastPoint - firstPoint + 1.
      fixed (Point* points = &multiPatch.Points[firstPoint])
      {
        fixed (double* heights = &multiPatch.Heights[firstPoint])
        {
          var p = points;
          var h = heights;
          for (var i = firstPoint; i <= lastPoint; ++i, ++p, ++h)
          {
            vertices.Add(this.CreatePoint3(p->X, p->Y, *h));
          }
        }
      }

      return vertices;
    }

    /// <summary>
    /// Process coordinate system components.
    /// </summary>
    /// <param name="transformationSet">Transformation set.</param>
    /// <param name="unit">Unit.</param>
    private void ProcessCoordinateSystemComponents(ITransformationSet transformationSet, ICatalogOperationUnit unit)
    {
      // Each component of the set is offered to its manager; when TryGet returns true, the object
      // it leaves in the ref variable replaces the set's component.
      this.PutGeoidModel(transformationSet, unit);

      Ellipsoid ellipsoid = (Ellipsoid)transformationSet.Ellipsoid;
      if (ellipsoid != null && EllipsoidManager.Instance.TryGetEllipsoid(unit, ref ellipsoid))
      {
        transformationSet.Ellipsoid = ellipsoid;
      }

      var projection = (Projection)transformationSet.Projection;
      if (projection != null && ProjectionManager.Instance.TryGetProjection(unit, ref projection))
      {
        transformationSet.Projection = projection;
      }

      Transformation transformation = (Transformation)transformationSet.DatumTransformation;
      if (transformation != null && TransformationManager.Instance.TryGetTransformation(unit, ref transformation))
      {
        transformationSet.DatumTransformation = transformation;
      }
    }

    /// <summary>
    /// Put coordinate system.
    /// </summary>
    /// <param name="prjFileReader">Prj file reader.</param>
    /// <param name="catalogOperationUnit">Catalog operation unit.</param>
    private void PutCoordinateSystem(PrjFileReader prjFileReader, ICatalogOperationUnit catalogOperationUnit)
    {
      // The connector's transformation set takes precedence; the projection file is used only when
      // the connector is absent or has none.
      var importedTransformationSet = this.zenoConnector?.TransformationSet ?? prjFileReader?.CreateTransformationSet(catalogOperationUnit);
      if (importedTransformationSet == null)
      {
        return;
      }

      this.ProcessCoordinateSystemComponents(importedTransformationSet, catalogOperationUnit);

      var transformationSets = catalogOperationUnit.Get<TransformationSet>();
      // An existing set with the same name that the comparer judges equal is reused and gains this
      // data source as an owner, so no duplicate set is stored.
      var transformationSet = transformationSets.FirstOrDefault(trfSet => string.Equals(trfSet.Name, importedTransformationSet.Name) && TransformationSetComparer.Instance.Equals(trfSet, importedTransformationSet));

      if (transformationSet != null)
      {
        transformationSet.AddOwner(this.dataSource);
        catalogOperationUnit.Put(transformationSet, true);
        return;
      }

      // A new set is given names unique among the stored sets, owned by this data source, and
      // grouped under it if it has no group yet.
      importedTransformationSet.EnsureUniqueNames(transformationSets.OfType<ITransformationSet>().ToList());
      importedTransformationSet.AddOwner(this.dataSource);
      if (((IGroupable)importedTransformationSet).DataSource == null)
      {
        ((IGroupable)importedTransformationSet).DataSource = this.dataSource;
      }

      catalogOperationUnit.Put((TransformationSet)importedTransformationSet, true);
    }

    /// <summary>
    /// Put features.
    /// </summary>
    /// <param name="featureEntities">Feature entities.</param>
    /// <param name="catalogOperationUnit">Catalog operation unit.</param>
    private void PutFeatures(IEnumerable<FeatureEntity> featureEntities, ICatalogOperationUnit catalogOperationUnit)
    {
      // The prefix is the file name without extension followed by the divider, and every numbered
      // id shares it.
      var namePrefix = Path.GetFileNameWithoutExtension(this.DataSource.Name) + Messages.FeatureIdDivider;
      var featureId = string.Empty;
      var ids = new HashSet<string>();

      foreach (var numberedFeature in featureEntities)
      {
        if (this.zenoConnector != null)
        {
          // Only with a connector does each feature get the next numbered name not yet in ids,
          // starting from empty, and move to the thematic layer; otherwise features are stored
          // unchanged.
          featureId = NumberedNameBuilder.GetNextName(featureId, ids, namePrefix);
          ids.Add(featureId);
          numberedFeature.Layer = this.thematicLayer;
          numberedFeature.FeatureId = featureId;
        }

        catalogOperationUnit.Put(numberedFeature, true);
      }
    }

    /// <summary>
    /// Put geoid model.
    /// </summary>
    /// <param name="transformationSet">Transformation set.</param>
    /// <param name="unit">Unit.</param>
    private void PutGeoidModel(ITransformationSet transformationSet, ICatalogOperationUnit unit)
    {
      // Only a concrete geoid model whose file name is set and exists on disk is imported; in
      // every other case the set keeps its current model.
      if (!(transformationSet.GeoidModel is GeoidModel geoidModel))
      {
        return;
      }

      var fileName = geoidModel.FileName;
      if (string.IsNullOrEmpty(fileName))
      {
        return;
      }

      if (!File.Exists(fileName))
      {
        return;
      }

      // The model returned through ref replaces the set's geoid model only when the import
      // succeeds.
      if (!GeoidModelManager.Instance.ImportGeoidModel(unit, fileName, ref geoidModel))
      {
        return;
      }

      transformationSet.GeoidModel = geoidModel;
    }
  }
}
