/*
 * Reads drawing-database styling and turns it into FeatureStyle values, together with a
 * FeatureStylePicker that records where each resolved value came from. EntityStyleReader is built
 * from a linetype table and resolves the table's by-layer, by-block and CONTINUOUS ids once. For
 * an entity, each property is resolved in turn: a by-block value is taken from the given block
 * reference, a by-layer value from the entity's layer record, and any other value from the entity
 * itself. Layer records can also be read straight into a style. Two dictionaries are kept for the
 * reader's lifetime and passed to every linetype name and pattern conversion.
 */
namespace Alrinor.Sprout.Data.Oda
{
    using System.Collections.Generic;
    using Dom.Features;
    using Media;
    using Teigha.Core;
    using Teigha.TD;

    /// <summary>
    /// One instance belongs to one linetype table, because the predefined ids it compares against
    /// come from that table.
    /// </summary>
    internal sealed class EntityStyleReader
    {
        /// <summary>
        /// Only Continuous is used here, as a key into the linetype table; the other names stand as
        /// public constants.
        /// </summary>
        public const string Continuous = "CONTINUOUS";         // NOXLATE
        public const string DashDotDotLine = "DASHDOTDOT_LINE";// NOXLATE
        public const string DashDotLine = "DASHDOT_LINE";      // NOXLATE
        public const string DashedLine = "DASHED_LINE";        // NOXLATE
        public const string DottedLine = "DOTTED_LINE";        // NOXLATE

        public const int StrokePatternByBlock = -2;
        public const int StrokePatternByLayer = -1;

        public const int StrokeThicknessByLayer = -1;        // as provided by OdDbEntity.lineWeight()

        /// <summary>
        /// These are AutoCAD color index (ACI) values: 0 means by block and 256 means by layer,
        /// while 1 to 255 are actual colors.
        /// </summary>
        private const ushort ColorIndexByBlock = 0;
        private const ushort ColorIndexByLayer = 256;

        /// <summary>
        /// These ids are set once in the constructor, and IsPredefinedLineType and GetStrokePattern
        /// compare against them.
        /// </summary>
        private readonly OdDbObjectId lineTypeByBlock;
        private readonly OdDbObjectId lineTypeByLayer;
        private readonly OdDbObjectId lineTypeContinuous;
        /// <summary>
        /// The same dictionary instances are handed to each ToLineTypeName or ToStrokePattern call,
        /// so whatever those calls store there lasts as long as this reader.
        /// </summary>
        private readonly Dictionary<OdDbObjectId, string> lineTypeNames = new Dictionary<OdDbObjectId, string>();
        private readonly Dictionary<OdDbObjectId, int> strokePatterns = new Dictionary<OdDbObjectId, int>();

        internal EntityStyleReader(OdDbLinetypeTable lineTypeTable)
        {
            this.lineTypeByLayer = lineTypeTable.getLinetypeByLayerId();
            this.lineTypeByBlock = lineTypeTable.getLinetypeByBlockId();
            this.lineTypeContinuous = lineTypeTable.getAt(Continuous);
            // If the table has no CONTINUOUS entry, the id looked up by the name "ByLayer" stands
            // in as the continuous id.
            if (this.lineTypeContinuous.isNull())
            {
                this.lineTypeContinuous = lineTypeTable.getAt("ByLayer");
            }
        }

        /// <summary>
        /// It returns true for the continuous, by-block or by-layer id, and the GetLineTypeName
        /// overloads use that to return null instead of a name.
        /// </summary>
        public bool IsPredefinedLineType(OdDbObjectId lineTypeId)
        {
            return lineTypeId.IsEqual(this.lineTypeContinuous) || lineTypeId.IsEqual(this.lineTypeByBlock) || lineTypeId.IsEqual(this.lineTypeByLayer);
        }

        /// <summary>
        /// Each property also reports its source through the picker; a property resolved from the
        /// block reference is reported as Block, whatever the reference itself resolved to.
        /// </summary>
        public FeatureStyle Read(OdDbEntity entity, OdDbBlockReference blockReference, out FeatureStylePicker stylePicker)
        {
            var style = new FeatureStyle();
            FeatureStyleSource strokeColorSource;
            // Points get only a stroke color, so their line style name, thickness and pattern stay
            // at the FeatureStyle defaults, and the picker holds only the color source.
            if (entity is OdDbPoint)
            {
                style.StrokeColor = GetStrokeColor(entity, blockReference, out strokeColorSource);
                stylePicker = new FeatureStylePicker(strokeColorSource);
            }
            else
            {
                style.LineStyleName = GetLineTypeName(entity);
                style.StrokeColor = GetStrokeColor(entity, blockReference, out strokeColorSource);
                FeatureStyleSource strokeThicknessSource;
                style.StrokeThickness = GetStrokeThickness(entity, blockReference, out strokeThicknessSource);
                FeatureStyleSource strokePatternSource;
                style.StrokePattern = GetStrokePattern(entity, blockReference, out strokePatternSource);
                stylePicker = new FeatureStylePicker(strokeColorSource)
                {
                    StrokeThicknessSource = strokeThicknessSource,
                    StrokePatternSource = strokePatternSource
                };
            }

            return style;
        }

