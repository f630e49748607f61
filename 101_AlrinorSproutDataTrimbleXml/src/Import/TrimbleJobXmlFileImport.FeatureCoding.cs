/*
 * Turns a feature-coding definitions XML file, named by a job's coding record, into layers,
 * blocks, codes and code groups for the import. CreateCoding(FeatureCodingRecord) finds the file
 * beside the job file and deserializes it. It then hands the result to
 * CreateCoding(FeatureCodingDefinitions), which runs layers, then symbols, then feature
 * definitions, then groups. That order matters because codes resolve layers through layersByName
 * and blocks through blocksByName, and groups resolve codes through codesByName, so a name not yet
 * registered is silently not found. Codes left out of every named group are collected into a
 * default group on codeTableBuilder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.FeatureCoding;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility.Comparer;
using NLog;
using Layer = Alrinor.Sprout.Dom.Features.Layer;
using Symbol = Alrinor.Sprout.Data.TrimbleXml.FeatureCoding.Symbol;

namespace Alrinor.Sprout.Data.TrimbleXml.Import
{
    internal partial class TrimbleJobXmlFileImport : TrimbleXmlFile
    {
        /// <summary>
        /// Builds a geometry code from a block feature definition and stores it under its code
        /// name; a layer or block name that is not registered by the time this runs is skipped
        /// without any error.
        /// </summary>
        private void CreateCode(BlockFeatureDefinition blockFeatureDefinition)
        {
            Code code = new Code(blockFeatureDefinition.Code, CodeKind.Geometry)
            {
                Description = blockFeatureDefinition.Name
            };
            ILayer value;
            if (blockFeatureDefinition.LayerSpecified && layersByName.TryGetValue(blockFeatureDefinition.Layer, out value))
            {
                code.Layer = value;
            }
            if (blockFeatureDefinition.IncludeInSurfaceSpecified)
            {
                code.IncludeInSurface = blockFeatureDefinition.IncludeInSurface;
            }
            if (blockFeatureDefinition.ColorSpecified)
            {
                // The code gets a style only when a color is given, and the block reference below
                // inherits a style only through this one.
                code.Style = new FeatureStyle
                {
                    StrokeColor = ToColor(blockFeatureDefinition.Color)
                };
            }
            if (blockFeatureDefinition.Attributes != null)
            {
                code.Attributes.AddRange(CreateCodeAttributes(blockFeatureDefinition.Attributes));
            }
            if (blockFeatureDefinition.BlockViewNameSpecified && blocksByName.TryGetValue(blockFeatureDefinition.BlockViewName, out var value2))
            {
                // Each scale axis that is not specified falls back to 1.0, so a definition giving
                // only X = 2 yields a scale of (2, 1, 1).
                BlockReference blockReference = new BlockReference
                {
                    Block = value2,
                    CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid),
                    DataSource = dataSource,
                    BlockTransform = Matrix4D.CreateScale(blockFeatureDefinition.BlockViewScaleXSpecified ? blockFeatureDefinition.BlockViewScaleX : 1.0, blockFeatureDefinition.BlockViewScaleYSpecified ? blockFeatureDefinition.BlockViewScaleY : 1.0, blockFeatureDefinition.BlockViewScaleZSpecified ? blockFeatureDefinition.BlockViewScaleZ : 1.0)
                };
                // Without a code color the block reference is left with no style of its own.
                if (code.Style != null)
                {
                    Color strokeColor = code.Style.StrokeColor;
                    // A by-layer color becomes Color.ByLayer only when the layer has a style with
                    // a non-transparent stroke color; otherwise the converted color is kept.
                    if (IsColorByLayer(blockFeatureDefinition.Color) && code.Layer?.Style != null && !code.Layer.Style.StrokeColor.IsTransparent())
                    {
                        strokeColor = Color.ByLayer;
                    }
                    blockReference.Style = new FeatureStyle
                    {
                        StrokeColor = strokeColor
                    };
                }
                code.BlockReferences.Add(blockReference);
            }
            // AddOrUpdate means a later definition with the same code name replaces the earlier
            // code.
            codesByName.AddOrUpdate(code.Name, code);
        }

        /// <summary>
        /// Builds a geometry code from a point feature definition, adding one block reference for
        /// each symbol whose name resolves to a registered block.
        /// </summary>
        private void CreateCode(PointFeatureDefinition pointFeatureDefinition)
        {
            Code code = new Code(pointFeatureDefinition.Code, CodeKind.Geometry)
            {
                Description = pointFeatureDefinition.Name
            };
            ILayer value;
            if (pointFeatureDefinition.LayerSpecified && layersByName.TryGetValue(pointFeatureDefinition.Layer, out value))
            {
                code.Layer = value;
            }
            if (pointFeatureDefinition.IncludeInSurfaceSpecified)
            {
                code.IncludeInSurface = pointFeatureDefinition.IncludeInSurface;
            }
            if (pointFeatureDefinition.ColorSpecified)
            {
                code.Style = new FeatureStyle
                {
                    StrokeColor = ToColor(pointFeatureDefinition.Color)
                };
            }
            if (pointFeatureDefinition.Attributes != null)
            {
                code.Attributes.AddRange(CreateCodeAttributes(pointFeatureDefinition.Attributes));
            }
            if (pointFeatureDefinition.SymbolsSpecified)
            {
                Symbol[] symbols = pointFeatureDefinition.Symbols;
                foreach (Symbol symbol in symbols)
                {
                    Symbol symbol2 = symbol;
                    // Symbols with no name, or whose name is not in blocksByName, produce no block
                    // reference.
                    if (!symbol2.SymbolNameSpecified || !blocksByName.TryGetValue(symbol2.SymbolName, out var value3))
                    {
                        continue;
                    }
                    BlockReference blockReference = new BlockReference
                    {
                        Block = value3,
                        CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid),
                        DataSource = dataSource,
                        Style = new FeatureStyle
                        {
                            StrokeColor = ToColor(symbol2.Color)
                        }
                    };
                    if (IsColorByLayer(symbol2.Color) && code.Layer?.Style != null && !code.Layer.Style.StrokeColor.IsTransparent())
                    {
                        blockReference.Style.StrokeColor = Color.ByLayer;
                    }
                    // num, num2 and num3 are the X, Y and Z scale factors and text, text2 and
                    // text3 are the matching attribute names; dimension two feeds X, dimension one
                    // feeds Y and dimension three feeds Z.
                    double num = 1.0;
                    double num2 = 1.0;
                    double num3 = 1.0;
                    string text = null;
                    string text2 = null;
                    string text3 = null;
                    if (symbol2.DimensionOneValueSpecified)
                    {
                        switch (symbol2.DimensionOneValue.ItemElementName)
                        {
                        case ItemChoiceType.FixedValue:
                            num2 = (double)symbol2.DimensionOneValue.Item;
                            break;
                        case ItemChoiceType.AttributeName:
                            text2 = (string)symbol2.DimensionOneValue.Item;
                            break;
                        }
                    }
                    if (symbol2.DimensionTwoValueSpecified)
                    {
                        switch (symbol2.DimensionTwoValue.ItemElementName)
                        {
                        case ItemChoiceType.FixedValue:
                            num = (double)symbol2.DimensionTwoValue.Item;
                            break;
                        case ItemChoiceType.AttributeName:
                            text = (string)symbol2.DimensionTwoValue.Item;
                            break;
                        }
                    }
                    if (symbol2.DimensionThreeValueSpecified)
                    {
                        switch (symbol2.DimensionThreeValue.ItemElementName)
                        {
                        case ItemChoiceType.FixedValue:
                            num3 = (double)symbol2.DimensionThreeValue.Item;
                            break;
                        case ItemChoiceType.AttributeName:
                            text3 = (string)symbol2.DimensionThreeValue.Item;
                            break;
                        }
                    }
                    Matrix4D blockTransform = Matrix4D.Identity;
                    // A Scale entry takes precedence over the per-dimension values: a fixed scale
                    // is applied uniformly and any fixed dimension values are ignored, e.g. Scale
                    // 2 with DimensionOne 3 gives a uniform scale of 2.
                    if (symbol2.ScaleSpecified)
                    {
                        switch (symbol2.Scale.ItemElementName)
                        {
                        case ItemChoiceType.FixedValue:
                            blockTransform = Matrix4D.CreateScale((double)symbol2.Scale.Item);
                            break;
                        // An attribute-named scale overwrites all three attribute names and leaves
                        // the transform at identity, so the scaling comes entirely from the
                        // attribute.
                        case ItemChoiceType.AttributeName:
                        {
                            string text4 = (string)symbol2.Scale.Item;
                            text3 = text4;
                            text2 = text4;
                            text = text4;
                            break;
                        }
                        }
                    }
                    else
                    {
                        // With no Scale entry, the per-axis values are used; e.g. DimensionOne 2
                        // and DimensionTwo 3 give CreateScale(3, 2, 1).
                        blockTransform = Matrix4D.CreateScale(num, num2, num3);
                    }
                    // The transformations object is created only once an attribute name is
                    // actually assigned, and IsValueCreated later decides whether it is attached
                    // at all.
                    Lazy<IBlockAttributeTransformations> lazy = new Lazy<IBlockAttributeTransformations>(() => new BlockAttributeTransformations());
                    // Each named axis also fills every axis that has no name of its own, and later
                    // blocks overwrite earlier fills; e.g. text = W and text2 = H gives X = W, Y =
                    // H and Z = H.
                    if (!string.IsNullOrEmpty(text))
                    {
                        lazy.Value.ScalingAttributeX = text;
                        if (string.IsNullOrEmpty(text2))
                        {
                            lazy.Value.ScalingAttributeY = text;
                        }
                        if (string.IsNullOrEmpty(text3))
                        {
                            lazy.Value.ScalingAttributeZ = text;
                        }
                    }
                    if (!string.IsNullOrEmpty(text2))
                    {
                        lazy.Value.ScalingAttributeY = text2;
                        if (string.IsNullOrEmpty(text))
                        {
                            lazy.Value.ScalingAttributeX = text2;
                        }
                        if (string.IsNullOrEmpty(text3))
                        {
                            lazy.Value.ScalingAttributeZ = text2;
                        }
                    }
                    if (!string.IsNullOrEmpty(text3))
                    {
                        lazy.Value.ScalingAttributeZ = text3;
                        if (string.IsNullOrEmpty(text))
                        {
                            lazy.Value.ScalingAttributeX = text3;
                        }
                        if (string.IsNullOrEmpty(text2))
                        {
                            lazy.Value.ScalingAttributeY = text3;
                        }
                    }
                    // Attribute names set by dimension entries still apply when Scale was a fixed
                    // value, so a fixed transform and attribute scaling can both be present.
                    blockReference.BlockTransform = blockTransform;
                    if (lazy.IsValueCreated)
                    {
                        // Attribute scaling is attached in meters with the invariant mode only
                        // when at least one attribute name was found.
                        lazy.Value.DistanceUnit = LinearUnit.Meter;
                        lazy.Value.ScalingMode = BlockScalingMode.Invariant;
                        blockReference.AttributeTransformations = lazy.Value;
                    }
                    code.BlockReferences.Add(blockReference);
                }
            }
            codesByName.AddOrUpdate(code.Name, code);
        }

        /// <summary>
        /// Builds a named group and registers it with codeTableBuilder; the group is added and
        /// returned even when none of its names resolve to a code.
        /// </summary>
        private ICodeGroup CreateCodeGroup(FeatureCodeGroupDefinition featureCodeGroupDefinition)
        {
            CodeGroup codeGroup = new CodeGroup(featureCodeGroupDefinition.Name);
            if (featureCodeGroupDefinition.DescriptionSpecified)
            {
                codeGroup.Description = featureCodeGroupDefinition.Description;
            }
            // Items may hold string arrays or single strings; the array entries are added first,
            // so their codes precede the single names whatever their order in Items.
            foreach (string[] item in featureCodeGroupDefinition.Items.OfType<string[]>())
            {
                string[] array = item;
                foreach (string key in array)
                {
                    // Names not present in codesByName are dropped without notice.
                    if (codesByName.TryGetValue(key, out var value))
                    {
                        codeGroup.Codes.Add(value);
                    }
                }
            }
            foreach (string key2 in featureCodeGroupDefinition.Items.OfType<string>())
            {
                if (codesByName.TryGetValue(key2, out var value2))
                {
                    codeGroup.Codes.Add(value2);
                }
            }
            codeTableBuilder.AddCodeGroup(codeGroup);
            return codeGroup;
        }

        /// <summary>
        /// Loads the coding file named by the record, resolved relative to the directory of the job
        /// file; a null record, empty source name, missing directory or nonexistent file leaves the
        /// coding unchanged.
        /// </summary>
        private void CreateCoding(FeatureCodingRecord featureCodingRecord)
        {
            if (featureCodingRecord == null || string.IsNullOrEmpty(featureCodingRecord.SourceFilename))
            {
                return;
            }
            string directoryName = Path.GetDirectoryName(fileName);
            if (string.IsNullOrEmpty(directoryName) || !System.IO.File.Exists(Path.Combine(directoryName, featureCodingRecord.SourceFilename)))
            {
                return;
            }
            // Any exception from opening, parsing or building the coding is logged and swallowed,
            // so the rest of the job import continues without it.
            try
            {
                using (FileStream input = System.IO.File.OpenRead(Path.Combine(directoryName, featureCodingRecord.SourceFilename)))
                {
                    using (XmlReader xmlReader = XmlReader.Create(input))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(FeatureCodingDefinitions));
                        // A root that does not deserialize to FeatureCodingDefinitions is ignored.
                        if (serializer.Deserialize(xmlReader) is FeatureCodingDefinitions definitions)
                        {
                            CreateCoding(definitions);
                        }
                    }
                }
            }
            catch (Exception item)
            {
                Logger.Error(item);
            }
        }

        /// <summary>
        /// Builds all coding objects in dependency order: layers, symbol blocks, codes, then groups
        /// and the default group.
        /// </summary>
        private void CreateCoding(FeatureCodingDefinitions definitions)
        {
            if (definitions == null)
            {
                return;
            }
            if (definitions.LayerDefinitions != null)
            {
                IEnumerable<LayerDefinition> enumerable = definitions.LayerDefinitions;
                foreach (LayerDefinition layerDefinition in enumerable)
                {
                    // Layers without a name are skipped, since they are keyed by name.
                    if (!string.IsNullOrEmpty(layerDefinition.Name))
                    {
                        CreateLayer(layerDefinition);
                    }
                }
            }
            if (definitions.SymbolDefinitions != null)
            {
                IEnumerable<SymbolDefinitions> enumerable2 = definitions.SymbolDefinitions;
                foreach (SymbolDefinitions symbolDefinitions in enumerable2)
                {
                    if (symbolDefinitions.SymbolDefinition == null)
                    {
                        continue;
                    }
                    IEnumerable<SymbolDefinition> enumerable3 = symbolDefinitions.SymbolDefinition;
                    foreach (SymbolDefinition symbolDefinition in enumerable3)
                    {
                        // Nameless symbols are skipped; all symbols are handed to CreateBlock
                        // before any code looks them up.
                        if (!string.IsNullOrEmpty(symbolDefinition.Name))
                        {
                            CreateBlock(symbolDefinition);
                        }
                    }
                }
            }
            if (definitions.FeatureDefinitions != null)
            {
                foreach (object featureDefinition in definitions.FeatureDefinitions)
                {
                    // Feature definitions of any other type are silently ignored.
                    switch (featureDefinition)
                    {
                    case PointFeatureDefinition pointFeatureDefinition:
                        CreateCode(pointFeatureDefinition);
                        break;
                    case LineFeatureDefinition lineFeatureDefinition:
                        CreateCode(lineFeatureDefinition);
                        break;
                    case PolygonFeatureDefinition polygonFeatureDefinition:
                        CreateCode(polygonFeatureDefinition);
                        break;
                    case BlockFeatureDefinition blockFeatureDefinition:
                        CreateCode(blockFeatureDefinition);
                        break;
                    }
                }
            }
            List<ICodeGroup> list = new List<ICodeGroup>();
            if (definitions.FeatureCodeGroupDefinitions != null)
            {
                IEnumerable<FeatureCodeGroupDefinition> enumerable = definitions.FeatureCodeGroupDefinitions;
                foreach (FeatureCodeGroupDefinition item in enumerable)
                {
                    // Groups with no name or no items are not created.
                    if (!string.IsNullOrEmpty(item.Name) && item.Items != null && item.Items.Length != 0)
                    {
                        list.AddIfNotNull(CreateCodeGroup(item));
                    }
                }
            }
            // Membership is by reference through the identity comparer, so an equal but distinct
            // code instance still counts as unassigned.
            HashSet<ICode> assignedToCodeGroupCodes = list.SelectMany((ICodeGroup cg) => cg.Codes).ToHashSet(IdentityComparer<ICode>.Instance);
            // With no codes at all no default group is created, though any named groups have
            // already been added.
            if (codesByName.Count <= 0)
            {
                return;
            }
            CodeGroup codeGroup = CodeGroup.CreateDefaultCodeGroup();
            codeGroup.Codes.AddRange(codesByName.Values.Where((Code c) => !assignedToCodeGroupCodes.Contains(c)));
            // The default group is added only when it is non-empty; if every code belongs to a
            // named group, none is added.
            if (codeGroup.Codes.Count > 0)
            {
                codeTableBuilder.AddCodeGroup(codeGroup);
            }
        }

        /// <summary>
        /// Builds a geometry layer from its definition and registers it by name for later code
        /// lookups.
        /// </summary>
        private void CreateLayer(LayerDefinition layerDefinition)
        {
            Layer layer = new Layer
            {
                Name = layerDefinition.Name,
                LayerKind = LayerKind.Geometry,
                DataSource = dataSource
            };
            // The lazy style stays uncreated when no color, line style or weight is given, so such
            // a layer ends up with a null style.
            Lazy<FeatureStyle> lazy = new Lazy<FeatureStyle>(() => new FeatureStyle());
            if (layerDefinition.ColorSpecified)
            {
                lazy.Value.StrokeColor = ToColor(layerDefinition.Color);
                // The shading color is set to the same value as the stroke color.
                lazy.Value.ShadingColor = lazy.Value.StrokeColor;
            }
            // Line style names listed in IgnoredLineStyleNames are not carried over.
            if (layerDefinition.LineStyleNameSpecified && !IgnoredLineStyleNames.Contains(layerDefinition.LineStyleName))
            {
                lazy.Value.LineStyleName = layerDefinition.LineStyleName;
            }
            if (layerDefinition.LineWeightSpecified)
            {
                // The line weight is cast to int before being converted to a stroke thickness.
                lazy.Value.StrokeThickness = ToStrokeThickness((int)layerDefinition.LineWeight);
            }
            if (layerDefinition.ProtectLayerSpecified)
            {
                layer.IsLocked = layerDefinition.ProtectLayer;
            }
            layer.Style = (lazy.IsValueCreated ? lazy.Value : null);
            // TryAdd keeps the first layer with a given name, unlike codes, where the last
            // definition wins.
            layersByName.TryAdd(layer.Name, layer);
        }
    }
}
