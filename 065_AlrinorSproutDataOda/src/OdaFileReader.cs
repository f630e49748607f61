/*
 * Imports a drawing file through the Teigha database API into Sprout model entities, either
 * putting them into the data context's catalog or passing them to a callback. Import brackets all
 * library work between odInitialize and odUninitialize. ReadDatabase builds the style and entity
 * readers, reads the layer table, then walks model space: ReadEntity sends block references to
 * ReadBlockReference and other entities through the entity reader. Faces are gathered into
 * per-layer quad lists and become meshes afterwards. Blocks are cached by name, and layers that no
 * entity uses are still imported. Line types come from the line type table, or from the parsed
 * file itself when IsLin() is true.
 */
namespace Alrinor.Sprout.Data.Oda
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Media.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;

    using Area = Alrinor.Sprout.Dom.Features.Area;

    using NLog;

    using Teigha.Core;
    using Teigha.TD;

    internal sealed partial class OdaFileReader : OdaFile
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Cache of converted block definitions keyed by block name. ReadBlockReference fills it
        /// through GetOrAdd, so each block definition is converted by GetBlock once per reader,
        /// however many references point to it.
        /// </summary>
        private readonly Dictionary<string, Block> blocks;

        /// <summary>
        /// Fallback layer that GetEntityLayer returns when an entity's layer name is null or not in
        /// the layer table.
        /// </summary>
        private readonly Layer layerZero;

        /// <summary>
        /// Faces met while reading model space, grouped by layer name. They are turned into one
        /// mesh per layer after the model space walk, then cleared.
        /// </summary>
        private readonly Dictionary<string, QuadList> quadLists;

        /// <summary>
        /// Created in ReadDatabase and used by GetBlock, ReadEntity and ReadBlockReference, so
        /// those methods must only run after ReadDatabase has set it.
        /// </summary>
        private EntityReader entityReader;

        /// <summary>
        /// Created in ReadDatabase from the line type table before the layer table is read, because
        /// ReadLayerTable and ReadLineTypes both call into it.
        /// </summary>
        private EntityStyleReader entityStyleReader;

        /// <summary>
        /// Layers read from the layer table, keyed by their table name. Starts empty so that
        /// GetEntityLayer works before any database is read.
        /// </summary>
        private Dictionary<string, Layer> layers;

        /// <summary>
        /// Starts as a copy of the layers. GetEntityLayer removes each name it resolves, so after
        /// model space is read only layers that no entity referenced are left, and these are put
        /// into the catalog separately.
        /// </summary>
        private Dictionary<string, Layer> unusedLayers;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Private so that readers are only made by the static Open methods, which hold the shared
        /// lock while constructing and reading.
        /// </summary>
        private OdaFileReader(DataContext dataContext, string fileName)
            : base(dataContext, fileName)
        {
            this.blocks = new Dictionary<string, Block>();
            this.quadLists = new Dictionary<string, QuadList>();
            this.layers = new Dictionary<string, Layer>();
            this.unusedLayers = new Dictionary<string, Layer>();

            // Built with the default layer name and the configured layer-zero style, and tied to
            // this file's data source like every other imported entity.
            this.layerZero = new Layer
                                 {
                                     Name = Strings.DefaultLayerName, 
                                     LayerKind = LayerKind.Normal, 
                                     Style = Settings.Instance.LayerZeroStyle, 
                                     DataSource = this.DataSource
                                 };
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns display details for a file: name, size and last write time for every file, plus
        /// file version and insertion units when the file can be opened as a drawing. An OdError
        /// while reading is logged and rethrown as InvalidDataException carrying the library's
        /// error description.
        /// </summary>
        public static Dictionary<string, string> GetDetails(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // FileInfo is built before any library call, so a missing file fails here on Length
            // rather than inside the library.
            var fileInfo = new FileInfo(fileName);
            string fileSize = FileSizeConverter.ToDisplayString(fileInfo.Length);
            var info = new Dictionary<string, string>
                           {
                               { Strings.FileName, Path.GetFileName(fileName) }, 
                               { Strings.FileSize, fileSize }, 
                               {
                                   Strings.LastModified, 
                                   DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime)
                               }, 
                           };

            // Files for which IsLin() is true are not opened as drawings, so only the three basic
            // entries are returned.
            if (fileInfo.IsLin())
            {
                return info;
            }

            using (var services = new RxSystemServicesImpl())
            {
                using (var hostAppServices = new OdaHostAppServices())
                {
                    // The library is initialised for this call alone and uninitialised in the
                    // finally block below, whether or not reading succeeds.
                    TD_Db.odInitialize(services);

                    try
                    {
                        using (OdDbDatabase database = hostAppServices.readFile(fileName, true, true))
                        {
                            if (database != null)
                            {
                                info.Add(Strings.FileVersion, database.originalFileVersion().ToVersionString());
                                // The insertion units are converted with no import options or unit
                                // settings, so the reported unit reflects only the file's own
                                // INSUNITS value.
                                info.Add(
                                    Strings.InsUnit, 
                                    EnumTranslationProvider.GetTranslation(database.getINSUNITS().ToLinearUnit(null, null)));
                            }
                        }
                    }
                    catch (OdError error)
                    {
                        // The numeric error code is translated to text through the host services
                        // before logging, and the same text becomes the message of the rethrown
                        // exception.
                        Logger.Error(
                            CultureInfo.InvariantCulture, 
                            Strings.FileLoadError + hostAppServices.getErrorDescription((uint)error.code()));
                        throw new InvalidDataException(hostAppServices.getErrorDescription((uint)error.code()), error);
                    }
                    finally
                    {
                        TD_Db.odUninitialize();
                    }
                }
            }

            return info;
        }

        public static OdaFile OpenAndImport(DataContext dataContext, string fileName)
        {
            return OpenAndImport(dataContext, fileName, null);
        }

        /// <summary>
        /// Validates the arguments, then constructs the reader and runs Import under SyncRoot, so
        /// only one import at a time passes through the library initialise and uninitialise
        /// bracket. A null options value means block references are exploded only for the name
        /// cases listed in ReadBlockReference.
        /// </summary>
        public static OdaFile OpenAndImport(DataContext dataContext, string fileName, OdaFileOptions options)
        {
            if (dataContext == null)
            {
                throw new ArgumentNullException("dataContext");
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // A missing file is reported as FileNotFoundException before the library is touched.
            if (!new FileInfo(fileName).Exists)
            {
                throw new FileNotFoundException(fileName);
            }

            OdaFileReader result;

            lock (SyncRoot)
            {
                result = new OdaFileReader(dataContext, fileName);
                result.Import(options);
            }

            return result;
        }

        /// <summary>
        /// Reads the file's entities without import options, using the same argument checks as
        /// OpenAndImport and the shared lock around construction and reading.
        /// </summary>
        public static IEnumerable<IEntity> OpenAndReadEntities(DataContext dataContext, string fileName)
        {
            if (dataContext == null)
            {
                throw new ArgumentNullException("dataContext");
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException(fileName);
            }

            lock (SyncRoot)
            {
                var reader = new OdaFileReader(dataContext, fileName);
                return reader.ReadEntities(null);
            }
        }

        /// <summary>
        /// Same as the overload above but passes typeFilter through to ReadEntities so the result
        /// can be limited to the given entity types.
        /// </summary>
        public static IEnumerable<IEntity> OpenAndReadEntities(
            DataContext dataContext, 
            string fileName, 
            params Type[] typeFilter)
        {
            if (dataContext == null)
            {
                throw new ArgumentNullException("dataContext");
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException(fileName);
            }

            lock (SyncRoot)
            {
                var reader = new OdaFileReader(dataContext, fileName);
                return reader.ReadEntities(null, typeFilter);
            }
        }

        public static void ReadOptionSettings(string inputFile, OdaFileOptions options)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds one mesh from all quads of a layer and yields it. A QuadMesh is kept unless
        /// GetMeshKind reports Triangle, in which case its triangles are rebuilt as a TinMesh;
        /// either way normals are computed per plane before the single result is yielded. Being an
        /// iterator, nothing runs until the caller enumerates it.
        /// </summary>
        private static IEnumerable<IShape> CreateFromQuads(IEnumerable<Quad> quads)
        {
            var mesh = new QuadMesh(DimensionKind.XYZ);
            foreach (Quad quad in quads)
            {
                mesh.Add(quad);
            }

            Mesh result = mesh.GetMeshKind() != MeshKind.Triangle ? mesh : new TinMesh(mesh.GetTriangles());
            result.CalculateNormals(MeshNormalCalculationMethod.Plane);
            yield return result;
        }

        /// <summary>
        /// Tells whether path lies under directory. Both are made absolute, and the directory gets
        /// exactly one trailing separator, so /data/a matches /data/a/x.shx but not /data/ab/x.shx.
        /// The comparison ignores case.
        /// </summary>
        private static bool IsInDirectory(string directory, string path)
        {
            string basePath = Path.GetFullPath(directory)
                                  .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                              + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Yields only those parsed line styles whose names exist in the line type table, that is,
        /// the ones the database accepted when the temporary file was loaded. The comparison uses
        /// the table's own lookup, not the dictionary's comparer.
        /// </summary>
        private static IEnumerable<LineStyle> ReadLineTypes(
            OdDbLinetypeTable lineTypeTable, 
            Dictionary<string, LineStyle> lineStyles)
        {
            foreach (var item in lineStyles)
            {
                if (!lineTypeTable.has(item.Key))
                {
                    continue;
                }

                using (var lineTypeTableRecord = (OdDbLinetypeTableRecord)lineTypeTable.getAt(item.Key).safeOpenObject())
                {
                    LineStyle lineStyle = item.Value;
                    yield return lineStyle;
                }
            }
        }

        /// <summary>
        /// Converts one styled shape to an entity on the given layer and hands it to the unit, the
        /// callback, or both. A null unit or null action is simply skipped, so callers can import
        /// to the catalog, stream to a callback, or do both.
        /// </summary>
        private void AddToCatalog(
            ICatalogOperationUnit unit, 
            Action<IEntity> action, 
            OdaStyledShape styledShape, 
            ILayer layer)
        {
            // A null styled shape or one without a shape produces nothing.
            if (styledShape?.Shape == null)
            {
                return;
            }

            AxisAlignedBox boundingBox = styledShape.Shape.GetBoundingBox();
            // Shapes whose bounding box extent is longer than 1e9 are dropped, so for example a
            // line spanning 2e9 units on any axis is not imported.
            if (boundingBox.Extend.Length() > 1e9)
            {
                return;
            }

            IEntity entity = this.GetEntity(styledShape, layer);
            // Only entities that report themselves valid are passed on; a null result from
            // GetEntity is ignored.
            if (entity != null && entity.IsValid)
            {
                if (unit != null)
                {
                    unit.Put(entity, false);
                }

                if (action != null)
                {
                    action(entity);
                }
            }
        }

        /// <summary>
        /// Converts a block table record into a Block, or returns null when the record yields no
        /// styled content. Attribute definitions become the block's attribute definitions; every
        /// other entity is read with no block reference and added to a composite shape. Faces are
        /// collected into a dictionary local to this call so they never mix with model space faces.
        /// </summary>
        private Block GetBlock(OdDbBlockTableRecord blockTableRecord)
        {
            var compositeShape = new CompositeShape { CompositeShapeKind = CompositeShapeKind.Undefined };
            var blockSurfaceQuadLists = new Dictionary<string, QuadList>();
            var attributeDefinitions = new List<IBlockAttributeDefinition>();
            using (var iterator = blockTableRecord.newIterator())
            {
                iterator.start();
                while (!iterator.done())
                {
                    using (OdDbObjectId objectId = iterator.objectId())
                    {
                        using (var entity = OdDbEntity.cast(objectId.safeOpenObject()))
                        {
                            if (entity != null)
                            {
                                // Attribute definitions are kept apart from the geometry, so a
                                // block holding only attribute definitions adds nothing to the
                                // composite shape.
                                var attributeDefinition = entity as OdDbAttributeDefinition;
                                if (attributeDefinition != null)
                                {
                                    BlockAttributeDefinition blockAttributeDefinition =
                                        this.entityReader.CreateBlockAttributeDefinition((attributeDefinition));
                                    // The attribute's feature keeps its default layer unless the
                                    // definition names its own layer.
                                    if (!attributeDefinition.IsDefaultLayer())
                                    {
                                        blockAttributeDefinition.Feature.Layer =
                                            this.GetEntityLayer((attributeDefinition));
                                    }

                                    attributeDefinitions.Add(blockAttributeDefinition);
                                }
                                else
                                {
                                    // Passing the local dictionary here means faces of this block
                                    // are grouped per layer and added below as quad lists, instead
                                    // of going into the model space quadLists.
                                    OdaStyledShape styledShape = this.ReadEntity(
                                        entity, 
                                        null, 
                                        blockSurfaceQuadLists);
                                    if (styledShape != null)
                                    {
                                        compositeShape.Add(styledShape, true);
                                    }
                                }
                            }

                            // The iterator is advanced inside the loop body for every entity,
                            // including ones that are not entities at all, so the loop always
                            // moves forward.
                            iterator.step();
                        }
                    }
                }
            }

            // Each layer's collected faces become one styled shape whose stroke and shading
            // colours follow the layer, with the layer style as its base.
            foreach (var blockSurfaceQuadList in blockSurfaceQuadLists)
            {
                Layer layer = this.GetEntityLayer(blockSurfaceQuadList.Key);
                var styledShape = new OdaStyledShape(
                    blockSurfaceQuadList.Value, 
                    new FeatureStyle((IShapeStyle)layer.Style)
                        {
                            StrokeColor = Color.ByLayer, ShadingColor = Color.ByLayer
                        }, 
                    new FeatureStylePicker(FeatureStyleSource.Layer));
                compositeShape.Add(styledShape, true);
            }

            // A block with no styles in its composite shape is reported as null, and
            // ReadBlockReference then skips references to it.
            if (compositeShape.StyleCount == 0)
            {
                return null;
            }

            string name = blockTableRecord.getName();
            string comments = blockTableRecord.comments();
            byte[] thumbnail = null;
            // The preview icon, when present, is turned into a standalone BMP by putting a 14-byte
            // file header in front of the icon bytes. The header holds the signature bytes, the
            // total length at offset 2 and the pixel data offset at offset 10, computed as 14 plus
            // the first byte of the icon data.
            if (blockTableRecord.hasPreviewIcon())
            {
                using (var binaryData = new OdBinaryData())
                {
                    blockTableRecord.getPreviewIcon(binaryData);
                    byte[] bitmapBytes = binaryData.ToArray();
                    // Example: icon data of 1000 bytes gives a 1014-byte array with the icon
                    // copied from index 14 onward.
                    thumbnail = new byte[14 + bitmapBytes.Length];
                    Array.Copy(bitmapBytes, 0, thumbnail, 14, bitmapBytes.Length);

                    /* Begin of bitmap file header */
                    thumbnail[0] = 0x42; // type = MB because type is a word and has to be reversed do not change this to 4D!;
                    thumbnail[1] = 0x4d; // same as above!

                    /* Write size */
                    Array.Copy(BitConverter.GetBytes(thumbnail.Length), 0, thumbnail, 2, 4);

                    /* Write offset */
                    Array.Copy(BitConverter.GetBytes(14 + bitmapBytes[0]), 0, thumbnail, 10, 4);

                    /* End of Header */
                }
            }

            // The block takes the reader's coordinate reference system and data source like every
            // other imported entity.
            var result = new Block { Name = name, CRS = this.CRS, DataSource = this.DataSource };

            // Empty comments are stored as null rather than as an empty description.
            result.Description = string.IsNullOrEmpty(comments) ? null : comments;
            result.Origin = blockTableRecord.origin().ToVector3D();
            result.PreviewThumbnail = thumbnail;
            result.Shape = compositeShape;

            // Attribute definitions are only assigned when there is at least one, so blocks
            // without them keep the property's default.
            if (attributeDefinitions.Any())
            {
                result.AttributeDefinitions = attributeDefinitions;
            }

            return result;
        }

        /// <summary>
        /// Maps a styled shape to a feature type by testing its shape in a fixed order: point,
        /// curve, solid, mesh, face, label, symbol, and otherwise a generic figure. The first match
        /// wins, so a shape implementing several of these interfaces takes the earliest type in
        /// that order.
        /// </summary>
        private IEntity GetEntity(OdaStyledShape styledShape, ILayer layer)
        {
            if (styledShape == null)
            {
                return null;
            }

            // Points become technical points with a position in the reader's reference system;
            // they carry no style or style picker.
            var point = styledShape.Shape as Point3;
            if (point != null)
            {
                var feature = new TechnicalPoint
                                  {
                                      Position =
                                          new Position(point) { CRS = this.CRS }, 
                                      DataSource = this.DataSource
                                  };
                // The layer is attached through the abstract point rather than set directly on the
                // feature.
                feature.AbstractPoint = new VirtualAbstractPoint(layer);
                return feature;
            }

            // Curves become lines carrying the shape's style and style picker; the shape style is
            // cast to FeatureStyle, which throws if it is another style type.
            var curve = styledShape.Shape as ICurve;
            if (curve != null)
            {
                var feature = new Line { Shape = curve, CRS = this.CRS, DataSource = this.DataSource };
                feature.Layer = layer;
                feature.StylePicker = styledShape.StylePicker;
                feature.Style = (FeatureStyle)styledShape.ShapeStyle;
                return feature;
            }

            var solid = styledShape.Shape as ISolid;
            if (solid != null)
            {
                var feature = new Figure { Shape = solid, CRS = this.CRS, DataSource = this.DataSource };
                feature.Layer = layer;
                feature.StylePicker = styledShape.StylePicker;
                feature.Style = (FeatureStyle)styledShape.ShapeStyle;
                return feature;
            }

            // Meshes, including the per-layer meshes built from faces, become surfaces.
            var surface = styledShape.Shape as IMesh;
            if (surface != null)
            {
                IFeatureStylePicker stylePicker = styledShape.StylePicker ?? new FeatureStylePicker();
                stylePicker.ShadingColorSource = FeatureStyleSource.Layer;

                var feature = new Surface { Shape = surface, CRS = this.CRS, DataSource = this.DataSource };
                feature.Layer = layer;
                feature.StylePicker = styledShape.StylePicker;
                feature.Style = (FeatureStyle)styledShape.ShapeStyle;
                // Surfaces are always set to flat shading.
                feature.MeshingMethod = MeshingMethod.FlatShading;
                return feature;
            }

            var area = styledShape.Shape as IFace;
            if (area != null)
            {
                var feature = new Area { Shape = area, CRS = this.CRS, DataSource = this.DataSource };
                feature.Layer = layer;
                feature.StylePicker = styledShape.StylePicker;
                feature.Style = (FeatureStyle)styledShape.ShapeStyle;
                return feature;
            }

            var label = styledShape.Shape as Alrinor.Sprout.Geometry.Shapes.Label;
            if (label != null)
            {
                var feature = new Alrinor.Sprout.Dom.Features.Label { Shape = label, CRS = this.CRS, DataSource = this.DataSource };
                feature.Layer = layer;
                feature.StylePicker = styledShape.StylePicker;
                feature.Style = (FeatureStyle)styledShape.ShapeStyle;
                return feature;
            }

            var symbol = styledShape.Shape as Alrinor.Sprout.Geometry.Shapes.Symbol;
            if (symbol != null)
            {
                var feature = new Alrinor.Sprout.Dom.Features.Symbol { Shape = symbol, CRS = this.CRS, DataSource = this.DataSource };
                feature.Layer = layer;
                feature.StylePicker = styledShape.StylePicker;
                feature.Style = (FeatureStyle)styledShape.ShapeStyle;
                return feature;
            }
            else
            {
                // Any shape that matched none of the tests is still imported, as a generic figure.
                var feature = new Figure { Shape = styledShape.Shape, CRS = this.CRS, DataSource = this.DataSource };
                feature.Layer = layer;
                feature.StylePicker = styledShape.StylePicker;
                feature.Style = (FeatureStyle)styledShape.ShapeStyle;
                return feature;
            }
        }

        /// <summary>
        /// Resolves the layer by the entity's layer name, with the same fallback and bookkeeping as
        /// the name overload.
        /// </summary>
        private Layer GetEntityLayer(OdDbEntity entity)
        {
            return this.GetEntityLayer(entity.layer());
        }

        /// <summary>
        /// Looks a layer up by name and marks it as used. Unknown or null names fall back to the
        /// default layer, which is never removed from or added to the unused set.
        /// </summary>
        private Layer GetEntityLayer(string name)
        {
            Layer entityLayer;
            if (name != null && this.layers.TryGetValue(name, out entityLayer))
            {
                // Removing the name here is what stops ReadDatabase from putting this layer into
                // the catalog a second time as an unused layer.
                this.unusedLayers.Remove(name);
                return entityLayer;
            }

            return this.layerZero;
        }

        /// <summary>
        /// Runs one import between odInitialize and odUninitialize. Files for which IsLin() is true
        /// are read as line type definitions into a fresh metric database and stored as line
        /// styles; every other file is read as a drawing and passed to ReadDatabase with catalog
        /// import turned on.
        /// </summary>
        private void Import(OdaFileOptions options)
        {
            using (var services = new RxSystemServicesImpl())
            {
                using (var hostAppServices = new OdaHostAppServices())
                {
                    TD_Db.odInitialize(services);

                    try
                    {
                        // This branch never reads layers or geometry; it only produces line
                        // styles.
                        if (this.FileInfo.IsLin())
                        {
                            // An empty database is needed only so loadLineTypeFile has somewhere
                            // to load the definitions and check them.
                            using (OdDbDatabase database = hostAppServices.createDatabase(true, MeasurementValue.kMetric))
                            {
                                using (
                                    ICatalogOperationUnit unit = this.DataContext.Catalog.BeginReadWrite())
                                {
                                    // Existing catalog line styles are indexed case-insensitively,
                                    // so a new style named dashed meets an existing DASHED.
                                    var lineStyles = unit.Get<LineStyle>().ToDictionary(
                                        lineStyle => lineStyle.Name, 
                                        lineStyle => lineStyle, 
                                        StringComparer.InvariantCultureIgnoreCase);

                                    foreach (LineStyle lineStyle in this.ReadLineTypes(database))
                                    {
                                        LineStyle existing;
                                        // When a style of the same name is already in the catalog,
                                        // the existing entry and the new style are passed to
                                        // PartialCloneFrom at Entity level before the new style is
                                        // put.
                                        if (lineStyles.TryGetValue(lineStyle.Name, out existing))
                                        {
                                            CloneFactory.Default.PartialCloneFrom<Entity>(new CloningContext(), lineStyle, existing);
                                        }

                                        unit.Put(lineStyle, true);
                                    }
                                }
                            }

                            return;
                        }

                        // The drawing is read from the full path of the reader's FileInfo.
                        using (OdDbDatabase database = hostAppServices.readFile(this.FileInfo.FullName, true, false))
                        {
                            if (database != null)
                            {
                                // Fields are evaluated before reading so that field-based values
                                // in the drawing are current when entities and attributes are
                                // converted.
                                TD_Db.oddbEvaluateFields(database, 1);
                                this.ReadDatabase(true, null, database, options);
                            }
                        }
                    }
                    catch (OdError error)
                    {
                        Logger.Error(
                            CultureInfo.InvariantCulture, 
                            Strings.FileLoadError
                            + hostAppServices.getErrorDescription((uint)error.code()));
                        // Library errors are logged and rethrown as InvalidDataException with the
                        // library's error description as message and the original error as inner
                        // exception.
                        throw new InvalidDataException(hostAppServices.getErrorDescription((uint)error.code()), error);
                    }
                    finally
                    {
                        // A failure while uninitialising is only logged, so it cannot replace an
                        // exception already leaving the try block.
                        try
                        {
                            TD_Db.odUninitialize();
                        }
                        catch (OdError e)
                        {
                            Logger.Error(
                                CultureInfo.InvariantCulture, 
                                Strings.FileLoadError
                                + hostAppServices.getErrorDescription((uint)e.code()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Imports one block reference, either exploded into its parts or as a BlockReferenceEntity
        /// pointing at a cached Block. Only references whose definition is not an xref or is a
        /// resolved xref are imported. Unloaded, unreferenced and unresolved xrefs are logged as
        /// warnings, and a missing xref file is logged as an error.
        /// </summary>
        private void ReadBlockReference(
            ICatalogOperationUnit unit, 
            Action<IEntity> action, 
            OdDbBlockReference blockReference, 
            OdaFileOptions options)
        {
            using (OdDbObjectId blockTableRecordId = blockReference.blockTableRecord())
            {
                using (OdDbObject blockTableRecordObject = blockTableRecordId.safeOpenObject())
                {
                    var blockTableRecord = blockTableRecordObject as OdDbBlockTableRecord;

                    if (blockTableRecord != null)
                    {
                        string name = blockTableRecord.getName();
                        var xrefStatus = blockTableRecord.xrefStatus();
                        switch (xrefStatus)
                        {
                            case XrefStatus.kXrfNotAnXref:
                            case XrefStatus.kXrfResolved:
                                // Exploding is only tried for explodable definitions; the others
                                // always become block references.
                                if (blockTableRecord.explodable())
                                {
                                    // Because && binds tighter than ||, a reference is exploded
                                    // when its block name is empty, when the name starts with *A
                                    // in any case, or when options are given and
                                    // ExplodeBlockReferences is set.
                                    if (string.IsNullOrEmpty(name) || name.StartsWith("*A", StringComparison.OrdinalIgnoreCase) || options != null
                                        && options.ExplodeBlockReferences)
                                    {
                                        using (var entities = new OdRxObjectPtrArray())
                                        {
                                            // Exploded parts that are invisible or erased are
                                            // skipped; the rest go through ReadEntity with this
                                            // reference, so nested references are exploded or
                                            // referenced in turn.
                                            if (blockReference.explodeGeometry(entities) == OdResult.eOk)
                                            {
                                                foreach (
                                                    var explodedEntity in
                                                        entities.OfType<OdDbEntity>())
                                                {
                                                    if (
                                                        explodedEntity.visibility() != Visibility.kInvisible
                                                        && !
                                                             explodedEntity.isErased())
                                                    {
                                                        this.ReadEntity(
                                                            unit, 
                                                            action, 
                                                            explodedEntity, 
                                                            blockReference, 
                                                            options);
                                                    }
                                                }

                                                // After a successful explode the switch is left, so
                                                // no block reference entity is created for the same
                                                // reference.
                                                break;
                                            }

                                            // This break is reached when exploding did not return
                                            // eOk; the switch is left there as well, so that
                                            // reference produces no entity.
                                            break;
                                        }
                                    }
                                }

                                // The block definition is converted once per name and reused; a
                                // null block, one without styled content, means the reference is
                                // skipped.
                                Block block = this.blocks.GetOrAdd(name, nameOfBlock => this.GetBlock(blockTableRecord));
                                if (block != null)
                                {
                                    // The full block transform is kept for rotation and scale, but
                                    // its translation is replaced by the reference position
                                    // converted by the entity reader.
                                    Matrix4D blockTransform = blockReference.blockTransform().ToMatrix4D();
                                    blockTransform.Translation = this.entityReader.CreateVector3D(blockReference.position());
                                    var entity = new BlockReferenceEntity
                                                     {
                                                         Block = block, 
                                                         BlockTransform = blockTransform, 
                                                         DataSource = this.DataSource
                                                     };
                                    entity.Layer = this.GetEntityLayer(blockReference);
                                    // The style reader returns the reference's style and, through
                                    // the out parameter, which of its parts come from the layer or
                                    // the block.
                                    entity.Style =
                                        (FeatureStyle)this.entityStyleReader.Read(blockReference, null, out var featureStylePicker);
                                    entity.StylePicker = featureStylePicker;

                                    using (OdDbObjectIterator blockReferenceAttributeIterator =
                                        blockReference.attributeIterator())
                                    {
                                        blockReferenceAttributeIterator.start();
                                        while (!blockReferenceAttributeIterator.done())
                                        {
                                            var attribute = blockReferenceAttributeIterator.entity() as OdDbAttribute;
                                            // Attributes with an empty or missing tag, and items
                                            // that are not attributes, are skipped.
                                            if (!string.IsNullOrEmpty(attribute?.tag()))
                                            {
                                                BlockAttribute blockAttribute =
                                                    this.entityReader.CreateAttribute(attribute, blockReference);
                                                // As in GetBlock, the attribute's feature keeps its
                                                // default layer unless the attribute names its own
                                                // layer.
                                                if (!attribute.IsDefaultLayer())
                                                {
                                                    blockAttribute.Feature.Layer = this.GetEntityLayer(attribute);
                                                }

                                                // The attribute list is only created when the first
                                                // attribute is found, so references without
                                                // attributes keep a null list.
                                                if (entity.Attributes == null)
                                                {
                                                    entity.Attributes = new List<IBlockAttribute>();
                                                }

                                                entity.Attributes.Add(blockAttribute);
                                            }

                                            blockReferenceAttributeIterator.step();
                                        }

                                        // The reference entity is handed on only after all
                                        // attributes have been added to it.
                                        if (unit != null)
                                        {
                                            unit.Put(entity, false);
                                        }

                                        if (action != null)
                                        {
                                            action(entity);
                                        }
                                    }
                                }

                                break;
                            // These xref states leave nothing to import; they are only logged, as
                            // warnings.
                            case XrefStatus.kXrfUnloaded:
                            case XrefStatus.kXrfUnreferenced:
                            case XrefStatus.kXrfUnresolved:
                                Logger.Warn(
                                    CultureInfo.InvariantCulture, 
                                    Strings.FileLoadErrorMissingBlock, 
                                    blockTableRecord.getName(), 
                                    blockTableRecord.xrefStatus());
                                break;
                            // A missing xref file is logged at error level, but the import still
                            // goes on with the next entity.
                            case XrefStatus.kXrfFileNotFound:
                                Logger.Error(
                                    CultureInfo.InvariantCulture, 
                                    Strings.FileLoadErrorMissingBlock, 
                                    blockTableRecord.getName(), 
                                    blockTableRecord.xrefStatus());
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts every named block definition, except names starting with *A, into a Block and
        /// returns the non-null ones. The list is built in full before it is returned.
        /// </summary>
        private IEnumerable<Block> ReadBlockTable(OdDbDatabase database)
        {
            var blockTableRecords = new List<Block>();

            using (OdDbObjectId blockTableId = database.getBlockTableId())
            {
                using (OdDbObject blockTableObject = blockTableId.safeOpenObject())
                {
                    var blockTable = blockTableObject as OdDbBlockTable;

                    if (blockTable != null)
                    {
                        using (OdDbSymbolTableIterator symbolTableBlockIterator = blockTable.newIterator())
                        {
                            symbolTableBlockIterator.start();
                            while (!symbolTableBlockIterator.done())
                            {
                                using (OdDbObjectId symbolTableBlockId = symbolTableBlockIterator.getRecordId())
                                {
                                    using (OdDbObject symbolTableBlockObject = symbolTableBlockId.safeOpenObject())
                                    {
                                        var blockTableRecord = symbolTableBlockObject as OdDbBlockTableRecord;
                                        string name = blockTableRecord?.getName();

                                        // Records that are not block table records give a null
                                        // name here and are skipped with the excluded names.
                                        if (!string.IsNullOrEmpty(name)
                                            && !name.StartsWith("*A", StringComparison.OrdinalIgnoreCase))
                                        {
                                            Block block = this.GetBlock(blockTableRecord);
                                            if (block != null)
                                            {
                                                blockTableRecords.Add(block);
                                            }
                                        }
                                    }
                                }

                                symbolTableBlockIterator.step();
                            }
                        }
                    }
                }
            }

            return blockTableRecords;
        }

        /// <summary>
        /// Reads every visible, non-erased entity of one block table record, then turns the faces
        /// gathered in quadLists into one mesh per layer and adds those too.
        /// </summary>
        private void ReadBlockTable(
            ICatalogOperationUnit unit, 
            Action<IEntity> action, 
            OdDbBlockTableRecord blockTableRecord, 
            OdaFileOptions options)
        {
            using (OdDbObjectIterator blockTableRecordEntityIterator = blockTableRecord.newIterator())
            {
                blockTableRecordEntityIterator.start();
                while (!blockTableRecordEntityIterator.done())
                {
                    using (OdDbObjectId entityId = blockTableRecordEntityIterator.objectId())
                    {
                        using (var entity = OdDbEntity.cast(entityId.safeOpenObject()))
                        {
                            // Invisible and erased entities, and objects that are not entities,
                            // are never imported.
                            if (entity != null && entity.visibility() != Visibility.kInvisible && !entity.isErased())
                            {
                                this.ReadEntity(unit, action, entity, null, options);
                            }
                        }
                    }

                    blockTableRecordEntityIterator.step();
                }
            }

            // Meshes are added after all other entities of the record, and each takes its layer's
            // style with colours picked from the layer.
            foreach (var quadList in this.quadLists)
            {
                Layer layer = this.GetEntityLayer(quadList.Key);
                foreach (IShape shape in CreateFromQuads(quadList.Value))
                {
                    var shapeStyle = new FeatureStyle(layer.Style);
                    var styledShape = new OdaStyledShape(
                        shape, 
                        shapeStyle, 
                        new FeatureStylePicker(FeatureStyleSource.Layer));
                    this.AddToCatalog(unit, action, styledShape, layer);
                }
            }

            // Clearing here means faces from this record cannot show up again if another record is
            // read with the same reader.
            this.quadLists.Clear();
        }

        /// <summary>
        /// Finds the model space record in the block table and reads only that record; other blocks
        /// are reached only through references met in model space.
        /// </summary>
        private void ReadBlockTables(
            ICatalogOperationUnit unit, 
            Action<IEntity> action, 
            OdDbDatabase database, 
            OdaFileOptions options)
        {
            // A database without a block table yields no entities at all.
            if (database.getBlockTableId().IsEqual(OdDbObjectId.kNull))
            {
                return;
            }

            using (OdDbObjectId blockTableId = database.getBlockTableId())
            {
                using (OdDbObject blockTableObject = blockTableId.safeOpenObject())
                {
                    var blockTable = blockTableObject as OdDbBlockTable;

                    if (blockTable != null)
                    {
                        using (OdDbSymbolTableIterator symbolTableBlockIterator = blockTable.newIterator())
                        {
                            symbolTableBlockIterator.start();
                            while (!symbolTableBlockIterator.done())
                            {
                                using (OdDbObjectId symbolTableBlockId = symbolTableBlockIterator.getRecordId())
                                {
                                    using (OdDbObject symbolTableBlockObject = symbolTableBlockId.safeOpenObject())
                                    {
                                        var blockTableRecord = symbolTableBlockObject as OdDbBlockTableRecord;
                                        // The model space name is compared without regard to case.
                                        if (blockTableRecord != null
                                            && blockTableRecord.getName().Equals(
                                                BlockTableRecords.ModelSpace,
                                                StringComparison.OrdinalIgnoreCase))
                                        {
                                            this.ReadBlockTable(unit, action, blockTableRecord, options);
                                            // Reading stops after the first model space record is
                                            // found.
                                            return;
                                        }
                                    }
                                }

                                symbolTableBlockIterator.step();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the data source version, creates the style and entity readers, reads layers, then
        /// imports model space entities, unused layers and line types. With importToCatalog and a
        /// catalog present, all of them go through one read-write unit; otherwise the unit is null
        /// and entities and line styles go only to action.
        /// </summary>
        private void ReadDatabase(bool importToCatalog, Action<IEntity> action, OdDbDatabase database, OdaFileOptions options)
        {
            // The major version is the numeric value of the file version enum; the other parts are
            // zero and the readable text is kept separately.
            this.DataSource.Version = new VersionInfo
                                          {
                                              Major = (int)database.originalFileVersion(), 
                                              Minor = 0, 
                                              Revision = 0, 
                                              Patch = 0, 
                                              VersionText = database.originalFileVersion().ToVersionString()
                                          };

            Logger.Debug(
                CultureInfo.InvariantCulture, 
                Strings.ImportingFileMessage + database.getFilename() + " v"
                + database.originalFileVersion().ToVersionString() + "...");

            var unitSettings = this.DataContext.ProjectSettings?.UnitSettings;
            // Import options fall back to defaults when the data context holds none of this type,
            // so axis reversal then defaults to whatever OdaImportOptions sets.
            OdaImportOptions importOptions = this.DataContext.Options as OdaImportOptions ?? new OdaImportOptions();
            using (OdDbObjectId lineTypeTableId = database.getLinetypeTableId())
            {
                using (var lineTableType = (OdDbLinetypeTable)lineTypeTableId.safeOpenObject())
                {
                    // The style reader wraps the line type table, which stays open until this
                    // method ends, so every read that uses it must happen inside this block.
                    this.entityStyleReader = new EntityStyleReader(lineTableType);
                    // The linear unit comes from the file's INSUNITS value together with the
                    // import options and project unit settings; the angular unit comes from
                    // AUNITS.
                    this.entityReader = new EntityReader(
                        new EntityReaderContext
                            {
                                CoordinateReferenceSystem = this.CRS, 
                                LinearUnit =
                                    database.getINSUNITS()
                                        .ToLinearUnit(importOptions, unitSettings), 
                                AngularUnit = database.getAUNITS().ToAngularUnit(),
                                EntityStyleReader = this.entityStyleReader,
                                ReverseEastAxis = importOptions.ReverseEastAxis,
                                ReverseNorthAxis = importOptions.ReverseNorthAxis
                            });

                    // Layers must be read after the style reader exists, since each layer's style
                    // comes from it.
                    this.layers = this.ReadLayerTable(database);

                    // The unused set starts as a copy of all layers, and GetEntityLayer shrinks it
                    // while model space is read.
                    this.unusedLayers = new Dictionary<string, Layer>(this.layers);

                    if (importToCatalog && this.DataContext.Catalog != null)
                    {
                        using (ICatalogOperationUnit unit = this.DataContext.Catalog.BeginReadWrite())
                        {
                            this.ReadBlockTables(unit, action, database, options);

                            // Only after model space has been read does the unused set hold just
                            // the unreferenced layers; putting them earlier would store layers
                            // that entities also reference.
                            foreach (Layer unusedLayer in this.unusedLayers.Values)
                            {
                                unit.Put(unusedLayer, true);
                            }

                            // Line styles are put into the catalog with no callback, so action
                            // only receives entities in this branch.
                            this.ReadLineTypes(unit, null, lineTableType);
                        }
                    }
                    else
                    {
                        // Without a catalog, both entities and line styles reach the caller only
                        // through action.
                        this.ReadBlockTables(null, action, database, options);
                        this.ReadLineTypes(null, action, lineTableType);
                    }
                }
            }
        }

        private IEnumerable<IEntity> ReadEntities(OdaFileOptions options)
        {
            return this.ReadEntities(options, null);
        }

        /// <summary>
        /// Routes one entity: block references go to ReadBlockReference, everything else is
        /// converted to a styled shape and added on the entity's own layer. The blockReference
        /// argument is the reference being exploded, or null for entities read straight from model
        /// space.
        /// </summary>
        private void ReadEntity(
            ICatalogOperationUnit unit, 
            Action<IEntity> action, 
            OdDbEntity entity, 
            OdDbBlockReference blockReference, 
            OdaFileOptions options)
        {
            var nestedBlockReference = entity as OdDbBlockReference;
            if (nestedBlockReference != null)
            {
                this.ReadBlockReference(unit, action, nestedBlockReference, options);
                return;
            }

            // Faces go into the reader-wide quadLists here and return null, so they are added
            // later as meshes by ReadBlockTable rather than one by one.
            OdaStyledShape styledShape = this.ReadEntity(
                entity, 
                blockReference, 
                this.quadLists);
            if (styledShape != null)
            {
                var layer = this.GetEntityLayer(entity);
                this.AddToCatalog(unit, action, styledShape, layer);
            }
        }

        /// <summary>
        /// Converts one entity to a styled shape, except faces, which are added to the given
        /// per-layer quad lists and give null. Callers choose the dictionary, so block faces and
        /// model space faces stay apart.
        /// </summary>
        private OdaStyledShape ReadEntity(
            OdDbEntity entity, 
            OdDbBlockReference blockReference, 
            IDictionary<string, QuadList> quadLists)
        {
            // The face is read with its layer's style; looking the layer up also marks the layer
            // as used.
            var face = entity as OdDbFace;
            if (face != null)
            {
                string layerName = face.layer();
                Layer layer = this.GetEntityLayer(layerName);
                // A quad list is created the first time a layer name shows up, so each layer with
                // faces gets exactly one list.
                QuadList quadListForLayer = quadLists.GetOrAdd(layerName, s => new QuadList(DimensionKind.XYZ));
                quadListForLayer.Add(this.entityReader.ReadFace(face, blockReference, layer?.Style));
                return null;
            }

            // All other entity types are left to the entity reader, which may return null for
            // types it does not convert.
            return this.entityReader.ReadEntity(entity, blockReference);
        }

        /// <summary>
        /// Builds one Layer for each record in the layer table, keyed by layer name, with style and
        /// flags taken from the record. Returns null when the database has no block table.
        /// </summary>
        private Dictionary<string, Layer> ReadLayerTable(OdDbDatabase database)
        {
            var layerTableRecords = new Dictionary<string, Layer>();

            if (database.getBlockTableId().IsEqual(OdDbObjectId.kNull))
            {
                return null;
            }

            using (OdDbObjectId layerTableId = database.getLayerTableId())
            {
                using (OdDbObject layerTableObject = layerTableId.safeOpenObject())
                {
                    var layerTable = layerTableObject as OdDbLayerTable;

                    if (layerTable != null)
                    {
                        using (OdDbSymbolTableIterator symbolTableLayerIterator = layerTable.newIterator())
                        {
                            symbolTableLayerIterator.start();
                            while (!symbolTableLayerIterator.done())
                            {
                                using (OdDbObjectId symbolTableLayerId = symbolTableLayerIterator.getRecordId())
                                {
                                    using (OdDbObject symbolTableLayerObject = symbolTableLayerId.safeOpenObject())
                                    {
                                        var layerTableRecord = symbolTableLayerObject as OdDbLayerTableRecord;
                                        if (layerTableRecord != null)
                                        {
                                            // IsVisible is the inverse of the record's off flag;
                                            // frozen, locked and plottable are copied directly.
                                            var layer = new Layer
                                                            {
                                                                Name = layerTableRecord.getName(), 
                                                                LayerKind = LayerKind.Normal, 
                                                                Style =
                                                                    this.entityStyleReader.Read(layerTableRecord), 
                                                                IsVisible = !layerTableRecord.isOff(), 
                                                                IsLocked = layerTableRecord.isLocked(), 
                                                                IsPlottable =
                                                                    layerTableRecord.isPlottable(), 
                                                                IsFrozen = layerTableRecord.isFrozen(), 
                                                                DataSource = this.DataSource
                                                            };
                                            // Dictionary.Add throws if two records give the same
                                            // name.
                                            layerTableRecords.Add(layer.Name, layer);
                                        }
                                    }
                                }

                                symbolTableLayerIterator.step();
                            }
                        }
                    }
                }
            }

            return layerTableRecords;
        }

        /// <summary>
        /// Turns the line type table into line styles with a text definition. Predefined types,
        /// types with one dash or fewer, and, when a unit is given, names already in the catalog
        /// are skipped. Each new style is put with the unit and passed to action, whichever of them
        /// is present.
        /// </summary>
        private void ReadLineTypes(ICatalogOperationUnit unit, Action<IEntity> action, OdDbLinetypeTable lineTypeTable)
        {
            // With no unit this set is null, so every eligible line type is emitted.
            HashSet<string> lineStyles = unit?.Get<LineStyle>()
                                             .Select(e => e.Name)
                                             .ToHashSet(StringComparer.InvariantCultureIgnoreCase);
            using (OdDbSymbolTableIterator symbolTableIterator = lineTypeTable.newIterator())
            {
                symbolTableIterator.start();
                while (!symbolTableIterator.done())
                {
                    using (OdDbObjectId symbolTableRecordId = symbolTableIterator.getRecordId())
                    {
                        using (OdDbObject symbolTableRecordObject = symbolTableRecordId.safeOpenObject())
                        {
                            if (this.entityStyleReader.IsPredefinedLineType(symbolTableRecordId))
                            {
                                // The iterator must be stepped before continue, because continue
                                // skips the step at the end of the loop and the same record would
                                // be read forever.
                                symbolTableIterator.step();
                                continue;
                            }

                            var lineTableTypeRecord = symbolTableRecordObject as OdDbLinetypeTableRecord;
                            if (lineTableTypeRecord != null)
                            {
                                string comments = lineTableTypeRecord.comments();
                                var lineStyle = new LineStyle
                                                    {
                                                        Name = lineTableTypeRecord.getName().Trim(), 
                                                        Description =
                                                            string.IsNullOrEmpty(comments) ? null : comments, 
                                                        DataSource = this.DataSource
                                                    };

                                // Continuous lines with a single dash or none are not turned into
                                // line styles.
                                if (lineTableTypeRecord.numDashes() > 1)
                                {
                                    if (lineStyles == null || !lineStyles.Contains(lineStyle.Name))
                                    {
                                        // The prefix records whether the pattern is scaled to fit.
                                        // Example: two dashes of 0.5 and -0.25 without text, not
                                        // scaled to fit, give S,0.5,-0.25, after the trailing
                                        // comma is trimmed.
                                        lineStyle.Definition = lineTableTypeRecord.isScaledToFit()
                                                                   ? "A,"
                                                                   : "S,";
                                        // Each dash length is written with the invariant culture,
                                        // so decimal points stay dots whatever the machine locale.
                                        for (int i = 0; i < lineTableTypeRecord.numDashes(); i++)
                                        {
                                            double dashLength = lineTableTypeRecord.dashLengthAt(i);
                                            lineStyle.Definition += dashLength.ToString(CultureInfo.InvariantCulture);
                                            lineStyle.Definition += ',';

                                            // (double length, string shapeNumber, shapeStyle scale, double rotation, Vector2D offset)
                                            string text = lineTableTypeRecord.textAt(i);
                                            // Text elements are appended after their dash as a
                                            // bracketed group with the STANDARD style. The shape
                                            // scale, rotation and offset use the invariant number
                                            // format, like the dash lengths.
                                            if (!string.IsNullOrEmpty(text))
                                            {
                                                lineStyle.Definition = lineStyle.Definition + "[\"" + text
                                                                       + "\",STANDARD,S=";
                                                lineStyle.Definition = lineStyle.Definition
                                                                       + lineTableTypeRecord.shapeScaleAt(i).ToString(CultureInfo.InvariantCulture);
                                                // Only one of the three orientation tags is written,
                                                // checked in the order upright, UCS-oriented,
                                                // otherwise; the rotation value is then appended
                                                // right after the tag that was written.
                                                if (lineTableTypeRecord.shapeIsUprightAt(i))
                                                {
                                                    lineStyle.Definition += ",R=0,A=0";
                                                }
                                                else if (lineTableTypeRecord.shapeIsUcsOrientedAt(i))
                                                {
                                                    lineStyle.Definition += ",U";
                                                }
                                                else
                                                {
                                                    lineStyle.Definition += ",A=";
                                                }

                                                // Example for the last branch: text X, scale 1,
                                                // rotation 0 and offset (0.1, -0.2) add
                                                // ["X",STANDARD,S=1,A=0,X=0.1,Y=-0.2], after the
                                                // dash.
                                                lineStyle.Definition += lineTableTypeRecord.shapeRotationAt(i)
                                                    .ToString(CultureInfo.InvariantCulture);
                                                using (OdGeVector2d offset = lineTableTypeRecord.shapeOffsetAt(i))
                                                {
                                                    lineStyle.Definition = lineStyle.Definition + ",X="
                                                                           + offset.x.ToString(CultureInfo.InvariantCulture);
                                                    lineStyle.Definition = lineStyle.Definition + ",Y="
                                                                           + offset.y.ToString(CultureInfo.InvariantCulture);
                                                }

                                                lineStyle.Definition += "],";
                                            }
                                        }

                                        // Every dash and group ends with a comma, so the last one
                                        // is trimmed off the finished definition.
                                        lineStyle.Definition = lineStyle.Definition.TrimEnd(',');

                                        if (unit != null)
                                        {
                                            unit.Put(lineStyle, false);
                                        }

                                        action?.Invoke(lineStyle);
                                    }
                                }
                            }
                        }
                    }

                    symbolTableIterator.step();
                }
            }
        }

        /// <summary>
        /// Reads line type definitions from the reader's file, loads them into the given database
        /// through a temporary file, and returns the styles the database accepted. Header lines
        /// start with * and give the name and an optional description after the first comma; the
        /// next line is the definition. Referenced shape or pattern files next to the source file
        /// are attached as bytes, and text styles are rewritten to ISO.
        /// </summary>
        private IEnumerable<LineStyle> ReadLineTypes(OdDbDatabase database)
        {
            // Later definitions with the same name replace earlier ones, and names are compared
            // ignoring case in the current culture.
            var lineStyles = new Dictionary<string, LineStyle>(StringComparer.CurrentCultureIgnoreCase);
            // The temporary file holds only the cleaned header and definition pairs, and it is
            // deleted in the finally block at the end.
            string lineTypeFileName = Path.GetTempFileName();
            using (var sr = new StreamReader(this.FileInfo.FullName))
            {
                using (var sw = new StreamWriter(lineTypeFileName))
                {
                    // write mandatory first line, which is a comment and not read later
                    sw.WriteLine("TODO");

                    // Lines that do not start a definition, such as comments or empty lines, are
                    // read and dropped.
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        if (line == null)
                        {
                            continue;
                        }

                        line = line.Trim();
                        // A lone * is not a header; a header needs at least one character after
                        // it.
                        if (line.Length > 1 && line[0] == '*')
                        {
                            // *LineTypeName,Description
                            // A,2.0,-1.0,0.5,-1.0
                            string definition = sr.ReadLine();
                            if (definition == null)
                            {
                                continue;
                            }

                            // Spaces, commas and semicolons are trimmed from both ends, so
                            // A,0.5,-0.25; becomes A,0.5,-0.25.
                            definition = definition.Trim(' ', ',', ';');

                            // A header followed by an empty definition is dropped, and its
                            // definition line has already been consumed.
                            if (!string.IsNullOrEmpty(definition))
                            {
                                // Example: *DASHED,Dashed __ __ gives name DASHED and description
                                // Dashed __ __; a header without a comma gives only a name.
                                int commaIndex = line.IndexOf(",", StringComparison.CurrentCultureIgnoreCase);

                                // new line type
                                var lineStyle = new LineStyle
                                                    {
                                                        Name = (commaIndex > 0 ? line.Substring(1, commaIndex - 1) : line.Substring(1)).Trim(), 
                                                        Description = commaIndex > 0 ? line.Substring(commaIndex + 1).Trim() : null, 
                                                        DataSource = this.DataSource
                                                    };

                                // Only definitions with bracketed groups need shape file or text
                                // style handling.
                                if (definition.IndexOf('[') >= 0)
                                {
                                    foreach (
                                        string shapeFileDefinition in
                                            definition.Split('[').Skip(1).Select(s => s.Trim()).ToList())
                                    {
                                        // Each group is split into its comma fields with
                                        // surrounding spaces removed; the text before the first
                                        // bracket is skipped.
                                        var shapeFileInfo =
                                            shapeFileDefinition.Split(',').Select(ss => ss.Trim())
                                                .ToList();
                                        if (shapeFileInfo.Count >= 1)
                                        {
                                            // A first field without a leading quote marks a shape
                                            // reference, whose second field is the shape file
                                            // name; a quoted first field marks text, whose second
                                            // field is the text style.
                                            if (shapeFileInfo[0][0] != '"')
                                            {
                                                // is a namefile
                                                string directory = Path.GetDirectoryName(this.FileInfo.FullName);
                                                // Shape files are looked up next to the source file,
                                                // first by the name as written.
                                                string path = Path.Combine(directory, shapeFileInfo[1]);

                                                // When the name has no extension and no such file
                                                // exists, the pattern extension is tried and then
                                                // the shape extension.
                                                if (!File.Exists(path)
                                                    && string.IsNullOrEmpty(Path.GetExtension(path)))
                                                {
                                                    path = Path.Combine(
                                                        directory,
                                                        shapeFileInfo[1] + CadApplicationConstants.PatternExtension);
                                                    if (!File.Exists(path))
                                                    {
                                                        path = Path.Combine(
                                                            directory,
                                                            shapeFileInfo[1] + CadApplicationConstants.ShapeExtension);
                                                    }
                                                }

                                                // A file is only attached when it exists and lies
                                                // inside the source file's directory, so a name
                                                // climbing out of that directory is logged instead
                                                // of read.
                                                if (File.Exists(path) && IsInDirectory(directory, path))
                                                {
                                                    if (lineStyle.ShapeFiles == null)
                                                    {
                                                        lineStyle.ShapeFiles = new Dictionary<string, byte[]>();
                                                    }

                                                    // Files are keyed by file name, and the first one
                                                    // read under a name is kept.
                                                    lineStyle.ShapeFiles.TryAdd(
                                                        Path.GetFileName(path),
                                                        File.ReadAllBytes(path));
                                                }
                                                else
                                                {
                                                    Logger.Warn(
                                                        CultureInfo.InvariantCulture,
                                                        Strings.NoSuitableShapeOrPatternFileFound,
                                                        shapeFileInfo[1]);
                                                }
                                            }
                                            else if (shapeFileInfo[1] != "ISO")
                                            {
                                                // Every occurrence of the text style name in the
                                                // definition is replaced with ISO.
                                                definition = definition.Replace(shapeFileInfo[1], "ISO");
                                            }
                                        }
                                    }
                                }

                                // The stored definition includes the ISO rewrite, and the same
                                // text is written to the temporary file.
                                lineStyle.Definition = definition;
                                sw.WriteLine(line);
                                sw.WriteLine(definition);
                                lineStyles.AddOrUpdate(lineStyle.Name, lineStyle);
                            }
                        }
                    }

                    sr.Close();
                    sw.Close();
                }
            }

            try
            {
                // With no definitions there is nothing to load, and the finally block still
                // deletes the temporary file.
                if (lineStyles.Count == 0)
                {
                    return Enumerable.Empty<LineStyle>();
                }

                foreach (var lineStyle in lineStyles)
                {
                    try
                    {
                        // Each style is loaded by name from the temporary file; a name already in
                        // the database is ignored rather than overwritten.
                        database.loadLineTypeFile(
                            lineStyle.Key, 
                            lineTypeFileName, 
                            DuplicateLinetypeLoading.kDltIgnore, 
                            TextFileEncoding.kAuto);
                    }
                    catch (Exception e)
                    {
                        // A definition the library rejects is only logged, at info level with
                        // details and at debug level with the exception, and it will then be
                        // missing from the result.
                        Logger.Info(
                            Strings.InvalidLineType, 
                            lineStyle.Key, 
                            lineStyle.Value?.Description, 
                            lineStyle.Value?.Definition);
                        Logger.Debug(e);
                    }
                }

                using (OdDbObjectId lineTypeTableId = database.getLinetypeTableId())
                {
                    using (var lineTypeTable = (OdDbLinetypeTable)lineTypeTableId.safeOpenObject())
                    {
                        // ToList runs the lazy filter while the table is still open and before the
                        // temporary file is deleted.
                        return ReadLineTypes(lineTypeTable, lineStyles).ToList();
                    }
                }
            }
            finally
            {
                // The temporary file is removed on every path out of this method, including early
                // returns and exceptions.
                File.Delete(lineTypeFileName);
            }
        }

        #endregion
    }
}
