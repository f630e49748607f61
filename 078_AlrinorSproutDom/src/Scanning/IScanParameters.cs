namespace Alrinor.Sprout.Dom.Scanning
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ScanParametersMetadata))]
    public interface IScanParameters : IMetadataProvider, IEquatable<IScanParameters>
    {
        ScanKind ScanKind { get; set; }
        ScanMode ScanMode { get; set; }
        ScanDirection ScanDirection { get; set; }
        ScanRate ScanRate { get; set; }
        ScanDistanceFilterKind ScanDistanceFilterKind { get; set; }
        double ScanVelocity { get; set; }
        List<IScanDefinitionPoint> ScanDefinitionPoints { get; set; }
        double HorizontalResolution { get; set; }
        double VerticalResolution { get; set; }
        Vector2D FilterDistanceRange { get; set; }
        double ObjectDistance { get; set; }
        int PointReduction { get; set; }
    }

    public enum ScanDirection
    {
        Undefined = 0,
        Horizontal,
        Vertical,
        Invalid = 1,
        None = 2,
        BottomUp = 3,
        TopDown = 4
    }

    public enum ScanDistanceFilterKind
    {
        None,
        Min,
        Max,
        MinMax,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        AlwaysApplyPoints,
        AlwaysRemovePoints,
        ApplyPointsBeyond
    }

    public enum ScanKind
    {
        Undefined,
        Rectangular,
        Polygonal,
        Dome,
        PointList,
        Line,
        Automatic,
        Full2D,
        Full3D,
        FullDome,
        ScanAreaFullDome,
        ScanAreaLine,
        ScanAreaPolygon,
        ScanAreaRectangular,
        ScanCustomized,
        ScanFullDome,
        ScanLines,
        Unknown,
        Simple,
        QuickScan,
        Polygon,
        FullArea,
        HzV,
        RECTANGLE,
        SQUARE
    }

    public enum ScanMode
    {
        Undefined,
        StopAndGo,
        Continuous,
        Invalid,
        None,
        Scanning,
        StopGo,
        StopNGo,
        Unknown,
        StaticMode
    }

    public enum ScanRate
    {
        Undefined,
        Full,
        Middle,
        Low,
        Adaptive,
        Invalid,
        UserDefined,
        Fast,
        Slow,
        Standard,
        Coarse,
        Fine,
        Medium,
        None
    }
}
