// FXL (feature definition) schema types that FxlV2k11.cs, the import and the export name but that no
// file holds. Written from their callers, with only the members the code uses, in the shape of the
// xsd-generated classes beside them (reference values report Specified when set).
using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.TrimbleXml.FeatureCoding
{
    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    [XmlRoot(Namespace = "http://trimble.com/schema/fxl", IsNullable = false)]
    public partial class FeatureCodingDefinitions
    {
        /// <summary>
        /// With XmlArrayItem alone, the array goes inside a wrapper element named after the
        /// property, LayerDefinitions, with one LayerDefinition child per entry; a null array
        /// leaves out the wrapper.
        /// </summary>
        [XmlArrayItem("LayerDefinition", IsNullable = false)]
        public LayerDefinition[] LayerDefinitions { get; set; }

        /// <summary>
        /// XmlElement on an array drops the wrapper: each entry becomes its own SymbolDefinitions
        /// element directly under the root.
        /// </summary>
        [XmlElement("SymbolDefinitions")]
        public SymbolDefinitions[] SymbolDefinitions { get; set; }

        /// <summary>
        /// A mixed list: on read the child element name picks each entry's type, and on write the
        /// entry's run-time type picks the name, so callers must test every object for one of these
        /// four types; any other type makes serialization fail.
        /// </summary>
        [XmlArrayItem("BlockFeatureDefinition", typeof(BlockFeatureDefinition), IsNullable = false)]
        [XmlArrayItem("LineFeatureDefinition", typeof(LineFeatureDefinition), IsNullable = false)]
        [XmlArrayItem("PointFeatureDefinition", typeof(PointFeatureDefinition), IsNullable = false)]
        [XmlArrayItem("PolygonFeatureDefinition", typeof(PolygonFeatureDefinition), IsNullable = false)]
        public object[] FeatureDefinitions { get; set; }

        /// <summary>
        /// Same wrapper shape as LayerDefinitions, with one FeatureCodeGroupDefinition child per
        /// group.
        /// </summary>
        [XmlArrayItem("FeatureCodeGroupDefinition", IsNullable = false)]
        public FeatureCodeGroupDefinition[] FeatureCodeGroupDefinitions { get; set; }

        /// <summary>
        /// Null string attributes are left out of the written XML.
        /// </summary>
        [XmlAttribute] public string Description { get; set; }
        [XmlAttribute] public string Author { get; set; }
        /// <summary>
        /// These value-type attributes have no Specified flag, so they are always written; an unset
        /// date goes out as DateTime.MinValue and an unset SchemaVersion as 0.
        /// </summary>
        [XmlAttribute] public DateTime CreationDate { get; set; }
        [XmlAttribute] public DateTime DateModified { get; set; }
        [XmlAttribute] public int SchemaVersion { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class LayerDefinitions
    {
        /// <summary>
        /// A standalone wrapper type whose LayerDefinition entries are direct children, the same
        /// layout the root gets from XmlArrayItem.
        /// </summary>
        [XmlElement("LayerDefinition")]
        public LayerDefinition[] LayerDefinition { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class LayerDefinition
    {
        [XmlAttribute] public string Name { get; set; }
        /// <summary>
        /// hexBinary writes each byte as two hex digits, so the bytes 0x12, 0x34, 0x56 become the
        /// text 123456, and reading reverses it.
        /// </summary>
        [XmlAttribute(DataType = "hexBinary")] public byte[] Color { get; set; }
        /// <summary>
        /// XmlSerializer checks a bool named after a member plus Specified and leaves the member
        /// out when it is false; here that is simply whether the reference is non-null.
        /// </summary>
        public bool ColorSpecified => Color != null;
        [XmlAttribute] public uint LineWeight { get; set; }
        /// <summary>
        /// A uint cannot be null, so this flag is set by hand: a writer sets it true to emit
        /// LineWeight, and on read the serializer sets it true when the attribute is present, which
        /// tells an explicit 0 from a missing value.
        /// </summary>
        [XmlIgnore] public bool LineWeightSpecified { get; set; }
        [XmlAttribute] public string LineStyleName { get; set; }
        public bool LineStyleNameSpecified => LineStyleName != null;
        [XmlAttribute] public bool ProtectLayer { get; set; }
        /// <summary>
        /// Without this flag a false ProtectLayer could not be told apart from an absent one.
        /// </summary>
        [XmlIgnore] public bool ProtectLayerSpecified { get; set; }
        /// <summary>
        /// No Specified member; a null string is simply not written.
        /// </summary>
        [XmlAttribute] public string LayerGroup { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class FeatureCodeGroupDefinitions
    {
        [XmlElement("FeatureCodeGroupDefinition")]
        public FeatureCodeGroupDefinition[] FeatureCodeGroupDefinition { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class FeatureCodeGroupDefinition
    {
        /// <summary>Feature codes of the group: one code, or a list of codes.</summary>
        [XmlElement("FeatureCode", typeof(string))]
        [XmlElement("FeatureCodes", typeof(string[]))]
        public object[] Items { get; set; }

        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Description { get; set; }
        public bool DescriptionSpecified => Description != null;
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class SymbolDefinitions
    {
        /// <summary>
        /// Each SymbolDefinition appears directly inside one SymbolDefinitions element, and the
        /// root may hold several such elements.
        /// </summary>
        [XmlElement("SymbolDefinition")]
        public SymbolDefinition[] SymbolDefinition { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class SymbolDefinition
    {
        /// <summary>
        /// Class-typed members without attributes become child elements named after the property,
        /// so Units, Scale and Rotation each appear at most once and are left out when null.
        /// </summary>
        public Units1 Units { get; set; }
        public Scale Scale { get; set; }
        public Rotation Rotation { get; set; }
        /// <summary>
        /// Dimension and Component repeat as sibling elements with no wrapper, one per array entry.
        /// </summary>
        [XmlElement("Dimension")] public Dimension[] Dimension { get; set; }
        /// <summary>
        /// The Color elements map to Color1, so the element name and the C# type name differ;
        /// ColorSpecified drops them all when the array is null.
        /// </summary>
        [XmlElement("Color")] public Color1[] Color { get; set; }
        public bool ColorSpecified => Color != null;
        [XmlElement("Component")] public Component[] Component { get; set; }
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Description { get; set; }
        public bool DescriptionSpecified => Description != null;
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class Units1
    {
        /// <summary>
        /// Enum attributes are written as the member name, for example World for
        /// UnitReference1.World, and a text outside the listed names fails deserialization. Without
        /// a Specified flag an unset Reference is written as Paper, the member with value 0.
        /// </summary>
        [XmlAttribute] public UnitReference1 Reference { get; set; }
        [XmlAttribute] public LengthUnit1 Length { get; set; }
    }

    public enum UnitReference1 { Paper, World }

    public enum LengthUnit1 { Metric, Imperial }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class Scale
    {
        /// <summary>
        /// Both scale attributes start as Fixed, the zero member of each enum, and are always
        /// written.
        /// </summary>
        [XmlAttribute] public ScaleShape Shape { get; set; }
        [XmlAttribute] public ScaleSize Size { get; set; }
    }

    public enum ScaleShape { Fixed, Variable }

    public enum ScaleSize { Fixed, Variable }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class Rotation
    {
        /// <summary>
        /// An unset Type is written as Allow, the zero member.
        /// </summary>
        [XmlAttribute] public RotationType Type { get; set; }
    }

    public enum RotationType { Allow, Fixed }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class Dimension
    {
        /// <summary>
        /// First and Second are independent; either may hold Length or Width.
        /// </summary>
        [XmlAttribute] public DimensionType First { get; set; }
        [XmlAttribute] public DimensionType Second { get; set; }
    }

    public enum DimensionType { Length, Width }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class Color1
    {
        [XmlAttribute] public string Name { get; set; }
        /// <summary>
        /// Red, Green and Blue stay as text, with no parsing or range check in this type, and each
        /// is left out when null.
        /// </summary>
        [XmlAttribute] public string Red { get; set; }
        public bool RedSpecified => Red != null;
        [XmlAttribute] public string Green { get; set; }
        public bool GreenSpecified => Green != null;
        [XmlAttribute] public string Blue { get; set; }
        public bool BlueSpecified => Blue != null;
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class Component
    {
        /// <summary>
        /// Element name and item type are paired: an Arc element reads as Arc1, Line as Line2 and
        /// Text as Text1, and on write each item's run-time type chooses the element name again.
        /// </summary>
        [XmlElement("Arc", typeof(Arc1))]
        [XmlElement("Line", typeof(Line2))]
        [XmlElement("Text", typeof(Text1))]
        public object[] Items { get; set; }
        public bool ItemsSpecified => Items != null;
        /// <summary>
        /// Number is kept as text, so it is not parsed or compared numerically here.
        /// </summary>
        [XmlAttribute] public string Number { get; set; }
        [XmlAttribute] public string Name { get; set; }
    }

    [XmlType(Namespace = "http://trimble.com/schema/fxl")]
    public partial class Location1
    {
        /// <summary>
        /// Location1 is a named schema type rather than an anonymous one, so Arc1 and Line2 share
        /// it; X and Y stay as text.
        /// </summary>
        [XmlAttribute] public string X { get; set; }
        [XmlAttribute] public string Y { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class Arc1
    {
        /// <summary>
        /// An arc has at most one Location child, omitted when null.
        /// </summary>
        public Location1 Location { get; set; }
        public bool LocationSpecified => Location != null;
        [XmlAttribute] public string Color { get; set; }
        public bool ColorSpecified => Color != null;
        [XmlAttribute] public string LineWeight { get; set; }
        public bool LineWeightSpecified => LineWeight != null;
        [XmlAttribute] public string Radius { get; set; }
        public bool RadiusSpecified => Radius != null;
        [XmlAttribute] public string StartAngle { get; set; }
        public bool StartAngleSpecified => StartAngle != null;
        [XmlAttribute] public string DeltaAngle { get; set; }
        public bool DeltaAngleSpecified => DeltaAngle != null;
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class Line2
    {
        /// <summary>
        /// A line carries its points as repeated Location elements in array order.
        /// </summary>
        [XmlElement("Location")] public Location1[] Location { get; set; }
        public bool LocationSpecified => Location != null;
        [XmlAttribute] public string Color { get; set; }
        public bool ColorSpecified => Color != null;
        /// <summary>
        /// Unlike Arc1, where LineWeight is text, here it is a uint and is written only when
        /// LineWeightSpecified is set.
        /// </summary>
        [XmlAttribute] public uint LineWeight { get; set; }
        [XmlIgnore] public bool LineWeightSpecified { get; set; }
    }

    /// <summary>A text item of a symbol component; the import skips it.</summary>
    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class Text1 { }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class Line { }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class Symbol
    {
        /// <summary>
        /// Each dimension value is its own optional child element, left out when null.
        /// </summary>
        public linearValueType DimensionOneValue { get; set; }
        public bool DimensionOneValueSpecified => DimensionOneValue != null;
        public linearValueType DimensionTwoValue { get; set; }
        public bool DimensionTwoValueSpecified => DimensionTwoValue != null;
        public linearValueType DimensionThreeValue { get; set; }
        public bool DimensionThreeValueSpecified => DimensionThreeValue != null;
        public scaleValueType Scale { get; set; }
        public bool ScaleSpecified => Scale != null;
        /// <summary>
        /// Rotation and ListAttribute have no Specified member; as class-typed elements they are
        /// still left out when null.
        /// </summary>
        public rotationValueType Rotation { get; set; }
        public SymbolListAttribute ListAttribute { get; set; }
        [XmlAttribute] public string SymbolName { get; set; }
        public bool SymbolNameSpecified => SymbolName != null;
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Description { get; set; }
        [XmlAttribute(DataType = "hexBinary")] public byte[] Color { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class SymbolListAttribute
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Value { get; set; }
    }

    [XmlType(Namespace = "http://trimble.com/schema/fxl")]
    public partial class scaleValueType
    {
        /// <summary>
        /// An XmlChoiceIdentifier choice: Item holds a string for AttributeName or a double for
        /// FixedValue, and ItemElementName says which. On read the serializer sets both; on write
        /// the element name comes from ItemElementName, so a caller must set it to match the item,
        /// for example FixedValue with the double 2.5.
        /// </summary>
        [XmlElement("AttributeName", typeof(string))]
        [XmlElement("FixedValue", typeof(double))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item { get; set; }

        [XmlIgnore] public ItemChoiceType ItemElementName { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class PointFeatureDefinition
    {
        /// <summary>
        /// Attributes sit inside a wrapper Attributes element; each child element name picks one
        /// FxlAttribute subclass, so readers must test each entry's type.
        /// </summary>
        [XmlArrayItem("DateAttribute", typeof(DateAttribute), IsNullable = false)]
        [XmlArrayItem("DoubleAttribute", typeof(DoubleAttribute), IsNullable = false)]
        [XmlArrayItem("FileAttribute", typeof(FileAttribute), IsNullable = false)]
        [XmlArrayItem("IntegerAttribute", typeof(IntegerAttribute), IsNullable = false)]
        [XmlArrayItem("ListAttribute", typeof(ListAttribute), IsNullable = false)]
        [XmlArrayItem("PhotoAttribute", typeof(PhotoAttribute), IsNullable = false)]
        [XmlArrayItem("StringAttribute", typeof(StringAttribute), IsNullable = false)]
        [XmlArrayItem("TimeAttribute", typeof(TimeAttribute), IsNullable = false)]
        public object[] Attributes { get; set; }

        /// <summary>
        /// Symbols go inside a Symbols wrapper with one Symbol child each; SymbolsSpecified leaves
        /// out the whole wrapper when the array is null.
        /// </summary>
        [XmlArrayItem("Symbol", typeof(Symbol), IsNullable = false)]
        public Symbol[] Symbols { get; set; }
        public bool SymbolsSpecified => Symbols != null;

        /// <summary>
        /// Code and Name have no Specified members and are written whenever non-null.
        /// </summary>
        [XmlAttribute] public string Code { get; set; }
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Category { get; set; }
        public bool CategorySpecified => Category != null;
        [XmlAttribute] public string Layer { get; set; }
        public bool LayerSpecified => Layer != null;
        [XmlAttribute(DataType = "hexBinary")] public byte[] Color { get; set; }
        public bool ColorSpecified => Color != null;
        /// <summary>
        /// A false IncludeInSurface is a real value, so IncludeInSurfaceSpecified must be set true
        /// to write it, and on read it shows whether the file had the attribute.
        /// </summary>
        [XmlAttribute] public bool IncludeInSurface { get; set; }
        [XmlIgnore] public bool IncludeInSurfaceSpecified { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class PolygonFeatureDefinition
    {
        /// <summary>
        /// Same attribute list as PointFeatureDefinition; a polygon has no Symbols member.
        /// </summary>
        [XmlArrayItem("DateAttribute", typeof(DateAttribute), IsNullable = false)]
        [XmlArrayItem("DoubleAttribute", typeof(DoubleAttribute), IsNullable = false)]
        [XmlArrayItem("FileAttribute", typeof(FileAttribute), IsNullable = false)]
        [XmlArrayItem("IntegerAttribute", typeof(IntegerAttribute), IsNullable = false)]
        [XmlArrayItem("ListAttribute", typeof(ListAttribute), IsNullable = false)]
        [XmlArrayItem("PhotoAttribute", typeof(PhotoAttribute), IsNullable = false)]
        [XmlArrayItem("StringAttribute", typeof(StringAttribute), IsNullable = false)]
        [XmlArrayItem("TimeAttribute", typeof(TimeAttribute), IsNullable = false)]
        public object[] Attributes { get; set; }

        [XmlAttribute] public string Code { get; set; }
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Category { get; set; }
        public bool CategorySpecified => Category != null;
        [XmlAttribute] public string Layer { get; set; }
        public bool LayerSpecified => Layer != null;
        [XmlAttribute] public bool IncludeInSurface { get; set; }
        [XmlIgnore] public bool IncludeInSurfaceSpecified { get; set; }
        /// <summary>
        /// Border and fill colors are separate hexBinary values, each dropped when null.
        /// </summary>
        [XmlAttribute(DataType = "hexBinary")] public byte[] BorderColor { get; set; }
        public bool BorderColorSpecified => BorderColor != null;
        [XmlAttribute(DataType = "hexBinary")] public byte[] FillColor { get; set; }
        public bool FillColorSpecified => FillColor != null;
        [XmlAttribute] public string BorderLineStyleName { get; set; }
        public bool BorderLineStyleNameSpecified => BorderLineStyleName != null;
        /// <summary>
        /// The scale is written only when BorderLineStyleScaleSpecified is set; otherwise 0 and
        /// absent would look alike.
        /// </summary>
        [XmlAttribute] public double BorderLineStyleScale { get; set; }
        [XmlIgnore] public bool BorderLineStyleScaleSpecified { get; set; }
        /// <summary>
        /// Written as the member name when FieldBorderLineStyleSpecified is true; an unset value
        /// holds Solid, the zero member.
        /// </summary>
        [XmlAttribute] public fieldLineStyleType FieldBorderLineStyle { get; set; }
        [XmlIgnore] public bool FieldBorderLineStyleSpecified { get; set; }
    }

    /// <summary>The members every FXL attribute definition carries.</summary>
    public abstract class FxlAttribute
    {
        /// <summary>
        /// Has no XmlType of its own; the serializer writes these members as attributes on each
        /// subclass element.
        /// </summary>
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Description { get; set; }
        public bool DescriptionSpecified => Description != null;
        /// <summary>
        /// EntryMethod defaults to Programmed, the zero member, and is written only when
        /// EntryMethodSpecified is true.
        /// </summary>
        [XmlAttribute] public entryMethodType EntryMethod { get; set; }
        [XmlIgnore] public bool EntryMethodSpecified { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class StringAttribute : FxlAttribute
    {
        /// <summary>
        /// A string default is dropped when null, while the numeric subclasses need explicit flags
        /// instead.
        /// </summary>
        [XmlAttribute] public string DefaultValue { get; set; }
        public bool DefaultValueSpecified => DefaultValue != null;
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class IntegerAttribute : FxlAttribute
    {
        /// <summary>
        /// Default, minimum and maximum each have their own flag, so a file can give a minimum
        /// alone; a flag left false drops that value on write.
        /// </summary>
        [XmlAttribute] public int DefaultValue { get; set; }
        [XmlIgnore] public bool DefaultValueSpecified { get; set; }
        [XmlAttribute] public int MinimumValue { get; set; }
        [XmlIgnore] public bool MinimumValueSpecified { get; set; }
        [XmlAttribute] public int MaximumValue { get; set; }
        [XmlIgnore] public bool MaximumValueSpecified { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class DoubleAttribute : FxlAttribute
    {
        [XmlAttribute] public double DefaultValue { get; set; }
        [XmlIgnore] public bool DefaultValueSpecified { get; set; }
        [XmlAttribute] public double MinimumValue { get; set; }
        [XmlIgnore] public bool MinimumValueSpecified { get; set; }
        [XmlAttribute] public double MaximumValue { get; set; }
        [XmlIgnore] public bool MaximumValueSpecified { get; set; }
        /// <summary>
        /// NumberOfDecimals follows the same flag rule as the limits.
        /// </summary>
        [XmlAttribute] public int NumberOfDecimals { get; set; }
        [XmlIgnore] public bool NumberOfDecimalsSpecified { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class ListAttribute : FxlAttribute
    {
        /// <summary>
        /// Each list entry is a repeated Item element directly inside the ListAttribute element, in
        /// array order.
        /// </summary>
        [XmlElement("Item")] public string[] ListItems { get; set; }
        /// <summary>
        /// The flag separates an explicit 0 from a file that gives no default.
        /// </summary>
        [XmlAttribute] public int DefaultItemIndex { get; set; }
        [XmlIgnore] public bool DefaultItemIndexSpecified { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class DateAttribute : FxlAttribute { }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class TimeAttribute : FxlAttribute { }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class FileAttribute : FxlAttribute { }

    [XmlType(AnonymousType = true, Namespace = "http://trimble.com/schema/fxl")]
    public partial class PhotoAttribute : FxlAttribute { }

    /// <summary>
    /// Named schema enums; on the wire each value is its member name, such as User for
    /// entryMethodType.User, and reading matches names case-sensitively.
    /// </summary>
    [XmlType(Namespace = "http://trimble.com/schema/fxl")]
    public enum entryMethodType { Programmed, User, Fixed }

    /// <summary>
    /// PolygonFeatureDefinition.FieldBorderLineStyle takes these values.
    /// </summary>
    [XmlType(Namespace = "http://trimble.com/schema/fxl")]
    public enum fieldLineStyleType { Solid, Dashed, Dash, Gap }

    /// <summary>
    /// dimensionsType lists Height beside Length and Width, unlike DimensionType.
    /// </summary>
    [XmlType(Namespace = "http://trimble.com/schema/fxl")]
    public enum dimensionsType { Length, Width, Height }

    [XmlType(Namespace = "http://trimble.com/schema/fxl")]
    public enum textJustificationType { Left, Center, Right }

    [XmlType(Namespace = "http://trimble.com/schema/fxl")]
    public enum featureFieldType { Code, Name, Description }

    /// <summary>
    /// Each of these enums has a single member, so Binary, Embedded and None are the only values
    /// they can write or read.
    /// </summary>
    [XmlType(Namespace = "http://trimble.com/schema/fxl")]
    public enum dataFormatTypes { Binary }

    [XmlType(Namespace = "http://trimble.com/schema/fxl")]
    public enum dataFileTypes { Embedded }

    [XmlType(Namespace = "http://trimble.com/schema/fxl")]
    public enum dataCompressionTypes { None }

    /// <summary>
    /// IncludeInSchema false keeps this enum out of schema export; its member names must equal the
    /// element names on scaleValueType.Item, since the serializer maps them by name.
    /// </summary>
    [XmlType(Namespace = "http://trimble.com/schema/fxl", IncludeInSchema = false)]
    public enum ItemChoiceType { AttributeName, FixedValue }
}
