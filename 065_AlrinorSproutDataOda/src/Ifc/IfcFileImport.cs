/*
 * Reads an IFC model through the native IfcEngine bindings, turns it into the application's
 * IfcModel tree and Alignment features, and writes them into the data context's catalog. Import
 * sets the order of work. The header fills an IfcModel and the DataSource. The project pass then
 * reads units and the map conversion before anything else, so every later point, vertex and length
 * can be scaled and shifted. After that the decomposition tree and unreferenced instances become
 * IfcObject nodes, and each node gets a triangulated shape, a layer and a style. Objects are
 * cached by instance id, entity handles by name and layers by name, so each is created once per
 * import. The engine file is closed before the catalog write, after which Import uses only the
 * managed objects built here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Properties;
using NLog;
using Measures = Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Data.Oda.Ifc
{
    internal sealed class IfcFileImport
    {
        /// <summary>
        /// Receives the info messages for units that are read but not supported, such as monetary
        /// units and units given as an instance instead of text.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        // Cache used to prevent multiple instances being created for the same entity.
        private readonly Dictionary<Int64, IfcObject> ifcObjects = new Dictionary<Int64, IfcObject>();
        /// <summary>
        /// Entity handles keyed by entity name, filled lazily by GetEntityType so each name is
        /// resolved against the schema once. A zero handle is stored too, and every later lookup of
        /// that name then throws again without asking the engine.
        /// </summary>
        private readonly Dictionary<string, Int64> ifcTypes = new Dictionary<string, Int64>();
        /// <summary>
        /// Entity type names that CreateIfcObject refuses to turn into objects. The constructor
        /// fills it once from the import options, and nothing changes it afterwards.
        /// </summary>
        private readonly HashSet<string> skippedTypeNames = new HashSet<string>();
        /// <summary>
        /// Fallback shading colour per entity type name. It is used only when no colour is found in
        /// the representation styles, and types not listed take the IfcWall entry. The first
        /// FromArgb argument is alpha, so IfcWindow at 50 is mostly see-through and IfcSpace at 128
        /// is half see-through.
        /// </summary>
        private readonly Dictionary<string, Color> colorMap = new Dictionary<string, Color>()
        {
            {"IfcWall", Color.FromArgb(255, 250, 235, 189) },
            {"IfcWallStandardCase", Color.FromArgb(255, 250, 235, 189) },
            {"IfcCurtainWall", Color.FromArgb(255, 250, 235, 189) },
            {"IfcPlate", Color.FromArgb(255, 71, 61, 140) },
            {"IfcFurniture", Color.FromArgb(255, 249, 207, 79) },
            {"IfcFurnishingElement", Color.FromArgb(255, 100, 113, 127) },
            {"IfcBuildingElementProxy", Color.FromArgb(255, 100, 113, 127) },
            {"IfcFlowTerminal", Color.FromArgb(255, 76, 76, 95) },
            {"IfcFlowFitting", Color.FromArgb(255, 120, 135, 153) },
            {"IfcSpace", Color.FromArgb(128, 173, 217, 230) },
            {"IfcStair", Color.FromArgb(102, 173, 217, 230) },
            {"IfcRoof", Color.FromArgb(255, 173, 217, 230) },
            {"IfcRailing", Color.FromArgb(255, 106, 75, 60) },
            {"IfcWindow", Color.FromArgb(50, 173, 217, 230) },
            {"IfcDoor", Color.FromArgb(255, 87, 87, 87) },
            {"IfcColumn", Color.FromArgb(255, 0, 0, 140) },
            {"IfcBeam", Color.FromArgb(255, 0, 230, 26) },
            {"IfcMember", Color.FromArgb(255, 255, 0, 0) },
            {"IfcCovering", Color.FromArgb(51, 51, 51, 204) },
            {"IfcSlab", Color.FromArgb( 0, 255, 255, 255) },
            {"IfcBeamStandardCase", Color.FromArgb(255, 242, 240, 189) },
            {"IfcColumnStandardCase", Color.FromArgb(255, 242, 240, 189) },
            {"IfcFooting", Color.FromArgb(255, 242, 240, 189) },
            {"IfcMemberStandardCase", Color.FromArgb(255, 242, 240, 189) },
            {"IfcBearing", Color.FromArgb(255, 149, 168, 188) },
            {"IfcVegetation", Color.FromArgb(255, 22, 114, 36) },
            {"IfcFlowSegment", Color.FromArgb(255, 100, 113, 127) },
            {"IfcFlowController", Color.FromArgb(255, 100, 113, 127) }
        };

        /// <summary>
        /// Project units keyed by unit type with the surrounding dots trimmed. Entries are added
        /// with TryAdd, so the first unit of a type wins. Both Convert overloads multiply values by
        /// the factor stored here.
        /// </summary>
        private readonly Dictionary<string, IfcUnit> units = new Dictionary<string, IfcUnit>();
        /// <summary>
        /// Layers keyed by layer name, shared by representation layer assignments and the
        /// BaseQuantities fallback. Two sources with the same name end in one Layer, whose settings
        /// come from whichever source created it first.
        /// </summary>
        private readonly Dictionary<string, Layer> ifcLayers = new Dictionary<string, Layer>();
        /// <summary>
        /// Generated names for layer assignments whose Name is empty, keyed by engine handle. The
        /// same assignment therefore always maps to the same generated name and so to the same
        /// Layer.
        /// </summary>
        private readonly Dictionary<IntPtr, string> newLayerNames = new Dictionary<IntPtr, string>();

        /// <summary>
        /// Import context: its Options decide which domains are skipped and its Catalog receives
        /// the results.
        /// </summary>
        private readonly DataContext dataContext;
        /// <summary>
        /// Source description attached to every created model, layer and alignment. Its
        /// Description, Creator and Version are filled in while the header and the project are
        /// read.
        /// </summary>
        private readonly DataSource dataSource;
        private readonly IfcFile ifcFile;
        /// <summary>
        /// Created by CreateIfcModel at the start of Import. CreateIfcProject, CreateIfcObject and
        /// CreateGeometry all use it, so they must run after that call.
        /// </summary>
        private IfcModel ifcModel;
        /// <summary>
        /// Starts as the file object's schema and is replaced by the STEP header's schema entry
        /// when the header has a non-empty one.
        /// </summary>
        private string fileSchema;

        /// <summary>
        /// Multiplier for every length read from the file: points, mesh vertices, radii, segment
        /// lengths and the map shift. CreateIfcUnits sets it to the length unit's factor, or to 1.0
        /// when no length unit is declared.
        /// </summary>
        private double lengthUnitScale;
        /// <summary>
        /// Factor of the project's plane angle unit, set alongside lengthUnitScale. It is 1.0 when
        /// no plane angle unit is declared.
        /// </summary>
        private double planeAngleUnitScale;
        /// <summary>
        /// Identity map conversion, with no shift and scale 1. CreateMapConversion replaces it only
        /// when the project and the model each hold exactly one matching conversion. Its Shift and
        /// HeightShift are added to every point and vertex after unit scaling.
        /// </summary>
        private HelmertXYH mapConversion = new HelmertXYH()
        {
            Shift = Vector2D.Zero,
            HeightShift = 0.0,
            Scale = 1.0,
            Rotation = 0.0,
            RotationOrigin = Vector2D.Zero
        };

        /// <summary>
        /// Alignments collected by CreateAlignment during the project pass. Import writes each
        /// valid one, even when the project has no decomposition.
        /// </summary>
        private readonly IList<Alignment> alignments = new List<Alignment>();

        /// <summary>
        /// Captures the engine file and builds the DataSource from the file's name and full path.
        /// The skipped type names are computed here, so they are fixed before any instance is read.
        /// </summary>
        internal IfcFileImport(IfcFile ifcFile)
        {
            this.ifcFile = ifcFile;

            dataContext = this.ifcFile.DataContext;
            fileSchema = this.ifcFile.FileSchema;

            var fi = new FileInfo(this.ifcFile.FileName);
            dataSource = new DataSource
            {
                Name = fi.Name,
                OriginalFilename = fi.FullName,
                DataFormat = this.ifcFile.DataFormat
            };

            GetSkippedTypeNames();
        }

        /// <summary>
        /// Engine handle of the opened model, passed to every IfcEngine query. Import reads nothing
        /// when it is zero.
        /// </summary>
        private Int64 Model { get { return ifcFile.Model; } }

        /// <summary>
        /// Builds display properties for a file without opening it as IFC: the file name, a
        /// formatted size and the last write time. A null or empty name throws
        /// ArgumentNullException. FileInfo.Length throws for a file that does not exist.
        /// </summary>
        internal static Dictionary<string, string> GetDetails(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            var fi = new FileInfo(fileName);
            var properties = new Dictionary<string, string>();
            properties.Add("FileName", Path.GetFileName(fileName));
            properties.Add("FileSize", FileSizeConverter.ToDisplayString(fi.Length));
            properties.Add("LastChange", DateTimeFormatter.Default.ToString(fi.LastWriteTime));

            return properties;
        }

        /// <summary>
        /// Adds item to list and creates the list on first use. A null item leaves the list
        /// untouched, so a list that never gets an item stays null. Callers treat that null as
        /// "nothing found". For example, TryCreateIfcPropertyAndIfcQuantitySets reports success
        /// only when one of its lists was created.
        /// </summary>
        internal static void CreateAndAddIfNotNull<T>(ref List<T> list, T item)
        {
            if (item == null)
            {
                return;
            }

            if (list == null)
            {
                list = new List<T>();
            }

            list.Add(item);
        }

        /// <summary>
        /// Range form used to flatten nested results, such as the properties of a complex property
        /// into their parent list. A null or empty range neither adds anything nor creates the
        /// list.
        /// </summary>
        internal static void CreateAndAddIfNotNull<T>(ref List<T> list, List<T> items)
        {
            if (items == null || items.Count == 0)
            {
                return;
            }

            if (list == null)
            {
                list = new List<T>();
            }

            list.AddRange(items);
        }

        /// <summary>
        /// Runs the whole import and returns what was written. CreateIfcModel reads the header
        /// first. CreateIfcProject then reads units and the map conversion before it builds objects
        /// and alignments. CreateNonReferencedIfcObjects sees only instances the project tree did
        /// not reach. Geometry is created while the engine file is still open. Data is written only
        /// when the project has a decomposition or at least one alignment was built.
        /// </summary>
        internal ImportResult Import()
        {
            var importResult = new ImportResult()
            {
                DataSource = dataSource,
            };

            // Without a catalog there is nowhere to write, so the file is not read and the result
            // reports no data.
            if (dataContext.Catalog == null)
            {
                return importResult;
            }

            // Collect garbage and compact the large object heap once
            GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
            // The runtime resets the compaction mode to default after the compaction it triggers,
            // which is why the mode is set again before the second collection further down.
            GC.Collect();

            // A zero model handle means no model is open, so no engine call is made and the result
            // stays empty.
            if (Model != 0)
            {
                // Must come before the project pass, because CreateIfcProject and CreateIfcObject
                // write into ifcModel and read type ids from it.
                CreateIfcModel();

                // Also fills the units, the map conversion and the alignment list as side effects.
                // It must therefore run before any object value, geometry or alignment point is
                // read.
                var ifcProject = CreateIfcProject();
                // Runs after the project pass so that instances already cached from the project
                // tree are skipped here.
                var nonReferencedIfcObjects = CreateNonReferencedIfcObjects();

                // Proceeds when there is a project tree, an alignment, or both. A file with
                // neither is closed without writing anything.
                if (ifcProject?.IsDecomposedBy != null || alignments.Count > 0)
                {
                    if (ifcProject?.IsDecomposedBy != null)
                    {
                        ifcModel.Project = ifcProject;

                        // Unreferenced objects are attached only when at least one was found.
                        // Otherwise Objects keeps whatever value the model already had.
                        if (nonReferencedIfcObjects != null && nonReferencedIfcObjects.Count > 0)
                        {
                            ifcModel.Objects = nonReferencedIfcObjects;
                        }

                        // Create geometry for all IFcObjects.
                        CreateGeometry();

                        // Remove all IFCObjects without a shape from the model,
                        // since other applications can't deal with that as well.
                        ifcModel.Objects?.RemoveWhere(o => o.Shape == null);
                    }

                    // Close ifc file before executing subsequent queries
                    ifcFile.Close();

                    // Collect garbage and compact the large object heap once
                    GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                    GC.Collect();

                    // The model and all alignments are written within one read-write session of
                    // the catalog, which is disposed when the block ends.
                    using (var writer = dataContext.Catalog.BeginReadWrite())
                    {
                        // The model is written only when the project was attached above and the
                        // model reports itself valid. HasDataImported becomes true with the first
                        // item written.
                        if (ifcModel?.Project != null && ifcModel.IsValid)
                        {
                            importResult.HasDataImported = true;
                            writer.Put(ifcModel, false);
                        }

                        // Alignments are written even when the project branch was skipped, so a
                        // file that holds only alignments still imports.
                        foreach (var alignment in alignments)
                        {
                            if (alignment.IsValid)
                            {
                                importResult.HasDataImported = true;
                                writer.Put(alignment, false);
                            }
                        }

                    }
                }
                else
                {
                    // Close ifc file before executing subsequent queries  
                    ifcFile.Close();
                }
            }

            return importResult;
        }

        /// <summary>
        /// Reads the Name and Description attributes shared by IFC root entities. It returns true
        /// only when a non-empty name was found. Description may be null either way, and a zero
        /// handle returns false with both outputs null.
        /// </summary>
        private static bool GetIfcRootProperties(IntPtr instance, out string name, out string description)
        {
            name = null;
            description = null;

            if (instance == IntPtr.Zero)
            {
                return false;
            }

            IfcEngine.TryGetAttr(instance, CqlKeys.Name, out name);
            IfcEngine.TryGetAttr(instance, CqlKeys.Description, out description);
            return !string.IsNullOrEmpty(name);
        }

        /// <summary>
        /// Maps a schema string to a major and minor version by substring tests, and the first
        /// matching test wins. The IFC4 test matches any string that contains IFC4, so the IFC4.1
        /// test has to come before it. For example, "IFC4x1" gives 4.1, "IFC4" gives 4.0 and
        /// "IFC2X3" gives 2.3. A null, empty or unmatched string gives default(VersionInfo).
        /// </summary>
        private static VersionInfo GetVersionInfo(string fileSchema)
        {
            if (!string.IsNullOrEmpty(fileSchema))
            {
                if (fileSchema.Contains("IFC4.1") || fileSchema.Contains("IFC4x1"))
                {
                    return new VersionInfo(4, 1);
                }

                if (fileSchema.Contains("IFC4") || fileSchema.Contains("IFC4C2") || fileSchema.Contains("IFC4x2"))
                {
                    return new VersionInfo(4, 0);
                }

                if (fileSchema.Contains("IFC2X3_TC1") || fileSchema.Contains("IFC2X3") || fileSchema.Contains("IFC2x3"))
                {
                    return new VersionInfo(2, 3);
                }

                if (fileSchema.Contains("IFC2X_FINAL") || fileSchema.Contains("IFC2x2"))
                {
                    return new VersionInfo(2, 2);
                }

                if (fileSchema.Contains("IFC2X3") || fileSchema.Contains("IFC2X3FINAL"))
                {
                    return new VersionInfo(2, 0);
                }
            }

            return default(VersionInfo);
        }

        /// <summary>
        /// True when both the stroke and the shading colour are set. The style searches below stop
        /// at the first source that makes this true.
        /// </summary>
        private static bool IsComplete(IFeatureStyle featureStyle)
        {
            return !featureStyle.StrokeColor.IsTransparent() && !featureStyle.ShadingColor.IsTransparent();
        }

        /// <summary>
        /// True when at least one of the two colours is set. A layer style or an object style is
        /// kept only when this holds.
        /// </summary>
        private static bool IsPartial(IFeatureStyle featureStyle)
        {
            return !featureStyle.StrokeColor.IsTransparent() || !featureStyle.ShadingColor.IsTransparent();
        }

        /// <summary>
        /// Turns STEP logical strings into bool. Dots are trimmed, then T or TRUE and F or FALSE
        /// are matched ignoring case, so ".T." gives true and ".f." gives false. Any other string,
        /// such as ".U.", and any value that is not a string come back unchanged. That is why
        /// callers test the result with "is bool".
        /// </summary>
        private static object ToBoolean(object value)
        {
            var strValue = value as string;
            if (strValue == null)
            {
                return value;
            }

            strValue = strValue.Trim('.');

            if (string.Equals("T", strValue, StringComparison.InvariantCultureIgnoreCase) ||
                string.Equals("TRUE", strValue, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            if (string.Equals("F", strValue, StringComparison.InvariantCultureIgnoreCase) ||
                string.Equals("FALSE", strValue, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            return value;
        }

        /// <summary>
        /// Chooses the measure object for a unit or measure type string by exact comparison with
        /// the IfcMeasures constants. Any other string, including null, gives null, and the
        /// property or quantity then carries no Measure.
        /// </summary>
        private static Measures.MeasureBase ToMeasureBase(string unitType)
        {
            if (string.Equals(unitType, IfcMeasures.PlaneAngle))
            {
                return new Measures.Angle();
            }

            if (string.Equals(unitType, IfcMeasures.Length))
            {
                return new Measures.Distance();
            }

            if (string.Equals(unitType, IfcMeasures.Area))
            {
                return new Measures.Area();
            }

            if (string.Equals(unitType, IfcMeasures.Volume))
            {
                return new Measures.Volume();
            }

            if (string.Equals(unitType, IfcMeasures.DateTime))
            {
                return new Measures.DateTime();
            }

            if (string.Equals(unitType, IfcMeasures.Weight))
            {
                return new Measures.Weight();
            }

            return null;
        }

        /// <summary>
        /// Returns the colour of the first entry in the surface style's Styles that yields a
        /// non-transparent colour. Transparency is read as a fraction and becomes alpha as 1 -
        /// transparency: 0.25 gives 0.75 × 255 = 191.25, which is cut to 191. A missing
        /// transparency means opaque. Colour channels are fractions scaled by 255 and capped at
        /// 255. If no entry gives a colour, the result is Color.Transparent.
        /// </summary>
        private static Color GetSurfaceStyleColor(IntPtr surfaceStyle)
        {
            var sLocalProperySet = IfcEngine.GetAttrAggr(surfaceStyle, CqlKeys.Styles);
            var lSetSize = IfcEngine.GetMemberCount(sLocalProperySet);
            for (var j = 0; j < lSetSize; j++)
            {
                var sLocalProperty = IfcEngine.GetAggrElement(sLocalProperySet, j);
                if (sLocalProperty == IntPtr.Zero)
                {
                    continue;
                }

                double transparency;
                transparency = IfcEngine.TryGetAttr(sLocalProperty, CqlKeys.Transparency, out transparency) ? (1.0 - transparency) : 1.0;

                var surfaceColour = IfcEngine.GetAttrInstance(sLocalProperty, CqlKeys.SurfaceColour);
                if (surfaceColour == IntPtr.Zero)
                {
                    continue;
                }

                double red, green, blue;
                IfcEngine.TryGetAttr(surfaceColour, CqlKeys.Red, out red);
                IfcEngine.TryGetAttr(surfaceColour, CqlKeys.Green, out green);
                IfcEngine.TryGetAttr(surfaceColour, CqlKeys.Blue, out blue);
                Color color;
                color = Color.FromArgb((byte)System.Math.Min(transparency * 255.0, 255.0), (byte)System.Math.Min(red * 255.0, 255.0), (byte)System.Math.Min(green * 255.0, 255.0), (byte)System.Math.Min(blue * 255.0, 255.0));
                if (!color.IsTransparent())
                {
                    return color;
                }
            }

            return Color.Transparent;
        }

        /// <summary>
        /// Type test that includes subtypes, done through sdaiIsKindOf. The entity handle comes
        /// from GetEntityType, which throws when the type name is not in the file's schema.
        /// </summary>
        private bool IsInstanceOf(IntPtr instance, string type)
        {
            return IfcEngine.sdaiIsKindOf(instance.ToInt64(), GetEntityType(type)) != 0;
        }

        /// <summary>
        /// Takes the first IfcProject instance that CreateIfcObject can turn into an object. Units
        /// and the map conversion are read for every project tried, and before CreateIfcObject,
        /// because property and quantity values converted inside it use the units. Afterwards every
        /// instance of the alignment extent goes to CreateAlignment, whether or not a project was
        /// found.
        /// </summary>
        private IfcObject CreateIfcProject()
        {
            IfcObject ifcProject = null;
            var aggrIfcProject = IfcEngine.sdaiGetEntityExtentBN(Model, IfcEntities.IfcProject);
            var projectCount = IfcEngine.sdaiGetMemberCount(aggrIfcProject);
            for (var i = 0; i < projectCount; i++)
            {
                IntPtr instance;
                IfcEngine.engiGetAggrElement(aggrIfcProject, i, ExpressType.ExpressEntity, out instance);
                if (instance == IntPtr.Zero)
                {
                    continue;
                }

                // Order matters: CreateMapConversion multiplies the shift by lengthUnitScale, and
                // CreateIfcUnits is what sets that value.
                CreateIfcUnits(instance);
                CreateMapConversion(instance);

                ifcProject = CreateIfcObject(instance);
                if (ifcProject != null)
                {
                    // A header description set by CreateIfcModel takes precedence. The project
                    // description only fills an empty one, and the same holds for the data source.
                    if (string.IsNullOrEmpty(ifcModel.Description))
                    {
                        ifcModel.Description = ifcProject.Description;
                    }

                    if (string.IsNullOrEmpty(dataSource.Description))
                    {
                        dataSource.Description = ifcProject.Description;
                    }

                    break;
                }
            }

            // Alignments come from this extent, not from the object tree. CreateIfcObject returns
            // null for this entity type, so these instances never become IfcObjects.
            var aggrIfcAlignment2DHorizontal = IfcEngine.sdaiGetEntityExtentBN(Model, IfcEntities.IfcAlignment2DHorizontal);
            var alignment2DHorizontalCount = IfcEngine.sdaiGetMemberCount(aggrIfcAlignment2DHorizontal);
            for (var i = 0; i < alignment2DHorizontalCount; i++)
            {
                IntPtr instance;
                IfcEngine.engiGetAggrElement(aggrIfcAlignment2DHorizontal, i, ExpressType.ExpressEntity, out instance);
                if (instance == IntPtr.Zero)
                {
                    continue;
                }

                CreateAlignment(instance);
            }

            return ifcProject;
        }

        /// <summary>
        /// Scans every instance of every entity in the model and builds objects for those that are
        /// not cached yet and not referenced by any other instance. An instance is skipped when
        /// ReferencedBy reads as a single instance, or when ReferencedBy as an aggregate is missing
        /// or non-empty. Only a present, empty aggregate keeps it. Objects built here can pull in
        /// children through CreateIfcObject, and those are cached as well.
        /// </summary>
        private List<IIfcObject> CreateNonReferencedIfcObjects()
        {
            var nonReferencedIfcObjects = new List<IIfcObject>();

            var ifcEntities = IfcEngine.engiGetEntityCount(Model);
            for (var i = 0; i < ifcEntities; i++)
            {
                var ifcEntity = IfcEngine.engiGetEntityElement(Model, i); // Index is 0-based
                var ifcEntityExtent = IfcEngine.sdaiGetEntityExtent(Model, ifcEntity);
                var memberCount = IfcEngine.sdaiGetMemberCount(ifcEntityExtent);
                for (var j = 0; j < memberCount; j++)
                {
                    IntPtr instance;
                    IfcEngine.engiGetAggrElement(ifcEntityExtent, j, ExpressType.ExpressEntity, out instance);
                    if (instance == IntPtr.Zero)
                    {
                        continue;
                    }

                    var instanceId = instance.ToInt64();
                    if (ifcObjects.ContainsKey(instanceId))
                    {
                        continue; // Instance has been handled before.
                    }

                    // Skip instances that are referenced by another instance.
                    if (IfcEngine.GetAttrInstance(instance, CqlKeys.ReferencedBy) != IntPtr.Zero)
                    {
                        continue;
                    }

                    var listRef = IfcEngine.GetAttrAggr(instance, CqlKeys.ReferencedBy);
                    if (listRef == IntPtr.Zero || IfcEngine.GetMemberCount(listRef) > 0)
                    {
                        continue;
                    }

                    nonReferencedIfcObjects.AddIfNotNull(CreateIfcObject(instance));
                }
            }

            return nonReferencedIfcObjects;
        }

        /// <summary>
        /// Installs a map conversion only when the case is unambiguous. The project must list
        /// exactly one conversion and the model must hold exactly one IfcMapConversion. The model
        /// conversion's SourceCRS handle must also equal the project's listed element. Otherwise
        /// the identity default stays. Missing eastings, northings and height default to 0, and a
        /// missing XAxisAbscissa defaults to 1.
        /// </summary>
        private void CreateMapConversion(IntPtr ifcProjectInstance)
        {
            // Check if project contains one map conversion
            var aggrMapConversions = IfcEngine.GetAttrAggr(ifcProjectInstance, CqlKeys.MapConversions);
            // No conversion, or several, in the project's list leaves the identity conversion in
            // place.
            if (IfcEngine.GetMemberCount(aggrMapConversions) != 1)
            {
                return;
            }

            // Get map conversion in project
            var projectMapConversion = IfcEngine.GetAggrElement(aggrMapConversions, 0);
            if (projectMapConversion == IntPtr.Zero)
            {
                return;
            }

            // Check if model contains one map conversion
            var aggrIfcMapConversion = IfcEngine.sdaiGetEntityExtentBN(Model, IfcEntities.IfcMapConversion);
            if (IfcEngine.sdaiGetMemberCount(aggrIfcMapConversion) != 1)
            {
                return;
            }

            // Get map conversion in model
            IntPtr modelMapConversion;
            IfcEngine.engiGetAggrElement(aggrIfcMapConversion, 0, ExpressType.ExpressEntity, out modelMapConversion);
            if (modelMapConversion == IntPtr.Zero)
            {
                return;
            }

            // Check if the project map conversion is the same as the map conversion in the model
            var sourceCoordinateReferenceSystem = IfcEngine.GetAttrInstance(modelMapConversion, CqlKeys.SourceCRS);
            if (projectMapConversion == IntPtr.Zero || sourceCoordinateReferenceSystem != projectMapConversion)
            {
                return;
            }

            double eastings, northings, orthogonalHeight, xAxisAbscissa;
            if (!IfcEngine.TryGetAttr(modelMapConversion, CqlKeys.Eastings, out eastings))
            {
                eastings = 0.0;
            }

            if (!IfcEngine.TryGetAttr(modelMapConversion, CqlKeys.Northings, out northings))
            {
                northings = 0.0;
            }

            if (!IfcEngine.TryGetAttr(modelMapConversion, CqlKeys.OrthogonalHeight, out orthogonalHeight))
            {
                orthogonalHeight = 0.0;
            }

            if (!IfcEngine.TryGetAttr(modelMapConversion, CqlKeys.XAxisAbscissa, out xAxisAbscissa))
            {
                xAxisAbscissa = 1.0;
            }

            // The easting argument takes Northings and the northing argument takes Eastings,
            // matching the swapped axes that CreatePoint and CreateShape use for coordinates. Both
            // are scaled by lengthUnitScale: Eastings 1000 and Northings 2000 with scale 0.001
            // give easting 2 and northing 1. Scale takes XAxisAbscissa unchanged, and Rotation
            // stays 0.
            mapConversion = new HelmertXYH()
            {
                Shift = new Vector2D(easting: northings * lengthUnitScale, northing: eastings * lengthUnitScale),
                HeightShift = (orthogonalHeight * lengthUnitScale),
                Scale = xAxisAbscissa,
                Rotation = 0.0,
                RotationOrigin = new Vector2D(easting: northings * lengthUnitScale, northing: eastings * lengthUnitScale),
            };
        }

        /// <summary>
        /// Reads UnitsInContext.Units of a project into the units map, then derives lengthUnitScale
        /// and planeAngleUnitScale. A conversion-based unit takes its factor from the
        /// ValueComponent of its ConversionFactor, and its type and names from the SI unit
        /// component. A plain SI unit keeps factor 1.0, and its prefix is only stored as the unit's
        /// name. Monetary units are only logged. A unit without a type or a name is not stored.
        /// </summary>
        private void CreateIfcUnits(IntPtr ifcProjectInstance)
        {
            var ifcProjectInstanceInstance = IfcEngine.GetAttrInstance(ifcProjectInstance, CqlKeys.UnitsInContext);
            var unitsInContext = IfcEngine.GetAttrAggr(ifcProjectInstanceInstance, CqlKeys.Units);
            var unitsCount = IfcEngine.GetMemberCount(unitsInContext);
            for (var i = 0; i < unitsCount; i++)
            {
                var unit = IfcEngine.GetAggrElement(unitsInContext, i);
                if (unit == IntPtr.Zero)
                {
                    continue;
                }

                var factor = 1.0;
                string unitType = null, unitName = null, unitUnit = null;
                if (IsInstanceOf(unit, IfcEntities.IfcConversionBasedUnit))
                {
                    var measureWithUnit = IfcEngine.GetAttrInstance(unit, CqlKeys.ConversionFactor);
                    if (measureWithUnit == IntPtr.Zero)
                    {
                        continue;
                    }

                    var unitComponent = IfcEngine.GetAttrInstance(measureWithUnit, CqlKeys.UnitComponent);
                    if (unitComponent == IntPtr.Zero || !IsInstanceOf(unitComponent, IfcEntities.IfcSIUnit))
                    {
                        continue;
                    }

                    var valueComponent = IfcEngine.GetAttrAdb(measureWithUnit, CqlKeys.ValueComponent);
                    if (valueComponent == IntPtr.Zero)
                    {
                        continue;
                    }

                    // A missing or near-zero factor falls back to 1.0, so such a conversion leaves
                    // values unscaled instead of multiplying them by zero.
                    if (!IfcEngine.TryGetAdbValue(valueComponent, out factor)
                        || MathPrecision.AlmostZero(factor))
                    {
                        factor = 1.0;
                    }

                    IfcEngine.TryGetAttr(unitComponent, CqlKeys.UnitType, out unitType);
                    IfcEngine.TryGetAttr(unitComponent, CqlKeys.Prefix, out unitName);
                    IfcEngine.TryGetAttr(unitComponent, CqlKeys.Name, out unitUnit);
                }
                else if (IsInstanceOf(unit, IfcEntities.IfcSIUnit))
                {
                    IfcEngine.TryGetAttr(unit, CqlKeys.UnitType, out unitType);
                    IfcEngine.TryGetAttr(unit, CqlKeys.Prefix, out unitName);
                    IfcEngine.TryGetAttr(unit, CqlKeys.Name, out unitUnit);
                }
                else if (IsInstanceOf(unit, IfcEntities.IfcMonetaryUnit))
                {
                    // This branch never sets unitUnit, so monetary units fall through the storing
                    // step below and are never put into units.
                    if (IfcEngine.TryGetAttr(unit, CqlKeys.UnitType, out unitType))
                    {
                        string currencyCode;
                        if (IfcEngine.TryGetAttr(unit, CqlKeys.Currency, out currencyCode) && !string.IsNullOrEmpty(currencyCode))
                        {
                            Logger.Info<string, string>("Monetary unit {0} is not supported. Currency code is {1}", unitType.Trim('.'), currencyCode);
                        }
                        else
                        {
                            Logger.Info("Monetary unit {0} is not supported.", unitType.Trim('.'));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(unitType) && !string.IsNullOrEmpty(unitUnit))
                {
                    // Enumeration values arrive wrapped in dots, for example ".LENGTHUNIT.", and
                    // are stored without them. The optional prefix is trimmed the same way.
                    unitType = unitType.Trim('.');
                    unitUnit = unitUnit.Trim('.');
                    unitName = unitName?.Trim('.');

                    // TryAdd keeps the first unit of each type, so a later declaration of the same
                    // type is ignored.
                    units.TryAdd(unitType, new IfcUnit(unitType, unitName, unitUnit, factor));
                }
            }

            // Both scales are reset on each call and then taken from the units map as it stands,
            // falling back to 1.0. For example, a conversion-based length unit with factor 0.3048
            // makes a file length of 10 read as 3.048.
            lengthUnitScale = 1.0;
            IfcUnit lengthUnit;
            if (units.TryGetValue(IfcMeasures.GetUnit(IfcMeasures.Length), out lengthUnit))
            {
                lengthUnitScale = lengthUnit.Factor;
            }

            planeAngleUnitScale = 1.0;
            IfcUnit planeAngleUnit;
            if (units.TryGetValue(IfcMeasures.GetUnit(IfcMeasures.PlaneAngle), out planeAngleUnit))
            {
                planeAngleUnitScale = planeAngleUnit.Factor;
            }
        }

        /// <summary>
        /// Returns the cached object for an instance, or builds a new one with its property sets,
        /// quantity sets and children. The object enters the cache before its children are built.
        /// An instance reached twice, or through a cycle in the relations, therefore returns the
        /// same object instead of recursing again. Instances of skipped types or of the alignment
        /// entity return null and are not cached, so they are checked again each time they are
        /// reached.
        /// </summary>
        private IfcObject CreateIfcObject(IntPtr instance)
        {
            if (instance == IntPtr.Zero)
            {
                return null;
            }

            var instanceId = instance.ToInt64();
            IfcObject ifcObject;
            if (ifcObjects.TryGetValue(instanceId, out ifcObject))
            {
                return ifcObject;
            }

            // A zero type means the engine cannot resolve the instance, so no object is built.
            var instanceType = IfcEngine.sdaiGetInstanceType(instanceId);
            if (instanceType == 0)
            {
                return null;
            }

            IntPtr entityName;
            IfcEngine.engiGetEntityName(instanceType, 10, out entityName);
            var typename = Marshal.PtrToStringAnsi(entityName);
            // Exclude certain types
            if (skippedTypeNames.Contains(typename))
            {
                return null;
            }
            if (string.Equals(typename, IfcEntities.IfcAlignment2DHorizontal))
            {
                return null;
            }

            // IfcRoot contains a name and description
            string name, description;
            GetIfcRootProperties(instance, out name, out description);

            // An unnamed instance takes its entity type name, so an IfcWall without a Name is
            // labelled "IfcWall".
            ifcObject = new IfcObject
            {
                InstanceId = instanceId,
                Name = string.IsNullOrEmpty(name) ? typename : name,
                Description = description
            };
            ifcObjects.Add(instanceId, ifcObject);

            // TypeId indexes ifcModel.TypeNames, which CreateGeometry uses to look up the type
            // name for the IfcSpace test and for the colour map.
            ifcObject.TypeId = ifcModel.GetTypeId(typename);
            List<IIfcQuantitySet> ifcQuantitySets;
            List<IIfcPropertySet> ifcPropertySets;
            if (TryCreateIfcPropertyAndIfcQuantitySets(instance, out ifcQuantitySets, out ifcPropertySets))
            {
                ifcObject.PropertySets = ifcPropertySets;
                ifcObject.QuantitySets = ifcQuantitySets;
            }

            // Children are built after the cache entry above, so a child that points back reaches
            // the cached parent.
            ifcObject.IsDecomposedBy = CreateIsDecomposedBy(instance);
            ifcObject.Contains = CreateContains(instance);

            return ifcObject;
        }

        /// <summary>
        /// Collects the related objects of every IfcRelDecomposes relation in IsDecomposedBy, in
        /// file order. It returns null when the aggregate is missing or nothing non-null was found,
        /// and Import treats a null result on the project as a project without a tree.
        /// </summary>
        private List<IIfcObject> CreateIsDecomposedBy(IntPtr instance)
        {
            var aggr = IfcEngine.GetAttrAggr(instance, CqlKeys.IsDecomposedBy);
            if (aggr == IntPtr.Zero)
            {
                return null;
            }

            List<IIfcObject> ifcObjects = null;

            var count = IfcEngine.GetMemberCount(aggr);
            for (var i = 0; i < count; i++)
            {
                var member = IfcEngine.GetAggrElement(aggr, i);
                if (!IsInstanceOf(member, IfcEntities.IfcRelDecomposes))
                {
                    continue;
                }

                var aggrRelatedObjects = IfcEngine.GetAttrAggr(member, CqlKeys.RelatedObjects);
                var itemCount = IfcEngine.GetMemberCount(aggrRelatedObjects);
                for (var index = 0; index < itemCount; index++)
                {
                    CreateAndAddIfNotNull(ref ifcObjects, CreateIfcObject(IfcEngine.GetAggrElement(aggrRelatedObjects, index)));
                }
            }

            return ifcObjects;
        }

        /// <summary>
        /// Spatial containment counterpart of CreateIsDecomposedBy. It collects the elements of
        /// every IfcRelContainedInSpatialStructure relation in ContainsElements and returns null
        /// when nothing was found. Elements go through CreateIfcObject, so one element contained in
        /// two structures becomes a single shared object.
        /// </summary>
        private List<IIfcObject> CreateContains(IntPtr instance)
        {
            var aggr = IfcEngine.GetAttrAggr(instance, CqlKeys.ContainsElements);
            if (aggr == IntPtr.Zero)
            {
                return null;
            }

            List<IIfcObject> ifcObjects = null;

            var count = IfcEngine.GetMemberCount(aggr);
            for (var i = 0; i < count; i++)
            {
                var member = IfcEngine.GetAggrElement(aggr, i);
                if (!IsInstanceOf(member, "IfcRelContainedInSpatialStructure"))
                {
                    continue;
                }

                var aggrRelatedObjects = IfcEngine.GetAttrAggr(member, "RelatedElements");
                var itemCount = IfcEngine.GetMemberCount(aggrRelatedObjects);
                for (var index = 0; index < itemCount; index++)
                {
                    CreateAndAddIfNotNull(ref ifcObjects, CreateIfcObject(IfcEngine.GetAggrElement(aggrRelatedObjects, index)));
                }
            }

            return ifcObjects;
        }

        /// <summary>
        /// Walks IsDefinedBy and sorts property definitions into property sets and element
        /// quantities. IfcRelDefinesByProperties relations are opened through
        /// RelatingPropertyDefinition and then HasProperties. The other relation kind is read
        /// through RelatingPropertyDefinition2 directly. Returns true when either list was created.
        /// The creators already drop empty sets, so a list exists only if it holds something.
        /// </summary>
        private bool TryCreateIfcPropertyAndIfcQuantitySets(IntPtr instance, out List<IIfcQuantitySet> ifcQuantitySets, out List<IIfcPropertySet> ifcPropertySets)
        {
            ifcQuantitySets = null;
            ifcPropertySets = null;

            var aggrIsDefinedBy = IfcEngine.GetAttrAggr(instance, CqlKeys.IsDefinedBy);
            if (aggrIsDefinedBy == IntPtr.Zero)
            {
                return false;
            }

            var aggrIsDefinedByCount = IfcEngine.GetMemberCount(aggrIsDefinedBy);
            for (var i = 0; i < aggrIsDefinedByCount; i++)
            {
                var isDefinedBy = IfcEngine.GetAggrElement(aggrIsDefinedBy, i);
                if (IsInstanceOf(isDefinedBy, IfcEntities.IfcRelDefinesByProperties))
                {
                    var aggrRelatedPropertySets = IfcEngine.GetAttrAggr(IfcEngine.GetAttrInstance(isDefinedBy, CqlKeys.RelatingPropertyDefinition), CqlKeys.HasProperties);
                    var aggrRelatedPropertySetsCount = IfcEngine.GetMemberCount(aggrRelatedPropertySets);
                    for (var j = 0; j < aggrRelatedPropertySetsCount; j++)
                    {
                        var relation = IfcEngine.GetAggrElement(aggrRelatedPropertySets, j);
                        if (IsInstanceOf(relation, IfcEntities.IfcPropertySet))
                        {
                            CreateAndAddIfNotNull(ref ifcPropertySets, CreateIfcPropertySet(relation));
                        }
                        else if (IsInstanceOf(relation, IfcEntities.IfcElementQuantity))
                        {
                            CreateAndAddIfNotNull(ref ifcQuantitySets, CreateIfcQuantitySet(relation));
                        }
                    }
                }
                else if (IsInstanceOf(isDefinedBy, IfcEntities.IfcRelationshipIfcPropertyDefinition))
                {
                    var relatingObject = IfcEngine.GetAttrInstance(isDefinedBy, CqlKeys.RelatingPropertyDefinition2);
                    if (IsInstanceOf(relatingObject, IfcEntities.IfcPropertySet))
                    {
                        CreateAndAddIfNotNull(ref ifcPropertySets, CreateIfcPropertySet(relatingObject));
                    }
                    else if (IsInstanceOf(relatingObject, IfcEntities.IfcElementQuantity))
                    {
                        CreateAndAddIfNotNull(ref ifcQuantitySets, CreateIfcQuantitySet(relatingObject));
                    }
                }
            }

            return (ifcQuantitySets != null || ifcPropertySets != null);
        }

        /// <summary>
        /// Returns a named set that has at least one property, otherwise null. A set without a name
        /// is dropped before its properties are read.
        /// </summary>
        private IIfcPropertySet CreateIfcPropertySet(IntPtr instance)
        {
            string name, description;
            if (!GetIfcRootProperties(instance, out name, out description))
            {
                return null;
            }

            var ifcPropertySet = new IfcPropertySet
            {
                Name = name,
                Description = description,
                Properties = CreateIfcProperties(instance)
            };

            return ifcPropertySet.Properties != null && ifcPropertySet.Properties.Count > 0 ? ifcPropertySet : null;
        }

        /// <summary>
        /// Flattens the set's HasProperties into one list. A complex property contributes its own
        /// nested properties in place, recursively, and single values become IfcPropertySingleValue
        /// entries; other property kinds are skipped. Returns an empty list when nothing matches,
        /// and null only when the aggregate is missing.
        /// </summary>
        private List<IIfcProperty> CreateIfcProperties(IntPtr instance)
        {
            var aggr = IfcEngine.GetAttrAggr(instance, CqlKeys.HasProperties);
            if (aggr == IntPtr.Zero)
            {
                return null;
            }

            List<IIfcProperty> ifcProperties = new List<IIfcProperty>();

            var count = IfcEngine.GetMemberCount(aggr);
            for (var i = 0; i < count; i++)
            {
                var member = IfcEngine.GetAggrElement(aggr, i);
                if (!IsInstanceOf(member, IfcEntities.IfcProperty))
                {
                    continue;
                }

                if (IsInstanceOf(member, IfcEntities.IfcComplexProperty))
                {
                    CreateAndAddIfNotNull(ref ifcProperties, CreateIfcProperties(member));
                }
                else if (IsInstanceOf(member, IfcEntities.IfcPropertySingleValue))
                {
                    CreateAndAddIfNotNull(ref ifcProperties, CreateIfcPropertySingleValue(member));
                }
            }

            return ifcProperties;
        }

        /// <summary>
        /// Builds a single-value property. The unit is the Unit attribute when it reads as text,
        /// otherwise the unit derived from the value's measure type path; a Unit given as an
        /// instance is only logged. A value with a unit is multiplied by that unit's stored factor,
        /// so 2500 with a factor of 0.001 becomes 2.5. A unitless boolean measure goes through
        /// ToBoolean. An unnamed property, or one without NominalValue, gives null.
        /// </summary>
        private IIfcPropertySingleValue CreateIfcPropertySingleValue(IntPtr ifcPropertyInstance)
        {
            string name, description;
            if (!GetIfcRootProperties(ifcPropertyInstance, out name, out description))
            {
                return null;
            }

            var adb = IfcEngine.GetAttrAdb(ifcPropertyInstance, CqlKeys.NominalValue);
            if (adb == IntPtr.Zero)
            {
                return null;
            }

            string unitType;
            IfcEngine.TryGetAdbTypePath(adb, out unitType);

            var value = IfcEngine.GetAdbValue(adb, IfcEngine.GetAdbType(adb));

            string unit;
            IfcEngine.TryGetAttr(ifcPropertyInstance, CqlKeys.Unit, out unit);

            if (IfcEngine.GetAttrInstance(ifcPropertyInstance, CqlKeys.Unit) != IntPtr.Zero)
            {
                Logger.Info("Custom unit is not supported.");
            }

            if (string.IsNullOrEmpty(unit))
            {
                unit = IfcMeasures.GetUnit(unitType);
            }

            if (value != null)
            {
                if (!string.IsNullOrEmpty(unit))
                {
                    value = Convert(value, unit);
                }
                else if (string.Equals(unitType, IfcMeasures.Boolean))
                {
                    value = ToBoolean(value);
                }
            }

            return new IfcPropertySingleValue
            {
                Name = name,
                Description = description,
                Value = value,
                Measure = ToMeasureBase(unit),
                PhysicalQuantity = IfcMeasures.GetIfcPhysicalQuantity(unitType)
            };
        }

        /// <summary>
        /// Returns a named quantity set with at least one quantity, otherwise null, the same way
        /// CreateIfcPropertySet treats property sets.
        /// </summary>
        private IIfcQuantitySet CreateIfcQuantitySet(IntPtr instance)
        {
            string name, description;
            if (!GetIfcRootProperties(instance, out name, out description))
            {
                return null;
            }

            var ifcQuantitySet = new IfcQuantitySet
            {
                Name = name,
                Description = description,
                Quantities = CreateIfcQuantities(instance)
            };

            return ifcQuantitySet.Quantities != null && ifcQuantitySet.Quantities.Count > 0 ? ifcQuantitySet : null;
        }

        /// <summary>
        /// Collects physical quantities recursively, flattening complex quantities into the parent
        /// list. Unlike CreateIfcProperties, it returns null instead of an empty list when nothing
        /// was found.
        /// </summary>
        private List<IIfcQuantity> CreateIfcQuantities(IntPtr quantitySetPtr)
        {
            var aggr = IfcEngine.GetAttrAggr(quantitySetPtr, CqlKeys.Quantities);
            if (aggr == IntPtr.Zero)
            {
                return null;
            }

            List<IIfcQuantity> ifcQuantities = null;

            var count = IfcEngine.GetMemberCount(aggr);
            for (var i = 0; i < count; i++)
            {
                var member = IfcEngine.GetAggrElement(aggr, i);
                if (!IsInstanceOf(member, IfcEntities.IfcPhysicalQuantity))
                {
                    continue;
                }

                if (IsInstanceOf(member, IfcEntities.IfcPhysicalComplexQuantity))
                {
                    CreateAndAddIfNotNull(ref ifcQuantities, CreateIfcQuantities(member));
                }
                else
                {
                    CreateAndAddIfNotNull(ref ifcQuantities, CreateIfcQuantity(member));
                }
            }

            return ifcQuantities != null && ifcQuantities.Count > 0 ? ifcQuantities : null;
        }

        /// <summary>
        /// Reads the number of one simple quantity according to its concrete type. When the Unit
        /// attribute gives nothing, a default unit key is picked for length, area, volume, time or
        /// weight. Count quantities stay unitless, and any other quantity type gives null. A
        /// non-NaN value with a unit goes through Convert: an area of 12 with a stored factor of
        /// 0.5 becomes 6.
        /// </summary>
        private IIfcQuantity CreateIfcQuantity(IntPtr ifcQuantityInstance)
        {
            string name, description;
            if (!GetIfcRootProperties(ifcQuantityInstance, out name, out description))
            {
                return null;
            }

            double value;
            string unit;
            IfcEngine.TryGetAttr(ifcQuantityInstance, CqlKeys.Unit, out unit);

            if (IfcEngine.GetAttrInstance(ifcQuantityInstance, CqlKeys.Unit) != IntPtr.Zero)
            {
                Logger.Info("Custom unit is not supported.");
            }

            if (IsInstanceOf(ifcQuantityInstance, IfcEntities.IfcQuantityLength))
            {
                IfcEngine.TryGetAttr(ifcQuantityInstance, CqlKeys.LengthValue, out value);
                if (string.IsNullOrEmpty(unit))
                {
                    unit = IfcMeasures.Length;
                }
            }
            else if (IsInstanceOf(ifcQuantityInstance, IfcEntities.IfcQuantityArea))
            {
                IfcEngine.TryGetAttr(ifcQuantityInstance, CqlKeys.AreaValue, out value);
                if (string.IsNullOrEmpty(unit))
                {
                    unit = IfcMeasures.Area;
                }
            }
            else if (IsInstanceOf(ifcQuantityInstance, IfcEntities.IfcQuantityVolume))
            {
                IfcEngine.TryGetAttr(ifcQuantityInstance, CqlKeys.VolumeValue, out value);
                if (string.IsNullOrEmpty(unit))
                {
                    unit = IfcMeasures.Volume;
                }
            }
            else if (IsInstanceOf(ifcQuantityInstance, IfcEntities.IfcQuantityCount))
            {
                IfcEngine.TryGetAttr(ifcQuantityInstance, CqlKeys.CountValue, out value);
            }
            else if (IsInstanceOf(ifcQuantityInstance, IfcEntities.IfcQuantityTime))
            {
                IfcEngine.TryGetAttr(ifcQuantityInstance, CqlKeys.TimeValue, out value);
                if (string.IsNullOrEmpty(unit))
                {
                    unit = IfcMeasures.DateTime;
                }
            }
            else if (IsInstanceOf(ifcQuantityInstance, IfcEntities.IfcQuantityWeight))
            {
                IfcEngine.TryGetAttr(ifcQuantityInstance, CqlKeys.WeightValue, out value);
                if (string.IsNullOrEmpty(unit))
                {
                    unit = IfcMeasures.Weight;
                }
            }
            else
            {
                return null;
            }

            if (!double.IsNaN(value) && !string.IsNullOrEmpty(unit))
            {
                value = Convert(value, unit);
            }

            return new IfcQuantity
            {
                Name = name,
                Description = description,
                Value = value,
                Measure = ToMeasureBase(unit)
            };
        }

        /// <summary>
        /// Object overload used for property values. Doubles and ints are multiplied by the unit's
        /// factor, so an int comes back as a double: 3 with factor 0.5 gives 1.5. Any other value,
        /// and any value whose unit key is not in units, is returned unchanged.
        /// </summary>
        private object Convert(object value, string unitType)
        {
            IfcUnit unit;
            if (units.TryGetValue(unitType, out unit))
            {
                if (value is double)
                {
                    return (double)value * unit.Factor;
                }

                if (value is int)
                {
                    return (int)value * unit.Factor;
                }

                return value;
            }

            return value;
        }

        /// <summary>
        /// Double overload used for quantities. A unit key that is not in units leaves the value as
        /// read.
        /// </summary>
        private double Convert(double value, string unitType)
        {
            IfcUnit unit;
            if (units.TryGetValue(unitType, out unit))
            {
                return value * unit.Factor;
            }

            return value;
        }

        /// <summary>
        /// Sets the engine's output format once, then creates a shape for every object in each
        /// component's composition subtree. The request mask holds 4, 32, 256 and 4096, all of
        /// which are also in the format mask; the format mask also carries 8.
        /// </summary>
        private void CreateGeometry()
        {
            // Bit flags used for converting between multiple geometric coordinate
            // representations and for defining the interpretation of returned values
            var flags = 0;
            flags |= 4;
            flags |= 8;
            flags |= 32;
            flags |= 256;
            flags |= 4096;

            // Bit flags specifying which geometric representation is requested.
            // Must be a subset of flags.
            var requestFlags = 0;
            requestFlags |= 4;
            requestFlags |= 32;
            requestFlags |= 256;
            requestFlags |= 4096;

            IfcEngine.setFormat(Model, requestFlags, flags);
            foreach (var ifcObject in ifcModel.Components())
            {
                // Perform a traverse over subtree of element IfcObject shapes
                ifcObject.TraverseDepth(IfcObject.Components.Composition, (o, i) =>
                {
                    CreateGeometry(o);
                    return true;
                });
            }
        }

        /// <summary>
        /// Creates one object's shape and, when there is a shape, its layer and style. Wireframe
        /// lines are always requested, while triangles are skipped for IfcSpace, so spaces carry
        /// only line segments. An object whose shape is null gets neither layer nor style, and
        /// Import later drops it from Objects. Without a representation layer, a property set named
        /// BaseQuantities (any case) that has a Name property supplies the layer.
        /// </summary>
        private void CreateGeometry(IIfcObject ifcObject)
        {
            ifcObject.Shape = CreateShape(ifcObject.InstanceId, true, ifcModel.TypeNames[ifcObject.TypeId] != "IfcSpace");
            if (ifcObject.Shape == null)
            {
                // No geometric data available
                return;
            }

            ILayer ifcObjectLayer;
            IFeatureStyle ifcObjectStyle;
            CreateLayerAndFeatureStyle(ifcObject.InstanceId, ifcModel.TypeNames[ifcObject.TypeId], out ifcObjectLayer, out ifcObjectStyle);

            ifcObject.Layer = ifcObjectLayer;
            ifcObject.Style = ifcObjectStyle;

            if (ifcObject.Layer == null)
            {
                var ifcPropertySet = ifcObject.PropertySets?.FirstOrDefault(pSet => string.Equals(pSet.Name, "BaseQuantities", StringComparison.InvariantCultureIgnoreCase));
                if(ifcPropertySet?.Properties != null)
                {
                    ifcObject.Layer = GetOrCreateLayerFromPropertySet(ifcPropertySet);
                }
            }
        }

        /// <summary>
        /// Finds an instance's layer and style from its Representation. The first representation
        /// that yields a layer supplies it, and a layer without a style gets a gray stroke. Style
        /// colours accumulate over the representations until both are set. Then colorMap fills a
        /// missing shading colour, and a missing stroke copies the shading colour with alpha forced
        /// to 255. A style with neither colour comes back as null.
        /// </summary>
        private void CreateLayerAndFeatureStyle(Int64 instance, string typeName, out ILayer layer, out IFeatureStyle featureStyle)
        {
            layer = null;
            featureStyle = new FeatureStyle();

            IntPtr representation;
            IfcEngine.sdaiGetAttrBN(instance, "Representation", ExpressType.ExpressEntity, out representation);
            if (representation != IntPtr.Zero)
            {
                // Get list of representations
                var representations = IfcEngine.GetAttrAggr(representation, CqlKeys.Representations);
                var representationsCount = IfcEngine.GetMemberCount(representations);
                for (var j = 0; j < representationsCount; j++)
                {
                    var prod = IfcEngine.GetAggrElement(representations, j);
                    if (prod == IntPtr.Zero)
                    {
                        continue;
                    }

                    // A representation can have a layer and optionally an included style.
                    if (layer == null)
                    {
                        // Only the first representation that yields a layer supplies it, but later
                        // representations still contribute colours.
                        layer = GetOrCreateLayerFromRepresentation(prod);
                        if (layer != null && layer.Style == null)
                            layer.Style = new FeatureStyle { StrokeColor = Color.Gray };
                    }

                    // The representation's own layer colours are not merged into the object style
                    // here; only its items, their layers and their styled items contribute.
                    GetFeatureStyleFromRepresentation(prod, false, featureStyle);
                    if (IsComplete(featureStyle))
                    {
                        // FeatureStyle is complete and can't be changed
                        break;
                    }
                }
            }

            // No color information has been found in the data. Set default color based on entity type name.
            if (featureStyle.ShadingColor.IsTransparent())
            {
                Color color;
                // Unknown type names take the IfcWall colour. For IfcWindow, (50,173,217,230) is
                // used as shading, and the stroke below becomes (255,173,217,230).
                if (!colorMap.TryGetValue(typeName, out color))
                {
                    color = colorMap["IfcWall"];
                }

                featureStyle.ShadingColor = color;
            }


            if (IsPartial(featureStyle))
            {
                if (featureStyle.StrokeColor.IsTransparent())
                {
                    // A value for the StrokeColor is missing. Use ShadingColor instead but make it opaque.
                    var shadingColor = featureStyle.ShadingColor;
                    shadingColor.A = 255;
                    featureStyle.StrokeColor = shadingColor;
                }
            }
            else
            {
                featureStyle = null;
            }
        }

        /// <summary>
        /// Fills skippedTypeNames from the import options: each domain whose import flag is off
        /// adds its type names from IfcFields. When the options are not IIfcImportOptions, nothing
        /// is skipped and every type is imported.
        /// </summary>
        private void GetSkippedTypeNames()
        {
            var ifcImportOptions = dataContext.Options as IIfcImportOptions;
            if (ifcImportOptions == null)
            {
                return;
            }

            if (!ifcImportOptions.ImportIfcArchitectureDomain)
            {
                skippedTypeNames.AddRange(IfcFields.IfcArchitectureDomain);
            }

            if (!ifcImportOptions.ImportIfcBuildingControlsDomain)
            {
                skippedTypeNames.AddRange(IfcFields.IfcBuildingControlsDomain);
            }

            if (!ifcImportOptions.ImportIfcConstructionMgmtDomain)
            {
                skippedTypeNames.AddRange(IfcFields.IfcConstructionMgmtDomain);
            }

            if (!ifcImportOptions.ImportIfcElectricalDomain)
            {
                skippedTypeNames.AddRange(IfcFields.IfcElectricalDomain);
            }

            if (!ifcImportOptions.ImportIfcHvacDomain)
            {
                skippedTypeNames.AddRange(IfcFields.IfcHvacDomain);
            }

            if (!ifcImportOptions.ImportIfcPlumbingFireProtectionDomain)
            {
                skippedTypeNames.AddRange(IfcFields.IfcPlumbingFireProtectionDomain);
            }

            if (!ifcImportOptions.ImportIfcSharedBldgElements)
            {
                skippedTypeNames.AddRange(IfcFields.IfcSharedBldgElements);
            }

            if (!ifcImportOptions.ImportIfcSharedBldgServiceElements)
            {
                skippedTypeNames.AddRange(IfcFields.IfcSharedBldgServiceElements);
            }

            if (!ifcImportOptions.ImportIfcSharedComponentElements)
            {
                skippedTypeNames.AddRange(IfcFields.IfcSharedComponentElements);
            }

            if (!ifcImportOptions.ImportIfcSharedFacilitiesElements)
            {
                skippedTypeNames.AddRange(IfcFields.IfcSharedFacilitiesElements);
            }

            if (!ifcImportOptions.ImportIfcSharedMgmtElements)
            {
                skippedTypeNames.AddRange(IfcFields.IfcSharedMgmtElements);
            }

            if (!ifcImportOptions.ImportIfcStructuralAnalysisDomain)
            {
                skippedTypeNames.AddRange(IfcFields.IfcStructuralAnalysisDomain);
            }

            if (!ifcImportOptions.ImportIfcStructuralElementsDomain)
            {
                skippedTypeNames.AddRange(IfcFields.IfcStructuralElementsDomain);
            }
        }

        // Returns the thematic layer based on the IfcRepresentation instance.
        // Returns null if IfcRepresentation does not have a layer preferrably when the IfcRepresentation is included within a IfcShapeModel instance.
        private Layer GetOrCreateLayerFromRepresentation(IntPtr representation)
        {
            Layer layer = null;

            if (IsInstanceOf(representation, IfcEntities.IfcShapeRepresentation))
            {
                // If IfcRepresentation is included within a IfcShapeModel instance, use the LayerAssignments attribute of the IfcShapeModel instance 
                var layerAssignments = IfcEngine.GetAttrAggr(representation, CqlKeys.LayerAssignments);
                var layerAssignmentsCount = IfcEngine.GetMemberCount(layerAssignments);
                for (var k = 0; k < layerAssignmentsCount; k++)
                {
                    var layerAssignment = IfcEngine.GetAggrElement(layerAssignments, k);
                    if (layerAssignment == IntPtr.Zero)
                    {
                        continue;
                    }

                    // Each assignment replaces the previous result, so the last assignment decides
                    // the layer. A later assignment without a Name attribute sets the result back
                    // to null.
                    layer = GetOrCreateLayerFromRepresentationLayerAssignment(layerAssignment);
                }
            }
            else
            {
                // If IfcRepresentation is not included within a IfcShapeModel instance, check if IfcRepesentation contains a Layer attribute
                var layerAssignment = IfcEngine.GetAttrInstance(representation, CqlKeys.LayerAssignment);
                if (layerAssignment != IntPtr.Zero)
                {
                    layer = GetOrCreateLayerFromRepresentationLayerAssignment(layerAssignment);
                }
            }

            return layer;
        }

        /// <summary>
        /// Returns the layer for a presentation layer assignment, creating it on first use. An
        /// assignment without a Name attribute gives null. An empty name is replaced by a numbered
        /// name built from the Layer resource, kept unique against the names generated so far. The
        /// description, the visible, frozen and locked flags and, for styled layers, the colours
        /// all come from the assignment that first uses the name.
        /// </summary>
        private Layer GetOrCreateLayerFromRepresentationLayerAssignment(IntPtr layerAssignment)
        {
            string name;
            if (!IfcEngine.TryGetAttr(layerAssignment, CqlKeys.Name, out name))
            {
                return null;
            }

            if (string.IsNullOrEmpty(name))
            {
                // GetOrAdd on the handle keeps the generated name stable. A second call for the
                // same assignment reuses that name and so its Layer, instead of numbering a new
                // one.
                name = newLayerNames.GetOrAdd(layerAssignment, _ => NumberedNameBuilder.AppendNumberIfNameExits(Properties.Resources.Layer,
                    newLayerNames.Values.ToHashSet()));
            }

            return ifcLayers.GetOrAdd(name, n =>
            {
                var layer = new Layer
                {
                    Name = n,
                    DataSource = dataSource,
                    LayerKind = LayerKind.IfcModel,
                };

                string description;
                if (IfcEngine.TryGetAttr(layerAssignment, CqlKeys.Description, out description) && !string.IsNullOrEmpty(description))
                {
                    layer.Description = description;
                }

                string isVisible;
                if (IfcEngine.TryGetAttr(layerAssignment, CqlKeys.Visible, out isVisible) && !string.IsNullOrEmpty(isVisible))
                {
                    // Logical values such as ".T." become bool. An unrecognised value such as
                    // ".U." leaves the layer's default unchanged.
                    var value = ToBoolean(isVisible);
                    if (value is bool)
                    {
                        layer.IsVisible = (bool)value;
                    }
                }

                string isFrozen;
                if (IfcEngine.TryGetAttr(layerAssignment, CqlKeys.Frozen, out isFrozen) && !string.IsNullOrEmpty(isFrozen))
                {
                    var value = ToBoolean(isFrozen);
                    if (value is bool)
                    {
                        layer.IsFrozen = (bool)value;
                    }
                }

                string isLocked;
                if (IfcEngine.TryGetAttr(layerAssignment, CqlKeys.Locked, out isLocked) && !string.IsNullOrEmpty(isLocked))
                {
                    var value = ToBoolean(isLocked);
                    if (value is bool)
                    {
                        layer.IsLocked = (bool)value;
                    }
                }

                // IfcPresentationLayerWithStyle instances have styles
                if (IsInstanceOf(layerAssignment, IfcEntities.IfcPresentationLayerWithStyle))
                {
                    // Colours are gathered from the LayeredItems, treated as presentation styles,
                    // until both are set. The style is attached only when at least one colour was
                    // found.
                    var featureStyle = new FeatureStyle();

                    var assignedItemes = IfcEngine.GetAttrAggr(layerAssignment, CqlKeys.LayeredItems);
                    var assignedItemCount = IfcEngine.GetMemberCount(assignedItemes);
                    for (var index = 0; index < assignedItemCount; index++)
                    {
                        var member = IfcEngine.GetAggrElement(assignedItemes, index);
                        if (member == IntPtr.Zero)
                        {
                            continue;
                        }

                        GetFeatureStyleFromPresentationStyle(member, featureStyle);
                        if (IsComplete(featureStyle))
                        {
                            break;
                        }
                    }

                    if (IsPartial(featureStyle))
                    {
                        layer.Style = featureStyle;
                    }
                }

                return layer;
            });
        }

        /// <summary>
        /// Fallback layer built from a BaseQuantities property set. The string value of the Name
        /// property names the layer. When Red, Green and Blue properties all exist, they set a
        /// stroke colour. Only int values count: each is capped at 255, and a non-int channel
        /// becomes 0, so Red 300, Green "x" and Blue 20 give (255, 0, 20). A name already in
        /// ifcLayers returns the existing layer unchanged.
        /// </summary>
        private Layer GetOrCreateLayerFromPropertySet(IIfcPropertySet ifcPropertySet)
        {
            var name = (ifcPropertySet?.Properties?.FirstOrDefault(p => string.Equals(p.Name, "Name", StringComparison.InvariantCultureIgnoreCase)) as IIfcPropertySingleValue)?.Value as string;
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            return ifcLayers.GetOrAdd(name, n =>
            {
                var layer = new Layer
                {
                    Name = n,
                    DataSource = dataSource,
                    LayerKind = LayerKind.IfcModel,
                };

                var propertyR = ifcPropertySet.Properties.FirstOrDefault(p => string.Equals(p.Name, "Red", StringComparison.InvariantCultureIgnoreCase)) as IIfcPropertySingleValue;

                var propertyG = ifcPropertySet.Properties.FirstOrDefault(p => string.Equals(p.Name, "Green", StringComparison.InvariantCultureIgnoreCase)) as IIfcPropertySingleValue;

                var propertyB = ifcPropertySet.Properties.FirstOrDefault(p => string.Equals(p.Name, "Blue", StringComparison.InvariantCultureIgnoreCase)) as IIfcPropertySingleValue;

                if(propertyR != null && propertyG != null && propertyB != null)
                {
                    var shadingColorR = (byte) 0;
                    if (propertyR.Value is int)
                    {
                        shadingColorR = (byte) System.Math.Min((int) propertyR.Value, 255);
                    }

                    var shadingColorG = (byte)0;
                    if (propertyG.Value is int)
                    {
                        shadingColorG = (byte)System.Math.Min((int)propertyG.Value, 255);
                    }

                    var shadingColorB = (byte)0;
                    if (propertyB.Value is int)
                    {
                        shadingColorB = (byte)System.Math.Min((int)propertyB.Value, 255);
                    }

                    layer.Style = new FeatureStyle
                    {
                        StrokeColor = Color.FromRgb(shadingColorR, shadingColorG, shadingColorB),
                    };
                }

                return layer;
            });
        }

        // Get Feature style from a IfcRepresentation instance.
        // A representation can have a layer which may optionally include a style.
        private void GetFeatureStyleFromRepresentationLayer(IntPtr representation, IFeatureStyle featureStyle)
        {
            // Only missing colours are taken from the layer, so a stroke or shading colour already
            // set is kept. Looking up the layer also creates it in ifcLayers when it is new.
            if (!IsComplete(featureStyle))
            {
                var styleFromLayer = GetOrCreateLayerFromRepresentation(representation);
                if (styleFromLayer?.Style != null)
                {
                    if (featureStyle.StrokeColor.IsTransparent())
                    {
                        featureStyle.StrokeColor = styleFromLayer.Style.StrokeColor;
                    }

                    if (featureStyle.ShadingColor.IsTransparent())
                    {
                        featureStyle.ShadingColor = styleFromLayer.Style.ShadingColor;
                    }
                }
            }
        }

        // Get Feature style from a IfcRepresentation instance.
        // A representation may include a style and a representation may include a layer which may optionally include a style.
        private void GetFeatureStyleFromRepresentation(IntPtr representation, bool overrideFromLayer, IFeatureStyle featureStyle)
        {

            // Get style from layer
            if (overrideFromLayer)
            {
                // Only the mapped-item path passes true, so the layer colours of a mapped
                // representation fill gaps before its items are searched.
                GetFeatureStyleFromRepresentationLayer(representation, featureStyle);
            }

            // Items are searched in order, and the search stops at the first item that completes
            // the style.
            var items = IfcEngine.GetAttrAggr(representation, CqlKeys.RelatedItems);
            var itemCount = IfcEngine.GetMemberCount(items);
            for (var i = 0; i < itemCount; i++)
            {
                var item = IfcEngine.GetAggrElement(items, i);
                GetFeatureStyleFromRepresentationItem(item, featureStyle);
                if (IsComplete(featureStyle))
                {
                    break;
                }
            }
        }

        // Get Feature style from a IfcRepresentationItem instance.
        // A representation item may include a styleditem, a Mapped representation item may be derived from another mapped item,
        // and a Boolean representation item may include a other boolean items in a Atree structure.
        private void GetFeatureStyleFromRepresentationItem(IntPtr representationItem, IFeatureStyle featureStyle)
        {
            while (true)
            {
                // Each item in a mapping chain may carry its own layer colours, which are applied
                // before the item's styled item.
                GetFeatureStyleFromRepresentationLayer(representationItem, featureStyle);

                // RelatingStyle links the item to its styled item, whose presentation styles may
                // set or replace colours.
                var styledItem = IfcEngine.GetAttrInstance(representationItem, CqlKeys.RelatingStyle);
                if (styledItem != IntPtr.Zero)
                {
                    GetFeatureStyleFromStyledItem(styledItem, featureStyle);
                    if (IsComplete(featureStyle))
                    {
                        return;
                    }
                }

                // Prepare for next iteration
                if (!IsInstanceOf(representationItem, IfcEntities.IfcMappedItem))
                {
                    break;
                }

                // If MappedItem is derived from another MappedItem follow link to the latter.
                var mappedRepresentationItem = IfcEngine.GetAttrInstance(representationItem, CqlKeys.MappingSource);
                // A mapped item without a source ends the search here, so the mapped
                // representation step after the loop is skipped.
                if (mappedRepresentationItem == IntPtr.Zero)
                {
                    return;
                }

                if (!IsInstanceOf(mappedRepresentationItem, IfcEntities.IfcMappedItem))
                {
                    break;
                }

                representationItem = mappedRepresentationItem;
            }

            // After the loop this test succeeds when the loop stopped at a mapped item whose
            // source is not itself a mapped item. Otherwise only the boolean branch applies.
            if (IsInstanceOf(representationItem, IfcEntities.IfcMappedItem))
            {
                // Note that a representation may have its own local placement and its layer as well.
                var representationMap = IfcEngine.GetAttrInstance(IfcEngine.GetAttrInstance(representationItem, CqlKeys.MappingSource), CqlKeys.MappedRepresentation);
                if (representationMap != IntPtr.Zero)
                {
                    // Recurses back into GetFeatureStyleFromRepresentation with layer override on,
                    // so the mapped representation's layer colours and items all count.
                    GetFeatureStyleFromRepresentation(representationMap, true, featureStyle);
                }
            }
            else if (IsInstanceOf(representationItem, IfcEntities.IfcBooleanResult))
            {
                // Boolean tree; Process subtree
                var aggrOperands = IfcEngine.GetAttrAggr(representationItem, CqlKeys.Operands);
                // Each operand of the boolean result is searched as an item in turn, recursing
                // into nested boolean results, until the style is complete.
                var operandsCount = IfcEngine.GetMemberCount(aggrOperands);
                for (var index = 0; index < operandsCount; index++)
                {
                    var item = IfcEngine.GetAggrElement(aggrOperands, index);
                    if (item == IntPtr.Zero)
                    {
                        continue;
                    }

                    GetFeatureStyleFromRepresentationItem(item, featureStyle);
                    if (IsComplete(featureStyle))
                    {
                        break;
                    }
                }
            }
        }

        // Get Feature style from a IfcStyledItem instance.
        // A styled item can have multiple presentation style assignments.
        private void GetFeatureStyleFromStyledItem(IntPtr styledItem, IFeatureStyle featureStyle)
        {
            var styles = IfcEngine.GetAttrAggr(styledItem, CqlKeys.Styles);
            var styleCount = IfcEngine.GetMemberCount(styles);
            for (var i = 0; i < styleCount; i++)
            {
                var style = IfcEngine.GetAggrElement(styles, i);
                if (style == IntPtr.Zero)
                {
                    continue;
                }

                GetFeatureStyleFromPresentationStyleAssignment(style, featureStyle);
                // Once both colours are set, later assignments are not read and cannot replace
                // them.
                if (IsComplete(featureStyle))
                {
                    break;
                }
            }
        }

        // Get Feature style from a IfcPresentationStyleAssignment instance.
        // A presentation style assignment can have multiple presentation styles.
        private void GetFeatureStyleFromPresentationStyleAssignment(IntPtr presentationStyleAssignment, IFeatureStyle featureStyle)
        {
            // There is no early stop here: every style in the assignment is applied in order, so a
            // later style of the same kind replaces a colour that an earlier one set.
            var styles = IfcEngine.GetAttrAggr(presentationStyleAssignment, CqlKeys.Styles);
            var styleCount = IfcEngine.GetMemberCount(styles);
            for (var i = 0; i < styleCount; i++)
            {
                var style = IfcEngine.GetAggrElement(styles, i);
                if (style != IntPtr.Zero)
                {
                    GetFeatureStyleFromPresentationStyle(style, featureStyle);
                }
            }
        }

        // Get Feature style from a IfcPresentationStyle instance.
        // There are several different IfcPresentationStyles (derivates), from which the stroke- and the shadingcolor are eventually accessible.
        private void GetFeatureStyleFromPresentationStyle(IntPtr presentationStyle, IFeatureStyle featureStyle)
        {
            // Curve styles set the stroke colour, and fill area styles take their first IfcColour
            // fill as shading. Surface styles take their surface colour as shading, which is
            // Transparent when none is found. Lighting styles fill only a stroke that is still
            // missing. Each assignment is direct, so a style here can also replace an existing
            // colour with Transparent.
            if (IsInstanceOf(presentationStyle, IfcEntities.IfcCurveStyle))
            {
                // The line presentation style is identified by the non-existence of a fill color.
                featureStyle.StrokeColor = GetColor(IfcEngine.GetAttrInstance(presentationStyle, CqlKeys.CurveColour), 1.0);
            }
            else if (IsInstanceOf(presentationStyle, IfcEntities.IfcFillAreaStyle))
            {
                // The fill area presentation style is identified by the fact, that the attribute FillStyles is set
                var fillStyleSet = IfcEngine.GetAttrAggr(presentationStyle, CqlKeys.FillStyles);
                var fillStyleCount = IfcEngine.GetMemberCount(fillStyleSet);
                for (var i = 0; i < fillStyleCount; i++)
                {
                    var fillStyle = IfcEngine.GetAggrElement(fillStyleSet, i);
                    if (fillStyle == IntPtr.Zero)
                    {
                        continue;
                    }

                    if (IsInstanceOf(fillStyle, IfcEntities.IfcColour))
                    {
                        featureStyle.ShadingColor = GetColor(fillStyle, 1.0);
                        return;
                    }
                }
            }
            else if (IsInstanceOf(presentationStyle, IfcEntities.IfcSurfaceStyle))
            {
                featureStyle.ShadingColor = GetSurfaceStyleColor(presentationStyle);
            }
            else if (IsInstanceOf(presentationStyle, IfcEntities.IfcSurfaceStyleLighting))
            {
                if (featureStyle.StrokeColor.IsTransparent())
                {
                    var diffuseTransmissionColour = IfcEngine.GetAttrInstance(presentationStyle, CqlKeys.DiffuseTransmissionColour);
                    featureStyle.StrokeColor = GetColor(IfcEngine.GetAttrInstance(diffuseTransmissionColour, CqlKeys.ColourComponents), 1.0);
                }
            }
        }

        /// <summary>
        /// Turns an IFC colour into a Color. Predefined colours are matched by Name against the
        /// token constants, and an unmatched name gives Transparent. RGB colours take fractions
        /// scaled by 255 and capped, so (0.5, 1.0, 0.2) gives (127, 255, 51), with alpha 255 from
        /// the default transparency of 1.0. A zero handle gives Transparent.
        /// </summary>
        private Color GetColor(IntPtr colour, double transparency = 1.0)
        {
            // Return the color structure from the presentation style
            var color = Color.Transparent;
            if (colour == IntPtr.Zero)
            {
                return color;
            }

            if (IsInstanceOf(colour, IfcEntities.IfcPreDefinedColour))
            {
                string strFields;
                if (IfcEngine.TryGetAttr(colour, CqlKeys.Name, out strFields))
                {
                    switch (strFields)
                    {
                        case IfcTokens.Black:
                            return Color.Black;
                        case IfcTokens.Red:
                            return Color.Red;
                        case IfcTokens.Green:
                            return Color.Green;
                        case IfcTokens.Blue:
                            return Color.Blue;
                        case IfcTokens.Yellow:
                            return Color.Yellow;
                        case IfcTokens.Magenta:
                            return Color.Magenta;
                        case IfcTokens.Cyan:
                            return Color.Cyan;
                        case IfcTokens.White:
                            return Color.White;
                    }
                }
            }
            else
            {
                double red, green, blue;
                IfcEngine.TryGetAttr(colour, CqlKeys.Red, out red);
                IfcEngine.TryGetAttr(colour, CqlKeys.Green, out green);
                IfcEngine.TryGetAttr(colour, CqlKeys.Blue, out blue);
                color.A = (byte)System.Math.Min(transparency * 255.0, 255.0);
                color.R = (byte)System.Math.Min(red * 255.0, 255.0);
                color.G = (byte)System.Math.Min(green * 255.0, 255.0);
                color.B = (byte)System.Math.Min(blue * 255.0, 255.0);
            }

            return color;
        }

        /// <summary>
        /// Resolves an entity name to its schema handle and caches the answer per name. A zero
        /// handle means the schema lacks the entity. It is cached as well, and an ArgumentException
        /// is thrown on this lookup and on every later one, which IsInstanceOf passes on to its
        /// caller.
        /// </summary>
        private Int64 GetEntityType(string name)
        {
            // Returns an ifcType instance from the passed name.
            var type = ifcTypes.GetOrAdd(name, n => IfcEngine.sdaiGetEntity(Model, n));
            if (type == 0)
            {
                throw new ArgumentException($"{name} isn't defined on the used IFC-schema.", nameof(name));
            }

            return type;
        }

        /// <summary>
        /// Creates the model and fills it from the STEP header; XML files skip the header and only
        /// record the file object's schema. Each header item index is read into the model property
        /// handled next to it. Repeatable items (description, author, organization) are read by
        /// increasing index until the engine returns non-zero, and their values are joined with ",
        /// ", so authors A and B give "A, B". The data source takes the description, the author or
        /// else the organization as creator, and the version.
        /// </summary>
        private void CreateIfcModel()
        {
            ifcModel = new IfcModel { DataSource = dataSource };

            if (ifcFile.IsXmlFormat)
            {
                ifcModel.FileSchema = fileSchema;
                dataSource.Version = GetVersionInfo(fileSchema);
                return;
            }

            IntPtr descriptionPtr;
            IntPtr implementationLevelPtr;
            IntPtr filenamePtr;
            IntPtr timeStampPtr;
            IntPtr authorPtr;
            IntPtr organizationPtr;
            IntPtr preprocessorVersionPtr;
            IntPtr originatingSystemPtr;
            IntPtr authorizationPtr;
            IntPtr fileSchemaPtr;

            var index1 = 0;
            while (IfcEngine.GetSPFFHeaderItem(Model, 0, index1++, 10, out descriptionPtr) == 0)
            {
                var value = Marshal.PtrToStringAnsi(descriptionPtr);
                if (!string.IsNullOrEmpty(value))
                {
                    ifcModel.Description = string.IsNullOrEmpty(ifcModel.Description) ? value : ifcModel.Description + ", " + value;
                }
            }

            if (string.IsNullOrEmpty(dataSource.Description) && !string.IsNullOrEmpty(ifcModel.Description))
            {
                dataSource.Description = ifcModel.Description;
            }

            if (IfcEngine.GetSPFFHeaderItem(Model, 1, 0, 10, out implementationLevelPtr) == 0)
            {
                var value = Marshal.PtrToStringAnsi(implementationLevelPtr);
                if (!string.IsNullOrEmpty(value))
                {
                    ifcModel.ImplementationLevel = value;
                }
            }

            if (IfcEngine.GetSPFFHeaderItem(Model, 2, 0, 10, out filenamePtr) == 0)
            {
                var value = Marshal.PtrToStringAnsi(filenamePtr);
                if (!string.IsNullOrEmpty(value))
                {
                    ifcModel.Name = value;
                }
            }

            if (IfcEngine.GetSPFFHeaderItem(Model, 3, 0, 10, out timeStampPtr) == 0)
            {
                var value = Marshal.PtrToStringAnsi(timeStampPtr);
                DateTime timeStamp;
                // A timestamp that DateTime.TryParse cannot read in the current culture is
                // ignored, and the model's DateTime stays unset.
                if (!string.IsNullOrEmpty(value) && DateTime.TryParse(value, out timeStamp))
                {
                    ifcModel.DateTime = timeStamp;
                }
            }

            var index2 = 0;
            while (IfcEngine.GetSPFFHeaderItem(Model, 4, index2++, 10, out authorPtr) == 0)
            {
                var value = Marshal.PtrToStringAnsi(authorPtr);
                if (!string.IsNullOrEmpty(value))
                {
                    ifcModel.Author = string.IsNullOrEmpty(ifcModel.Author) ? value : ifcModel.Author + ", " + value;
                }
            }

            if (string.IsNullOrEmpty(dataSource.Creator) && !string.IsNullOrEmpty(ifcModel.Author))
            {
                dataSource.Creator = ifcModel.Author;
            }

            var index3 = 0;
            while (IfcEngine.GetSPFFHeaderItem(Model, 5, index3++, 10, out organizationPtr) == 0)
            {
                var value = Marshal.PtrToStringAnsi(organizationPtr);
                if (!string.IsNullOrEmpty(value))
                {
                    ifcModel.Organization = string.IsNullOrEmpty(ifcModel.Organization) ? value : ifcModel.Organization + ", " + value;
                }
            }

            // The organization becomes the creator only when no author was found.
            if (string.IsNullOrEmpty(dataSource.Creator) && !string.IsNullOrEmpty(ifcModel.Organization))
            {
                dataSource.Creator = ifcModel.Organization;
            }

            if (IfcEngine.GetSPFFHeaderItem(Model, 6, 0, 10, out preprocessorVersionPtr) == 0)
            {
                var value = Marshal.PtrToStringAnsi(preprocessorVersionPtr);
                if (!string.IsNullOrEmpty(value))
                {
                    ifcModel.PreprocessorVersion = value;
                }
            }

            if (IfcEngine.GetSPFFHeaderItem(Model, 7, 0, 10, out originatingSystemPtr) == 0)
            {
                var value = Marshal.PtrToStringAnsi(originatingSystemPtr);
                if (!string.IsNullOrEmpty(value))
                {
                    ifcModel.OriginatingSystem = value;
                }
            }

            if (IfcEngine.GetSPFFHeaderItem(Model, 8, 0, 10, out authorizationPtr) == 0)
            {
                var value = Marshal.PtrToStringAnsi(authorizationPtr);
                if (!string.IsNullOrEmpty(value))
                {
                    ifcModel.Authorization = value;
                }
            }

            if (IfcEngine.GetSPFFHeaderItem(Model, 9, 0, 10, out fileSchemaPtr) == 0)
            {
                var value = Marshal.PtrToStringAnsi(fileSchemaPtr);
                if (!string.IsNullOrEmpty(value))
                {
                    ifcModel.FileSchema = value;
                    fileSchema = value;
                }
            }

            // Uses the header schema when one was read, otherwise the file object's schema.
            dataSource.Version = GetVersionInfo(fileSchema);
        }

        /// <summary>
        /// Builds one alignment from an alignment instance and adds it to alignments on success.
        /// The name is the instance Name, else its Description, else a generated name following the
        /// last alignment's id; a readable Tag on a horizontal axis overrides it. An axis of the
        /// horizontal alignment type gives horizontal, optional vertical and 3D parts, and a
        /// polyline axis gives a polyline alignment. Without an Axis, the Representation is
        /// searched for the first usable polyline.
        /// </summary>
        private void CreateAlignment(IntPtr instance)
        {
            string name, description;
            GetIfcRootProperties(instance, out name, out description);
            name = !string.IsNullOrEmpty(name) ? name : (!string.IsNullOrEmpty(description) ? description : NumberedNameBuilder.GetNextName(alignments.LastOrDefault()?.FeatureId, alignments.Select(a => a.FeatureId).ToHashSet(), Resources.EntityLabel_Alignment));

            Alignment alignment = null;
            var ifcAlignment2DHorizontal = IfcEngine.GetAttrInstance(instance, CqlKeys.Axis);
            if (ifcAlignment2DHorizontal != IntPtr.Zero)
            {
                if (IsInstanceOf(ifcAlignment2DHorizontal, IfcEntities.IfcAlignment2DHorizontal))
                {
                    string ifcAlignment2DHorizontalTag;
                    if (IfcEngine.TryGetAttr(ifcAlignment2DHorizontal, CqlKeys.Tag, out ifcAlignment2DHorizontalTag))
                    {
                        name = ifcAlignment2DHorizontalTag;
                    }
                    var ifcAlignment2DHorizontalCurve = IfcEngine.GetAttrInstance(ifcAlignment2DHorizontal, CqlKeys.Curve2D);
                    // A horizontal axis without a curve, or whose curve yields no segments, adds
                    // no alignment.
                    if (ifcAlignment2DHorizontalCurve == IntPtr.Zero)
                    {
                        return;
                    }
                    double distanceAlong;
                    var horizontal = CreateHorizontalAlignment(ifcAlignment2DHorizontalCurve, out distanceAlong);
                    if (horizontal == null)
                    {
                        return;
                    }
                    alignment = new Alignment
                    {
                        FeatureId = name,
                        Description = description,
                        DataSource = dataSource,
                        DateTime = DateTime.Now,
                        Horizontal = horizontal,
                        StartDistanceAlong = distanceAlong,
                    };

                    // The vertical is measured along the horizontal built above, and the 3D curve
                    // combines both, starting at StartDistanceAlong.
                    var ifcAlignment2DVertical = IfcEngine.GetAttrInstance(ifcAlignment2DHorizontal, CqlKeys.Alignment2DVertical);
                    if (ifcAlignment2DVertical != IntPtr.Zero)
                    {
                        var vertical = CreateVerticalAlignment(ifcAlignment2DVertical);
                        if (vertical != null)
                        {
                            vertical.MeasuredAlong = horizontal;
                            alignment.Vertical = vertical;
                            alignment.Alignment3D = new Alignment3D()
                            {
                                Description = alignment.Horizontal.Description,
                                State = horizontal.State,
                                Shape = ShapeBuilder.CreateCurve(horizontal, vertical, alignment.StartDistanceAlong),
                                Vertical = vertical,
                            };
                        }
                    }

                }
                else if (IsInstanceOf(ifcAlignment2DHorizontal, IfcEntities.IfcPolyline))
                {
                    alignment = CreateAlignmentFromIfcPolyline(ifcAlignment2DHorizontal, name, description);
                }
            }
            else
            {
                // Without an Axis, the product's own representation is searched. The first
                // alignment found ends every enclosing loop.
                var ifcProductDefinitionShape = IfcEngine.GetAttrInstance(instance, "Representation");
                if (ifcProductDefinitionShape == IntPtr.Zero)
                {
                    return;
                }

                var representations = IfcEngine.GetAttrAggr(ifcProductDefinitionShape, CqlKeys.Representations);
                var representationCount = IfcEngine.GetMemberCount(representations);
                for (var i = 0; i < representationCount; i++)
                {
                    var ifcAlignment2DHorizontalProduct = IfcEngine.GetAggrElement(representations, i);
                    if (ifcAlignment2DHorizontalProduct == IntPtr.Zero)
                    {
                        continue;
                    }


                    string representationIdentifier, representationType;
                    IfcEngine.TryGetAttr(ifcAlignment2DHorizontalProduct, "RepresentationIdentifier", out representationIdentifier);
                    IfcEngine.TryGetAttr(ifcAlignment2DHorizontalProduct, "RepresentationType", out representationType);
                    // Matching ignores case, so "axis" or "CURVE2D" also qualify. Representations
                    // with any other identifier are skipped.
                    if (!string.Equals("Axis", representationIdentifier, StringComparison.InvariantCultureIgnoreCase) &&
                        !string.Equals("Curve2D", representationIdentifier, StringComparison.InvariantCultureIgnoreCase))
                    {
                        continue;
                    }

                    var representationItems = IfcEngine.GetAttrAggr(ifcAlignment2DHorizontalProduct, CqlKeys.RelatedItems);
                    var representationItemsCount = IfcEngine.GetMemberCount(representationItems);
                    for (var k = 0; k < representationItemsCount; k++)
                    {
                        var ifcRepresentationItem = IfcEngine.GetAggrElement(representationItems, k);
                        if (IsInstanceOf(ifcRepresentationItem, IfcEntities.IfcPolyline))
                        {
                            alignment = CreateAlignmentFromIfcPolyline(ifcRepresentationItem, name, description);
                        }
                        else if (IsInstanceOf(ifcRepresentationItem, IfcEntities.IfcCompositeCurve))
                        {
                            var aggregates = IfcEngine.GetAttrAggr(ifcRepresentationItem, CqlKeys.Segments);
                            var count = IfcEngine.GetMemberCount(aggregates);
                            for (var index = 0; index < count; index++)
                            {
                                var segment = IfcEngine.GetAggrElement(aggregates, index);
                                if (IsInstanceOf(segment, IfcEntities.IfcPolyline))
                                {
                                    alignment = CreateAlignmentFromIfcPolyline(segment, name, description);
                                }

                                if (alignment != null)
                                {
                                    break;
                                }
                            }
                        }

                        if (alignment != null)
                        {
                            break;
                        }
                    }

                    if (alignment != null)
                    {
                        break;
                    }
                }
            }

            alignments.AddIfNotNull(alignment);
        }

        /// <summary>
        /// Wraps a polyline of at least two usable points as an alignment starting at distance 0.
        /// Fewer points give null.
        /// </summary>
        private Alignment CreateAlignmentFromIfcPolyline(IntPtr ifcAlignmentCurveInstance, string name, string description)
        {
            Alignment alignment = null;
            var polyLine = CreateLineSegmentStrip(ifcAlignmentCurveInstance);
            if (polyLine != null)
            {
                alignment = new Alignment
                {
                    FeatureId = name,
                    Description = description,
                    DataSource = dataSource,
                    DateTime = DateTime.Now,
                    StartDistanceAlong = 0.0
                };

                // A start without Z, where CreatePoint left NaN, becomes a horizontal alignment. A
                // polyline with a start height is kept as a 3D alignment shape instead.
                if (double.IsNaN(polyLine.GetStartPoint().GetZ()))
                {
                    var horizontal = new HorizontalAlignment
                    {
                        Name = Resources.EntityLabel_HorizontalAlignment,
                        DateTime = DateTime.Now,
                    };
                    horizontal.Segments.Add(new HorizontalAlignmentSegment
                    {
                        Geometry = new HorizontalCurveSegment
                        {
                            Shape = polyLine
                        }
                    });
                    horizontal.Shape = polyLine;

                    alignment.Horizontal = horizontal;
                }
                else
                {
                    alignment.Alignment3D = new Alignment3D
                    {
                        Shape = polyLine,
                    };
                }

            }
            return alignment;
        }

        /// <summary>
        /// Builds the horizontal alignment from its segments and orders them by connectivity.
        /// StartDistAlong is taken as stored, and a missing or near-zero value becomes 0. Segments
        /// that cannot be created are dropped, and having none gives null. Segments are chained end
        /// to start; a segment that does not fit yet waits in deferred. For file order A, B, C,
        /// where C starts at A's end and B at C's end, the result is A, C, B. If any segment stays
        /// unplaced, the whole list reverts to file order.
        /// </summary>
        private IHorizontalAlignment CreateHorizontalAlignment(IntPtr ifcAlignment2DHorizontal, out double startDistanceAlong)
        {
            if (!IfcEngine.TryGetAttr(ifcAlignment2DHorizontal, CqlKeys.StartDistAlong, out startDistanceAlong)
                || MathPrecision.AlmostZero(startDistanceAlong))
            {
                startDistanceAlong = 0.0;
            }

            var horizontal = new HorizontalAlignment
            {
                Name = Resources.EntityLabel_HorizontalAlignment,
                DateTime = DateTime.Now,
            };
            var segments = new List<IHorizontalAlignmentSegment>();

            var ifcAlignmentCurveSegments = IfcEngine.GetAttrAggr(ifcAlignment2DHorizontal, CqlKeys.Segments);
            var ifcAlignmentCurveSegmentCount = IfcEngine.GetMemberCount(ifcAlignmentCurveSegments);
            for (var i = 0; i < ifcAlignmentCurveSegmentCount; i++)
            {
                var ifcAlignmentCurveSegment = IfcEngine.GetAggrElement(ifcAlignmentCurveSegments, i);
                if (ifcAlignmentCurveSegment == IntPtr.Zero)
                {
                    continue;
                }

                // The segment at file index 0 ignores its Tangential attribute and stays
                // tangentially continuous, because no segment comes before it.
                segments.AddIfNotNull(CreateHorizontalAlignmentSegment(ifcAlignmentCurveSegment, i == 0));
            }

            if (segments.Count == 0)
            {
                return null;
            }

            // Endpoint matching goes through this comparer, built with 0.01, for both the direct
            // chain and the deferred check.
            var comparer = new Point3Comparer(0.01);
            IPoint3 endPoint = null;
            var deferred = new HashSet<IHorizontalAlignmentSegment>();
            for (var i = 0; i < segments.Count; i++)
            {
                var segment = segments[i];
                if (endPoint == null)
                {
                    // The first created segment always opens the chain and sets the end point that
                    // the next segment must start at.
                    endPoint = segment.Geometry.Shape.GetEndPoint();
                    horizontal.Segments.Add(segment);
                    continue;
                }

                var startPoint = segment.Geometry.Shape.GetStartPoint();
                if (comparer.Equals(startPoint, endPoint))
                {
                    endPoint = segment.Geometry.Shape.GetEndPoint();
                    horizontal.Segments.Add(segment);
                }
                else
                {
                    deferred.Add(segment);
                }

                // Check deferred segments
                if (deferred.Count > 0)
                {

                    // If a match can't be found any more because of the ordering we use a fallback: keeping the order from the ifc file
                    foreach (var deferredSegment in deferred.ToList())
                    {
                        // Iterating over the copy made by ToList lets matched segments be removed
                        // from deferred inside the loop. One pass can place several waiting
                        // segments when each one starts where the previous one ended.
                        startPoint = deferredSegment.Geometry.Shape.GetStartPoint();
                        if (comparer.Equals(startPoint, endPoint))
                        {
                            endPoint = deferredSegment.Geometry.Shape.GetEndPoint();
                            horizontal.Segments.Add(deferredSegment);
                            deferred.Remove(deferredSegment);
                        }
                    }
                }
            }

            // Revert to original order if not all segments could be connected.
            if (deferred.Count > 0)
            {
                // Clearing and re-adding keeps the same segment objects created from the file,
                // only in their original order.
                horizontal.Segments.Clear();
                horizontal.Segments.AddRange(segments);
            }

            horizontal.Shape = ShapeBuilder.CreateCurve(horizontal);
            return horizontal;
        }

        /// <summary>
        /// Creates one horizontal segment from its curve geometry. The start point, the start
        /// direction (default 0) and the length scaled by lengthUnitScale feed a line, an arc or a
        /// transition curve, depending on the geometry's type. Any other type, missing geometry or
        /// an unreadable start point gives null. Tangential continuity defaults to true, is read
        /// only when ignoreTangentialContinuity is false, and an unreadable logical keeps the
        /// default.
        /// </summary>
        private HorizontalAlignmentSegment CreateHorizontalAlignmentSegment(IntPtr ifcAlignment2DHorizontalSegment, bool ignoreTangentialContinuity)
        {
            var tangentialContinuity = true;
            string strTangentialContinuity;
            if (!ignoreTangentialContinuity && IfcEngine.TryGetAttr(ifcAlignment2DHorizontalSegment, CqlKeys.Tangential, out strTangentialContinuity))
            {
                var value = ToBoolean(strTangentialContinuity);
                if (value is bool)
                {
                    tangentialContinuity = (bool)value;
                }
            }

            var curveGeometry = IfcEngine.GetAttrInstance(ifcAlignment2DHorizontalSegment, CqlKeys.CurveGeometry);
            if (curveGeometry == IntPtr.Zero)
            {
                return null;
            }

            // CreatePoint already applies unit scaling, the map shift and the axis swap, so the
            // segment geometry is built directly in output coordinates.
            var startPoint = CreatePoint(IfcEngine.GetAttrInstance(curveGeometry, CqlKeys.StartPoint));
            if (startPoint == null)
            {
                return null;
            }

            // Check the curve segment type in order to get also the start direction value
            var segmentStartDirection = 0.0;
            // The direction goes straight into sine and cosine in CalculateDeltaXY, so it is taken
            // as radians.
            IfcEngine.TryGetAttr(curveGeometry, CqlKeys.StartDirection, out segmentStartDirection);

            var segmentLength = 0.0;
            if (IfcEngine.TryGetAttr(curveGeometry, CqlKeys.SegmentLength, out segmentLength))
            {
                segmentLength *= lengthUnitScale;  // Force segment length into specified unit
            }

            ICurve segment = null;
            if (IsInstanceOf(curveGeometry, IfcEntities.IfcLineSegment2D))
            {
                segment = CreateLineSegment(startPoint, segmentStartDirection, segmentLength, DimensionKind.XY);
            }
            else if (IsInstanceOf(curveGeometry, IfcEntities.IfcCircularArcSegment2D))
            {
                segment = CreateArc(curveGeometry, startPoint, segmentStartDirection, segmentLength, DimensionKind.XY);
            }
            else if (IsInstanceOf(curveGeometry, IfcEntities.IfcTransitionCurveSegment2D))
            {
                // No curve type name is passed here, so a transition segment without a
                // TransitionCode attribute yields null.
                segment = CreateTransitionCurve(curveGeometry, startPoint, segmentStartDirection, segmentLength, DimensionKind.XY);
            }

            if (segment == null)
            {
                return null;
            }

            var horizontalAlignmentSegment = new HorizontalAlignmentSegment
            {
                TangentialContinuity = tangentialContinuity,
                DeltaStartDistanceAlong = 0.0,
                Geometry = new HorizontalCurveSegment
                {
                    Shape = segment,
                }
            };

            return horizontalAlignmentSegment;
        }

        // Creating vertical alignment similar to horizontal alignment. However, the Gradient Curve can have one or multiple child alignment segments
        private IVerticalAlignment CreateVerticalAlignment(IntPtr ifcAlignment2DVertical)
        {
            // Each vertical segment carries its own start distance, horizontal length and start
            // height, all scaled by lengthUnitScale. It also carries a start gradient, which is
            // used unscaled and defaults to 0. Line, circular arc and parabolic arc segments are
            // supported, other types are dropped, and no segments at all gives null. The segments
            // are then assembled by VerticalAlignmentSegmentBuilder.Assemble with fixed numeric
            // arguments before the curve shape is built.
            var vertical = new VerticalAlignment
            {
                Name = Resources.EntityLabel_VerticalAlignment,
                DateTime = DateTime.Now,
            };
            var segments = new List<IVerticalAlignmentSegment>();

            var ifcAlignmentCurveSegments = IfcEngine.GetAttrAggr(ifcAlignment2DVertical, CqlKeys.Segments);
            var ifcAlignmentCurveSegmentCount = IfcEngine.GetMemberCount(ifcAlignmentCurveSegments);
            for (var i = 0; i < ifcAlignmentCurveSegmentCount; i++)
            {
                var ifcAlignmentCurveSegment = IfcEngine.GetAggrElement(ifcAlignmentCurveSegments, i);
                if (ifcAlignmentCurveSegment == IntPtr.Zero)
                {
                    continue;
                }

                var tangentialContinuity = true;
                string strTangentialContinuity;
                if (IfcEngine.TryGetAttr(ifcAlignmentCurveSegment, CqlKeys.Tangential, out strTangentialContinuity))
                {
                    var value = ToBoolean(strTangentialContinuity);
                    if (value is bool)
                    {
                        tangentialContinuity = (bool)value;
                    }
                }

                double startDistAlong;
                if (IfcEngine.TryGetAttr(ifcAlignmentCurveSegment, CqlKeys.StartDistAlong, out startDistAlong))
                {
                    startDistAlong *= lengthUnitScale;  // Force start distance along into specified unit
                }

                double horizontalLength;
                if (IfcEngine.TryGetAttr(ifcAlignmentCurveSegment, CqlKeys.HorizontalLength, out horizontalLength))
                {
                    horizontalLength *= lengthUnitScale;  // Force horizontal length into specified unit
                }

                double startHeight;
                if (IfcEngine.TryGetAttr(ifcAlignmentCurveSegment, CqlKeys.StartHeight, out startHeight))
                {
                    startHeight *= lengthUnitScale;  // Force start height into specified unit
                }

                double startGradient;
                if (!IfcEngine.TryGetAttr(ifcAlignmentCurveSegment, CqlKeys.StartGradient, out startGradient))
                {
                    startGradient = 0.0;
                }

                IVerticalCurveSegment segment = null;
                if (IsInstanceOf(ifcAlignmentCurveSegment, IfcEntities.IfcLineSegment2D))
                {
                    segment = new VerticalLineSegment
                    {
                        StartDistanceAlong = startDistAlong,
                        HorizontalLength = horizontalLength,
                        StartGradient = startGradient,
                        StartHeight = startHeight
                    };
                }
                else if (IsInstanceOf(ifcAlignmentCurveSegment, IfcEntities.IfcCircularArcSegment2D))
                {
                    segment = CreateVerticalArcSegment(ifcAlignmentCurveSegment, startDistAlong, horizontalLength, startGradient, startHeight);
                }
                else if (IsInstanceOf(ifcAlignmentCurveSegment, IfcEntities.IfcParabolicArcSegment2D))
                {
                    segment = CreateVerticalParabolicArcSegment(ifcAlignmentCurveSegment, startDistAlong, horizontalLength, startGradient, startHeight);
                }

                if (segment != null)
                {
                    var alignmentSegment = new VerticalAlignmentSegment
                    {
                        Geometry = segment,
                        TangentialContinuity = tangentialContinuity
                    };

                    segments.AddIfNotNull(alignmentSegment);
                }
            }

            if (segments.Count == 0)
            {
                return null;
            }

            vertical.Segments.AddRange(VerticalAlignmentSegmentBuilder.Assemble(segments, 0.001, 1.5707963267948967E-06, 5.0));
            vertical.Shape = ShapeBuilder.CreateCurve(vertical);
            return vertical;
        }

        /// <summary>
        /// Builds a vertical arc whose radius sign comes from the Tangential flag, whatever the
        /// sign in the file. Tangential true gives a negative radius and false a positive one, so
        /// radius 500 with Tangential ".T." becomes -500. A missing or unreadable Tangential keeps
        /// true.
        /// </summary>
        private IVerticalCurveSegment CreateVerticalArcSegment(IntPtr ifcAlignment2DVerticalSegment, double startDistAlong, double horizontalLength, double startGradient, double startHeight)
        {
            double unitRadius;
            if (IfcEngine.TryGetAttr(ifcAlignment2DVerticalSegment, CqlKeys.Radius, out unitRadius))
            {
                unitRadius *= lengthUnitScale;  // Force radius into specified unit
            }

            var tangentialContinuity = true;
            string strTangentialContinuity;
            if (IfcEngine.TryGetAttr(ifcAlignment2DVerticalSegment, CqlKeys.Tangential, out strTangentialContinuity))
            {
                var value = ToBoolean(strTangentialContinuity);
                if (value is bool)
                {
                    tangentialContinuity = (bool)value;
                }
            }

            return new VerticalArcSegment()
            {
                StartDistanceAlong = startDistAlong,
                HorizontalLength = horizontalLength,
                StartGradient = startGradient,
                StartHeight = startHeight,
                Radius = tangentialContinuity ? -System.Math.Abs(unitRadius) : System.Math.Abs(unitRadius),
            };
        }

        /// <summary>
        /// Builds a vertical parabolic arc whose constant is scaled by lengthUnitScale and signed
        /// the opposite way to the arc radius. Tangential true keeps it positive and false makes it
        /// negative, so 2000 with ".F." becomes -2000.
        /// </summary>
        private IVerticalCurveSegment CreateVerticalParabolicArcSegment(IntPtr ifcAlignment2DVerticalSegment, double startDistAlong, double horizontalLength, double startGradient, double startHeight)
        {
            double parameterK;
            if (IfcEngine.TryGetAttr(ifcAlignment2DVerticalSegment, CqlKeys.ParabolaConstant, out parameterK))
            {
                parameterK *= lengthUnitScale;  // Force parabola constant into specified unit
            }

            var tangentialContinuity = true;
            string strTangentialContinuity;
            if (IfcEngine.TryGetAttr(ifcAlignment2DVerticalSegment, CqlKeys.Tangential, out strTangentialContinuity))
            {
                var value = ToBoolean(strTangentialContinuity);
                if (value is bool)
                {
                    tangentialContinuity = (bool)value;
                }
            }

            return new VerticalParabolicArcSegment()
            {
                StartDistanceAlong = startDistAlong,
                HorizontalLength = horizontalLength,
                StartGradient = startGradient,
                StartHeight = startHeight,
                K = tangentialContinuity ? System.Math.Abs(parameterK) : -System.Math.Abs(parameterK),
            };
        }

        /// <summary>
        /// Splits a distance along an angle into components, using sine for X and cosine for Y.
        /// CreatePoint stores the file's second coordinate as X, so this equals a direction
        /// measured from the file's first axis. Angle 0 moves along Y and π/2 along X, so distance
        /// 10 at π/2 gives (10, 0).
        /// </summary>
        private static void CalculateDeltaXY(double distance, double angle, out double deltaX, out double deltaY)
        {
            deltaX = distance * System.Math.Sin(angle);
            deltaY = distance * System.Math.Cos(angle);
        }

        /// <summary>
        /// Ends the line at the start plus the length along startDirection and keeps the start
        /// height. Length 5 at direction 0 from (1, 2) ends at (1, 7).
        /// </summary>
        private static LineSegment CreateLineSegment(IPoint3 startPoint, double startDirection, double segmentLength, DimensionKind dimensionKind)
        {
            double deltaX, deltaY;
            CalculateDeltaXY(segmentLength, startDirection, out deltaX, out deltaY);
            var endPoint = new Point3(startPoint.GetX() + deltaX, startPoint.GetY() + deltaY, startPoint.GetZ(), DimensionKind.XYZ);
            return new LineSegment(startPoint, endPoint, dimensionKind);
        }

        /// <summary>
        /// Unit tangent in the same sine and cosine convention as CalculateDeltaXY, with zero Z.
        /// </summary>
        private static Vector3D GetTangent(double direction)
        {
            return new Vector3D(System.Math.Sin(direction), System.Math.Cos(direction), 0);
        }

        /// <summary>
        /// Builds a circular arc from start point, direction, length and radius. The centre lies
        /// one radius from the start, at the direction turned by +π/2 for IsCCW and -π/2 otherwise.
        /// The end lies one radius from the centre, at the opposite angle plus length/radius,
        /// signed the same way. Start (0,0), direction 0, radius 10, length 15.708, CCW: centre
        /// (10,0), end (10,10). A missing radius or IsCCW, or an unreadable logical, gives null.
        /// </summary>
        private ICurve CreateArc(IntPtr ifcCurveSegment2D, IPoint3 startPoint, double startDirection, double segmentLength, DimensionKind dimensionKind)
        {
            double segmentRadius;
            if (!IfcEngine.TryGetAttr(ifcCurveSegment2D, CqlKeys.Radius, out segmentRadius))
            {
                return null;
            }

            segmentRadius *= lengthUnitScale;   // Force radius into specified unit

            string strSense;
            if (!IfcEngine.TryGetAttr(ifcCurveSegment2D, CqlKeys.IsCCW, out strSense))
            {
                return null;
            }

            var value = ToBoolean(strSense);
            if (!(value is bool))
            {
                return null;
            }

            var isCCW = (bool)value;
            var direction = isCCW ? 1 : -1;  // Left or right side of current tangent
            var firstArcTangent = (startDirection + (direction * (System.Math.PI / 2.0))).ToAngle(AngularUnit.Radian);

            // The center of the arc is along the normal, outside the curve
            double deltaX, deltaY;
            CalculateDeltaXY(segmentRadius, firstArcTangent, out deltaX, out deltaY);
            var centerPoint = new Point3(startPoint.GetX() + deltaX, startPoint.GetY() + deltaY, startPoint.GetZ(), DimensionKind.XYZ);
            var secondArcTangent = ((firstArcTangent + (System.Math.PI)) + (direction * (segmentLength / segmentRadius))).ToAngle(AngularUnit.Radian);

            CalculateDeltaXY(segmentRadius, secondArcTangent, out deltaX, out deltaY);
            var endPoint = new Point3(centerPoint.GetX() + deltaX, centerPoint.GetY() + deltaY, centerPoint.GetZ(), DimensionKind.XYZ);
            return new Arc(startPoint, centerPoint, endPoint, isCCW, dimensionKind);
        }

        /// <summary>
        /// Reads the polyline's points through CreatePoint, skipping zero handles and points that
        /// cannot be built. Fewer than two usable points give null.
        /// </summary>
        private LineSegmentStrip CreateLineSegmentStrip(IntPtr ifcPolyline)
        {
            var points = new List<IPoint3>();
            var ifcPoints = IfcEngine.GetAttrAggr(ifcPolyline, CqlKeys.Points);
            var ifcPointCount = IfcEngine.GetMemberCount(ifcPoints);
            for (var i = 0; i < ifcPointCount; i++)
            {
                var ifcPoint = IfcEngine.GetAggrElement(ifcPoints, i);
                if (ifcPoint == IntPtr.Zero)
                {
                    continue;
                }

                points.AddIfNotNull(CreatePoint(ifcPoint));
            }

            if (points.Count < 2)
            {
                return null;
            }

            return new LineSegmentStrip(points, DimensionKind.XYZ);
        }

        /// <summary>
        /// Converts a cartesian point into a scaled and shifted Point3 with X and Y swapped. Fewer
        /// than two coordinates give null, and an unreadable X or Y becomes NaN. A missing Z stays
        /// NaN through scaling and shifting, and CreateAlignmentFromIfcPolyline uses that to tell
        /// 2D polylines from 3D ones. For example, (100, 200) with scale 0.001 and no shift gives x
        /// 0.2, y 0.1 and z NaN.
        /// </summary>
        private IPoint3 CreatePoint(IntPtr ifcCartesianPoint)
        {
            if (ifcCartesianPoint == IntPtr.Zero)
            {
                return null;
            }

            var ifcCartesianPointCoordinates = IfcEngine.GetAttrAggr(ifcCartesianPoint, CqlKeys.Coordinates);
            var ifcCartesianPointCoordinatesCount = IfcEngine.GetMemberCount(ifcCartesianPointCoordinates);
            if (ifcCartesianPointCoordinatesCount < 2)
            {
                return null;
            }

            double vertexX;
            if (!IfcEngine.TryGetAggrElement(ifcCartesianPointCoordinates, 0, out vertexX))
            {
                vertexX = double.NaN;
            }

            double vertexY;
            if (!IfcEngine.TryGetAggrElement(ifcCartesianPointCoordinates, 1, out vertexY))
            {
                vertexY = double.NaN;
            }

            double vertexZ;
            if (ifcCartesianPointCoordinatesCount < 3 || !IfcEngine.TryGetAggrElement(ifcCartesianPointCoordinates, 2, out vertexZ))
            {
                vertexZ = double.NaN;
            }

            // We must convert units AND apply the conversion parameters before evaluating the x and y
            return new Point3(
                x: (vertexY * this.lengthUnitScale) + this.mapConversion.Shift.X,
                y: (vertexX * this.lengthUnitScale) + this.mapConversion.Shift.Y,
                z: (vertexZ * this.lengthUnitScale) + this.mapConversion.HeightShift,
                dimensionKind: DimensionKind.XYZ);
        }

        /// <summary>
        /// Triangulates one instance through the engine and returns it as a Solid, or null when the
        /// engine reports no vertices or indices. The first call only returns buffer sizes.
        /// finalizeModelling then fills six doubles per vertex, position then normal, plus the
        /// index array. Positions are scaled, shifted and X/Y swapped as in CreatePoint, while
        /// normals only get the swap. cleanMemory is called whether or not a solid was built.
        /// </summary>
        private IShape CreateShape(Int64 instance, bool createWireframe, bool createFaces)
        {
            Solid solid = null; // Global scope allows for reuse in delegate
            Int64 vertexCount = 0;
            Int64 pointRefCount = 0;

            var ifInstance = instance;

            // To start export, call initializeModelling method.
            IfcEngine.initializeModellingInstance(Model, ref vertexCount, ref pointRefCount, 0.0, ifInstance);
            if (vertexCount != 0 && pointRefCount != 0)
            {
                // Initialize and retrieve the vertex/point/polygon data
                var vertexList = new double[6 * vertexCount];
                var indexArray = new int[pointRefCount];

                // So far, we retrieved the size of the vertex and point reference list. 
                // To retrieve the geometry data, we need to call finalizeModelling method.
                IfcEngine.finalizeModelling(Model, vertexList, indexArray, 0);

                solid = new Solid { VertexCapacity = (Int32)vertexCount };
                for (var i = 0; i < vertexCount; i++)
                {
                    // Vertex i occupies six slots starting at 6·i, position first and normal next.
                    // Vertex 2, for example, reads its position from slots 12 to 14 and its normal
                    // from 15 to 17.
                    var j = 6 * i;
                    var k = j + 3; // add normals [0,1,2] are Vertex coordinates.
                    solid.Add(new Point3N(
                        x: vertexList[j + 1] * lengthUnitScale + mapConversion.Shift.X, // We must convert units AND apply the conversion parameters before evaluating the x and y
                        y: vertexList[j + 0] * lengthUnitScale + mapConversion.Shift.Y, // We must convert units AND apply the conversion parameters before evaluating the x and y
                        z: vertexList[j + 2] * lengthUnitScale + mapConversion.HeightShift,
                        nx: vertexList[k + 1], // Add normals as well. For now assume normals to be in meters, no need to correct
                        ny: vertexList[k + 0], // Add normals as well. For now assume normals to be in meters, no need to correct
                        nz: vertexList[k + 2], // Add normals as well. For now assume normals to be in meters, no need to correct
                        dimensionKind: DimensionKind.XYZ));
                }

                // Loop all ConceptualFaces of this shape (multi surface)
                // For every Face, derive its triangle, line and polygon ranges from the IndexArray
                // This Array indexes the VertexList, which was read before
                var wireframeSegments = new List<IndexedLineSegment>((int)pointRefCount / 3);
                var faceSegments = new List<IndexedTriangle>((int)pointRefCount / 3);

                int i_ptr;
                // Each conceptual face gives ranges into indexArray for its triangles, its
                // boundary lines and its polygon outlines.
                var surfaceCount = IfcEngine.getConceptualFaceCnt(ifInstance);

                for (var l = 0; l < surfaceCount; l++)
                {
                    Int64 triangleIndexStart = 0;
                    Int64 triangleIndexCount = 0;
                    Int64 lineIndexStart = 0;
                    Int64 lineIndexCount = 0;
                    Int64 pointIndexStart = 0;
                    Int64 pointIndexCount = 0;
                    Int64 facePolygonIndexStart = 0;
                    Int64 facePolygonIndexCount = 0;
                    Int64 conceptualFacePolygonIndexStart = 0;
                    Int64 conceptualFacePolygonIndexCount = 0;
                    IfcEngine.getConceptualFaceEx(ifInstance, l,
                        ref triangleIndexStart, ref triangleIndexCount,
                        ref lineIndexStart, ref lineIndexCount,
                        ref pointIndexStart, ref pointIndexCount,
                        ref facePolygonIndexStart, ref facePolygonIndexCount,
                        ref conceptualFacePolygonIndexStart, ref conceptualFacePolygonIndexCount);

                    i_ptr = -1;

                    // Line and polygon ranges are index sequences in which each consecutive pair
                    // becomes a segment. A negative index breaks the sequence, and a repeated
                    // index adds nothing. So 0, 1, 2, -1, 3, 4 gives (0,1), (1,2) and (3,4).
                    if (createWireframe)
                    {
                        // Save loop lines. 
                        for (var i = lineIndexStart; i < lineIndexStart + lineIndexCount; i++)
                        {
                            var i_ptrx = indexArray[i];
                            if (i_ptr >= 0 && i_ptrx >= 0 && i_ptr != i_ptrx)
                            {
                                wireframeSegments.Add(new IndexedLineSegment(i_ptr, i_ptrx));
                            }

                            i_ptr = i_ptrx;
                        }

                        // Save polygon lines. Note that this loop is also skipped if there are none.
                        i_ptr = -1;
                        // i_ptr was reset just before this loop, so the polygon outline does not
                        // join to the last index of the line range.
                        for (var i = facePolygonIndexStart; i < facePolygonIndexStart + facePolygonIndexCount; i++)
                        {
                            var i_ptrx = indexArray[i];
                            if (i_ptr >= 0 && i_ptrx >= 0 && i_ptr != i_ptrx)
                            {
                                wireframeSegments.Add(new IndexedLineSegment(i_ptr, i_ptrx));
                            }

                            i_ptr = i_ptrx;
                        }
                    }

                    if (createFaces)
                    {
                        // get all triangles.
                        for (var i = triangleIndexStart; i < triangleIndexStart + triangleIndexCount; )
                        {
                            // Each step consumes three indices, so triangleIndexCount has to be a
                            // multiple of three for the loop to stay inside the range.
                            faceSegments.Add(new IndexedTriangle(indexArray[i++], indexArray[i++], indexArray[i++]));
                        }
                    }
                }

                // Capacities are set to the exact counts before the segments and triangles are
                // added.
                solid.WireframeCapacity = wireframeSegments.Count;
                wireframeSegments.ForEach(s => solid.Add(s, 0));

                solid.FaceCapacity = faceSegments.Count;
                faceSegments.ForEach(f => solid.Add(f, 0));

                // Closedness is tested with a tolerance of 0.0001, after all triangles are in.
                solid.IsSurfaceClosed = Solid.CheckIsSurfaceClosed(solid, 0.0001);
            }

            IfcEngine.cleanMemory(Model, 0);

            return solid;
        }

        /// <summary>
        /// Builds a clothoid, cubic parabola or Bloss curve from the transition code; other codes
        /// give null. A missing or near-zero radius of curvature becomes positive infinity, a
        /// straight end, and finite radii are scaled by lengthUnitScale. A true StartIsCCW or
        /// EndIsCCW negates the matching finite radius, so start radius 300 with StartIsCCW ".T."
        /// becomes -300. Infinite radii keep their sign.
        /// </summary>
        private ITransitionCurve CreateTransitionCurve(IntPtr ifcCurveSegment2D, IPoint3 startPoint, double startDirection, double segmentLength, DimensionKind dimensionKind, string curveType = null)
        {
            string transitionCode;
            if (!IfcEngine.TryGetAttr(ifcCurveSegment2D, CqlKeys.TransitionCode, out transitionCode))
            {
                // If there is no TransitionCode attribute we fallback to its subtype name (which is also a valid value for the TransitionCode attribute).
                if (string.IsNullOrEmpty(curveType))
                {
                    return null;
                }

                transitionCode = curveType;
            }

            double startRadiusOfCurvature;
            if (!IfcEngine.TryGetAttr(ifcCurveSegment2D, CqlKeys.StartRadiusOfCurvature, out startRadiusOfCurvature)
                || MathPrecision.AlmostZero(startRadiusOfCurvature))
            {
                startRadiusOfCurvature = double.PositiveInfinity;
            }
            else
            {
                startRadiusOfCurvature *= lengthUnitScale;
            }

            double endRadiusOfCurvature;
            if (!IfcEngine.TryGetAttr(ifcCurveSegment2D, CqlKeys.EndRadiusOfCurvature, out endRadiusOfCurvature)
                || MathPrecision.AlmostZero(endRadiusOfCurvature))
            {
                endRadiusOfCurvature = double.PositiveInfinity;
            }
            else
            {
                endRadiusOfCurvature *= lengthUnitScale;
            }

            string strStartIsCCW, strEndIsCCW;
            // The curve could have the clockwise property. If that is the case, the segment radius value will be set as negative
            if (IfcEngine.TryGetAttr(ifcCurveSegment2D, CqlKeys.StartIsCCW, out strStartIsCCW))
            {
                var value = ToBoolean(strStartIsCCW);
                if (value is bool)
                {
                    // Start is turned from CCW to CW which is reversed with respect to our CW/CCW convention
                    if (((bool)value) && !double.IsInfinity(startRadiusOfCurvature))
                    {
                        startRadiusOfCurvature = -startRadiusOfCurvature;
                    }
                }
            }

            if (IfcEngine.TryGetAttr(ifcCurveSegment2D, CqlKeys.EndIsCCW, out strEndIsCCW))
            {
                var value = ToBoolean(strEndIsCCW);
                if (value is bool)
                {
                    // End is turned from CCW to CW which is reversed with respect to our CW/CCW convention
                    if (((bool)value) && !double.IsInfinity(endRadiusOfCurvature))
                    {
                        endRadiusOfCurvature = -endRadiusOfCurvature;
                    }
                }
            }

            // Codes are compared after trimming dots and uppercasing, so a lowercase dotted code
            // matches the same token as its bare uppercase form.
            switch (transitionCode.Trim('.').ToUpperInvariant())
            {
                case IfcTokens.Clothoid:
                    // The formula of the classic transition curve: x(L) = c * Integral cos(a*t^2)dt, y(L) = c * Integral sin(a*t^2)dt, with c = sqrt(PI / a)
                    return new Clothoid(Vector3D.UnitZ, startPoint, GetTangent(startDirection), startRadiusOfCurvature, endRadiusOfCurvature, segmentLength, dimensionKind);
                case IfcTokens.CubicParabola:
                    // The formula of the cubic parabola: x(t) = t, y(t) = (1 / 6) * S * t^3, with a = S / 6. 
                    return new CubicParabola(Vector3D.UnitZ, startPoint, GetTangent(startDirection), startRadiusOfCurvature, endRadiusOfCurvature, segmentLength, dimensionKind);
                case IfcTokens.Bloss:
                    // The formula of the Bloss taken from the Autodesk Civil 3D Formulas Referencing and Calculation: x(t) = (1 / 2) * S * t^2, y(t) = (1 / 4) * S * t^4
                    return new Bloss(Vector3D.UnitZ, startPoint, GetTangent(startDirection), startRadiusOfCurvature, endRadiusOfCurvature, segmentLength, dimensionKind);
                default:
                    return null;
            }
        }
    }
}