        /// <summary>
        /// It reads a layer record directly, with a transparent shading color, and it builds no
        /// picker.
        /// </summary>
        public FeatureStyle Read(OdDbLayerTableRecord layerTableRecord)
        {
            return new FeatureStyle
            {
                LineStyleName = GetLineTypeName(layerTableRecord),
                StrokeColor = layerTableRecord.ToColor(),
                ShadingColor = Color.Transparent,
                StrokeThickness = layerTableRecord.lineWeight().ToStrokeThickness(),
                StrokePattern = layerTableRecord.linetypeObjectId().ToStrokePattern(this.strokePatterns)
            };
        }

        private static Color GetStrokeColor(OdDbEntity entity, OdDbBlockReference blockReference, out FeatureStyleSource styleSource)
        {
            styleSource = FeatureStyleSource.Block;
            var colorIndex = entity.colorIndex();
            switch (colorIndex)
            {
                // The block reference is passed with a null reference, so a by-block color on the
                // reference itself comes back as Color.ByBlock and goes no deeper. With no block
                // reference, the result is Color.ByBlock and the source stays Block.
                case ColorIndexByBlock:
                    FeatureStyleSource blockStyleSource;
                    return blockReference != null ? GetStrokeColor(blockReference, null, out blockStyleSource) : Color.ByBlock;
                case ColorIndexByLayer:
                    // A by-layer color is looked up only if the entity is off the default layer
                    // and has a non-null layer id; otherwise the result is the Color.ByLayer
                    // placeholder, still marked as coming from Layer.
                    if (!entity.IsDefaultLayer())
                    {
                        using (var layerObjectId = entity.layerId())
                        {
                            if (layerObjectId.IsNotEqual(OdDbObjectId.kNull))
                            {
                                using (OdDbLayerTableRecord layerTableRecord = (OdDbLayerTableRecord)layerObjectId.safeOpenObject())
                                {
                                    styleSource = FeatureStyleSource.Layer;
                                    return layerTableRecord.ToColor();
                                }
                            }
                        }
                    }

                    styleSource = FeatureStyleSource.Layer;
                    return Color.ByLayer;

                default:
                    // An explicit index from 1 to 255 is converted from the entity, and the source
                    // stays Block.
                    return entity.ToColor();
            }
        }

        private static int GetStrokeThickness(OdDbEntity entity, OdDbBlockReference blockReference, out FeatureStyleSource styleSource)
        {
            styleSource = FeatureStyleSource.Block;

            LineWeight lineWeight = entity.lineWeight();
            switch (lineWeight)
            {
                // A default lineweight is treated as kLnWt000, not as a separate default
                // thickness.
                case LineWeight.kLnWtByLwDefault:
                    return LineWeight.kLnWt000.ToStrokeThickness();
                case LineWeight.kLnWtByBlock:
                    FeatureStyleSource blockStyleSource;
                    // It resolves one level into the block reference; with no reference, it
                    // converts the entity's own kLnWtByBlock value.
                    return blockReference != null ? GetStrokeThickness(blockReference, null, out blockStyleSource) : entity.lineWeight().ToStrokeThickness();
                case LineWeight.kLnWtByLayer:
                    using (var layerObjectId = entity.layerId())
                    {
                        if (layerObjectId.IsNotEqual(OdDbObjectId.kNull))
                        {
                            using (OdDbLayerTableRecord layerTableRecord = (OdDbLayerTableRecord)layerObjectId.safeOpenObject())
                            {
                                styleSource = FeatureStyleSource.Layer;
                                return layerTableRecord.lineWeight().ToStrokeThickness();
                            }
                        }
                    }

                    // If the layer id is null, execution falls through to convert the entity's own
                    // by-layer weight, and the source stays Block.
                    break;
            }

            return entity.lineWeight().ToStrokeThickness();
        }

        /// <summary>
        /// Returns null for predefined linetypes, so only named, user-defined linetypes set
        /// LineStyleName.
        /// </summary>
        private string GetLineTypeName(OdDbLayerTableRecord layerTableRecord)
        {
            if (!this.IsPredefinedLineType(layerTableRecord.linetypeObjectId()))
            {
                return layerTableRecord.linetypeObjectId().ToLineTypeName(this.lineTypeNames);
            }

            return null;
        }

        private string GetLineTypeName(OdDbEntity entity)
        {
            if (!this.IsPredefinedLineType(entity.linetypeId()))
            {
                return entity.linetypeId().ToLineTypeName(this.lineTypeNames);
            }

            return null;
        }

        private int GetStrokePattern(OdDbEntity entity, OdDbBlockReference blockReference, out FeatureStyleSource styleSource)
        {
            styleSource = FeatureStyleSource.Block;
            // If the linetype is by block and there is no block reference, or by layer and the
            // layer id is null, execution reaches the final return. That return converts the
            // entity's own by-block or by-layer linetype id, and the source stays Block.
            if (entity.linetypeId().IsEqual(this.lineTypeByBlock))
            {
                if (blockReference != null)
                {
                    FeatureStyleSource blockStyleSource;
                    return GetStrokePattern(blockReference, null, out blockStyleSource);
                }
            }
            else if (entity.linetypeId().IsEqual(this.lineTypeByLayer))
            {
                using (var layerObjectId = entity.layerId())
                {
                    if (layerObjectId.IsNotEqual(OdDbObjectId.kNull))
                    {
                        using (OdDbLayerTableRecord layerTableRecord = (OdDbLayerTableRecord)layerObjectId.safeOpenObject())
                        {
                            styleSource = FeatureStyleSource.Layer;
                            return layerTableRecord.linetypeObjectId().ToStrokePattern(this.strokePatterns);
                        }
                    }
                }
            }

            return entity.linetypeId().ToStrokePattern(this.strokePatterns);
        }
    }
}
