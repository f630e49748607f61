/*
 * Turns feature-library definitions from a Trimble job XML file into the program's coding model:
 * attribute definitions become CodeAttribute objects, symbol definitions become reusable blocks,
 * and line and polygon feature definitions become codes with styles. CreateCodeAttributes hands
 * each raw attribute object to a type-specific CreateCodeAttribute overload, and both CreateCode
 * methods use it for their attribute lists. The CreateStyledShape overloads convert symbol
 * geometry, sharing the ToColor and ToStrokeThickness helpers with the code styling. Results go
 * into the instance's blocksByName and codesByName maps. CreateCode reads layersByName, so layers
 * must be registered first for layer links and by-layer colours to resolve.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.FeatureCoding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Styles;

namespace Alrinor.Sprout.Data.TrimbleXml.Import
{
    internal partial class TrimbleJobXmlFileImport : TrimbleXmlFile
    {
        /// <summary>
        /// Integer attributes become Int attributes. Description, default and fixed entry are
        /// copied only when their Specified flag is set, so unset XML values leave the
        /// CodeAttribute's own defaults in place.
        /// </summary>
        private static CodeAttribute CreateCodeAttribute(IntegerAttribute integerAttribute)
        {
            CodeAttribute codeAttribute = new CodeAttribute(integerAttribute.Name, CodeAttributeType.Int);

            if (integerAttribute.DescriptionSpecified)
            {
                codeAttribute.Description = integerAttribute.Description;
            }

            if (integerAttribute.DefaultValueSpecified)
            {
                codeAttribute.DefaultValue = integerAttribute.DefaultValue;
            }

            // A range is recorded only when both bounds are given and neither is the Int32
            // extreme. For example, min 0 with max Int32.MaxValue counts as unbounded and leaves
            // ValueRegion untouched.
            if (integerAttribute.MinimumValueSpecified &&
                integerAttribute.MaximumValueSpecified &&
                integerAttribute.MinimumValue != Int32.MinValue &&
                integerAttribute.MaximumValue != Int32.MaxValue)
            {
                codeAttribute.ValueRegion = CodeAttributeRegion.Range;
                codeAttribute.RangeFrom = integerAttribute.MinimumValue;
                codeAttribute.RangeTo = integerAttribute.MaximumValue;
            }

            if (integerAttribute.EntryMethodSpecified &&
                integerAttribute.EntryMethod == entryMethodType.Fixed)
            {
                codeAttribute.AttributeKind = CodeAttributeKind.Fixed;
            }

            return codeAttribute;
        }

        /// <summary>
        /// String attributes keep their description, default and fixed entry, but carry no range
        /// because the source type offers none.
        /// </summary>
        private static CodeAttribute CreateCodeAttribute(StringAttribute stringAttribute)
        {
            CodeAttribute codeAttribute = new CodeAttribute(stringAttribute.Name, CodeAttributeType.Text);

            if (stringAttribute.DescriptionSpecified)
            {
                codeAttribute.Description = stringAttribute.Description;
            }

            if (stringAttribute.DefaultValueSpecified)
            {
                codeAttribute.DefaultValue = stringAttribute.DefaultValue;
            }

            if (stringAttribute.EntryMethodSpecified &&
                stringAttribute.EntryMethod == entryMethodType.Fixed)
            {
                codeAttribute.AttributeKind = CodeAttributeKind.Fixed;
            }

            return codeAttribute;
        }

        /// <summary>
        /// Photo attributes become plain Text attributes that keep only their name and description;
        /// no default, range or entry method is carried over.
        /// </summary>
        private static CodeAttribute CreateCodeAttribute(PhotoAttribute photoAttribute)
        {
            CodeAttribute codeAttribute = new CodeAttribute(photoAttribute.Name, CodeAttributeType.Text);

            if (photoAttribute.DescriptionSpecified)
            {
                codeAttribute.Description = photoAttribute.Description;
            }

            return codeAttribute;
        }

        /// <summary>
        /// List attributes become Text attributes whose allowed values come from ListItems.
        /// </summary>
        private static CodeAttribute CreateCodeAttribute(ListAttribute listAttribute)
        {
            CodeAttribute codeAttribute = new CodeAttribute(listAttribute.Name, CodeAttributeType.Text);

            if (listAttribute.DescriptionSpecified)
            {
                codeAttribute.Description = listAttribute.Description;
            }

            if (listAttribute.EntryMethodSpecified &&
                listAttribute.EntryMethod == entryMethodType.Fixed)
            {
                codeAttribute.AttributeKind = CodeAttributeKind.Fixed;
            }

            // A null or empty item list leaves the attribute without a choice list. It also skips
            // the default, which is only ever taken from the list.
            if (listAttribute.ListItems != null && listAttribute.ListItems.Length > 0)
            {
                codeAttribute.ValueRegion = CodeAttributeRegion.Choicelist;
                List<object> choicelist = new List<object>();
                codeAttribute.Choicelist = choicelist;
                choicelist.AddRange(listAttribute.ListItems);

                // DefaultItemIndex is one-based. With items A, B, C and index 2, the default
                // becomes choicelist[1], which is B. An index of 0, or one above the item count,
                // is ignored.
                if (listAttribute.DefaultItemIndexSpecified &&
                    listAttribute.DefaultItemIndex >= 1 &&
                    listAttribute.DefaultItemIndex <= choicelist.Count)
                {
                    codeAttribute.DefaultValue = choicelist[listAttribute.DefaultItemIndex - 1];
                }
            }

            return codeAttribute;
        }

        /// <summary>
        /// Like photo attributes, file attributes keep only name and description as Text.
        /// </summary>
        private static CodeAttribute CreateCodeAttribute(FileAttribute fileAttribute)
        {
            CodeAttribute codeAttribute = new CodeAttribute(fileAttribute.Name, CodeAttributeType.Text);

            if (fileAttribute.DescriptionSpecified)
            {
                codeAttribute.Description = fileAttribute.Description;
            }

            return codeAttribute;
        }

        /// <summary>
        /// Date attributes become Text too, so no date typing, default or range survives the
        /// import.
        /// </summary>
        private static CodeAttribute CreateCodeAttribute(DateAttribute dateAttribute)
        {
            CodeAttribute codeAttribute = new CodeAttribute(dateAttribute.Name, CodeAttributeType.Text);

            if (dateAttribute.DescriptionSpecified)
            {
                codeAttribute.Description = dateAttribute.Description;
            }

            return codeAttribute;
        }

        /// <summary>
        /// Time attributes are treated the same way as dates.
        /// </summary>
        private static CodeAttribute CreateCodeAttribute(TimeAttribute timeAttribute)
        {
            CodeAttribute codeAttribute = new CodeAttribute(timeAttribute.Name, CodeAttributeType.Text);

            if (timeAttribute.DescriptionSpecified)
            {
                codeAttribute.Description = timeAttribute.Description;
            }

            return codeAttribute;
        }

        /// <summary>
        /// Double attributes mirror the integer mapping with the Real type. A bound set to
        /// Double.MinValue or Double.MaxValue likewise means no range is recorded.
        /// </summary>
        private static CodeAttribute CreateCodeAttribute(DoubleAttribute doubleAttribute)
        {
            CodeAttribute codeAttribute = new CodeAttribute(doubleAttribute.Name, CodeAttributeType.Real);

            if (doubleAttribute.DescriptionSpecified)
            {
                codeAttribute.Description = doubleAttribute.Description;
            }

            if (doubleAttribute.DefaultValueSpecified)
            {
                codeAttribute.DefaultValue = doubleAttribute.DefaultValue;
            }

            if (doubleAttribute.MinimumValueSpecified &&
                doubleAttribute.MaximumValueSpecified &&
                doubleAttribute.MinimumValue != Double.MinValue &&
                doubleAttribute.MaximumValue != Double.MaxValue)
            {
                codeAttribute.ValueRegion = CodeAttributeRegion.Range;
                codeAttribute.RangeFrom = doubleAttribute.MinimumValue;
                codeAttribute.RangeTo = doubleAttribute.MaximumValue;
            }

            if (doubleAttribute.EntryMethodSpecified &&
                doubleAttribute.EntryMethod == entryMethodType.Fixed)
            {
                codeAttribute.AttributeKind = CodeAttributeKind.Fixed;
            }

            return codeAttribute;
        }

        /// <summary>
        /// Returns the converted attributes in input order. Any object that is not one of the eight
        /// attribute classes is skipped without error, so the result can be shorter than the input.
        /// </summary>
        private static IEnumerable<CodeAttribute> CreateCodeAttributes(IEnumerable<Object> attributes)
        {
            List<CodeAttribute> codeAttributes = new List<CodeAttribute>();

            foreach (Object attribute in attributes)
            {
                switch (attribute)
                {
                    case DoubleAttribute doubleAttribute:
                        codeAttributes.Add(CreateCodeAttribute(doubleAttribute));
                        break;
                    case IntegerAttribute integerAttribute:
                        codeAttributes.Add(CreateCodeAttribute(integerAttribute));
                        break;
                    case StringAttribute stringAttribute:
                        codeAttributes.Add(CreateCodeAttribute(stringAttribute));
                        break;
                    case PhotoAttribute photoAttribute:
                        codeAttributes.Add(CreateCodeAttribute(photoAttribute));
                        break;
                    case TimeAttribute timeAttribute:
                        codeAttributes.Add(CreateCodeAttribute(timeAttribute));
                        break;
                    case DateAttribute dateAttribute:
                        codeAttributes.Add(CreateCodeAttribute(dateAttribute));
                        break;
                    case FileAttribute fileAttribute:
                        codeAttributes.Add(CreateCodeAttribute(fileAttribute));
                        break;
                    case ListAttribute listAttribute:
                        codeAttributes.Add(CreateCodeAttribute(listAttribute));
                        break;
                    default:
                        continue;
                }
            }

            return codeAttributes;
        }

        /// <summary>
        /// Returns null when the line is missing, has no location, or has fewer than two points.
        /// Two points give a LineSegment; three or more give a LineSegmentStrip.
        /// </summary>
        private static StyledShape CreateStyledShape(Line2 line)
        {
            if (line == null ||
                !line.LocationSpecified)
            {
                return null;
            }

            IShape shape = null;

            if (line.Location.Length == 2)
            {
                // Each point's Y value goes into the first coordinate and X into the second, with
                // Z fixed at 0. The arc overload orders its centre the same way, so both shape
                // kinds line up within one block.
                shape = new LineSegment(
                    new Point3(line.Location[0].Y.ToDouble(), line.Location[0].X.ToDouble(), 0d, DimensionKind.XYZ),
                    new Point3(line.Location[1].Y.ToDouble(), line.Location[1].X.ToDouble(), 0d, DimensionKind.XYZ),
                    DimensionKind.XYZ);
            }
            else if (line.Location.Length > 2)
            {
                shape = new LineSegmentStrip(line.Location.Select(l => new Point3(l.Y.ToDouble(), l.X.ToDouble(), 0d, DimensionKind.XYZ)), DimensionKind.XYZ);
            }

            if (shape == null)
            {
                return null;
            }

            ShapeStyle style = new ShapeStyle();

            if (line.ColorSpecified)
            {
                // The literal colour "EMPTY", in any letter case, maps to Color.ByBlock; any other
                // string goes through ToColor(String).
                style.StrokeColor = String.Equals("EMPTY", line.Color, StringComparison.InvariantCultureIgnoreCase) ? Color.ByBlock : ToColor(line.Color);
            }

            if (line.LineWeightSpecified)
            {
                style.StrokeThickness = ToStrokeThickness((Int32)line.LineWeight);
            }

            return new StyledShape(shape, style);
        }

        /// <summary>
        /// Location, start angle, delta angle and radius are all required; if any is absent the arc
        /// is dropped by returning null.
        /// </summary>
        private static StyledShape CreateStyledShape(Arc1 arc)
        {
            if (arc == null ||
                !arc.LocationSpecified ||
                !arc.StartAngleSpecified ||
                !arc.DeltaAngleSpecified ||
                !arc.RadiusSpecified)
            {
                return null;
            }

            IShape shape;

            // The delta angle is negated, which flips the sweep direction. The start angle is
            // taken as 90 minus the given value before conversion, alongside the swapped X and Y
            // used for the centre.
            double sweepAngle = -arc.DeltaAngle.ToRawAngle(AngularUnit.Grads);
            double startAngle = (90d - arc.StartAngle.ToDouble()).ToAngle(AngularUnit.Grads);
            Point3 center = new Point3(arc.Location.Y.ToDouble(), arc.Location.X.ToDouble(), 0d, DimensionKind.XYZ);
            Double radius = arc.Radius.ToDouble();

            // A sweep that is almost zero, or at least a full turn, becomes a whole circle built
            // from two half arcs of π each. The second half starts π later, so a start of 1.5π
            // gives 2.5π before MathUtil.WrapAngleTwoPi. Both halves sweep +π whatever the sign of
            // the input sweep.
            if (MathPrecision.AlmostZero(sweepAngle) || (System.Math.Abs(sweepAngle) >= 2 * System.Math.PI))
            {
                shape = new Polyline(
                    new[]
                    {
                        new Arc(Vector3D.UnitZ, center, radius, startAngle, System.Math.PI, DimensionKind.XYZ),
                        new Arc(Vector3D.UnitZ, center, radius, MathUtil.WrapAngleTwoPi(startAngle + System.Math.PI), System.Math.PI, DimensionKind.XYZ)
                    },
                    DimensionKind.XYZ);
            }
            else
            {
                shape = new Arc(Vector3D.UnitZ, center, radius, startAngle, sweepAngle, DimensionKind.XYZ);
            }

            ShapeStyle style = new ShapeStyle();

            if (arc.ColorSpecified)
            {
                style.StrokeColor = String.Equals("EMPTY", arc.Color, StringComparison.InvariantCultureIgnoreCase) ? Color.ByBlock : ToColor(arc.Color);
            }

            if (arc.LineWeightSpecified)
            {
                // LineWeight goes through ToInt here, whereas the line overload casts it directly
                // to Int32.
                style.StrokeThickness = ToStrokeThickness(arc.LineWeight.ToInt());
            }

            return new StyledShape(shape, style);
        }

        /// <summary>
        /// Compares the bytes' hex text with "FE000000", ignoring case; a null array never matches.
        /// </summary>
        private static Boolean IsColorByLayer(Byte[] value)
        {
            return value != null && String.Equals(value.ToHexString(), "FE000000", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Reads the bytes' hex text as an ABGR value; null or unparsable input falls back to
        /// white.
        /// </summary>
        private static Color ToColor(Byte[] value)
        {
            if (value == null)
            {
                return Color.White;
            }

            return UInt32.TryParse(value.ToHexString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out UInt32 abgr)
                       ? Color.FromAbgr(abgr)
                       : Color.White;
        }

        /// <summary>
        /// Tries a named System.Drawing colour first, then a hex string read as ARGB, and falls
        /// back to white when both fail.
        /// </summary>
        private static Color ToColor(String value)
        {
            System.Drawing.Color drawingColor = System.Drawing.Color.FromName(value);

            if (drawingColor.IsKnownColor)
            {
                return Color.FromArgb(drawingColor.A, drawingColor.R, drawingColor.G, drawingColor.B);
            }

            return UInt32.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out UInt32 argb)
                       ? Color.FromArgb(argb)
                       : Color.White;
        }

        /// <summary>
        /// The result is truncated toward zero. A weight of 35 gives 35 / 100 / 25.4 * 72 * 4 ≈
        /// 3.97, returned as 3. Any weight of 8 or less yields 0.
        /// </summary>
        private static Int32 ToStrokeThickness(Int32 lineWeight)
        {
            // http://docs.activex.ee/sbfolder/index.html?_1.0&file=en/6782/Common/SBAPI/T_Trimble_SiteBuilder_Dynamics_Objects_LineWeight.htm
            // Please note that 1 point = 1/72 inches    // ValueRange (0; int.MaxValue]

            return (Int32)(lineWeight / 100d / 25.4 * 72d * 4d);
        }

        /// <summary>
        /// A block is built only when the symbol has at least one component and at least one arc or
        /// line converts into a shape; otherwise nothing is registered.
        /// </summary>
        private void CreateBlock(SymbolDefinition symbolDefinition)
        {
            if (symbolDefinition?.Component == null || symbolDefinition.Component.Length == 0)
            {
                return;
            }

            // An unspecified description becomes an empty string, and each block is placed in the
            // local grid coordinate system.
            Block block = new Block { Name = symbolDefinition.Name, Description = symbolDefinition.DescriptionSpecified ? symbolDefinition.Description : String.Empty, DataSource = this.dataSource, CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid) };

            if (symbolDefinition.ColorSpecified)
            {
                // Only the first colour entry with red, green and blue all specified is used; if
                // none qualifies, the block gets no style.
                Color1 color = symbolDefinition.Color.FirstOrDefault(c => c.RedSpecified && c.GreenSpecified && c.BlueSpecified);

                if (color != null)
                {
                    block.Style = new FeatureStyle { StrokeColor = Color.FromRgb((Byte)color.Red.ToInt(), (Byte)color.Green.ToInt(), (Byte)color.Blue.ToInt()) };
                }
            }

            CompositeShape blockShape = new CompositeShape { CompositeShapeKind = Geometry.Contracts.CompositeShapeKind.Box };

            // Components without items are skipped. Text1 items are matched but produce no shape,
            // and unsupported items leave shape null, so they are left out too.
            foreach (Component component in symbolDefinition.Component.Where(c => c.ItemsSpecified))
            {
                foreach (Object item in component.Items)
                {
                    Geometry.StyledShape shape = null;

                    switch (item)
                    {
                        case Arc1 arc:
                            shape = CreateStyledShape(arc);
                            break;
                        case Line2 line:
                            shape = CreateStyledShape(line);
                            break;
                        case Text1 text:
                            break;
                    }

                    if (shape != null)
                    {
                        blockShape.Add(shape, true);
                    }
                }
            }

            // A symbol whose items all failed to convert is discarded here, even though its style
            // was already computed.
            if (blockShape.ShapeCount == 0)
            {
                return;
            }

            block.Shape = blockShape;
            block.Origin = Vector3D.Zero;

            // Blocks are stored with TryAdd, unlike codes, which use AddOrUpdate and so replace
            // earlier entries of the same name.
            blocksByName.TryAdd(block.Name, block);
        }

        /// <summary>
        /// Converts a line feature definition into a Line code, linking its layer, surface flags,
        /// attributes and stroke style, then stores it in codesByName.
        /// </summary>
        private void CreateCode(LineFeatureDefinition lineFeatureDefinition)
        {
            Code code = new Code(lineFeatureDefinition.Code, CodeKind.Line) { Description = lineFeatureDefinition.Name };

            // The layer is linked only if layersByName already holds that name. Otherwise Layer
            // stays null and the by-layer colour override below cannot apply.
            if (lineFeatureDefinition.LayerSpecified &&
                layersByName.TryGetValue(lineFeatureDefinition.Layer, out ILayer layer))
            {
                code.Layer = layer;
            }

            if (lineFeatureDefinition.IncludeInSurfaceSpecified)
            {
                code.IncludeInSurface = lineFeatureDefinition.IncludeInSurface;
            }

            if (lineFeatureDefinition.IsBreaklineSpecified)
            {
                code.BreaklineInSurface = lineFeatureDefinition.IsBreakline;
            }

            if (lineFeatureDefinition.Attributes != null)
            {
                code.Attributes.AddRange(CreateCodeAttributes(lineFeatureDefinition.Attributes));
            }

            // The style object is created on the first access through Value.
            Lazy<FeatureStyle> codeStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());

            if (lineFeatureDefinition.ColorSpecified)
            {
                // The stored bytes are converted first. If they match the by-layer pattern and the
                // linked layer has a non-transparent stroke colour, that layer colour replaces the
                // converted one.
                codeStyle.Value.StrokeColor = ToColor(lineFeatureDefinition.Color);

                if (IsColorByLayer(lineFeatureDefinition.Color) && code.Layer?.Style != null && !code.Layer.Style.StrokeColor.IsTransparent())
                {
                    codeStyle.Value.StrokeColor = code.Layer.Style.StrokeColor;
                }
            }

            // Names listed in IgnoredLineStyleNames are not copied, which leaves LineStyleName at
            // its FeatureStyle default.
            if (lineFeatureDefinition.LineStyleNameSpecified &&
                !IgnoredLineStyleNames.Contains(lineFeatureDefinition.LineStyleName))
            {
                codeStyle.Value.LineStyleName = lineFeatureDefinition.LineStyleName;
            }

            // The thickness is assigned unconditionally, so the lazy style always exists by the
            // check below and Style is never null for codes built here.
            codeStyle.Value.StrokeThickness = 1;

            if (lineFeatureDefinition.FieldLineStyleSpecified)
            {
                // Dashed selects pattern 0xF0F0; every other field line style value selects
                // 0x0000.
                codeStyle.Value.StrokePattern = lineFeatureDefinition.FieldLineStyle == fieldLineStyleType.Dashed ? 0xF0F0 : 0x0000;
            }

            code.Style = codeStyle.IsValueCreated ? codeStyle.Value : null;

            // A later definition with the same code name replaces an earlier one.
            codesByName.AddOrUpdate(code.Name, code);
        }

        /// <summary>
        /// Polygon definitions become Area codes. They follow the line mapping but have no
        /// breakline flag and add a fill colour, which is mapped to ShadingColor.
        /// </summary>
        private void CreateCode(PolygonFeatureDefinition polygonFeatureDefinition)
        {
            Code code = new Code(polygonFeatureDefinition.Code, CodeKind.Area) { Description = polygonFeatureDefinition.Name };

            if (polygonFeatureDefinition.LayerSpecified &&
                layersByName.TryGetValue(polygonFeatureDefinition.Layer, out ILayer layer))
            {
                code.Layer = layer;
            }

            if (polygonFeatureDefinition.IncludeInSurfaceSpecified)
            {
                code.IncludeInSurface = polygonFeatureDefinition.IncludeInSurface;
            }

            if (polygonFeatureDefinition.Attributes != null)
            {
                code.Attributes.AddRange(CreateCodeAttributes(polygonFeatureDefinition.Attributes));
            }

            Lazy<FeatureStyle> codeStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());

            if (polygonFeatureDefinition.BorderColorSpecified)
            {
                codeStyle.Value.StrokeColor = ToColor(polygonFeatureDefinition.BorderColor);

                if (IsColorByLayer(polygonFeatureDefinition.BorderColor) && code.Layer?.Style != null && !code.Layer.Style.StrokeColor.IsTransparent())
                {
                    codeStyle.Value.StrokeColor = code.Layer.Style.StrokeColor;
                }
            }

            if (polygonFeatureDefinition.BorderLineStyleNameSpecified &&
                !IgnoredLineStyleNames.Contains(polygonFeatureDefinition.BorderLineStyleName))
            {
                codeStyle.Value.LineStyleName = polygonFeatureDefinition.BorderLineStyleName;
            }

            if (polygonFeatureDefinition.FillColorSpecified)
            {
                codeStyle.Value.ShadingColor = ToColor(polygonFeatureDefinition.FillColor);

                // The fill colour follows the same by-layer rule as the border, but takes the
                // layer's shading colour, and only when that colour is non-transparent.
                if (IsColorByLayer(polygonFeatureDefinition.FillColor) && code.Layer?.Style != null && !code.Layer.Style.ShadingColor.IsTransparent())
                {
                    codeStyle.Value.ShadingColor = code.Layer.Style.ShadingColor;
                }
            }

            codeStyle.Value.StrokeThickness = 1;

            if (polygonFeatureDefinition.FieldBorderLineStyleSpecified)
            {
                codeStyle.Value.StrokePattern = polygonFeatureDefinition.FieldBorderLineStyle == fieldLineStyleType.Dashed ? 0xF0F0 : 0x0000;
            }

            // As with line codes, the unconditional thickness assignment means a style is always
            // attached.
            code.Style = codeStyle.IsValueCreated ? codeStyle.Value : null;

            codesByName.AddOrUpdate(code.Name, code);
        }
    }
}
