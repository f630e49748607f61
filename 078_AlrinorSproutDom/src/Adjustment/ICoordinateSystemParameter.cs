namespace Alrinor.Sprout.Dom.Adjustment

{
using Alrinor.Sprout.Dom.CoordinateSystems;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="ICoordinateSystemParameter"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(CoordinateSystemParameterMetadata))]
public interface ICoordinateSystemParameter : IMetadataProvider, IEquatable<ICoordinateSystemParameter>
{
        ICoordinateReferenceSystem CRS { get; set; }
        IEllipsoid LocalEllipsoid { get; set; }
        double ShiftX { get; set; }
        ParameterUsage ShiftXUsage { get; set; }
        double ShiftY { get; set; }
        ParameterUsage ShiftYUsage { get; set; }
        double ShiftZ { get; set; }
        ParameterUsage ShiftZUsage { get; set; }
        double RotationX { get; set; }
        ParameterUsage RotationXUsage { get; set; }
        double RotationY { get; set; }
        ParameterUsage RotationYUsage { get; set; }
        double RotationZ { get; set; }
        ParameterUsage RotationZUsage { get; set; }
        double ScaleFactor { get; set; }
        ParameterUsage ScaleFactorUsage { get; set; }
}
}
