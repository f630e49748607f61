using System;
using System.CodeDom.Compiler;
using NLog;
using Alrinor.Sprout.Dom;
using PropertyChanged;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom.Coding
{
    /// <summary>
    /// Scope of codes. For verifying and navigation.
    /// </summary>
    public enum CodeKind
    {
        /// <summary>
        /// not set
        /// </summary>
        Undefined,
        /// <summary>
        /// Free Code
        /// </summary>
        Free,
        /// <summary>
        /// Generic Code
        /// </summary>
        Generic ,
        /// <summary>
        /// Code for (Features) Lines
        /// </summary>
        Feature,
        /// <summary>
        /// Code has to be interpreted as a point
        /// </summary>
        Point,
        /// <summary>
        /// Code has to be interpreted as a line
        /// </summary>
        Line,
        /// <summary>
        /// Code has to be interpreted as a area
        /// </summary>
        Area,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        Standard,

        // Names that 117 (Alrinor.Sprout.Data.Idex) uses.
        AlphaNumeric,
        Numeric,
        List,
        Incremental,
        None,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        Geometry,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Code,
        GnssPoint,
        Normal,
        Planar,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        FieldCode,
        FieldLabel,
        Group,
        NonFeature,

        // Name that 056 (Alrinor.Sprout.Data.ShapeFile) uses for multipatch solids.
        Figure,

        // Name that 136 (Alrinor.Sprout.Data.Gml) uses: the code of technical points (ArcGIS import).
        TechnicalPoint,

        // Names that 056 (Alrinor.Sprout.Data.ShapeFile) export uses: line/area and alignment rows, the image folder,
        // a code taken from a construction point.
        LineArea,
        Alignment,
        Image,
        ConstructionPoint,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        UnknownCode,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Permanent,
        Rule,
        CodeList,
        CodeledFeature,
        EmbeddedCode,
        Family,
        ReferencedCode,
        ThreeD,
        Api,
        ClosedLine,
        CurveAbstract,
        CurveArc,
        CurveCircular,
        OpenLine,
        Surface,
        Text,
        EndOfLine,
        Entity,
        General,
        boolean,
        integer,
        real,
        FreeCode,
        Polygon,
        Volume,
        AllTypes,
        LogicalOperator,
        Measurement,
        Attribute,
        Lines,
        Id,
        Unknown,
        Domain,
        Dynamic,
        LineCode,
        PointCode,
        PossibleFeature
    }

    /// <summary>
    /// Implicit values follow declaration order (None is 0), so inserting a member shifts every
    /// later value.
    /// </summary>
    public enum StringableCode
    {
        None,
        Line,
        Area,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        Stringable,
        NonStringable,
        Unspecified,
        Enable,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        Point,
        PolyLine,
        Shape,
        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Alphanumeric,
        Numeric,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        Arc,
        Count,
        Normal,
        OpenArea,
        OpenLine,
        Text,
        LineString,
        LineWork,
        Symbol,
        Polygon,
        Start,
        End,
        Closed,
        Code,
        Open
    }

    public enum CodeAttributeKind
    {
        Normal,
        Mandatory,
        Fixed,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        ReadWrite,

        // Names that 117 (Alrinor.Sprout.Data.Idex) uses.
        Automatic,
        Manual,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        User,

        // Name that 136 (Alrinor.Sprout.Data.Gml) uses: a value computed from the geometry, not edited.
        DerivedFromGeometry,
        AppendOnce,
        PickList,
        Read,
        Optional,
        Required,
        Constant
    }
    /// <summary>
    /// Undefined comes first and is 0, so an unset field of this type reads as Undefined.
    /// </summary>
    public enum CodeAttributeType
    {
        Undefined,
        Text,
        Cardinal,
        Real,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        Enum,

        // Names that 117 (Alrinor.Sprout.Data.Idex) uses.
        Int,
        Date,
        Char,
        None,

        // Name that 097 (Alrinor.Sprout.Windows.Components) uses beside Text.
        String,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Ascii,
        Float,
        Double,
        NumericArea,
        NumericLine,
        FloatingElement,
        Integer,
        IntegerElement,
        StringElement,
        tInt,
        tReal,
        tText,
        tVoid,
        Unsupported,
        Unknown
    }
    public enum CodeAttributePhysicalQuantity
    {
        Undefined,
        Length,
        Mass,
        Time,
        ModifiedJulianDate,
        Temperature,
        Area,
        Volume,
        Speed,
        PlaneAngle,
        SolidAngle,
        Pressure,
        RelativeHumidity

    }
    /// <summary>
    /// Flags enum, so values combine with bitwise OR and are tested by bit. None is 0, so a new
    /// member needs the next unused power of two, not the next integer.
    /// </summary>
    [Flags]
    public enum CodeGroupFlags
    {
        None = 0,
        Default = 1
    }

    /// <summary>
    /// Undefined is 0, so an unset region reads as Undefined rather than Range.
    /// </summary>
    public enum CodeAttributeRegion
    {
        Undefined,
        Range,
        Choicelist,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        General,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Between1And99,
        Choice,
        Closed,
        FreeForType,
        None,
        Open,
        RadianRange,
        UseRange,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Graphics,
        Text,
        // Names that 048 (Alrinor.Sprout.Windows.Components.Backstage) uses.
        Identifier,
        FieldCode,
        Unspecified,
        Unknown,
        List,
        Choiced
    }
}
