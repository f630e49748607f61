/*
 * Turns a code table into a feature-coding XML file covering layers, point, line and polygon
 * feature codes, code groups and block symbols. ExportCodeTable asks a static builder for each
 * section. A builder returns null when it has nothing to emit, and that section is left unset. The
 * filled FeatureCodingDefinitions object is then serialized with XmlSerializer to the target path.
 * The builders share no state except the ByLayerColor field; name and code de-duplication lives in
 * sets local to one CreateFeatureDefinitions call. Block shapes are flattened recursively into
 * line and arc items, with X and Y swapped. Colours leave as packed four-byte arrays through
 * ToColor or as hex text through ToString.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.FeatureCoding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Symbol = Alrinor.Sprout.Data.TrimbleXml.FeatureCoding.Symbol;

namespace Alrinor.Sprout.Data.TrimbleXml.Export
{
    /// <summary>
    /// One instance targets one output file. Each ExportCodeTable call rewrites that file from
    /// scratch.
    /// </summary>
    internal sealed class TrimbleFeatureCodingXmlExport : TrimbleXmlFile
    {
        /// <summary>
        /// Stands in for Color.ByLayer wherever a point feature or symbol colour is written. It
        /// goes through ToColor like any other colour, so the marker value travels in the alpha
        /// position of the packed bytes.
        /// </summary>
        private static readonly Color ByLayerColor = Color.FromArgb(
            254, // byte 4 of Feature color when feature is set to ByLayer
            0,
            0,
            0
        );

        /// <summary>
        /// Holds the name as passed through FileUtils.TryAddFileExtension with the feature-coding
        /// extension constant, not the raw constructor argument.
        /// </summary>
        private readonly string fileName;

        /// <summary>
        /// Directory the file is written into; combined with fileName only at export time.
        /// </summary>
        private readonly string folder;

        /// <summary>
        /// Both arguments must be non-empty. An empty string is rejected with ArgumentNullException
        /// just as null is, so callers cannot defer choosing a location.
        /// </summary>
        public TrimbleFeatureCodingXmlExport(string fileName, string folder)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException("folder");
            }

            this.fileName = FileUtils.TryAddFileExtension(fileName, FeatureCodinglFileExtension);
            this.folder = folder;
        }

        /// <summary>
        /// Builds every section first and only then opens the file, so a builder that throws leaves
        /// any existing file untouched. Once the file is opened, it is overwritten even if every
        /// section came back null.
        /// </summary>
        public override ExportResult ExportCodeTable(ICodeTable codeTable, DataContext dataContext)
        {
            if (codeTable == null)
            {
                throw new ArgumentNullException("codeTable");
            }

            if (dataContext == null)
            {
                throw new ArgumentNullException("dataContext");
            }

            // The result carries the folder, the normalized name and a fixed format label. It is
            // returned even when nothing is exported.
            var result = new ExportResult(folder, fileName)
            {
                DataFormat = "TrimbleFeatureCodingXml"
            };

            if (codeTable != null)
            {
                // A section left null is simply not written, because XmlSerializer skips null
                // members. The builders therefore signal "empty" with null rather than with an
                // empty array.
                var definitions = new FeatureCodingDefinitions
                {
                    Description = codeTable.Name,
                    Author = codeTable.Creator?.Name,
                    CreationDate = codeTable.Created,
                    DateModified = codeTable.LastModified(),
                    LayerDefinitions = CreateLayerDefinitions(codeTable)?.LayerDefinition,
                    FeatureDefinitions = CreateFeatureDefinitions(codeTable)?.Items,
                    FeatureCodeGroupDefinitions =
                        CreateFeatureCodeGroupDefinitions(codeTable)?.FeatureCodeGroupDefinition,
                    SchemaVersion = 8
                };

                // The symbol section is an array of collections, so the single SymbolDefinitions
                // object is wrapped in a one-element array, and only when at least one block
                // produced drawable geometry.
                var symbolDefinitions = CreateSymbolDefinitions(codeTable);

                if (symbolDefinitions != null)
                {
                    definitions.SymbolDefinitions = new[] { symbolDefinitions };
                }

                var serializer = new XmlSerializer(typeof(FeatureCodingDefinitions));

                // FileMode.Create truncates an existing file. FileShare.Read lets other readers
                // open it while it is being written.
                using (
                    var fileStream = File.Open(
                        Path.Combine(folder, fileName),
                        FileMode.Create,
                        FileAccess.Write,
                        FileShare.Read))
                {
                    // Indentation only affects layout. Disposing the writer before the stream
                    // flushes the serialized XML into the file.
                    using (
                        var xmlWriter = XmlWriter.Create(fileStream, new XmlWriterSettings { Indent = true }))
                    {
                        serializer.Serialize(xmlWriter, definitions);
                    }
                }

                // Only layers or feature definitions count as exported data. A table that yields
                // just symbols or code groups still writes a file but reports HasDataExported as
                // false.
                result.HasDataExported = definitions.LayerDefinitions != null ||
                                         definitions.FeatureDefinitions != null;
            }

            return result;
        }

        /// <summary>
        /// Converts one arc into a symbol item. The defaults "Empty" colour and weight "1" hold
        /// when no style is inherited. The centre is written with X taken from the point's Y and Y
        /// from its X, matching CreateLine. For example, a start angle of 30 grads and a sector of
        /// 50 grads produce StartAngle "60.000000" and DeltaAngle "-50.000000": the sweep is
        /// negated and the start is measured back from 90.
        /// </summary>
        private static Arc1 CreateArc(Arc arc, IShapeStyle shapeStyle)
        {
            if (arc == null)
            {
                return null;
            }

            var result = new Arc1
            {
                Color = "Empty",
                LineWeight = "1"
            };
            if (shapeStyle != null)
            {
                var color = shapeStyle.StrokeColor;
                // Transparent and ByBlock strokes keep the "Empty" colour. Any other colour,
                // including ByLayer, is written as eight-digit hex through ToString.
                if (!color.IsTransparent() && color != Color.ByBlock)
                {
                    result.Color = ToString(color);
                }

                // Clamped to at least 1, so a zero or negative stroke thickness still yields a
                // visible weight of 1.
                var lineWeight = System.Math.Max(1, FeatureStyle.GetStrokeThickness7200Dpi(shapeStyle.StrokeThickness));
                result.LineWeight = lineWeight.ToString(CultureInfo.InvariantCulture);
            }

            result.Location = new Location1
            {
                X = arc.Center.GetY().ToString("F4", CultureInfo.InvariantCulture),
                Y = arc.Center.GetX().ToString("F4", CultureInfo.InvariantCulture)
            };
            result.Radius = arc.Radius.ToString("F4", CultureInfo.InvariantCulture);
            result.DeltaAngle = (-arc.SectorAngle.ToRawAngleInUnit(AngularUnit.Grads)).ToString(
                "F6",
                CultureInfo.InvariantCulture);
            result.StartAngle = (90.0 - arc.StartAngle.ToRawAngleInUnit(AngularUnit.Grads)).ToString(
                "F6",
                CultureInfo.InvariantCulture);
            return result;
        }

        /// <summary>
        /// A choicelist wins over the value type, so a numeric attribute with a choicelist becomes
        /// a ListAttribute. Types other than Text, Int and Real are dropped, and so is any
        /// attribute whose builder returns null. The method returns null rather than an empty array
        /// when nothing survives, so the Attributes element is omitted. The sequence itself must
        /// not be null; every caller checks that first.
        /// </summary>
        private static object[] CreateCodeAttributes(IEnumerable<ICodeAttribute> codeAttributes)
        {
            var attributes = new List<object>();
            foreach (var attribute in codeAttributes)
            {
                if (attribute.ValueRegion == CodeAttributeRegion.Choicelist)
                {
                    attributes.AddIfNotNull(CreateListAttribute(attribute));
                    continue;
                }

                switch (attribute.AttributeType)
                {
                    case CodeAttributeType.Text:
                        attributes.AddIfNotNull(CreateStringAttribute(attribute));
                        break;
                    case CodeAttributeType.Int:
                        attributes.AddIfNotNull(CreateIntegerAttribute(attribute));
                        break;
                    case CodeAttributeType.Real:
                        attributes.AddIfNotNull(CreateDoubleAttribute(attribute));
                        break;
                }
            }

            return attributes.Count == 0 ? null : attributes.ToArray();
        }

        /// <summary>
        /// Maps a Real attribute. A null argument or a non-Real type yields null. Default and range
        /// values are read from object properties and accepted only when they are boxed doubles.
        /// </summary>
        private static DoubleAttribute CreateDoubleAttribute(ICodeAttribute codeAttribute)
        {
            if (codeAttribute == null || codeAttribute.AttributeType != CodeAttributeType.Real)
            {
                return null;
            }

            var result = new DoubleAttribute
            {
                Name = codeAttribute.Name,
                NumberOfDecimalsSpecified = false
            };
            if (!string.IsNullOrEmpty(codeAttribute.Description))
            {
                result.Description = codeAttribute.Description;
            }

            double defaultValue;
            var attDefaultValue = codeAttribute.DefaultValue;
            // The test matches only a boxed double. A default stored as a boxed int or as text
            // leaves DefaultValueSpecified false, and the default is not written.
            if (attDefaultValue is double)
            {
                defaultValue = (double)attDefaultValue;

                result.DefaultValue = defaultValue;
                result.DefaultValueSpecified = true;
            }

            // A range is written only when both bounds are doubles. If either is missing or of
            // another type, neither MinimumValue nor MaximumValue is flagged as specified.
            if (codeAttribute.ValueRegion == CodeAttributeRegion.Range)
            {
                double minimumValue;
                attDefaultValue = codeAttribute.RangeFrom;
                if (attDefaultValue is double)
                {
                    minimumValue = (double)attDefaultValue;

                    attDefaultValue = codeAttribute.RangeTo;
                    if (attDefaultValue is double)
                    {
                        double maximumValue;
                        maximumValue = (double)attDefaultValue;
                        result.MinimumValue = minimumValue;
                        result.MinimumValueSpecified = true;
                        result.MaximumValue = maximumValue;
                        result.MaximumValueSpecified = true;
                    }
                }
            }

            // Only CodeAttributeKind.User maps to User entry; every other kind becomes Programmed.
            result.EntryMethod = codeAttribute.AttributeKind == CodeAttributeKind.User
                                     ? entryMethodType.User
                                     : entryMethodType.Programmed;
            return result;
        }

        /// <summary>
        /// Returns null for a null or default group, and for a group with no point, line or area
        /// codes. Each surviving code name is wrapped in its own one-element string array and then
        /// cast to object. For example, codes "TREE" and "FENCE" give Items [["TREE"], ["FENCE"]],
        /// in the group's own code order, since no sorting happens here.
        /// </summary>
        private static FeatureCodeGroupDefinition CreateFeatureCodeGroupDefinition(ICodeGroup codeGroup)
        {
            if (codeGroup == null || codeGroup.IsDefault())
            {
                return null;
            }

            var item = new FeatureCodeGroupDefinition
            {
                Name = codeGroup.Name,
                Description = codeGroup.Description
            };

            var codeNames = codeGroup.Codes.Where(
                c => c.CodeKind == CodeKind.Point || c.CodeKind == CodeKind.Line || c.CodeKind == CodeKind.Area)
                .Select(c => c.Name)
                .ToList();

            if (codeNames.Count == 0)
            {
                return null;
            }

            item.Items = codeNames.Select(codeName => new[]
                    {
                        codeName
                    })
                .Cast<object>()
                .ToArray();

            return item;
        }

        /// <summary>
        /// Groups are visited in name order. Null is returned both when the table has no groups and
        /// when every group was filtered out by CreateFeatureCodeGroupDefinition.
        /// </summary>
        private static FeatureCodeGroupDefinitions CreateFeatureCodeGroupDefinitions(ICodeTable codeTable)
        {
            if (codeTable?.CodeGroups == null || codeTable.CodeGroups.Count == 0)
            {
                return null;
            }

            var result = new List<FeatureCodeGroupDefinition>();

            foreach (var codeGroup in codeTable.CodeGroups.OrderBy(cg => cg.Name))
            {
                result.AddIfNotNull(CreateFeatureCodeGroupDefinition(codeGroup));
            }

            if (result.Count == 0)
            {
                return null;
            }

            var definitions = new FeatureCodeGroupDefinitions
            {
                FeatureCodeGroupDefinition = result.ToArray()
            };

            return definitions;
        }

        /// <summary>
        /// Walks groups in name order and codes within each group in name order, so the output
        /// order and which duplicate wins are both fixed by names. Point codes are routed by their
        /// StringableCode: Point goes to a point feature, PolyLine to a line, Shape to a polygon.
        /// Line and Area codes go to line and polygon features. Any other combination is skipped.
        /// </summary>
        private static FeatureDefinitions CreateFeatureDefinitions(ICodeTable codeTable)
        {
            if (codeTable?.CodeGroups == null)
            {
                return null;
            }

            var items = new List<object>();
            // Display names already emitted, compared case-insensitively; a repeat is renamed
            // through NumberedNameBuilder.
            var generatedNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            // Codes already emitted, compared case-insensitively. The first code in
            // group-then-code name order is kept and later ones are dropped.
            var processedCodes = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

            foreach (var codeGroup in codeTable.CodeGroups.OrderBy(cg => cg.Name))
            {
                foreach (var code in codeGroup.Codes.OrderBy(c => c.Name))
                {
                    switch (code.CodeKind)
                    {
                        // The when guards make the three Point cases mutually exclusive. A Point
                        // code with any other StringableCode value matches no case and is skipped.
                        case CodeKind.Point when code.StringableCode == StringableCode.Point:
                        {
                            var fd = CreatePointFeatureDefinition(code, codeTable);
                            if (fd == null)
                            {
                                continue;
                            }

                            // Falls back to the containing group's name as the category whenever
                            // the builder did not mark one as specified.
                            if (!fd.CategorySpecified)
                            {
                                fd.Category = codeGroup.Name;
                            }

                            // The renamed value is chosen by NumberedNameBuilder from the name,
                            // the set of names already used and the code.
                            if (generatedNames.Contains(fd.Name))
                            {
                                fd.Name = NumberedNameBuilder.GetNextName(fd.Name, generatedNames, fd.Code);
                            }

                            // The name is reserved before the duplicate-code check below. A
                            // definition dropped for repeating a code still occupies its name,
                            // which can shift the numbering of later renamed features.
                            generatedNames.Add(fd.Name);

                            // The continue statement applies to the inner foreach, so a repeated
                            // code is skipped without being added.
                            if (processedCodes.Contains(fd.Code))
                            {
                                continue;
                            }

                            items.Add(fd);
                            processedCodes.Add(fd.Code);
                        }

                            break;
                        // Point codes that string into polylines share the Line branch and are
                        // exported as line features.
                        case CodeKind.Point when code.StringableCode == StringableCode.PolyLine:
                        case CodeKind.Line:
                        {
                            var fd = CreateLineFeatureDefinition(code, codeTable);
                            if (fd == null)
                            {
                                continue;
                            }

                            if (!fd.CategorySpecified)
                            {
                                fd.Category = codeGroup.Name;
                            }

                            if (generatedNames.Contains(fd.Name))
                            {
                                fd.Name = NumberedNameBuilder.GetNextName(fd.Name, generatedNames, fd.Code);
                            }

                            generatedNames.Add(fd.Name);

                            if (processedCodes.Contains(fd.Code))
                            {
                                continue;
                            }

                            items.Add(fd);
                            processedCodes.Add(fd.Code);
                        }

                            break;
                        // Point codes that string into shapes share the Area branch. Rename and
                        // de-duplication follow the same steps as the other branches.
                        case CodeKind.Point when code.StringableCode == StringableCode.Shape:
                        case CodeKind.Area:
                        {
                            var fd = CreatePolygonFeatureDefinition(code, codeTable);
                            if (fd != null)
                            {
                                if (!fd.CategorySpecified)
                                {
                                    fd.Category = codeGroup.Name;
                                }

                                if (generatedNames.Contains(fd.Name))
                                {
                                    fd.Name = NumberedNameBuilder.GetNextName(fd.Name, generatedNames, fd.Code);
                                }

                                generatedNames.Add(fd.Name);

                                if (!processedCodes.Contains(fd.Code))
                                {
                                    items.Add(fd);
                                    processedCodes.Add(fd.Code);
                                }
                            }
                        }

                            break;
                    }
                }
            }

            // Null rather than an empty collection, so ExportCodeTable leaves FeatureDefinitions
            // unset and reports no exported features.
            if (items.Count == 0)
            {
                return null;
            }

            var result = new FeatureDefinitions
            {
                Items = items.ToArray()
            };
            return result;
        }

        /// <summary>
        /// Same flow as CreateDoubleAttribute, but for Int attributes. Default and range bounds are
        /// accepted only as boxed ints, so boxed longs or doubles are ignored.
        /// </summary>
        private static IntegerAttribute CreateIntegerAttribute(ICodeAttribute codeAttribute)
        {
            if (codeAttribute == null || codeAttribute.AttributeType != CodeAttributeType.Int)
            {
                return null;
            }

            var result = new IntegerAttribute
            {
                Name = codeAttribute.Name
            };
            if (!string.IsNullOrEmpty(codeAttribute.Description))
            {
                result.Description = codeAttribute.Description;
            }

            int defaultValue;
            var attDefaultValue = codeAttribute.DefaultValue;
            if (attDefaultValue is int)
            {
                defaultValue = (int)attDefaultValue;

                result.DefaultValue = defaultValue;
                result.DefaultValueSpecified = true;
            }

            if (codeAttribute.ValueRegion == CodeAttributeRegion.Range)
            {
                int minimumValue;
                attDefaultValue = codeAttribute.RangeFrom;
                if (attDefaultValue is int)
                {
                    minimumValue = (int)attDefaultValue;

                    attDefaultValue = codeAttribute.RangeTo;
                    if (attDefaultValue is int)
                    {
                        int maximumValue;
                        maximumValue = (int)attDefaultValue;
                        result.MinimumValue = minimumValue;
                        result.MinimumValueSpecified = true;
                        result.MaximumValue = maximumValue;
                        result.MaximumValueSpecified = true;
                    }
                }
            }

            result.EntryMethod = codeAttribute.AttributeKind == CodeAttributeKind.User
                                     ? entryMethodType.User
                                     : entryMethodType.Programmed;
            return result;
        }

        /// <summary>
        /// The name is always written. Colour, line weight, the lock flag, the
        /// "&lt;&lt;None&gt;&gt;" layer group and the line style are set only when the layer has a
        /// style, so the lock state of an unstyled layer is not exported. An empty line style name
        /// becomes "Solid". The result is never null.
        /// </summary>
        private static LayerDefinition CreateLayerDefinition(ILayer layer)
        {
            var result = new LayerDefinition
            {
                Name = layer.Name
            };

            if (layer.Style != null)
            {
                var style = layer.Style;
                result.Color = ToColor(style.StrokeColor);

                // ToLineWeight snaps the stroke thickness onto a fixed ladder of weights; see the
                // trace there.
                var lineThickness = ToLineWeight(style.StrokeThickness);
                result.LineWeight = (uint)lineThickness;
                result.LineWeightSpecified = true;

                result.ProtectLayer = layer.IsLocked;
                result.ProtectLayerSpecified = true;

                result.LayerGroup = "<<None>>";
                result.LineStyleName = string.IsNullOrEmpty(style.LineStyleName) ? "Solid" : style.LineStyleName;
            }

            return result;
        }

        /// <summary>
        /// Layers are emitted in name order. Null is returned when the table has no layer list or
        /// the list is empty.
        /// </summary>
        private static LayerDefinitions CreateLayerDefinitions(ICodeTable codeTable)
        {
            if (codeTable?.Layers == null)
            {
                return null;
            }

            var layers = new List<LayerDefinition>();

            foreach (var layer in codeTable.Layers.OrderBy(l => l.Name))
            {
                layers.AddIfNotNull(CreateLayerDefinition(layer));
            }

            return layers.Count == 0 ? null : new LayerDefinitions { LayerDefinition = layers.ToArray() };
        }

        /// <summary>
        /// Builds one two-point line item. Unlike CreateArc, the weight is numeric and
        /// LineWeightSpecified is set only when a style is present. Without a style the default
        /// weight of 1 is not flagged, so XmlSerializer omits it.
        /// </summary>
        private static Line2 CreateLine(LineSegment lineSegment, IShapeStyle shapeStyle)
        {
            if (lineSegment == null)
            {
                return null;
            }

            var result = new Line2
            {
                Color = "Empty",
                LineWeight = 1
            };
            if (shapeStyle != null)
            {
                var color = shapeStyle.StrokeColor;
                if (!color.IsTransparent() && color != Color.ByBlock)
                {
                    result.Color = ToString(color);
                }

                var lineWeight = System.Math.Max(1, FeatureStyle.GetStrokeThickness7200Dpi(shapeStyle.StrokeThickness));
                result.LineWeight = (uint)lineWeight;
                result.LineWeightSpecified = true;
            }

            // Start comes first and End second. Each point's Y is written as X and its X as Y,
            // with four decimals and invariant formatting.
            result.Location = new[]
            {
                new Location1
                {
                    X = lineSegment.Start.GetY().ToString("F4", CultureInfo.InvariantCulture),
                    Y = lineSegment.Start.GetX().ToString("F4", CultureInfo.InvariantCulture)
                },
                new Location1
                {
                    X = lineSegment.End.GetY().ToString("F4", CultureInfo.InvariantCulture),
                    Y = lineSegment.End.GetX().ToString("F4", CultureInfo.InvariantCulture)
                }
            };
            return result;
        }

        /// <summary>
        /// The code name is the feature code, and the description is the display name when it is
        /// non-empty. A layer is referenced only when a table layer has exactly the same name,
        /// compared ordinally and case-sensitively; otherwise Layer stays unset. Style-dependent
        /// values are written only when the code has a style.
        /// </summary>
        private static LineFeatureDefinition CreateLineFeatureDefinition(ICode code, ICodeTable codeTable)
        {
            var result = new LineFeatureDefinition
            {
                Code = code.Name,
                Name = string.IsNullOrEmpty(code.Description) ? code.Name : code.Description
            };

            if (code.Layer != null &&
                codeTable.Layers.Select(l => l.Name)
                    .Contains(code.Layer.Name, StringComparer.InvariantCulture))
            {
                result.Layer = code.Layer.Name;
            }

            result.IncludeInSurface = code.IncludeInSurface;
            result.IncludeInSurfaceSpecified = true;

            result.IsBreakline = code.BreaklineInSurface;

            if (code.Style != null)
            {
                var style = code.Style;
                result.Color = ToColor(style.StrokeColor);

                result.LineStyleScale = 1d;
                result.LineStyleScaleSpecified = true;

                result.FieldLineStyleSpecified = true;
                // Exactly one pattern value, the one compared here, maps to Gap. Every other
                // pattern value maps to Dash.
                result.FieldLineStyle = style.StrokePattern == 61680 ? fieldLineStyleType.Gap : fieldLineStyleType.Dash;

                if (!string.IsNullOrEmpty(style.LineStyleName))
                {
                    result.LineStyleName = style.LineStyleName;
                }
            }

            if (code.Attributes != null)
            {
                result.Attributes = CreateCodeAttributes(code.Attributes);
            }

            return result;
        }

        /// <summary>
        /// Returns null unless the attribute has a non-empty choicelist. Items are rendered with
        /// the invariant culture through "{0}".
        /// </summary>
        private static ListAttribute CreateListAttribute(ICodeAttribute codeAttribute)
        {
            if (codeAttribute == null ||
                codeAttribute.ValueRegion != CodeAttributeRegion.Choicelist ||
                codeAttribute.Choicelist == null ||
                codeAttribute.Choicelist.Count == 0)
            {
                return null;
            }

            var result = new ListAttribute
            {
                Name = codeAttribute.Name
            };
            if (!string.IsNullOrEmpty(codeAttribute.Description))
            {
                result.Description = codeAttribute.Description;
            }

            result.ListItems = codeAttribute.Choicelist.Select(
                    a => string.Format(CultureInfo.InvariantCulture, "{0}", a))
                .ToArray();

            if (codeAttribute.DefaultValue != null)
            {
                // IndexOf uses the list's equality. For example, with choices A, B and C and
                // default B, idx is 1 and is written. A default equal to the first entry gives 0,
                // which, like no match (-1), leaves DefaultItemIndexSpecified unset.
                var idx = codeAttribute.Choicelist.IndexOf(codeAttribute.DefaultValue);
                if (idx > 0)
                {
                    result.DefaultItemIndexSpecified = true;
                    result.DefaultItemIndex = idx;
                }
            }

            // Same entry-method rule as the other attribute builders: only User kind is User.
            result.EntryMethod = codeAttribute.AttributeKind == CodeAttributeKind.User
                                     ? entryMethodType.User
                                     : entryMethodType.Programmed;
            return result;
        }

        /// <summary>
        /// Returns null unless the code is a Point code. The feature colour is always ByLayerColor,
        /// whatever the code's own style says. Layer matching and attribute export follow
        /// CreateLineFeatureDefinition. A symbol is attached only when the first block reference
        /// has a block.
        /// </summary>
        private static PointFeatureDefinition CreatePointFeatureDefinition(ICode code, ICodeTable codeTable)
        {
            if (code.CodeKind != CodeKind.Point)
            {
                return null;
            }

            var result = new PointFeatureDefinition
            {
                Code = code.Name,
                Name = string.IsNullOrEmpty(code.Description) ? code.Name : code.Description
            };

            if (code.Layer != null &&
                codeTable.Layers.Select(l => l.Name)
                    .Contains(code.Layer.Name, StringComparer.InvariantCulture))
            {
                result.Layer = code.Layer.Name;
            }

            result.IncludeInSurface = code.IncludeInSurface;
            result.IncludeInSurfaceSpecified = true;

            result.Color = ToColor(ByLayerColor);

            if (code.Attributes != null)
            {
                result.Attributes = CreateCodeAttributes(code.Attributes);
            }

            // Only the first block reference is considered; any further references on the code are
            // not exported.
            var blockRef = code.BlockReferences?.FirstOrDefault();
            if (blockRef?.Block != null)
            {
                var symbol = new Symbol
                {
                    SymbolName = blockRef.Block.Name,
                    Name = blockRef.Block.Name,
                    Description = string.Empty,
                    ListAttribute = new SymbolListAttribute
                    {
                        Name = string.Empty,
                        Value = string.Empty
                    }
                };
                if (blockRef.Style != null)
                {
                    // A ByLayer stroke is replaced with ByLayerColor. A missing style also gives
                    // ByLayerColor, through the else branch.
                    symbol.Color = ToColor(blockRef.Style.StrokeColor == Color.ByLayer
                                               ? ByLayerColor
                                               : blockRef.Style.StrokeColor);
                }
                else
                {
                    symbol.Color = ToColor(ByLayerColor);
                }

                // When a scaling attribute name for X is set, the first dimension is driven by
                // that attribute. Otherwise it is fixed at 1.
                if (blockRef.AttributeTransformations != null &&
                    !string.IsNullOrEmpty(blockRef.AttributeTransformations.ScalingAttributeX))
                {
                    symbol.DimensionOneValue = new linearValueType
                    {
                        ItemElementName = ItemChoiceType.AttributeName,
                        Item = blockRef.AttributeTransformations.ScalingAttributeX
                    };
                }
                else
                {
                    symbol.DimensionOneValue = new linearValueType
                    {
                        ItemElementName = ItemChoiceType.FixedValue,
                        Item = 1d
                    };
                }

                // The second and third dimensions and the scale are always fixed at 1, and the
                // rotation at 0. No other block-reference transformation is carried over.
                symbol.DimensionTwoValue = new linearValueType
                {
                    ItemElementName = ItemChoiceType.FixedValue,
                    Item = 1d
                };
                symbol.DimensionThreeValue = new linearValueType
                {
                    ItemElementName = ItemChoiceType.FixedValue,
                    Item = 1d
                };
                symbol.Scale = new scaleValueType
                {
                    ItemElementName = ItemChoiceType.FixedValue,
                    Item = 1d
                };
                symbol.Rotation = new rotationValueType
                {
                    ItemElementName = ItemChoiceType.FixedValue,
                    Item = 0d
                };
                result.Symbols = new[] { symbol };
            }

            return result;
        }

        /// <summary>
        /// Unlike the point builder, this one does not check CodeKind, because the caller routes
        /// Area codes and shape-stringing Point codes here. The fill colour is written only for a
        /// non-transparent shading colour. The border line style follows the same pattern and name
        /// rules as line features.
        /// </summary>
        private static PolygonFeatureDefinition CreatePolygonFeatureDefinition(ICode code, ICodeTable codeTable)
        {
            var result = new PolygonFeatureDefinition
            {
                Code = code.Name,
                Name = string.IsNullOrEmpty(code.Description) ? code.Name : code.Description
            };

            if (code.Layer != null &&
                codeTable.Layers.Select(l => l.Name)
                    .Contains(code.Layer.Name, StringComparer.InvariantCulture))
            {
                result.Layer = code.Layer.Name;
            }

            result.IncludeInSurface = code.IncludeInSurface;
            result.IncludeInSurfaceSpecified = true;

            if (code.Style != null)
            {
                var style = code.Style;
                result.BorderColor = ToColor(style.StrokeColor);
                if (!style.ShadingColor.IsTransparent())
                {
                    result.FillColor = ToColor(style.ShadingColor);
                }

                result.BorderLineStyleScale = 1d;
                result.BorderLineStyleScaleSpecified = true;

                result.FieldBorderLineStyleSpecified = true;
                result.FieldBorderLineStyle = style.StrokePattern == 61680
                                                  ? fieldLineStyleType.Gap
                                                  : fieldLineStyleType.Dash;

                if (!string.IsNullOrEmpty(style.LineStyleName))
                {
                    result.BorderLineStyleName = style.LineStyleName;
                }
            }

            if (code.Attributes != null)
            {
                result.Attributes = CreateCodeAttributes(code.Attributes);
            }

            return result;
        }

        /// <summary>
        /// Text attributes carry only an optional description, a default and the entry method. A
        /// default that is not a string is ignored, and no range is written.
        /// </summary>
        private static StringAttribute CreateStringAttribute(ICodeAttribute codeAttribute)
        {
            if (codeAttribute == null || codeAttribute.AttributeType != CodeAttributeType.Text)
            {
                return null;
            }

            var result = new StringAttribute
            {
                Name = codeAttribute.Name
            };

            if (!string.IsNullOrEmpty(codeAttribute.Description))
            {
                result.Description = codeAttribute.Description;
            }

            if (codeAttribute.DefaultValue is string defaultValue)
            {
                result.DefaultValue = defaultValue;
            }

            result.EntryMethod = codeAttribute.AttributeKind == CodeAttributeKind.User
                                     ? entryMethodType.User
                                     : entryMethodType.Programmed;

            return result;
        }

        /// <summary>
        /// Returns null when the block or its shape is null, or when flattening yields no line or
        /// arc items. Blocks made only of unsupported shapes are therefore not exported. Units,
        /// scale, rotation and the single length/length dimension are fixed for every symbol.
        /// </summary>
        private static SymbolDefinition CreateSymbolDefinition(IBlock block)
        {
            if (block?.Shape == null)
            {
                return null;
            }

            SymbolDefinition result;
            IList<object> items;

            result = new SymbolDefinition
            {
                Name = block.Name,
                Description = block.Description,
                Units = new Units1
                {
                    Reference = UnitReference1.Paper,
                    Length = LengthUnit1.Metric
                },
                Scale = new Scale
                {
                    Shape = ScaleShape.Fixed,
                    Size = ScaleSize.Variable
                },
                Rotation = new Rotation
                {
                    Type = RotationType.Allow
                },
                Dimension = new[]
                {
                    new Dimension
                    {
                        First = DimensionType.Length,
                        Second = DimensionType.Length
                    }
                }
            };
            if (block.Style != null)
            {
                var color = block.Style.StrokeColor;
                // Only a concrete colour is written. Transparent, ByLayer and ByBlock leave the
                // symbol without a Color element.
                if (!color.IsTransparent() && color != Color.ByLayer && color != Color.ByBlock)
                {
                    result.Color = new[]
                    {
                        new Color1
                        {
                            // The channels are written as decimal strings. Name is the eight-digit
                            // hex form of the same colour, produced by ToString.
                            Red = color.R.ToString(CultureInfo.InvariantCulture),
                            Blue = color.B.ToString(CultureInfo.InvariantCulture),
                            Green = color.G.ToString(CultureInfo.InvariantCulture),
                            Name = ToString(color)
                        }
                    };
                }
            }

            // Flattening starts with no inherited style. Parts without their own StyledShape style
            // therefore get "Empty" colour and weight 1 in CreateLine and CreateArc.
            items = CreateSymbolDefinitionItems(block.Shape, null);

            if (items == null || items.Count == 0)
            {
                return null;
            }

            result.Component = new[]
            {
                new Component
                {
                    // All flattened items go into a single component numbered "1".
                    Items = items.ToArray(),
                    Number = "1",
                    Name = string.Empty
                }
            };
            return result;
        }

        /// <summary>
        /// Flattens a shape tree into line and arc items. Composite and styled shapes pass their
        /// own style down, replacing the inherited one. Polylines recurse into their curves with
        /// the inherited style. Line segments and arcs become items. Any other shape exposing line
        /// segments is broken into segments. A shape matching none of these adds nothing, and the
        /// result is never null.
        /// </summary>
        private static IList<object> CreateSymbolDefinitionItems(IShape shape, IShapeStyle shapeStyle)
        {
            var items = new List<object>();
            // Branch order matters: concrete types are tested before the generic
            // IContainsLineSegments case, so a shape matching an earlier type never reaches the
            // segment-splitting branch.
            if (shape is CompositeShape compositeShape)
            {
                items.AddRange(
                    compositeShape.GetStyledShapes()
                        .SelectMany(s => CreateSymbolDefinitionItems(s.Shape, s.ShapeStyle)));
            }
            else if (shape is StyledShape styledShape)
            {
                items.AddRange(CreateSymbolDefinitionItems(styledShape.Shape, styledShape.ShapeStyle));
            }
            else if (shape is Polyline polyline)
            {
                items.AddRange(polyline.Curves.SelectMany(s => CreateSymbolDefinitionItems(s, shapeStyle)));
            }
            else if (shape is LineSegment lineSegment)
            {
                items.AddIfNotNull(CreateLine(lineSegment, shapeStyle));
            }
            else if (shape is Arc arc)
            {
                items.AddIfNotNull(CreateArc(arc, shapeStyle));
            }
            else if (shape is IContainsLineSegments toConvert)
            {
                items.AddRange(toConvert.GetLineSegments().SelectMany(s => CreateSymbolDefinitionItems(s, shapeStyle)));
            }

            return items;
        }

        /// <summary>
        /// Blocks are visited in name order. Blocks that produce no definition are dropped, and
        /// null is returned when none remain.
        /// </summary>
        private static SymbolDefinitions CreateSymbolDefinitions(ICodeTable codeTable)
        {
            if (codeTable?.Blocks == null)
            {
                return null;
            }

            var items = new List<SymbolDefinition>();

            foreach (var block in codeTable.Blocks.OrderBy(b => b.Name))
            {
                items.AddIfNotNull(CreateSymbolDefinition(block));
            }

            return items.Count == 0 ? null : new SymbolDefinitions { SymbolDefinition = items.ToArray() };
        }

        /// <summary>
        /// Packs B into the top byte, then G, then R, with A in the lowest byte. For example, R=10,
        /// G=20, B=30 and A=255 give 0x1E140AFF. BitConverter then emits the bytes in machine
        /// order; on a little-endian machine that is FF 0A 14 1E.
        /// </summary>
        private static byte[] ToColor(Color color)
        {
            return BitConverter.GetBytes(
                color.B << 8 * 3 |
                color.G << 8 * 2 |
                color.R << 8 |
                color.A);
        }

        /// <summary>
        /// Scales the thickness by 100 × 25.4 / 288 and truncates, then snaps the result to a fixed
        /// ladder of weights. For example, thickness 1 gives 8.8, truncated to 8, which is below
        /// 11, so the weight is 9. Thickness 2 gives 17.6, truncated to 17, so the weight is 18.
        /// Zero or negative thickness gives 0.
        /// </summary>
        private static int ToLineWeight(int lineThickness)
        {
            // The int cast truncates toward zero, so values just under a threshold fall into the
            // lower step.
            var pointsThickness = (int)(lineThickness * 100.0 * 25.4 / 288.0);
            if (pointsThickness < 2)
            {
                return 0;
            }

            if (pointsThickness < 7)
            {
                return 5;
            }

            if (pointsThickness < 11)
            {
                return 9;
            }

            if (pointsThickness < 14)
            {
                return 13;
            }

            if (pointsThickness < 17)
            {
                return 15;
            }

            if (pointsThickness < 19)
            {
                return 18;
            }

            if (pointsThickness < 22)
            {
                return 20;
            }

            if (pointsThickness < 27)
            {
                return 25;
            }

            if (pointsThickness < 32)
            {
                return 30;
            }

            if (pointsThickness < 37)
            {
                return 35;
            }

            if (pointsThickness < 45)
            {
                return 40;
            }

            if (pointsThickness < 52)
            {
                return 50;
            }

            if (pointsThickness < 56)
            {
                return 53;
            }

            if (pointsThickness < 65)
            {
                return 60;
            }

            if (pointsThickness < 75)
            {
                return 70;
            }

            if (pointsThickness < 85)
            {
                return 80;
            }

            if (pointsThickness < 95)
            {
                return 90;
            }

            if (pointsThickness < 103)
            {
                return 100;
            }

            if (pointsThickness < 113)
            {
                return 106;
            }

            if (pointsThickness < 130)
            {
                return 120;
            }

            if (pointsThickness < 149)
            {
                return 140;
            }

            if (pointsThickness < 179)
            {
                return 158;
            }

            if (pointsThickness < 205)
            {
                return 200;
            }

            // Everything from 205 up is capped at 211. For example, thickness 30 scales to 264 and
            // still yields 211.
            return 211;
        }

        /// <summary>
        /// Formats ToArgb as eight lowercase hex digits, padded with zeros; for example, 0xFF0000FF
        /// becomes "ff0000ff". A negative ARGB value prints its full 32-bit pattern.
        /// </summary>
        private static string ToString(Color color)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:x8}", color.ToArgb());
        }
    }
}
