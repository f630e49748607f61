/*
 * Turns a DGN drawing, opened through the Teigha library, into Sprout domain entities and file
 * metadata. The static entry points check their arguments, take the shared SyncRoot lock, build a
 * reader and run either Import, which stores what it reads in the data context's catalog, or
 * ReadEntities, which only returns it. Both open the database through
 * OdaDgnUtilities.ExecuteWithDatabase, copy summary fields onto DataSource and call
 * ReadModelTables, which shares one entity reader across every non-sheet model. ReadModelTable
 * walks each model's graphics elements and converts them, via CreateOdaStyledShape and
 * CreateEntity, into entities and layers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Area = Alrinor.Sprout.Dom.Features.Area;
using NLog;
using Teigha.Core;
using Teigha.TG;

namespace Alrinor.Sprout.Data.Oda.Dgn.Import
{
    /// <summary>
    /// 使用Oda库读取DGN文件
    /// </summary>
    internal sealed class OdaDgnFileReader : OdaFile
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The kinds of entity that a DGN file is read into.
        /// </summary>
        internal static readonly Type[] OdaDgnSupportedFileTypes =
        {
            typeof(TechnicalPoint), typeof(Line), typeof(Area), typeof(Figure), typeof(Surface),
            typeof(Alrinor.Sprout.Dom.Features.Label), typeof(Alrinor.Sprout.Dom.Features.Symbol), typeof(BlockReferenceEntity), typeof(Layer)
        };

        /// <summary>
        /// Private, so readers come only from OpenAndImport and OpenAndReadEntities, each of which
        /// builds and uses its instance inside lock(SyncRoot).
        /// </summary>
        private OdaDgnFileReader(DataContext dataContext, string fileName)
            : base(dataContext, fileName, "DGN")
        {
        }

        /// <summary>
        /// 获取文件信息
        /// </summary>
        /// <param name="fileName">源文件</param>
        /// <returns>文件详情</returns>
        public static Dictionary<string, string> GetDetails(string fileName)
        {
            // An empty string is rejected with the same ArgumentNullException as null.
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException(nameof(fileName));

            // Unlike the other entry points there is no existence check first; FileInfo.Length
            // throws FileNotFoundException for a missing file.
            var fileInfo = new FileInfo(fileName);
            var fileSizeString = FileSizeConverter.ToDisplayString(fileInfo.Length);
            var details = new Dictionary<string, string>
            {
                {"文档名称", Path.GetFileName(fileName)},
                {"文档大小", fileSizeString},
                {"最后更新时间", DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime)}
            };

            // If the callback receives a null database, the dictionary keeps only the three
            // file-system entries built above.
            OdaDgnUtilities.ExecuteWithDatabase(fileName, odDgDatabase =>
            {
                if (odDgDatabase == null) return;

                // Author, application and creation date are added only when summary information
                // exists; the version entry is added either way.
                var summaryInfo = TG_Db.oddgGetSummaryInformation(odDgDatabase);
                if (summaryInfo != null)
                {
                    details.Add("文档作者", summaryInfo.getAuthor());
                    details.Add("生成软件", summaryInfo.getApplicationName());
                    // The creation date is formatted with the invariant culture, so it does not
                    // follow the current thread culture the way the last-update entry may through
                    // DateTimeFormatter.Default.
                    details.Add("创建日期", ToDateTime(summaryInfo.getCreatedTime()).ToString(CultureInfo.InvariantCulture));
                }

                var version = new VersionInfo(odDgDatabase.getMajorVersion(), odDgDatabase.getMinorVersion());
                details.Add("文档版本", version.ToString());
            });

            return details;
        }

        public static OdaFile OpenAndImport(DataContext dataContext, string fileName)
        {
            return OpenAndImport(dataContext, fileName, null);
        }

        public static OdaFile OpenAndImport(DataContext dataContext, string fileName,
            OdaFileOptions options)
        {
            if (dataContext == null)
                throw new ArgumentNullException(nameof(dataContext));

            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException(nameof(fileName));

            var fileInfo = new FileInfo(fileName);
            // Existence is checked before taking the lock, so a missing file fails without waiting
            // on other readers.
            if (!fileInfo.Exists)
                throw new FileNotFoundException(fileName);

            OdaDgnFileReader odaDwgFileReader;
            // Construction and import both run under SyncRoot, so callers that use this lock never
            // drive the library concurrently.
            lock (SyncRoot)
            {
                odaDwgFileReader = new OdaDgnFileReader(dataContext, fileName);
                odaDwgFileReader.Import(options);
            }

            // Returned after the lock is released; the import has already run by this point.
            return odaDwgFileReader;
        }

        public static IEnumerable<IEntity> OpenAndReadEntities(DataContext dataContext, string fileName)
        {
            if (dataContext == null)
                throw new ArgumentNullException(nameof(dataContext));

            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException(nameof(fileName));

            if (!File.Exists(fileName))
                throw new FileNotFoundException(fileName);

            // ReadEntities fills its set eagerly rather than yielding, so all reading finishes
            // inside the lock and the returned set is complete.
            lock (SyncRoot)
            {
                var odaDwgFileReader = new OdaDgnFileReader(dataContext, fileName);
                // The one-argument ReadEntities passes a null filter, so every entity read, layers
                // included, is returned.
                return odaDwgFileReader.ReadEntities(null);
            }
        }

        /// <summary>
        /// Types match with IsInstanceOfType, so a base type or interface selects all derived
        /// entities. Passing an explicit empty array returns nothing, because Any is then false for
        /// every entity; a call with no types at all binds to the overload above instead.
        /// </summary>
        public static IEnumerable<IEntity> OpenAndReadEntities(DataContext dataContext, string fileName,
            params Type[] typeFilter)
        {
            if (dataContext == null)
                throw new ArgumentNullException(nameof(dataContext));

            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException(nameof(fileName));

            if (!File.Exists(fileName))
                throw new FileNotFoundException(fileName);

            lock (SyncRoot)
            {
                var odaDwgFileReader = new OdaDgnFileReader(dataContext, fileName);
                return odaDwgFileReader.ReadEntities(null, typeFilter);
            }
        }

        /// <summary>
        /// 读取选项设置
        /// </summary>
        /// <param name="inputFile">输入文件</param>
        /// <param name="options">选项</param>
        public static void ReadOptionSettings(string inputFile, OdaFileOptions options)
        {
            // 暂时不读取任何参数配置
        }

        /// <summary>
        /// 将OdaView中的Dgn实体转化为我们视图化框架中的图形
        /// </summary>
        /// <param name="odDgGraphicsElement">odDgGraphicsElement</param>
        /// <param name="odaDgnEntityReader">odaDgnEntityReader</param>
        /// <param name="layer">layer</param>
        /// <returns>OdaStyledShape</returns>
        private static OdaStyledShape CreateOdaStyledShape(OdDgGraphicsElement odDgGraphicsElement,
            OdaDgnEntityReader odaDgnEntityReader, out Layer layer)
        {
            return odaDgnEntityReader.CreateOdaStyledShape(odDgGraphicsElement, null, out layer);
        }

        /// <summary>
        /// A null stamp becomes DateTime.MinValue; otherwise the parts go straight to the DateTime
        /// constructor, which throws ArgumentOutOfRangeException for any part out of range, such as
        /// month 0.
        /// </summary>
        private static DateTime ToDateTime(OdTimeStamp odTimeStamp)
        {
            if (odTimeStamp != null)
                return new DateTime(odTimeStamp.year(), odTimeStamp.month(), odTimeStamp.day(), odTimeStamp.hour(),
                    odTimeStamp.minute(), odTimeStamp.second());

            return DateTime.MinValue;
        }

        /// <summary>
        /// Cases are tested top to bottom, so a shape that implements several of these interfaces
        /// becomes the entity of the first match, and a shape matching none is wrapped in a Figure.
        /// A null styled shape yields null, which ReadModelTable skips.
        /// </summary>
        private Entity CreateEntity(OdaStyledShape styledShape, Layer layer)
        {
            if (styledShape == null) return null;

            // The layer is stamped with this file's DataSource before being attached to the
            // entity.
            if (layer != null)
                layer.DataSource = DataSource;

            switch (styledShape.Shape)
            {
                // A point gets only a Position tagged with the reader's CRS and an abstract point
                // linked to the layer; no style, picker or DataSource is set on the TechnicalPoint
                // itself.
                case Point3 point3:
                    {
                        return new TechnicalPoint
                        {
                            Position = new Position(point3)
                            {
                                CRS = CRS
                            },
                            AbstractPoint = new VirtualAbstractPoint(layer)
                        };
                    }
                case ICurve curve:
                    {
                        return new Line
                        {
                            Shape = curve,
                            CRS = CRS,
                            DataSource = DataSource,
                            Layer = layer,
                            StylePicker = styledShape.StylePicker,
                            Style = (FeatureStyle)styledShape.ShapeStyle
                        };
                    }
                case ISolid solid:
                    {
                        return new Figure
                        {
                            Shape = solid,
                            CRS = CRS,
                            DataSource = DataSource,
                            Layer = layer,
                            StylePicker = styledShape.StylePicker,
                            Style = (FeatureStyle)styledShape.ShapeStyle
                        };
                    }
                case IMesh mesh:
                    {
                        (styledShape.StylePicker ?? new FeatureStylePicker()).ShadingColorSource =
                            styledShape.Style != null && !styledShape.Style.ShadingColor.IsTransparent()
                                ? FeatureStyleSource.OverrideStyle
                                : FeatureStyleSource.StylePicker;

                        return new Surface
                        {
                            Shape = mesh,
                            CRS = CRS,
                            DataSource = DataSource,
                            Layer = layer,
                            StylePicker = styledShape.StylePicker,
                            Style = (FeatureStyle)styledShape.ShapeStyle,
                            MeshingMethod = MeshingMethod.Default
                        };
                    }
                case IFace face:
                    {
                        return new Area
                        {
                            Shape = face,
                            CRS = CRS,
                            DataSource = DataSource,
                            Layer = layer,
                            StylePicker = styledShape.StylePicker,
                            Style = (FeatureStyle)styledShape.ShapeStyle
                        };
                    }
                case Alrinor.Sprout.Geometry.Shapes.Label label:
                    {
                        return new Alrinor.Sprout.Dom.Features.Label
                        {
                            Shape = label,
                            CRS = CRS,
                            DataSource = DataSource,
                            Layer = layer,
                            StylePicker = styledShape.StylePicker,
                            Style = (FeatureStyle)styledShape.ShapeStyle
                        };
                    }
                case Alrinor.Sprout.Geometry.Shapes.Symbol symbol:
                    {
                        return new Alrinor.Sprout.Dom.Features.Symbol
                        {
                            Shape = symbol,
                            CRS = CRS,
                            DataSource = DataSource,
                            Layer = layer,
                            StylePicker = styledShape.StylePicker,
                            Style = (FeatureStyle)styledShape.ShapeStyle
                        };
                    }
                // Shapes that fit no case above still become entities, as Figures holding the raw
                // shape.
                default:
                    {
                        return new Figure
                        {
                            Shape = styledShape.Shape,
                            CRS = CRS,
                            DataSource = DataSource,
                            Layer = layer,
                            StylePicker = styledShape.StylePicker,
                            Style = (FeatureStyle)styledShape.ShapeStyle
                        };
                    }
            }
        }

        private void Import(OdaFileOptions options)
        {
            // A null database ends the import with nothing read and DataSource unchanged.
            OdaDgnUtilities.ExecuteWithDatabase(FileInfo.FullName, odDgDatabase =>
            {
                if (odDgDatabase == null) return;

                var summaryInfo = TG_Db.oddgGetSummaryInformation(odDgDatabase);
                if (summaryInfo != null)
                {
                    // Creator and description are set only when summary information exists; the
                    // version is always set.
                    DataSource.Creator = summaryInfo.getAuthor();
                    DataSource.Description = summaryInfo.getComments();
                }

                DataSource.Version = new VersionInfo(odDgDatabase.getMajorVersion(), odDgDatabase.getMinorVersion());

                // Import options are taken from the data context when they are OdaImportOptions;
                // otherwise defaults are used.
                var odaImportOptions = DataContext.Options as OdaImportOptions ?? new OdaImportOptions();
                // With putToCatalog true, entities and transient layers are written to the
                // catalog, so the combined list is not needed here.
                ReadModelTables(odDgDatabase, odaImportOptions, true, out _);
            });
        }

        private IEnumerable<IEntity> ReadEntities(OdaFileOptions options, params Type[] typeFilter)
        {
            // Collects the filtered result across all models read from the database.
            var entities = new EntitySet<IEntity>();
            OdaDgnUtilities.ExecuteWithDatabase(FileInfo.FullName, odDgDatabase =>
            {
                if (odDgDatabase == null) return;

                var summaryInfo = TG_Db.oddgGetSummaryInformation(odDgDatabase);
                if (summaryInfo != null)
                {
                    DataSource.Creator = summaryInfo.getAuthor();
                    DataSource.Description = summaryInfo.getComments();
                }

                DataSource.Version = new VersionInfo(odDgDatabase.getMajorVersion(), odDgDatabase.getMinorVersion());

                var odaImportOptions = DataContext.Options as OdaImportOptions ?? new OdaImportOptions();
                // putToCatalog is false here, so reading entities does not store them in the
                // catalog.
                ReadModelTables(odDgDatabase, odaImportOptions, false, out var list);

                foreach (var entity in list)
                {
                    // A null filter keeps everything; otherwise an entity is kept if it is an
                    // instance of any listed type.
                    if (typeFilter == null || typeFilter.Any(t => t.IsInstanceOfType(entity)))
                        entities.Add(entity);
                }
            });

            return entities;
        }

        private IEnumerable<IEntity> ReadEntities(OdaFileOptions options)
        {
            return ReadEntities(options, null);
        }

        private void ReadModelTable(OdDgModel odDgModel, OdaDgnEntityReader odaDgnEntityReader,
            OdaImportOptions odaImportOptions, bool putToCatalog, out List<IEntity> entities)
        {
            // Filled fresh for each model; ReadModelTables merges the lists.
            entities = new List<IEntity>();

            // Set per model because the entity reader is shared across models and each model has
            // its own master unit.
            odaDgnEntityReader.LinearUnit = OdaDgnUtilities.ToLinearUnit(odDgModel.getMasterUnit());

            // All three resources are disposed when the model is finished; the catalog operation
            // unit is opened even when putToCatalog is false but is only written to when it is
            // true.
            using (var elementIterator = odDgModel.createGraphicsElementsIterator())
            using (var operationUnit = DataContext.Catalog.BeginReadWrite())
            using (var globalOrigin = odDgModel.getGlobalOrigin())
            {
                // The origin is handed over before any element is converted, so every conversion
                // in this model uses it.
                odaDgnEntityReader.SetGlobalOrigin(globalOrigin);

                for (elementIterator.start(); !elementIterator.done(); elementIterator.step())
                {
                    using (var item = elementIterator.item())
                    using (var odDgGraphicsElement = OdDgGraphicsElement.cast(item.safeOpenObject()))
                    {
                        // Items that do not cast to a graphics element, and hidden or erased
                        // elements, are skipped.
                        if (odDgGraphicsElement != null && !odDgGraphicsElement.getInvisibleFlag() &&
                            !odDgGraphicsElement.isErased())
                        {
                            Entity entity;
                            try
                            {
                                switch (odDgGraphicsElement)
                                {
                                    // Shared cell references go straight to a block reference
                                    // entity and bypass CreateEntity.
                                    case OdDgSharedCellReference odDgSharedCellReference:
                                        entity = odaDgnEntityReader.CreateBlockReferenceEntity(odDgSharedCellReference,
                                            DataSource, CRS);
                                        break;
                                    case OdDgTagElement odDgTagElement:
                                        // Tag elements are handed to the entity reader but produce
                                        // no entity of their own, so the loop moves on to the next
                                        // element.
                                        odaDgnEntityReader.ProcessOdDgTagElement(odDgTagElement, DataSource, CRS);
                                        continue;
                                    default:
                                        // A null styled shape means the element has no
                                        // representation here and is skipped.
                                        var olStyledShape = CreateOdaStyledShape(odDgGraphicsElement, odaDgnEntityReader,
                                            out var layer);
                                        if (olStyledShape == null)
                                            continue;

                                        entity = CreateEntity(olStyledShape, layer);
                                        break;
                                }

                                // Entities that are null or fail their IsValid check are dropped.
                                if (entity == null || !entity.IsValid)
                                    continue;
                            }
                            catch (Exception ex)
                            {
                                // An exception while converting one element is logged at Debug
                                // level and only that element is skipped, so the rest of the model
                                // is still read.
                                Logger.Debug(ex);
                                continue;
                            }

                            entities.Add(entity);
                        }
                    }
                }

                // The element entities are stored in one batch before any layer is appended, so
                // the batch holds no layers.
                if (putToCatalog)
                    operationUnit.Put(entities, true);

                // Only layers still reporting IsTransient are added to the result and stored; the
                // rest are skipped.
                foreach (var layer in odaDgnEntityReader.GetLayers())
                {
                    if (!layer.IsTransient())
                        continue;

                    // A layer that already has a DataSource keeps it.
                    if (layer.DataSource == null)
                        layer.DataSource = DataSource;

                    entities.Add(layer);

                    if (putToCatalog)
                        operationUnit.Put(layer, false);
                }
            }
        }

        private void ReadModelTables(OdDgDatabase odDgDatabase, OdaImportOptions odaImportOptions, bool putToCatalog,
            out EntitySet<IEntity> entities)
        {
            entities = new EntitySet<IEntity>();

            // One style reader and one entity reader serve every model read below, so any state
            // they hold carries from one model to the next.
            var odaDgnEntityStyleReader = new OdaDgnEntityStyleReader(odDgDatabase);
            var odaDgnEntityReader = new OdaDgnEntityReader(new OdaDgnEntityReaderContext
            {
                CoordinateReferenceSystem = CRS,
                OdaDgnEntityStyleReader = odaDgnEntityStyleReader,
                ReverseEastAxis = odaImportOptions.ReverseEastAxis,
                ReverseNorthAxis = odaImportOptions.ReverseNorthAxis,
            });

            // With no model table the result stays empty.
            var odDgModelTable = odDgDatabase.getModelTable();
            if (odDgModelTable != null)
            {
                using (var iter = odDgModelTable.createIterator())
                {
                    // The iterator is stepped at the bottom of the loop, after the using blocks
                    // have disposed the model id and opened object.
                    iter.start();
                    while (!iter.done())
                    {
                        using (var modelId = iter.item())
                        using (var objBase = modelId.safeOpenObject())
                        {
                            switch (objBase)
                            {
                                // Only objects that are OdDgModel are read; sheet models are
                                // passed over and every other model is read.
                                case OdDgModel odDgModel:
                                {
                                    switch (odDgModel)
                                    {
                                        case OdDgSheetModel _:
                                            break;
                                        default:
                                            // Each model's entities are appended in the model
                                            // table's iteration order.
                                            ReadModelTable(odDgModel, odaDgnEntityReader, odaImportOptions, putToCatalog, out var list);

                                            entities.AddRange(list);
                                            break;
                                    }
                                }
                                    break;
                            }
                        }

                        iter.step();
                    }
                }
            }
        }
    }
}
