/*
 * Converts DGN graphics elements read through the Teigha DGN API into styled Sprout shapes, block
 * definitions and block references. The constructor fills a table keyed by each element's exact
 * runtime type, and CreateOdaStyledShape sends every visible, non-erased element through it.
 * Container elements such as cells, dimensions, solids and multilines are exploded, and their
 * parts go back through the same dispatch to form composite shapes. Every coordinate passes
 * through CreatePoint3 or CreateVector3D, which put the source y first, may negate an axis,
 * convert units and, for elements outside shared cells, subtract the origin stored by
 * SetGlobalOrigin. Shared cell definitions are cached by name as blocks, and each block reference
 * is remembered by element handle so that a later ProcessOdDgTagElement call can attach tag values
 * to it.
 */
namespace Alrinor.Sprout.Data.Oda.Dgn.Import
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Label = Alrinor.Sprout.Geometry.Shapes.Label;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using NLog;
    using Teigha.Core;
    using Teigha.TG;

    internal sealed class OdaDgnEntityReader
    {
        /// <summary>
        /// Shared by all instances. Exceptions caught by the public entry points are written here
        /// instead of being passed to the caller.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Block references made by CreateBlockReferenceEntity, keyed by the ASCII form of the
        /// reference element's handle. ProcessOdDgTagElement looks tags up here, so a tag whose
        /// reference has not been created yet is ignored.
        /// </summary>
        private readonly Dictionary<string, BlockReferenceEntity> blockReferenceEntities = new Dictionary<string, BlockReferenceEntity>();
        /// <summary>
        /// Block definitions keyed by shared cell definition name. The first reference to a name
        /// builds the block, and later references reuse that same instance, child shapes and styles
        /// included.
        /// </summary>
        private readonly Dictionary<string, Block> blocks = new Dictionary<string, Block>();
        /// <summary>
        /// Maps an element's exact runtime type to its reader. Lookups use GetType, so a subclass
        /// that is not listed does not fall back to a registered base type, and the
        /// OdDgGraphicsElement entry matches only elements whose runtime type is exactly that
        /// class. Each reader receives the element and the enclosing shared cell reference, or null
        /// when the element is not inside a shared cell.
        /// </summary>
        private readonly Dictionary<Type, Func<OdDgGraphicsElement, OdDgSharedCellReference, OdaStyledShape>> methods = new Dictionary<Type, Func<OdDgGraphicsElement, OdDgSharedCellReference, OdaStyledShape>>();
        /// <summary>
        /// Supplies the unit and axis settings, the coordinate reference system and the style
        /// reader. Every conversion reads these settings at the moment it runs, so a change affects
        /// all later reads.
        /// </summary>
        private readonly OdaDgnEntityReaderContext odaDgnEntityReaderContext;
        /// <summary>
        /// Held already converted and in output order (north component first), so CreatePoint3 can
        /// subtract its components directly. The zero point leaves coordinates unshifted.
        /// </summary>
        private IPoint3 globalOrigin = new Point3(0, 0, 0);

        /// <summary>
        /// Registers one reader per handled element type. Dictionary.Add throws on a repeated key,
        /// so listing a type twice makes construction fail.
        /// </summary>
        internal OdaDgnEntityReader(OdaDgnEntityReaderContext odaDgnEntityReaderContext)
        {
            this.odaDgnEntityReaderContext = odaDgnEntityReaderContext;

            this.methods.Add(
                typeof(OdDgLine2d),
                this.ReadOdDgLine2D);
            this.methods.Add(
                typeof(OdDgLine3d),
                this.ReadOdDgLine3D);
            this.methods.Add(
                typeof(OdDgLineString2d),
                this.ReadOdDgLineString2D);
            this.methods.Add(
                typeof(OdDgLineString3d),
                this.ReadOdDgLineString3D);
            this.methods.Add(
                typeof(OdDgCurve2d),
                this.ReadOdDgCurve2D);
            this.methods.Add(
                typeof(OdDgCurve3d),
                this.ReadOdDgCurve3D);
            this.methods.Add(
                typeof(OdDgShape2d),
                this.ReadOdDgShape2D);
            this.methods.Add(
                typeof(OdDgShape3d),
                this.ReadOdDgShape3D);
            this.methods.Add(
                typeof(OdDgArc2d),
                this.ReadOdDgArc2D);
            this.methods.Add(
                typeof(OdDgArc3d),
                this.ReadOdDgArc3D);
            this.methods.Add(
                typeof(OdDgBSplineCurve2d),
                this.ReadOdDgBSplineCurve2D);
            this.methods.Add(
                typeof(OdDgBSplineCurve3d),
                this.ReadOdDgBSplineCurve3D);
            this.methods.Add(
                typeof(OdDgEllipse2d),
                this.ReadOdDgEllipse2D);
            this.methods.Add(
                typeof(OdDgEllipse3d),
                this.ReadOdDgEllipse3D);
            this.methods.Add(
                typeof(OdDgComplexString),
                this.ReadOdDgComplexString);
            this.methods.Add(
                typeof(OdDgComplexShape),
                this.ReadOdDgComplexShape);
            this.methods.Add(
                typeof(OdDgMultiline),
                this.ReadOdDgMultiline);
            this.methods.Add(
                typeof(OdDgMeshFaceLoops),
                this.ReadOdDgMeshFaceLoops);
            this.methods.Add(
                typeof(OdDgSolid),
                this.ReadOdDgSolid);
            this.methods.Add(
                typeof(OdDgSurface),
                this.ReadOdDgSurface);
            this.methods.Add(
                typeof(OdDgCone),
                this.ReadOdDgCone);
            this.methods.Add(
                typeof(OdDgMeshQuadGrid),
                this.ReadOdDgMeshQuadGrid);
            this.methods.Add(
                typeof(OdDgCellHeader2d),
                this.ReadOdDgCellHeader2D);
            this.methods.Add(
                typeof(OdDgCellHeader3d),
                this.ReadOdDgCellHeader3D);
            this.methods.Add(
                typeof(OdDgAnnotationCellHeader2d),
                this.ReadOdDgAnnotationCellHeader2D);
            this.methods.Add(
                typeof(OdDgAnnotationCellHeader3d),
                this.ReadOdDgAnnotationCellHeader3D);
            this.methods.Add(
                typeof(OdDgBSplineSurface),
                this.ReadOdDgBSplineSurface);
            this.methods.Add(
                typeof(OdDgSharedCellReference),
                this.ReadOdDgSharedCellReference);
            this.methods.Add(
                typeof(OdDgGraphicsElement),
                this.ReadOdDgGraphicsElement);
            // The table only takes two-parameter readers, so text and text node readers that have
            // a skipEmptyText option are registered through wrappers that pass true.
            this.methods.Add(
                typeof(OdDgText2d),
                this.ReadOdDgText2D);
            this.methods.Add(
                typeof(OdDgText3d),
                this.ReadOdDgText3D);
            this.methods.Add(
                typeof(OdDgTextNode2d),
                this.ReadOdDgTextNode2D);
            this.methods.Add(
                typeof(OdDgTextNode3d),
                this.ReadOdDgTextNode3D);
            // All dimension variants below map to the same reader. It explodes the dimension into
            // its drawn parts and does not read dimension values.
            this.methods.Add(
                typeof(OdDgDimSizeArrow),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimSizeStroke),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimSingleLocation),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimStackedLocation),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimAngleSize),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimArcSize),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimAngleLocation),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimArcLocation),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimAngleLines),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimAngleAxis),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimRadius),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimDiameter),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimDiameterParallel),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimDiameterPerpendicular),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimCustomLinear),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimOrdinate),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimRadiusExtended),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimDiameterExtended),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimCenter),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimAngleAxisX),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimAngleAxisY),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimLabelLine),
                this.ReadOdDgDimension);
            this.methods.Add(
                typeof(OdDgDimNote),
                this.ReadOdDgDimension);
            // Raster frames are registered so that they produce a debug message instead of the
            // warning given to unregistered types.
            this.methods.Add(
                typeof(OdDgRasterFrame),
                this.ReadOdDgRasterFrame);
        }

        /// <summary>
        /// Passes straight through to the shared context. A new value only affects shapes converted
        /// after it is set, because each length is converted with ToDistance at read time.
        /// </summary>
        internal LinearUnit LinearUnit
        {
            get
            {
                return this.odaDgnEntityReaderContext.LinearUnit;
            }

            set
            {
                this.odaDgnEntityReaderContext.LinearUnit = value;
            }
        }

        /// <summary>
        /// Builds a block reference for one shared cell reference and creates or reuses the block
        /// for its definition. Returns null when the reference is null, when the definition yields
        /// no shapes, or when any step throws; a thrown exception is logged.
        /// </summary>
        public BlockReferenceEntity CreateBlockReferenceEntity(OdDgSharedCellReference odDgSharedCellReference, IDataSource dataSource, CoordinateReferenceSystem coordinateReferenceSystem)
        {
            if (odDgSharedCellReference == null)
            {
                return null;
            }

            try
            {
                // The reference transformation supplies rotation and scale. Its translation is
                // then replaced with the converted insertion point, so the translation gets the
                // axis order, negation, unit conversion and global origin shift of any top-level
                // point.
                var transform = odDgSharedCellReference.getTransformation().ToMatrix4D();
                transform.Translation = Point3.ToVector3(this.CreatePoint3(odDgSharedCellReference.getOrigin(), true));

                // Only the definition name is used as the cache key. The definition object is
                // disposed when this block ends.
                using (var odDgSharedCellDefinition = odDgSharedCellReference.findDefinition())
                {
                    var bloskName = odDgSharedCellDefinition.getName();
                    // The factory runs only for a name that is not cached yet. It receives this
                    // reference, so the block's children are styled against the first reference
                    // seen for the definition.
                    var block = this.blocks.GetOrAdd(
                        bloskName,
                        n => this.CreateBlock(odDgSharedCellReference, odDgSharedCellDefinition));
                    // A definition whose children produced no shapes gives a null block, and no
                    // reference entity is made for it.
                    if (block == null)
                    {
                        return null;
                    }

                    // The cached block is shared, so these assignments overwrite the data source
                    // and CRS set by earlier references to the same definition.
                    block.DataSource = dataSource;
                    block.CRS = coordinateReferenceSystem;

                    // The layer comes from the reference's level. As a side effect, the returned
                    // layer object is tagged with the current data source.
                    var layer = this.odaDgnEntityReaderContext.OdaDgnEntityStyleReader.GetLayer(odDgSharedCellReference.getLevelEntryId());
                    if (layer != null)
                    {
                        layer.DataSource = dataSource;
                    }

                    // The reference's own feature style and picker come from the style reader with
                    // no enclosing cell reference, because the reference itself sits at the top
                    // level.
                    var blockReferenceEntity = new BlockReferenceEntity
                    {
                        Block = block,
                        BlockTransform = transform,
                        DataSource = dataSource,
                        Layer = layer,
                        Style = this.odaDgnEntityReaderContext.OdaDgnEntityStyleReader.CreateFeatureStyle(odDgSharedCellReference, null, out var picker),
                        StylePicker = picker
                    };

                    // TryAdd keeps the first entity stored for a handle. If a later reference has
                    // the same handle, it is still returned, but its tags attach to the first
                    // entity.
                    this.blockReferenceEntities.TryAdd(odDgSharedCellReference.elementId().getHandle().ascii(), blockReferenceEntity);
                    return blockReferenceEntity;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            return null;
        }

        /// <summary>
        /// Main entry point for one element. It skips null, invisible and erased elements, resolves
        /// the layer from the element's level, then runs the reader registered for the exact
        /// runtime type. Returns null when no reader is registered (a warning is logged), when the
        /// reader yields nothing, or when an exception occurs (logged as an error).
        /// </summary>
        public OdaStyledShape CreateOdaStyledShape(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, out Layer layer)
        {
            layer = null;

            try
            {
                if (odDgGraphicsElement != null && odDgGraphicsElement.getInvisibleFlag() == false && odDgGraphicsElement.isErased() == false)
                {
                    // The layer is resolved before dispatch, so the out value can already be set
                    // when the method still returns null.
                    layer = this.odaDgnEntityReaderContext.OdaDgnEntityStyleReader.GetLayer(odDgGraphicsElement.getLevelEntryId());

                    if (this.methods.TryGetValue(odDgGraphicsElement.GetType(), out var method))
                    {
                        return method(odDgGraphicsElement, odDgSharedCellReference);
                    }

                    Logger.Warn(string.Format(CultureInfo.InvariantCulture, "No entity decoder found for {0} entity type", odDgGraphicsElement.GetType()));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            return null;
        }

        /// <summary>
        /// Returns the layers held by the shared style reader.
        /// </summary>
        public IEnumerable<Layer> GetLayers()
        {
            return this.odaDgnEntityReaderContext.OdaDgnEntityStyleReader.Layers;
        }

        /// <summary>
        /// Attaches one tag element's value to its associated block reference as a BlockAttribute
        /// that carries a label feature. Nothing is added when the tag is not associated, when its
        /// association handle is empty or unknown, or when its definition does not open as a tag
        /// definition set. CreateBlockReferenceEntity must already have run for the target
        /// reference.
        /// </summary>
        public void ProcessOdDgTagElement(OdDgTagElement odDgTagElement, IDataSource dataSource, CoordinateReferenceSystem coordinateReferenceSystem)
        {
            if (odDgTagElement == null || odDgTagElement.getAssociatedFlag() == false)
            {
                return;
            }

            // The null-conditional calls turn a missing association id or handle into a null key,
            // which the IsNullOrEmpty test then rejects.
            var associationId = odDgTagElement.getAssociationId()?.getHandle()?.ascii();
            if (string.IsNullOrEmpty(associationId) || this.blockReferenceEntities.TryGetValue(associationId, out var blockReferenceEntity) == false)
            {
                return;
            }

            using (var tagDefinitionId = new OdDgElementId())
            {
                // Fills tagDefinitionId in place and returns, through tagNumber, the entry of this
                // tag within its definition set.
                odDgTagElement.getTagDefinitionId(tagDefinitionId, out var tagNumber);
                if (tagDefinitionId.isNull())
                {
                    return;
                }

                using (var tagDefinitionSetElement = tagDefinitionId.safeOpenObject())
                {
                    // The opened object must be a tag definition set; any other object ends
                    // processing.
                    if (tagDefinitionSetElement is OdDgTagDefinitionSet odDgModelTagDefinitionSet == false)
                    {
                        return;
                    }

                    // The entry number picks the single tag definition whose name becomes the
                    // attribute tag.
                    var tagDefinitionElement = odDgModelTagDefinitionSet.getByEntryId(tagNumber);
                    var blockAttribute = new BlockAttribute
                    {
                        Tag = tagDefinitionElement.getName()
                    };

                    // Invisible tags still become attributes; they only gain the Invisible mode
                    // bit.
                    if (odDgTagElement.getInvisibleFlag())
                    {
                        blockAttribute.Mode |= BlockAttributeMode.Invisible;
                    }

                    var attributeFeature = new Feature()
                    {
                        CRS = coordinateReferenceSystem,
                        DataSource = dataSource
                    };

                    // Read with no cell reference, so the tag origin gets the global origin shift.
                    // skipEmptyText is false, so an empty or binary tag still yields a label, and
                    // styledShape is not null here.
                    var styledShape = this.ReadOdDgTagElement(odDgTagElement, null, false);
                    attributeFeature.Shape = styledShape.Shape;
                    // The as casts leave Style or StylePicker null when the style reader returned
                    // other types.
                    attributeFeature.Style = styledShape.ShapeStyle as FeatureStyle;
                    attributeFeature.StylePicker = styledShape.StylePicker as FeatureStylePicker;

                    blockAttribute.Feature = attributeFeature;
                    // The attribute list is created on the first tag that reaches this reference.
                    if (blockReferenceEntity.Attributes == null)
                    {
                        blockReferenceEntity.Attributes = new List<IBlockAttribute>();
                    }

                    blockReferenceEntity.Attributes.Add(blockAttribute);
                }
            }
        }

        /// <summary>
        /// Sets the offset subtracted from points read outside shared cells. The point gets the
        /// same axis negation and unit conversion as CreatePoint3 and is stored north-first, so X
        /// holds the converted y and Y the converted x. A null point resets the origin to zero, and
        /// any NaN component becomes 0.
        /// </summary>
        internal void SetGlobalOrigin(OdGePoint3d odGePoint3D)
        {
            if (odGePoint3D == null)
            {
                this.globalOrigin = new Point3(0, 0, 0);
                return;
            }

            // Example: with ReverseEastAxis set and a unit conversion that leaves values
            // unchanged, the point (500, 1000, 20) gives x = -500, y = 1000 and z = 20, and is
            // stored as (1000, -500, 20).
            var x = (this.odaDgnEntityReaderContext.ReverseEastAxis ? -odGePoint3D.x : odGePoint3D.x).ToDistance(this.odaDgnEntityReaderContext.LinearUnit);
            var y = (this.odaDgnEntityReaderContext.ReverseNorthAxis ? -odGePoint3D.y : odGePoint3D.y).ToDistance(this.odaDgnEntityReaderContext.LinearUnit);
            var z = odGePoint3D.z.ToDistance(this.odaDgnEntityReaderContext.LinearUnit);
            this.globalOrigin = new Point3(double.IsNaN(y) ? 0d : y, double.IsNaN(x) ? 0d : x, double.IsNaN(z) ? 0d : z);
        }

        /// <summary>
        /// Copies the knot vector and returns it only when its length matches expectedCount;
        /// otherwise NURBSpline receives null instead of a mismatched vector. Example: 4 control
        /// points of degree 3 expect 4 + 3 + 1 = 8 knots, so a vector of 7 gives null. A null or
        /// empty vector also gives null.
        /// </summary>
        private static IEnumerable<double> CreateSplineKnots(OdGeKnotVector knots, long expectedCount)
        {
            List<double> output = null;

            var knotCount = knots?.length() ?? 0;
            if (knots != null && knotCount > 0)
            {
                output = new List<double>(knotCount);

                for (var i = 0; i < knotCount; i++)
                {
                    output.Add(knots.GetItem(i));
                }

                if (output.Count != expectedCount)
                {
                    output = null;
                }
            }

            return output;
        }

        /// <summary>
        /// Returns the positive angle in radians from startAngle to endAngle, adding 2π when the
        /// end is not past the start. Example: start 3π/2 and end π/2 give 5π/2 − 3π/2 = π. Equal
        /// angles give a full 2π, not 0.
        /// </summary>
        private static double GetSectorAngle(double startAngle, double endAngle)
        {
            if (startAngle >= endAngle)
            {
                endAngle += 2 * Math.PI;
            }

            return endAngle - startAngle;
        }

        /// <summary>
        /// Maps a DGN text justification to label alignment. Top rows map to VerticalAlign.descent,
        /// center rows to Base, and bottom and descender rows to ascent. Margin variants behave
        /// like their plain counterparts.
        /// </summary>
        private static void ToTextAlignment(TextJustification textJustification, out HorizontalAlign horizontalAlign, out VerticalAlign verticalAlign)
        {
            horizontalAlign = HorizontalAlign.Left;
            verticalAlign = VerticalAlign.Base;

            switch (textJustification)
            {
                // The default case is listed first but still only applies when no case matches, so
                // unlisted justifications keep Left and Base.
                default:
                    break;
                case TextJustification.kLeftTop:
                case TextJustification.kLeftMarginTop:
                    horizontalAlign = HorizontalAlign.Left;
                    verticalAlign = VerticalAlign.descent;
                    break;
                case TextJustification.kLeftCenter:
                case TextJustification.kLeftMarginCenter:
                    horizontalAlign = HorizontalAlign.Left;
                    verticalAlign = VerticalAlign.Base;
                    break;
                case TextJustification.kLeftBottom:
                case TextJustification.kLeftMarginBottom:
                    horizontalAlign = HorizontalAlign.Left;
                    verticalAlign = VerticalAlign.ascent;
                    break;
                case TextJustification.kCenterTop:
                    horizontalAlign = HorizontalAlign.Center;
                    verticalAlign = VerticalAlign.descent;
                    break;
                case TextJustification.kCenterCenter:
                    horizontalAlign = HorizontalAlign.Center;
                    verticalAlign = VerticalAlign.Base;
                    break;
                case TextJustification.kCenterBottom:
                    horizontalAlign = HorizontalAlign.Center;
                    verticalAlign = VerticalAlign.ascent;
                    break;
                case TextJustification.kRightMarginTop:
                case TextJustification.kRightTop:
                    horizontalAlign = HorizontalAlign.Right;
                    verticalAlign = VerticalAlign.descent;
                    break;
                case TextJustification.kRightMarginCenter:
                case TextJustification.kRightCenter:
                    horizontalAlign = HorizontalAlign.Right;
                    verticalAlign = VerticalAlign.Base;
                    break;
                case TextJustification.kRightMarginBottom:
                case TextJustification.kRightBottom:
                    horizontalAlign = HorizontalAlign.Right;
                    verticalAlign = VerticalAlign.ascent;
                    break;
                case TextJustification.kLeftDescender:
                    horizontalAlign = HorizontalAlign.Left;
                    verticalAlign = VerticalAlign.ascent;
                    break;
                case TextJustification.kCenterDescender:
                    horizontalAlign = HorizontalAlign.Center;
                    verticalAlign = VerticalAlign.ascent;
                    break;
                case TextJustification.kRightDescender:
                    horizontalAlign = HorizontalAlign.Right;
                    verticalAlign = VerticalAlign.ascent;
                    break;
            }
        }

        /// <summary>
        /// Builds a circular arc in 3D. The sweep is the negated sector angle. Its sign flips back
        /// when exactly one axis is reversed, because mirroring a single axis reverses the turning
        /// direction. Example: start 0 and end π/2 give a sweep of −π/2, or +π/2 when only
        /// ReverseEastAxis is set. The radius is only unit-converted.
        /// </summary>
        private IShape CreateArc(OdGeVector3d normal, OdGePoint3d startPoint, OdGePoint3d center, OdGePoint3d endPoint, double radius, double startAngle, double endAngle, bool useGlobalOrigin)
        {
            var sweepAngle = -OdaDgnEntityReader.GetSectorAngle(startAngle, endAngle);
            // Reversing both axes or neither keeps the negated sweep as it is.
            if (this.odaDgnEntityReaderContext.ReverseEastAxis != this.odaDgnEntityReaderContext.ReverseNorthAxis)
            {
                sweepAngle = -sweepAngle;
            }

            return new Arc(
                this.CreateVector3D(normal), 
                this.CreatePoint3(startPoint, useGlobalOrigin), 
                this.CreatePoint3(center, useGlobalOrigin), 
                this.CreatePoint3(endPoint, useGlobalOrigin), 
                radius.ToDistance(this.odaDgnEntityReaderContext.LinearUnit), 
                sweepAngle);
        }

        /// <summary>
        /// Builds a circular arc in the XY plane from start, center and end points. The clockwise
        /// flag is inverted when exactly one axis is reversed, for the same mirroring reason as the
        /// 3D overload; reversing both axes leaves it as passed.
        /// </summary>
        private IShape CreateArc(OdGePoint2d startPoint, OdGePoint2d center, OdGePoint2d endPoint, bool isClockWise, bool useGlobalOrigin)
        {
            return new Arc(
                this.CreatePoint3(startPoint, useGlobalOrigin), 
                this.CreatePoint3(center, useGlobalOrigin), 
                this.CreatePoint3(endPoint, useGlobalOrigin), 
                this.odaDgnEntityReaderContext.ReverseEastAxis != this.odaDgnEntityReaderContext.ReverseNorthAxis ? !isClockWise : isClockWise, 
                DimensionKind.XY);
        }

        /// <summary>
        /// Builds an elliptical arc in 3D. The major axis is converted like any vector and then
        /// lengthened to the unit-converted major radius; the minor radius is passed as a converted
        /// length.
        /// </summary>
        private IShape CreateArc(OdGeVector3d normal, OdGePoint3d startPoint, OdGePoint3d centerPoint, OdGePoint3d endPoint, OdGeVector3d majorAxis, double majorRadius, double minorRadius, bool useGlobalOrigin)
        {
            return new EllipticalArc(
                this.CreateVector3D(normal), 
                this.CreatePoint3(startPoint, useGlobalOrigin), 
                this.CreatePoint3(centerPoint, useGlobalOrigin), 
                this.CreatePoint3(endPoint, useGlobalOrigin), 
                this.CreateVector3D(majorAxis).Lengthen(majorRadius.ToDistance(this.odaDgnEntityReaderContext.LinearUnit)), 
                minorRadius.ToDistance(this.odaDgnEntityReaderContext.LinearUnit));
        }

        /// <summary>
        /// Builds a planar elliptical arc with a fixed Z normal and XY dimension; otherwise it
        /// works like the 3D overload.
        /// </summary>
        private IShape CreateArc(OdGePoint2d startPoint, OdGePoint2d centerPoint, OdGePoint2d endPoint, OdGeVector2d majorAxis, double majorRadius, double minorRadius, bool useGlobalOrigin)
        {
            return new EllipticalArc(
                Vector3D.UnitZ,
                this.CreatePoint3(startPoint, useGlobalOrigin),
                this.CreatePoint3(centerPoint, useGlobalOrigin),
                this.CreatePoint3(endPoint, useGlobalOrigin),
                this.CreateVector3D(majorAxis).Lengthen(majorRadius.ToDistance(this.odaDgnEntityReaderContext.LinearUnit)),
                minorRadius.ToDistance(this.odaDgnEntityReaderContext.LinearUnit),
                DimensionKind.XY);
        }

        /// <summary>
        /// Builds a block from a shared cell definition. Each child element goes through
        /// CreateOdaStyledShape with the given reference, so child points stay cell-local without
        /// the global origin shift. Returns null when no child produced a shape. Empty names and
        /// descriptions become null.
        /// </summary>
        private Block CreateBlock(OdDgSharedCellReference odDgSharedCellReference, OdDgSharedCellDefinition odDgSharedCellDefinition)
        {
            var name = odDgSharedCellDefinition.getName();
            var description = odDgSharedCellDefinition.getDescription();

            var block = new CompositeShape()
            {
                CompositeShapeKind = CompositeShapeKind.CombinedWithSharedVertices
            };
            using (var odDgElementIterator = odDgSharedCellDefinition.createIterator())
            {
                odDgElementIterator.start();
                while (!odDgElementIterator.done())
                {
                    using (var id = odDgElementIterator.item())
                    {
                        using (var odObject = id.safeOpenObject())
                        {
                            // A child that is not a graphics element arrives here as null and is
                            // rejected by CreateOdaStyledShape. The child's layer is not used.
                            var styledShape = this.CreateOdaStyledShape(odObject as OdDgGraphicsElement, odDgSharedCellReference, out var layer);
                            if (styledShape != null)
                            {
                                block.Add(styledShape, true);
                            }
                        }
                    }

                    // step runs after the item and its object are disposed, so the iterator walks
                    // the children in order.
                    odDgElementIterator.step();
                }
            }

            // A StyleCount of zero is treated as an empty definition, and no block is made.
            if (block.StyleCount == 0)
            {
                return null;
            }

            // The definition origin goes through CreateVector3D, so it gets the axis order,
            // negation and unit conversion but no global origin shift.
            var origin = odDgSharedCellDefinition.getOrigin();
            return new Block
            {
                Name = !string.IsNullOrEmpty(name) ? name : null,
                Description = !string.IsNullOrEmpty(description) ? description : null,
                Origin = this.CreateVector3D(origin.x, origin.y, origin.z),
                Shape = block
            };
        }

        /// <summary>
        /// Builds a circle with its own normal. Only the radius is unit-converted here; the center
        /// follows the caller's origin rule.
        /// </summary>
        private Circle CreateCircle(OdGeVector3d normal, OdGePoint3d center, double radius, bool useGlobalOrigin)
        {
            return new Circle(this.CreateVector3D(normal), this.CreatePoint3(center, useGlobalOrigin), radius.ToDistance(this.odaDgnEntityReaderContext.LinearUnit));
        }

        /// <summary>
        /// Builds a planar circle with a Z normal and XY dimension.
        /// </summary>
        private Circle CreateCircle(OdGePoint2d center, double radius, bool useGlobalOrigin)
        {
            return new Circle(Vector3D.UnitZ, this.CreatePoint3(center, useGlobalOrigin), radius.ToDistance(this.odaDgnEntityReaderContext.LinearUnit), DimensionKind.XY);
        }

        /// <summary>
        /// Explodes a container element into its parts and collects each part's styled shape,
        /// dispatched through the same table, into a composite of the given kind. Parts inherit the
        /// enclosing shared cell reference, so they follow the same origin rule as their container.
        /// Returns null when the element has no valid extents or when no part produced a shape.
        /// </summary>
        private CompositeShape CreateCompositeShape(OdDgElement odDgElement, OdDgSharedCellReference odDgSharedCellReference, CompositeShapeKind compositeShapeKind, DimensionKind dimensionKind = DimensionKind.XYZ)
        {
            var compositeShape = new CompositeShape(dimensionKind)
            {
                CompositeShapeKind = compositeShapeKind
            };

            using (var objectPtrArray = new OdRxObjectPtrArray())
            {
                var odGeExtents3d = new OdGeExtents3d();
                // Elements with failed or invalid geometric extents are dropped before any explode
                // is attempted.
                if (odDgElement.getGeomExtents(odGeExtents3d) != OdResult.eOk || odGeExtents3d.isValidExtents() == false)
                {
                    return null;
                }

                if (odDgElement.explodeGeometry(objectPtrArray) == OdResult.eOk)
                {
                    // OfType skips exploded objects that are not graphics elements. Each part goes
                    // through CreateOdaStyledShape, so invisible or erased parts are left out as
                    // well.
                    foreach (var odDgGraphicsElement in objectPtrArray.OfType<OdDgGraphicsElement>())
                    {
                        var styledShape = this.CreateOdaStyledShape(odDgGraphicsElement, odDgSharedCellReference, out var layer);
                        if (styledShape != null)
                        {
                            compositeShape.Add(styledShape, true);
                        }
                    }
                }
            }

            // A failed explode leaves the composite empty and ends here with null.
            if (compositeShape.StyleCount == 0)
            {
                return null;
            }

            return compositeShape;
        }

        /// <summary>
        /// Builds a planar ellipse with a Z normal. The major axis is passed as a converted
        /// direction, and both radii are converted separately.
        /// </summary>
        private Ellipse CreateEllipse(OdGePoint2d center, OdGeVector2d majorAxis, double majorRadius, double minorRadius, bool useGlobalOrigin)
        {
            return new Ellipse(
                Vector3D.UnitZ, 
                this.CreatePoint3(center, useGlobalOrigin), 
                this.CreateVector3D(majorAxis), 
                majorRadius.ToDistance(this.odaDgnEntityReaderContext.LinearUnit), 
                minorRadius.ToDistance(this.odaDgnEntityReaderContext.LinearUnit),
                DimensionKind.XY);
        }

        /// <summary>
        /// Builds a 3D ellipse with its own normal. The axis and radii are converted as in the
        /// planar overload.
        /// </summary>
        private Ellipse CreateEllipse(OdGeVector3d normal, OdGePoint3d center, OdGeVector3d majorAxis, double majorRadius, double minorRadius, bool useGlobalOrigin)
        {
            return new Ellipse(
                this.CreateVector3D(normal),
                this.CreatePoint3(center, useGlobalOrigin),
                this.CreateVector3D(majorAxis),
                majorRadius.ToDistance(this.odaDgnEntityReaderContext.LinearUnit),
                minorRadius.ToDistance(this.odaDgnEntityReaderContext.LinearUnit));
        }

        /// <summary>
        /// Builds a label at an already converted location. The height is unit-converted and cast
        /// to float, and billboarding is turned off.
        /// </summary>
        private Label CreateLabel(string text, Vector3D normal, IPoint3 location, double size, DimensionKind dimensionKind)
        {
            var sizeInDistance = size.ToDistance(this.odaDgnEntityReaderContext.LinearUnit);
            return new Label(text, normal, location, dimensionKind)
            {
                Size = (float)sizeInDistance,
                BillboardKind = BillboardKind.None
            };
        }

        /// <summary>
        /// Builds an open or closed line strip. forceClose appends the first point to the caller's
        /// list, so a closed line string with three vertices becomes four points. A null or empty
        /// list gives null.
        /// </summary>
        private OdaStyledShape CreateLineSegmentStrip(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, IList<IPoint3> points, bool forceClose, DimensionKind dimensionKind)
        {
            if (points == null || points.Count == 0)
            {
                return null;
            }

            // Closing by repeating the first point changes the caller's list, and this happens
            // before the strip is constructed.
            if (forceClose)
            {
                points.Add(points[0]);
            }

            return this.CreateOdaStyledShape(new LineSegmentStrip(points, dimensionKind), odDgGraphicsElement, odDgSharedCellReference);
        }

        /// <summary>
        /// Pairs a shape with the element's feature style and picker from the style reader, passing
        /// the cell reference along. A null shape or element gives null, which is how a reader that
        /// produced nothing returns null to the dispatcher.
        /// </summary>
        private OdaStyledShape CreateOdaStyledShape(IShape shape, OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            if (shape == null || odDgGraphicsElement == null)
            {
                return null;
            }

            var shapeStyle = this.odaDgnEntityReaderContext.OdaDgnEntityStyleReader.CreateFeatureStyle(odDgGraphicsElement, odDgSharedCellReference, out var picker);
            var styledShape = new OdaStyledShape(shape, shapeStyle, picker);
            return styledShape;
        }

        /// <summary>
        /// Converts a 3D point; the caller chooses whether the global origin is subtracted.
        /// </summary>
        private Point3 CreatePoint3(OdGePoint3d odGePoint, bool useGlobalOrigin)
        {
            return this.CreatePoint3(odGePoint.x, odGePoint.y, odGePoint.z, useGlobalOrigin);
        }

        /// <summary>
        /// A 2D point gets a NaN z, which marks it XY and skips z conversion and the z origin
        /// shift.
        /// </summary>
        private Point3 CreatePoint3(OdGePoint2d odGePoint, bool useGlobalOrigin)
        {
            return this.CreatePoint3(odGePoint.x, odGePoint.y, double.NaN, useGlobalOrigin);
        }

        /// <summary>
        /// Turns raw coordinates into a Point3 for the current CRS. For projected systems, y comes
        /// first and x second; either may be negated, both are converted with LinearUnit, and the
        /// matching global origin component is subtracted when useGlobalOrigin is true. For
        /// geographic systems, y becomes latitude and x becomes longitude using AngularUnit, with
        /// no negation or origin shift.
        /// </summary>
        private Point3 CreatePoint3(double x, double y, double z, bool useGlobalOrigin)
        {
            var dimensionKind = double.IsNaN(z) ? DimensionKind.XY : DimensionKind.XYZ;
            switch (this.odaDgnEntityReaderContext.CoordinateReferenceSystem.CoordinateSystem)
            {
                case CoordinateSystemKind.Geographic2D:
                    {
                        // A NaN z stays NaN for XY points. Otherwise z is converted with
                        // LinearUnit, but no global origin is subtracted in the geographic case.
                        return new Point3(y.ToLatitude(this.odaDgnEntityReaderContext.AngularUnit), x.ToLongitude(this.odaDgnEntityReaderContext.AngularUnit), dimensionKind == DimensionKind.XY ? z : z.ToDistance(this.odaDgnEntityReaderContext.LinearUnit), dimensionKind);
                    }

                case CoordinateSystemKind.Projected:
                    {
                        // Example: with no reversal, a unit conversion that leaves values
                        // unchanged and a stored origin of (1000, -500, 0), the source point (200,
                        // 1100, 5) becomes (1100 − 1000, 200 + 500, 5 − 0) = (100, 700, 5).
                        return new Point3(
                            (this.odaDgnEntityReaderContext.ReverseNorthAxis ? -y : y).ToDistance(this.odaDgnEntityReaderContext.LinearUnit) + (useGlobalOrigin ? -this.globalOrigin.GetX() : 0d), 
                            (this.odaDgnEntityReaderContext.ReverseEastAxis ? -x : x).ToDistance(this.odaDgnEntityReaderContext.LinearUnit) + (useGlobalOrigin ? -this.globalOrigin.GetY() : 0d), 
                            dimensionKind == DimensionKind.XY ? z : z.ToDistance(this.odaDgnEntityReaderContext.LinearUnit) + (useGlobalOrigin ? -this.globalOrigin.GetZ() : 0d), 
                            dimensionKind);
                    }
            }

            // Any other coordinate system kind throws. The exception is caught and logged by
            // CreateOdaStyledShape or CreateBlockReferenceEntity.
            throw new InvalidDataException("Unrecognized coordinate reference system");
        }

        /// <summary>
        /// Builds a polygon from the vertices as given; unlike line strips, no closing point is
        /// appended. A null or empty list gives null.
        /// </summary>
        private OdaStyledShape CreatePolygon(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, ICollection<IPoint3> points, DimensionKind dimensionKind)
        {
            if (points == null || points.Count == 0)
            {
                return null;
            }

            return this.CreateOdaStyledShape(new Polygon(points, dimensionKind), odDgGraphicsElement, odDgSharedCellReference);
        }

        /// <summary>
        /// Builds a control-polygon spline from a point list. forceClose appends the first point to
        /// the caller's list, as in CreateLineSegmentStrip.
        /// </summary>
        private OdaStyledShape CreateSpline(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, IList<IPoint3> points, bool forceClose, DimensionKind dimensionKind)
        {
            if (points == null || points.Count == 0)
            {
                return null;
            }

            if (forceClose)
            {
                points.Add(points[0]);
            }

            return this.CreateOdaStyledShape(new Spline(InterpolationKind.ControlPolygon, points, dimensionKind), odDgGraphicsElement, odDgSharedCellReference);
        }

        /// <summary>
        /// Builds a NURBS spline only when the degree is positive and both fit points and control
        /// points are present. Otherwise it returns null, and the caller falls back to a
        /// control-polygon spline.
        /// </summary>
        private Spline CreateSpline(OdGePoint3dArray fitPoints, OdGePoint3dArray controlPoints, OdGeDoubleArray weights, OdGeKnotVector knots, uint degree, bool isClosed, bool isPeriodic, bool useGlobalOrigin)
        {
            // Fit points are required here, so curves without fit data always take the caller's
            // fallback path.
            if (degree == 0 || fitPoints == null || fitPoints.Count == 0 || controlPoints == null || controlPoints.Count == 0)
            {
                return null;
            }
            else
            {
                // Weights are passed only when at least one exists. Knots are passed only when
                // their count equals control points + degree + 1.
                return new NURBSpline(
                    fitPoints.Select(p => this.CreatePoint3(p, useGlobalOrigin)), 
                    controlPoints.Select(p => this.CreatePoint3(p, useGlobalOrigin)), 
                    weights.Count > 0 ? weights.ToArray() : null, 
                    OdaDgnEntityReader.CreateSplineKnots(knots, controlPoints.Count + (long)degree + 1), 
                    (int)degree, 
                    isClosed, 
                    isPeriodic, 
                    DimensionKind.XYZ);
            }
        }

        /// <summary>
        /// The 2D counterpart. Its points carry NaN z, and the spline is marked XY.
        /// </summary>
        private Spline CreateSpline(OdGePoint2dArray fitPoints, OdGePoint2dArray controlPoints, OdGeDoubleArray weights, OdGeKnotVector knots, uint degree, bool isClosed, bool isPeriodic, bool useGlobalOrigin)
        {
            if (degree == 0 || fitPoints == null || fitPoints.Count == 0 || controlPoints == null || controlPoints.Count == 0)
            {
                return null;
            }
            else
            {
                return new NURBSpline(
                    fitPoints.Select(p => this.CreatePoint3(p, useGlobalOrigin)), 
                    controlPoints.Select(p => this.CreatePoint3(p, useGlobalOrigin)), 
                    weights.Count > 0 ? weights.ToArray() : null, 
                    OdaDgnEntityReader.CreateSplineKnots(knots, controlPoints.Count + (long)degree + 1), 
                    (int)degree, 
                    isClosed, 
                    isPeriodic, 
                    DimensionKind.XY);
            }
        }

        /// <summary>
        /// Converts a 3D vector with the same axis order, negation and unit conversion as points,
        /// but never shifts it by the global origin.
        /// </summary>
        private Vector3D CreateVector3D(OdGeVector3d odGeVector)
        {
            return this.CreateVector3D(odGeVector.x, odGeVector.y, odGeVector.z);
        }

        /// <summary>
        /// A 2D vector gets z = 0, so unlike 2D points it is treated as a 3D value.
        /// </summary>
        private Vector3D CreateVector3D(OdGeVector2d odGeVector)
        {
            return this.CreateVector3D(odGeVector.x, odGeVector.y, 0d);
        }

        /// <summary>
        /// The output X is the source y and the output Y is the source x, matching CreatePoint3.
        /// Direction vectors such as normals are also scaled by the unit conversion. A NaN z passes
        /// through unchanged.
        /// </summary>
        private Vector3D CreateVector3D(double x, double y, double z)
        {
            return new Vector3D(
                (this.odaDgnEntityReaderContext.ReverseNorthAxis ? -y : y).ToDistance(this.odaDgnEntityReaderContext.LinearUnit), 
                (this.odaDgnEntityReaderContext.ReverseEastAxis ? -x : x).ToDistance(this.odaDgnEntityReaderContext.LinearUnit),
                !double.IsNaN(z) ? z.ToDistance(this.odaDgnEntityReaderContext.LinearUnit) : z);
        }

        /// <summary>
        /// Annotation cells are exploded into a composite with shared vertices. A null composite
        /// makes the result null.
        /// </summary>
        private OdaStyledShape ReadOdDgAnnotationCellHeader2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgAnnotationCellHeader2D = (OdDgAnnotationCellHeader2d)odDgGraphicsElement;

            var shape = this.CreateCompositeShape(odDgAnnotationCellHeader2D, odDgSharedCellReference, CompositeShapeKind.CombinedWithSharedVertices);
            return this.CreateOdaStyledShape(shape, odDgAnnotationCellHeader2D, odDgSharedCellReference);
        }

        private OdaStyledShape ReadOdDgAnnotationCellHeader3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgAnnotationCellHeader3D = (OdDgAnnotationCellHeader3d)odDgGraphicsElement;

            var shape = this.CreateCompositeShape(odDgAnnotationCellHeader3D, odDgSharedCellReference, CompositeShapeKind.CombinedWithSharedVertices);
            return this.CreateOdaStyledShape(shape, odDgAnnotationCellHeader3D, odDgSharedCellReference);
        }

        /// <summary>
        /// Reads a 2D arc element. A sweep near 2π or near zero, or start and end points that
        /// coincide, is treated as a closed curve: a circle when the radii agree to four decimal
        /// places, otherwise an ellipse. Other arcs become a circular or elliptical arc by the same
        /// radius test. The global origin applies only when the arc is not inside a shared cell.
        /// </summary>
        private OdaStyledShape ReadOdDgArc2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgArc2d = (OdDgArc2d)odDgGraphicsElement;

            using (var odGeEllipArc2d = odDgArc2d.getEllipArc())
            using (var center = odGeEllipArc2d.center())
            using (var majorAxis = odGeEllipArc2d.majorAxis())
            using (var startPoint = odGeEllipArc2d.startPoint())
            using (var endPoint = odGeEllipArc2d.endPoint())
            {
                var majorRadius = odGeEllipArc2d.majorRadius();
                var minorRadius = odGeEllipArc2d.minorRadius();
                var sweepAngle = odDgArc2d.getSweepAngle();
                // Start and end points are compared in x and y only, since the arc is planar.
                if (MathPrecision.AlmostEqual(sweepAngle, 2 * Math.PI) || MathPrecision.AlmostZero(sweepAngle) || (MathPrecision.AlmostEqual(startPoint.x, endPoint.x) && MathPrecision.AlmostEqual(startPoint.y, endPoint.y)))
                {
                    var shape = MathPrecision.AlmostEqualInDecimalPlaces(majorRadius, minorRadius, 4)
                        ? this.CreateCircle(center, majorRadius, odDgSharedCellReference == null) as IShape
                        : this.CreateEllipse(center, majorAxis, majorRadius, minorRadius, odDgSharedCellReference == null);
                    return this.CreateOdaStyledShape(shape, odDgArc2d, odDgSharedCellReference);
                }

                // The circular case passes the negated isClockWise flag, which CreateArc flips
                // again when exactly one axis is reversed.
                return this.CreateOdaStyledShape(
                    MathPrecision.AlmostEqualInDecimalPlaces(majorRadius, minorRadius, 4) ? this.CreateArc(startPoint, center, endPoint, !odGeEllipArc2d.isClockWise(), odDgSharedCellReference == null) : this.CreateArc(startPoint, center, endPoint, majorAxis, majorRadius, minorRadius, odDgSharedCellReference == null),
                    odDgArc2d,
                    odDgSharedCellReference);
            }
        }

        /// <summary>
        /// Reads a 3D arc element. The curve is closed only when the sweep is near 2π or all three
        /// start and end coordinates coincide. The circular arc case uses the geometry arc's start
        /// and end angles through GetSectorAngle instead of a clockwise flag.
        /// </summary>
        private OdaStyledShape ReadOdDgArc3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgArc3d = (OdDgArc3d)odDgGraphicsElement;

            using (var odGeEllipArc3d = odDgArc3d.getEllipArc())
            using (var normal = odGeEllipArc3d.normal())
            using (var center = odGeEllipArc3d.center())
            using (var majorAxis = odGeEllipArc3d.majorAxis())
            using (var startPoint = odGeEllipArc3d.startPoint())
            using (var endPooint = odGeEllipArc3d.endPoint())
            {
                var majorRadius = odGeEllipArc3d.majorRadius();
                var minorRadius = odGeEllipArc3d.minorRadius();
                // The radius test below matches the 2D reader: radii equal to four decimal places
                // give a circle, otherwise an ellipse.
                if (MathPrecision.AlmostEqual(odDgArc3d.getSweepAngle(), 2 * Math.PI) || (MathPrecision.AlmostEqual(startPoint.x, endPooint.x) && MathPrecision.AlmostEqual(startPoint.y, endPooint.y) && MathPrecision.AlmostEqual(startPoint.z, endPooint.z)))
                {
                    var shape = MathPrecision.AlmostEqualInDecimalPlaces(majorRadius, minorRadius, 4)
                        ? this.CreateCircle(normal, center, majorRadius, odDgSharedCellReference == null) as IShape
                        : this.CreateEllipse(normal, center, majorAxis, majorRadius, minorRadius, odDgSharedCellReference == null);
                    return this.CreateOdaStyledShape(shape, odDgArc3d, odDgSharedCellReference);
                }

                return this.CreateOdaStyledShape(
                    MathPrecision.AlmostEqualInDecimalPlaces(majorRadius, minorRadius, 4) ? this.CreateArc(normal, startPoint, center, endPooint, majorRadius, odGeEllipArc3d.startAng(), odGeEllipArc3d.endAng(), odDgSharedCellReference == null) : this.CreateArc(normal, startPoint, center, endPooint, majorAxis, majorRadius, minorRadius, odDgSharedCellReference == null),
                    odDgArc3d,
                    odDgSharedCellReference);
            }
        }

        /// <summary>
        /// Reads a 2D B-spline. Fit data (fit points and end tangents) and NURBS data (degree,
        /// control points, knots and weights) are read separately, and whichever read fails is set
        /// to null. A full NURBS spline needs both. Otherwise a control-polygon spline is built
        /// from the fit points, or failing that the control points; with neither, the element is
        /// dropped.
        /// </summary>
        private OdaStyledShape ReadOdDgBSplineCurve2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgBSplineCurve2d = (OdDgBSplineCurve2d)odDgGraphicsElement;

            var fitPoints = new OdGePoint2dArray();
            var startTangent = new OdGeVector2d();
            var endTangent = new OdGeVector2d();
            var controlPoints = new OdGePoint2dArray();
            var knots = new OdGeKnotVector();
            var weights = new OdGeDoubleArray();

            if (odDgBSplineCurve2d.hasFitData() == false || odDgBSplineCurve2d.getFitData(fitPoints, out var degree, out var isClosed, startTangent, endTangent, out var isPeriodic) != OdResult.eOk)
            {
                fitPoints = null;
                startTangent = null;
                endTangent = null;
            }

            // degree is overwritten here, so CreateSpline receives the NURBS degree rather than
            // the fit data degree.
            if (odDgBSplineCurve2d.getNurbsData(out degree, out isPeriodic, out isClosed, controlPoints, knots, weights) != OdResult.eOk)
            {
                controlPoints = null;
                knots = null;
                weights = null;
            }

            // The closed and periodic flags come from the element itself, not from either data
            // block.
            var spline = this.CreateSpline(fitPoints, controlPoints, weights, knots, degree, odDgBSplineCurve2d.isClosed(), odDgBSplineCurve2d.isPeriodic(), odDgSharedCellReference == null);
            // The fallback prefers fit points over control points, and its points follow the same
            // global origin rule.
            if (spline == null)
            {
                if (fitPoints != null && fitPoints.Count > 0)
                {
                    spline = new Spline(InterpolationKind.ControlPolygon, fitPoints.Select(p => this.CreatePoint3(p, odDgSharedCellReference == null)), DimensionKind.XY);
                }
                else if (controlPoints != null && controlPoints.Count > 0)
                {
                    spline = new Spline(InterpolationKind.ControlPolygon, controlPoints.Select(p => this.CreatePoint3(p, odDgSharedCellReference == null)), DimensionKind.XY);
                }
                else
                {
                    return null;
                }
            }

            // Derivatives are computed only when fit data gave no start tangent. A failed
            // derivative leaves the tangent unset.
            if (startTangent == null && odDgBSplineCurve2d.getStartParam(out var startParameter) == OdResult.eOk)
            {
                startTangent = new OdGeVector2d();
                if (odDgBSplineCurve2d.getFirstDeriv(startParameter, startTangent) != OdResult.eOk)
                {
                    startTangent = null;
                }
            }

            if (endTangent == null && odDgBSplineCurve2d.getEndParam(out var endParameter) == OdResult.eOk)
            {
                endTangent = new OdGeVector2d();
                if (odDgBSplineCurve2d.getFirstDeriv(endParameter, endTangent) != OdResult.eOk)
                {
                    endTangent = null;
                }
            }

            // Tangents are converted as vectors, so they get the axis order and unit scaling but
            // no origin shift.
            if (startTangent != null)
            {
                spline.TangentIn = this.CreateVector3D(startTangent);
            }

            if (endTangent != null)
            {
                spline.TangentOut = this.CreateVector3D(endTangent);
            }

            return this.CreateOdaStyledShape(spline, odDgBSplineCurve2d, odDgSharedCellReference);
        }

        /// <summary>
        /// The 3D counterpart. It uses the same order of data reads, fallback and tangent recovery,
        /// and produces XYZ points.
        /// </summary>
        private OdaStyledShape ReadOdDgBSplineCurve3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgBSplineCurve3d = (OdDgBSplineCurve3d)odDgGraphicsElement;

            var fitPoints = new OdGePoint3dArray();
            var startTangent = new OdGeVector3d();
            var endTangent = new OdGeVector3d();

            var controlPoints = new OdGePoint3dArray();
            var knots = new OdGeKnotVector();
            var weights = new OdGeDoubleArray();

            if (odDgBSplineCurve3d.hasFitData() == false || odDgBSplineCurve3d.getFitData(fitPoints, out var degree, out var isClosed, startTangent, endTangent, out var isPeriodic) != OdResult.eOk)
            {
                fitPoints = null;
                startTangent = null;
                endTangent = null;
            }

            if (odDgBSplineCurve3d.getNurbsData(out degree, out isPeriodic, out isClosed, controlPoints, knots, weights) != OdResult.eOk)
            {
                controlPoints = null;
                knots = null;
                weights = null;
            }

            var spline = this.CreateSpline(fitPoints, controlPoints, weights, knots, degree, odDgBSplineCurve3d.isClosed(), odDgBSplineCurve3d.isPeriodic(), odDgSharedCellReference == null);
            if (spline == null)
            {
                if (fitPoints != null && fitPoints.Count > 0)
                {
                    spline = new Spline(InterpolationKind.ControlPolygon, fitPoints.Select(p => this.CreatePoint3(p, odDgSharedCellReference == null)), DimensionKind.XYZ);
                }
                else if (controlPoints != null && controlPoints.Count > 0)
                {
                    spline = new Spline(InterpolationKind.ControlPolygon, controlPoints.Select(p => this.CreatePoint3(p, odDgSharedCellReference == null)), DimensionKind.XYZ);
                }
                else
                {
                    return null;                    
                }
            }

            if (startTangent == null && odDgBSplineCurve3d.getStartParam(out var startParameter) == OdResult.eOk)
            {
                startTangent = new OdGeVector3d();
                if (odDgBSplineCurve3d.getFirstDeriv(startParameter, startTangent) != OdResult.eOk)
                {
                    startTangent = null;
                }
            }

            if (endTangent == null && odDgBSplineCurve3d.getEndParam(out var endParameter) == OdResult.eOk)
            {
                endTangent = new OdGeVector3d();
                if (odDgBSplineCurve3d.getFirstDeriv(endParameter, endTangent) != OdResult.eOk)
                {
                    endTangent = null;
                }
            }

            if (startTangent != null)
            {
                spline.TangentIn = this.CreateVector3D(startTangent);
            }

            if (endTangent != null)
            {
                spline.TangentOut = this.CreateVector3D(endTangent);
            }

            return this.CreateOdaStyledShape(spline, odDgBSplineCurve3d, odDgSharedCellReference);
        }

        /// <summary>
        /// B-spline surfaces are not sampled. They are exploded into parts and combined as a shape
        /// bounded by curves.
        /// </summary>
        private OdaStyledShape ReadOdDgBSplineSurface(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgBSplineSurface = (OdDgBSplineSurface)odDgGraphicsElement;

            var shape = this.CreateCompositeShape(odDgBSplineSurface, odDgSharedCellReference, CompositeShapeKind.BoundedByCurves);
            return this.CreateOdaStyledShape(shape, odDgBSplineSurface, odDgSharedCellReference);
        }

        /// <summary>
        /// 2D cells are exploded into a composite with shared vertices, styled as the cell header.
        /// </summary>
        private OdaStyledShape ReadOdDgCellHeader2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgCellHeader2d = (OdDgCellHeader2d)odDgGraphicsElement;

            var shape = this.CreateCompositeShape(odDgCellHeader2d, odDgSharedCellReference, CompositeShapeKind.CombinedWithSharedVertices);
            return this.CreateOdaStyledShape(shape, odDgCellHeader2d, odDgSharedCellReference);
        }

        /// <summary>
        /// 3D cells are handled the same way as 2D cells.
        /// </summary>
        private OdaStyledShape ReadOdDgCellHeader3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgCellHeader3d = (OdDgCellHeader3d)odDgGraphicsElement;

            var shape = this.CreateCompositeShape(odDgCellHeader3d, odDgSharedCellReference, CompositeShapeKind.CombinedWithSharedVertices);
            return this.CreateOdaStyledShape(shape, odDgCellHeader3d, odDgSharedCellReference);
        }

        /// <summary>
        /// Builds one polygon boundary from a complex shape's children. Each child with a
        /// registered reader is converted, and only results whose shape is a curve are kept, so
        /// children of other kinds are dropped. Children keep no style of their own; the complex
        /// shape's style applies. The dimension comes from the first curve, and no curves gives
        /// null.
        /// </summary>
        private OdaStyledShape ReadOdDgComplexShape(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgComplexShape = (OdDgComplexShape)odDgGraphicsElement;
            var curves = new List<ICurve>();
            OdaDgnUtilities.ExecuteWithChildren<OdDgGraphicsElement>(
                odDgComplexShape,
                subElement =>
                {
                    if (this.methods.TryGetValue(subElement.GetType(), out var func))
                    {
                        // The lookup bypasses CreateOdaStyledShape, so children are not filtered
                        // for visibility here. The ?. and AddIfNotNull drop null reader results
                        // and non-curve shapes.
                        curves.AddIfNotNull(func(subElement, odDgSharedCellReference)?.Shape as ICurve);
                    }
                });

            // curves[0] is only read once the list is known to be non-empty.
            return curves.Count == 0
                ? null
                : this.CreateOdaStyledShape(new Polygon(curves, curves[0].GetDimension()), odDgComplexShape, odDgSharedCellReference);
        }

        /// <summary>
        /// Works like the complex shape reader, but the result is an open Polyline instead of a
        /// Polygon.
        /// </summary>
        private OdaStyledShape ReadOdDgComplexString(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgComplexString = (OdDgComplexString)odDgGraphicsElement;
            var curves = new List<ICurve>();
            OdaDgnUtilities.ExecuteWithChildren<OdDgGraphicsElement>(
                odDgComplexString,
                subElement =>
                {
                    if (this.methods.TryGetValue(subElement.GetType(), out var func))
                    {
                        curves.AddIfNotNull(func(subElement, odDgSharedCellReference)?.Shape as ICurve);
                    }
                });

            // The polyline's dimension comes from the first curve, so a mixed 2D/3D chain takes
            // the first child's kind.
            return curves.Count == 0 ? null : this.CreateOdaStyledShape(new Polyline(curves, curves[0].GetDimension()), odDgComplexString, odDgSharedCellReference);
        }

        /// <summary>
        /// Cones are exploded and combined as a shape bounded by curves.
        /// </summary>
        private OdaStyledShape ReadOdDgCone(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgCone = (OdDgCone)odDgGraphicsElement;

            var shape = this.CreateCompositeShape(odDgCone, odDgSharedCellReference, CompositeShapeKind.BoundedByCurves);
            return this.CreateOdaStyledShape(shape, odDgCone, odDgSharedCellReference);
        }

        /// <summary>
        /// Reads a 2D curve element. When exploding yields exactly one line string, its vertices
        /// are used; otherwise the curve's own vertices are used. Either list becomes a
        /// control-polygon spline that is closed when the element is closed.
        /// </summary>
        private OdaStyledShape ReadOdDgCurve2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var points = new List<IPoint3>();
            var odDgCurve2d = (OdDgCurve2d)odDgGraphicsElement;
            using (var objectPtrArray = new OdRxObjectPtrArray())
            {
                // The return inside the using still disposes the exploded array before the spline
                // is returned.
                if (odDgCurve2d.explodeGeometry(objectPtrArray) == OdResult.eOk && objectPtrArray.Count == 1 && objectPtrArray[0] is OdDgLineString2d odDgLineString2d)
                {
                    for (uint uint32 = 0; uint32 < odDgLineString2d.getVerticesCount(); ++uint32)
                    {
                        using (var vertexAt = odDgLineString2d.getVertexAt(uint32))
                        {
                            points.Add(this.CreatePoint3(vertexAt, odDgSharedCellReference == null));
                        }
                    }

                    return this.CreateSpline(odDgCurve2d, odDgSharedCellReference, points, odDgCurve2d.isClosed(), DimensionKind.XY);
                }
            }

            // This path runs when the explode fails, or when it yields anything other than a
            // single 2D line string.
            for (uint uint32 = 0; uint32 < odDgCurve2d.getVerticesCount(); ++uint32)
            {
                using (var vertexAt = odDgCurve2d.getVertexAt(uint32))
                {
                    points.Add(this.CreatePoint3(vertexAt, odDgSharedCellReference == null));
                }
            }

            return this.CreateSpline(odDgCurve2d, odDgSharedCellReference, points, odDgCurve2d.isClosed(), DimensionKind.XY);
        }

        /// <summary>
        /// The 3D counterpart of the 2D curve reader, with the same choice between the stroked line
        /// string and the curve's own vertices.
        /// </summary>
        private OdaStyledShape ReadOdDgCurve3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var points = new List<IPoint3>();
            var odDgCurve3d = (OdDgCurve3d)odDgGraphicsElement;
            using (var objectPtrArray = new OdRxObjectPtrArray())
            {
                // The exploded line string's vertices take precedence over the curve's own
                // vertices whenever the explode gives exactly one 3D line string.
                if (odDgCurve3d.explodeGeometry(objectPtrArray) == OdResult.eOk && objectPtrArray.Count == 1 && objectPtrArray[0] is OdDgLineString3d odDgLineString3d)
                {
                    for (uint uint32 = 0; uint32 < odDgLineString3d.getVerticesCount(); ++uint32)
                    {
                        using (var odGePoint = odDgLineString3d.getVertexAt(uint32))
                        {
                            points.Add(this.CreatePoint3(odGePoint, odDgSharedCellReference == null));
                        }
                    }

                    return this.CreateSpline(odDgCurve3d, odDgSharedCellReference, points, odDgCurve3d.isClosed(), DimensionKind.XYZ);
                }
            }

            // Every vertex of the curve is kept. When the curve has no vertices, CreateSpline
            // returns null.
            for (uint uint32 = 0; uint32 < odDgCurve3d.getVerticesCount(); ++uint32)
            {
                using (var vertexAt = odDgCurve3d.getVertexAt(uint32))
                {
                    points.Add(this.CreatePoint3(vertexAt, odDgSharedCellReference == null));
                }
            }

            return this.CreateSpline(odDgCurve3d, odDgSharedCellReference, points, odDgCurve3d.isClosed(), DimensionKind.XYZ);
        }

        /// <summary>
        /// Dimension elements are exploded into their drawn parts and combined without shared
        /// vertices.
        /// </summary>
        private OdaStyledShape ReadOdDgDimension(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var shape = this.CreateCompositeShape(odDgGraphicsElement, odDgSharedCellReference, CompositeShapeKind.CombinedWithoutSharedVertices);
            return this.CreateOdaStyledShape(shape, odDgGraphicsElement, odDgSharedCellReference);
        }

        /// <summary>
        /// Full ellipses always stay Ellipse, even when the radii are equal. Arc elements, by
        /// contrast, switch to circles.
        /// </summary>
        private OdaStyledShape ReadOdDgEllipse2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgEllipse2d = (OdDgEllipse2d)odDgGraphicsElement;

            using (var odGeEllipArc2d = odDgEllipse2d.getEllipArc())
            using (var center = odGeEllipArc2d.center())
            using (var majorAxis = odGeEllipArc2d.majorAxis())
            {
                var majorRadius = odGeEllipArc2d.majorRadius();
                var minorRadius = odGeEllipArc2d.minorRadius();

                var shape = this.CreateEllipse(center, majorAxis, majorRadius, minorRadius, odDgSharedCellReference == null);
                return this.CreateOdaStyledShape(shape, odDgEllipse2d, odDgSharedCellReference);
            }
        }

        /// <summary>
        /// The 3D counterpart; it uses the geometry's normal instead of a fixed Z axis.
        /// </summary>
        private OdaStyledShape ReadOdDgEllipse3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgEllipse3d = (OdDgEllipse3d)odDgGraphicsElement;

            using (var odGeEllipArc3d = odDgEllipse3d.getEllipArc())
            using (var normal = odGeEllipArc3d.normal())
            using (var center = odGeEllipArc3d.center())
            using (var majorAxis = odGeEllipArc3d.majorAxis())
            {
                var majorRadius = odGeEllipArc3d.majorRadius();
                var minorRadius = odGeEllipArc3d.minorRadius();

                var shape = this.CreateEllipse(normal, center, majorAxis, majorRadius, minorRadius, odDgSharedCellReference == null);
                return this.CreateOdaStyledShape(shape, odDgEllipse3d, odDgSharedCellReference);
            }
        }

        /// <summary>
        /// Elements whose runtime type is exactly the base graphics class are exploded and combined
        /// with the default style kind.
        /// </summary>
        private OdaStyledShape ReadOdDgGraphicsElement(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var shape = this.CreateCompositeShape(odDgGraphicsElement, odDgSharedCellReference, CompositeShapeKind.CombinedWithDefaultStyle);
            return this.CreateOdaStyledShape(shape, odDgGraphicsElement, odDgSharedCellReference);
        }

        /// <summary>
        /// A 2D line becomes an XY line segment. Its endpoints follow the global origin rule.
        /// </summary>
        private OdaStyledShape ReadOdDgLine2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgLine2d = (OdDgLine2d)odDgGraphicsElement;

            using (var startPonit = odDgLine2d.getStartPoint())
            using (var endPoint = odDgLine2d.getEndPoint())
            {
                return this.CreateOdaStyledShape(new LineSegment(this.CreatePoint3(startPonit, odDgSharedCellReference == null), this.CreatePoint3(endPoint, odDgSharedCellReference == null), DimensionKind.XY), odDgLine2d, odDgSharedCellReference);
            }
        }

        /// <summary>
        /// A 3D line uses the LineSegment constructor without a dimension argument.
        /// </summary>
        private OdaStyledShape ReadOdDgLine3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgLine3d = (OdDgLine3d)odDgGraphicsElement;

            using (var startPoint = odDgLine3d.getStartPoint())
            using (var endPoint = odDgLine3d.getEndPoint())
            {
                return this.CreateOdaStyledShape(new LineSegment(this.CreatePoint3(startPoint, odDgSharedCellReference == null), this.CreatePoint3(endPoint, odDgSharedCellReference == null)), odDgLine3d, odDgSharedCellReference);
            }
        }

        /// <summary>
        /// Line string vertices are kept in order. A closed line string gets its first vertex
        /// repeated at the end.
        /// </summary>
        private OdaStyledShape ReadOdDgLineString2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var points = new List<IPoint3>();
            var odDgLineString2d = (OdDgLineString2d)odDgGraphicsElement;
            for (uint uint32 = 0; uint32 < odDgLineString2d.getVerticesCount(); ++uint32)
            {
                using (var vertexAt = odDgLineString2d.getVertexAt(uint32))
                {
                    points.Add(this.CreatePoint3(vertexAt, odDgSharedCellReference == null));
                }
            }

            // A line string with no vertices gives null.
            return this.CreateLineSegmentStrip(odDgLineString2d, odDgSharedCellReference, points, odDgLineString2d.isClosed(), DimensionKind.XY);
        }

        /// <summary>
        /// The 3D counterpart, producing an XYZ strip.
        /// </summary>
        private OdaStyledShape ReadOdDgLineString3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var points = new List<IPoint3>();
            var odDgLineString3d = (OdDgLineString3d)odDgGraphicsElement;
            for (uint uint32 = 0; uint32 < odDgLineString3d.getVerticesCount(); ++uint32)
            {
                using (var vertexAt = odDgLineString3d.getVertexAt(uint32))
                {
                    points.Add(this.CreatePoint3(vertexAt, odDgSharedCellReference == null));
                }
            }

            return this.CreateLineSegmentStrip(odDgLineString3d, odDgSharedCellReference, points, odDgLineString3d.isClosed(), DimensionKind.XYZ);
        }

        /// <summary>
        /// Reads a face-loop mesh. All points are converted first, then each face with at least
        /// three entries becomes an indexed quad, with D set to -1 for triangles. A face is colored
        /// only when the element uses color table indices and every entry of that face has a
        /// positive index. The mesh needs at least three points and one face; duplicate faces are
        /// removed and normals are computed before styling.
        /// </summary>
        private OdaStyledShape ReadOdDgMeshFaceLoops(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgMeshFaceLoops = (OdDgMeshFaceLoops)odDgGraphicsElement;

            var faceCount = odDgMeshFaceLoops.getFacesNumber();
            var pointCount = odDgMeshFaceLoops.getPointsNumber();
            var useColorsIndex = odDgMeshFaceLoops.getUseColorTableIndexesFlag();

            var points = new List<IPoint3>();
            for (uint i = 0; i < pointCount; i++)
            {
                using (var odGePoint3d = odDgMeshFaceLoops.getPoint(i))
                {
                    points.AddIfNotNull(this.CreatePoint3(odGePoint3d, odDgSharedCellReference == null));
                }
            }

            var quads = new List<IndexedQuad>();
            for (uint i = 0; i < faceCount; i++)
            {
                using (var faceProperties = new VerticesArray())
                {
                    odDgMeshFaceLoops.getFace(i, faceProperties);

                    // A face with fewer than three entries cannot form a triangle and is skipped.
                    if (faceProperties.Count < 3)
                    {
                        continue;
                    }

                    // The face has at least three entries here, so All never runs on an empty
                    // array.
                    var isColor = useColorsIndex && faceProperties.All(fp => fp.m_colorIndex > 0);
                    var quad = isColor ? (IndexedQuad)new ColoredIndexedQuad() : new IndexedQuad();
                    quad.A = faceProperties[0].m_pointIndex;
                    quad.B = faceProperties[1].m_pointIndex;
                    quad.C = faceProperties[2].m_pointIndex;
                    // D takes the fourth entry only when exactly four entries are present; any
                    // other count leaves it at -1.
                    quad.D = faceProperties.Count == 4 ? faceProperties[3].m_pointIndex : -1;
                    if (quad is ColoredIndexedQuad coloredQuad)
                    {
                        // The face color is resolved by the style reader from all entries of the
                        // face.
                        coloredQuad.Color = this.odaDgnEntityReaderContext.OdaDgnEntityStyleReader.GetColor(faceProperties);
                    }

                    // The edge visibility flags come from each entry's implied-visible-edge flag,
                    // in order.
                    quad.MakeEdgeVisible(0, faceProperties[0].m_impliesVisibleEdge);
                    quad.MakeEdgeVisible(1, faceProperties[1].m_impliesVisibleEdge);
                    quad.MakeEdgeVisible(2, faceProperties[2].m_impliesVisibleEdge);
                    // Only a D of -1 marks the fourth vertex as absent.
                    quad.MakeEdgeVisible(3, quad.D >= 0 && faceProperties[3].m_impliesVisibleEdge);

                    // Face index 1 of the quad is marked visible only when a fourth vertex exists.
                    quad.MakeFaceVisible(1, quad.D >= 0);

                    quads.Add(quad);
                }
            }

            // This check runs after the loop, so a mesh whose faces were all skipped yields null.
            if (points.Count < 3 || quads.Count < 1)
            {
                return null;
            }

            var mesh = new TinMesh(DimensionKind.XYZ);
            // Each quad contributes its faces through GetFaces before duplicates are removed.
            mesh.Add(points, quads.SelectMany(f => f.GetFaces()), 0);
            mesh.RemoveDuplicatedFaces();
            mesh.CalculateNormals(MeshNormalCalculationMethod.FaceAreaAndAngle);

            return this.CreateOdaStyledShape(mesh, odDgMeshFaceLoops, odDgSharedCellReference);
        }

        /// <summary>
        /// Reads a grid mesh of rows by columns. Both counts must be at least 2, and points are
        /// read row by row.
        /// </summary>
        private OdaStyledShape ReadOdDgMeshQuadGrid(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgMeshQuadGrid = (OdDgMeshQuadGrid)odDgGraphicsElement;

            var rows = (int)odDgMeshQuadGrid.getRowsNumber();
            var cols = (int)odDgMeshQuadGrid.getColumnsNumber();
            // A single row or column cannot form a quad, so such grids are dropped.
            if (rows < 2 || cols < 2)
            {
                return null;
            }

            // The list is sized for exactly rows × columns points.
            var points = new List<IPoint3>(rows * cols) { Capacity = rows * cols };
            for (uint i = 0; i < rows; i++)
            {
                for (uint j = 0; j < cols; j++)
                {
                    using (var odGePoint3d = odDgMeshQuadGrid.getPoint(i, j))
                    {
                        points.AddIfNotNull(this.CreatePoint3(odGePoint3d, odDgSharedCellReference == null));
                    }
                }
            }

            // The mesh is built only when every grid point was read. Example: 3 rows and 4 columns
            // need exactly 12 points.
            if (points.Count < 2 || points.Count != (rows * cols))
            {
                return null;
            }

            // GridMesh receives the row-major list along with its row and column counts.
            var grid = new GridMesh(rows, cols, points, DimensionKind.XYZ);
            grid.CalculateNormals(MeshNormalCalculationMethod.FaceAreaAndAngle);
            return this.CreateOdaStyledShape(grid, odDgMeshQuadGrid, odDgSharedCellReference);
        }

        /// <summary>
        /// Multilines are exploded into separate parts that do not share vertices.
        /// </summary>
        private OdaStyledShape ReadOdDgMultiline(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgMultiline = (OdDgMultiline)odDgGraphicsElement;

            var shape = this.CreateCompositeShape(odDgMultiline, odDgSharedCellReference, CompositeShapeKind.CombinedWithoutSharedVertices);
            return this.CreateOdaStyledShape(shape, odDgMultiline, odDgSharedCellReference);
        }

        /// <summary>
        /// Logged at debug level instead of as a warning, so these frames are dropped quietly.
        /// </summary>
        private OdaStyledShape ReadOdDgRasterFrame(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            // Currently not supported.
            Logger.Debug(string.Format(CultureInfo.InvariantCulture, "No entity decoder found for {0} entity type", odDgGraphicsElement.GetType()));
            return null;
        }

        /// <summary>
        /// Shape vertices become an XY polygon with no closing vertex appended. No vertices gives
        /// null.
        /// </summary>
        private OdaStyledShape ReadOdDgShape2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var points = new List<IPoint3>();
            var odDgShape2d = (OdDgShape2d)odDgGraphicsElement;
            for (uint uint32 = 0; uint32 < odDgShape2d.getVerticesCount(); ++uint32)
            {
                using (var vertexAt = odDgShape2d.getVertexAt(uint32))
                {
                    points.Add(this.CreatePoint3(vertexAt, odDgSharedCellReference == null));
                }
            }

            return this.CreatePolygon(odDgShape2d, odDgSharedCellReference, points, DimensionKind.XY);
        }

        /// <summary>
        /// The 3D counterpart, producing an XYZ polygon.
        /// </summary>
        private OdaStyledShape ReadOdDgShape3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var points = new List<IPoint3>();
            var odDgShape3d = (OdDgShape3d)odDgGraphicsElement;
            for (uint uint32 = 0; uint32 < odDgShape3d.getVerticesCount(); ++uint32)
            {
                using (var vertexAt = odDgShape3d.getVertexAt(uint32))
                {
                    points.Add(this.CreatePoint3(vertexAt, odDgSharedCellReference == null));
                }
            }

            return this.CreatePolygon(odDgShape3d, odDgSharedCellReference, points, DimensionKind.XYZ);
        }

        /// <summary>
        /// A shared cell reference reached through dispatch is exploded into a Group composite
        /// instead of being placed as a block. The enclosing reference, not this element, is passed
        /// down to its parts.
        /// </summary>
        private OdaStyledShape ReadOdDgSharedCellReference(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var shape = this.CreateCompositeShape(odDgGraphicsElement, odDgSharedCellReference, CompositeShapeKind.Group);
            return this.CreateOdaStyledShape(shape, odDgGraphicsElement, odDgSharedCellReference);
        }

        /// <summary>
        /// Solids are exploded and combined as a shape bounded by surfaces.
        /// </summary>
        private OdaStyledShape ReadOdDgSolid(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgSolid = (OdDgSolid)odDgGraphicsElement;

            var shape = this.CreateCompositeShape(odDgSolid, odDgSharedCellReference, CompositeShapeKind.BoundedBySurfaces);
            return this.CreateOdaStyledShape(shape, odDgSolid, odDgSharedCellReference);
        }

        /// <summary>
        /// Surfaces are exploded and combined as a shape bounded by curves.
        /// </summary>
        private OdaStyledShape ReadOdDgSurface(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            var odDgSurface = (OdDgSurface)odDgGraphicsElement;

            var shape = this.CreateCompositeShape(odDgSurface, odDgSharedCellReference, CompositeShapeKind.BoundedByCurves);
            return this.CreateOdaStyledShape(shape, odDgSurface, odDgSharedCellReference);
        }

        /// <summary>
        /// Builds a label from a tag's value. The value is trimmed and stripped of unsupported
        /// format codes. With skipEmptyText set, an empty result gives null; otherwise an empty
        /// label is still made.
        /// </summary>
        private OdaStyledShape ReadOdDgTagElement(OdDgTagElement odDgTagElement, OdDgSharedCellReference odDgSharedCellReference, bool skipEmptyText)
        {
            if (odDgTagElement == null)
            {
                return null;
            }

            string value = null;
            // Character, 16-bit, 32-bit and double tags are formatted with the invariant culture.
            // Binary and any other data type leave the value null.
            switch (odDgTagElement.getDataType())
            {
                case OdDgTagDefinition.Type.kChar:
                    value = odDgTagElement.getString();
                    break;
                case OdDgTagDefinition.Type.kInt16:
                    value = odDgTagElement.getInt16().ToString(CultureInfo.InvariantCulture);
                    break;
                case OdDgTagDefinition.Type.kInt32:
                    value = odDgTagElement.getInt32().ToString(CultureInfo.InvariantCulture);
                    break;
                case OdDgTagDefinition.Type.kDouble:
                    value = odDgTagElement.getDouble().ToString(CultureInfo.InvariantCulture);
                    break;
                case OdDgTagDefinition.Type.kBinary:
                    break;
            }

            // A null or empty value skips trimming entirely, because value.Trim would throw on
            // null.
            if (string.IsNullOrEmpty(value))
            {
                if (skipEmptyText)
                {
                    return null;
                }
            }
            else
            {
                // Trimming happens before the format codes are removed, so any whitespace exposed
                // by the removal stays.
                value = EntityReader.RemoveNotSupportedFormatCodes(value.Trim());
                if (skipEmptyText && string.IsNullOrEmpty(value))
                {
                    return null;
                }
            }

            HorizontalAlign horizontalAlign;
            VerticalAlign verticalAlign;
            OdaDgnEntityReader.ToTextAlignment(odDgTagElement.getJustification(), out horizontalAlign, out verticalAlign);
            using (var odGePoint3d = odDgTagElement.getOrigin())
            {
                // The label lies in the XY plane with a Z normal. Its size is the tag's height
                // multiplier converted to a distance.
                var label = this.CreateLabel(value, Vector3D.UnitZ, this.CreatePoint3(odGePoint3d, odDgSharedCellReference == null), odDgTagElement.getHeightMultiplier(), DimensionKind.XY);
                label.VerticalAlign = verticalAlign;
                label.HorizontalAlign = horizontalAlign;
                label.UpsideDown = odDgTagElement.getUpsideDownFlag();
                label.Backward = odDgTagElement.getBackwardsFlag();
                // The rotation comes from the tag's 2D rotation, cast to float. It is negated when
                // exactly one axis is reversed, because mirroring one axis reverses the turning
                // direction.
                label.Rotation = (float)odDgTagElement.getRotation2d();
                if (this.odaDgnEntityReaderContext.ReverseEastAxis != this.odaDgnEntityReaderContext.ReverseNorthAxis)
                {
                    label.Rotation = -label.Rotation;
                }

                return this.CreateOdaStyledShape(label, odDgTagElement, odDgSharedCellReference);
            }
        }

        /// <summary>
        /// Table entry for 2D text; empty text is skipped.
        /// </summary>
        private OdaStyledShape ReadOdDgText2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            return this.ReadOdDgText2D(odDgGraphicsElement, odDgSharedCellReference, true);
        }

        /// <summary>
        /// Reads 2D text into a planar label. Empty text is handled as for tags, alignment comes
        /// from the justification, the position follows the global origin rule, and the size comes
        /// from the height multiplier.
        /// </summary>
        private OdaStyledShape ReadOdDgText2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, bool skipEmptyText)
        {
            var odDgText2d = (OdDgText2d)odDgGraphicsElement;

            var text = odDgText2d.getText();
            if (string.IsNullOrEmpty(text))
            {
                if (skipEmptyText)
                {
                    return null;
                }
            }
            else
            {
                text = EntityReader.RemoveNotSupportedFormatCodes(text.Trim());
                if (skipEmptyText && string.IsNullOrEmpty(text))
                {
                    return null;
                }
            }

            // The alignment mapping is the same one used for tags, so a text element and a tag
            // with the same justification line up alike.
            OdaDgnEntityReader.ToTextAlignment(odDgText2d.getJustification(), out var horizontalAlign, out var verticalAlign);
            using (var position = odDgText2d.getPosition())
            {
                var label = this.CreateLabel(text, Vector3D.UnitZ, this.CreatePoint3(position, odDgSharedCellReference == null), odDgText2d.getHeightMultiplier(), DimensionKind.XY);
                label.VerticalAlign = verticalAlign;
                label.HorizontalAlign = horizontalAlign;
                label.UpsideDown = odDgText2d.getUpsidedownFlag();
                label.Backward = odDgText2d.getBackwardsFlag();
                label.Rotation = (float)odDgText2d.getRotation();
                if (this.odaDgnEntityReaderContext.ReverseEastAxis != this.odaDgnEntityReaderContext.ReverseNorthAxis)
                {
                    label.Rotation = -label.Rotation;
                }

                return this.CreateOdaStyledShape(label, odDgText2d, odDgSharedCellReference);
            }
        }

        private OdaStyledShape ReadOdDgText3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            return this.ReadOdDgText3D(odDgGraphicsElement, odDgSharedCellReference, true);
        }

        /// <summary>
        /// Reads 3D text. The label normal is the unit Z vector rotated by the text's rotation
        /// quaternion, and the label rotation is that quaternion's rotation angle.
        /// </summary>
        private OdaStyledShape ReadOdDgText3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, bool skipEmptyText)
        {
            var odDgText3d = (OdDgText3d)odDgGraphicsElement;

            var text = odDgText3d.getText();
            if (string.IsNullOrEmpty(text))
            {
                if (skipEmptyText)
                {
                    return null;
                }
            }
            else
            {
                text = EntityReader.RemoveNotSupportedFormatCodes(text.Trim());
                if (skipEmptyText && string.IsNullOrEmpty(text))
                {
                    return null;
                }
            }

            HorizontalAlign horizontalAlign;
            VerticalAlign verticalAlign;
            OdaDgnEntityReader.ToTextAlignment(odDgText3d.getJustification(), out horizontalAlign, out verticalAlign);
            using (var position = odDgText3d.getPosition())
            using (var rotation = odDgText3d.getRotation())
            using (var normal = rotation.rotate(new OdGeVector3d(0, 0, 1)))
            {
                // The normal goes through CreateVector3D, so it gets the axis order, negation and
                // unit scaling of any other vector.
                var label = this.CreateLabel(text, this.CreateVector3D(normal), this.CreatePoint3(position, odDgSharedCellReference == null), odDgText3d.getHeightMultiplier(), DimensionKind.XYZ);
                label.VerticalAlign = verticalAlign;
                label.HorizontalAlign = horizontalAlign;
                label.UpsideDown = odDgText3d.getUpsidedownFlag();
                label.Backward = odDgText3d.getBackwardsFlag();
                // The angle is 2·acos(w). Example: w = cos(π/4) ≈ 0.7071 gives π/2. The result
                // lies between 0 and 2π and is taken about the quaternion's own axis.
                label.Rotation = (float)(2 * Math.Acos(rotation.w));
                if (this.odaDgnEntityReaderContext.ReverseEastAxis != this.odaDgnEntityReaderContext.ReverseNorthAxis)
                {
                    label.Rotation = -label.Rotation;
                }

                return this.CreateOdaStyledShape(label, odDgText3d, odDgSharedCellReference);
            }
        }

        /// <summary>
        /// Reads a 2D text node by reading each 2D text child through ReadOdDgText2D with the same
        /// skipEmptyText. No surviving children gives null, and a single child is returned as it
        /// is, with its own style. Several children are combined into a composite styled as the
        /// node.
        /// </summary>
        private OdaStyledShape ReadOdDgTextNode2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, bool skipEmptyText)
        {
            var odDgTextNode2d = (OdDgTextNode2d)odDgGraphicsElement;

            var styledShapes = new List<OdaStyledShape>();
            using (var odDgElementIterator = odDgTextNode2d.createIterator())
            {
                odDgElementIterator.start();
                while (!odDgElementIterator.done())
                {
                    using (var id = odDgElementIterator.item())
                    {
                        using (var odObject = id.safeOpenObject())
                        {
                            // Children of other types are ignored.
                            if (odObject is OdDgText2d odDgText2d)
                            {
                                styledShapes.AddIfNotNull(this.ReadOdDgText2D(odDgText2d, odDgSharedCellReference, skipEmptyText));
                            }
                        }
                    }

                    odDgElementIterator.step();
                }
            }

            if (styledShapes.Count == 0)
            {
                return null;
            }

            // Returning the single child keeps the child's own style rather than wrapping it in
            // the node's style.
            if (styledShapes.Count == 1)
            {
                return styledShapes[0];
            }

            // The composite takes its dimension from the first child, and each child is added with
            // its own style.
            var compositeShape = new CompositeShape(styledShapes[0].Shape.GetDimension());
            foreach (var styledShape in styledShapes)
            {
                compositeShape.Add(styledShape, true);
            }

            return this.CreateOdaStyledShape(compositeShape, odDgTextNode2d, odDgSharedCellReference);
        }

        /// <summary>
        /// Table entry for 2D text nodes; empty child text is skipped.
        /// </summary>
        private OdaStyledShape ReadOdDgTextNode2D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            return this.ReadOdDgTextNode2D(odDgGraphicsElement, odDgSharedCellReference, true);
        }

        /// <summary>
        /// Table entry for 3D text nodes; empty child text is skipped.
        /// </summary>
        private OdaStyledShape ReadOdDgTextNode3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference)
        {
            return this.ReadOdDgTextNode3D(odDgGraphicsElement, odDgSharedCellReference, true);
        }

        /// <summary>
        /// The 3D counterpart of the text node reader. It reads only 3D text children and combines
        /// them in the same way.
        /// </summary>
        private OdaStyledShape ReadOdDgTextNode3D(OdDgGraphicsElement odDgGraphicsElement, OdDgSharedCellReference odDgSharedCellReference, bool skipEmptyText)
        {
            var odDgTextNode3d = (OdDgTextNode3d)odDgGraphicsElement;

            var styledShapes = new List<OdaStyledShape>();
            using (var odDgElementIterator = odDgTextNode3d.createIterator())
            {
                odDgElementIterator.start();
                while (!odDgElementIterator.done())
                {
                    using (var id = odDgElementIterator.item())
                    {
                        using (var odObject = id.safeOpenObject())
                        {
                            // Children that are not 3D text are skipped.
                            if (odObject is OdDgText3d odDgText3d)
                            {
                                styledShapes.AddIfNotNull(this.ReadOdDgText3D(odDgText3d, odDgSharedCellReference, skipEmptyText));
                            }
                        }
                    }

                    odDgElementIterator.step();
                }
            }

            if (styledShapes.Count == 0)
            {
                return null;
            }

            if (styledShapes.Count == 1)
            {
                return styledShapes[0];
            }

            var compositeShape = new CompositeShape(styledShapes[0].Shape.GetDimension());
            foreach (var styledShape in styledShapes)
            {
                compositeShape.Add(styledShape, true);
            }

            return this.CreateOdaStyledShape(compositeShape, odDgTextNode3d, odDgSharedCellReference);
        }
    }
}
