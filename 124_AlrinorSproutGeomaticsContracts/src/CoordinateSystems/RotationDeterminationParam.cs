/*
 * Collects the inputs for determining a rotation: the determination kind, two technical points, a
 * reference azimuth, a transformation set and the rotation value itself. The points and the
 * transformation set start null, and the reference azimuth starts at 0. The constructor sets only
 * Rotation and Kind.
 */
namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;

public sealed class RotationDeterminationParam
{

    private ITechnicalPoint _firstPoint;

    public ITechnicalPoint FirstPoint
    {
        get => this._firstPoint;
        set => this._firstPoint = value;
    }

    private RotationDeterminationKind _kind;

    public RotationDeterminationKind Kind
    {
        get => this._kind;
        set => this._kind = value;
    }

    private double _referenceAzimuth;

    public double ReferenceAzimuth
    {
        get => this._referenceAzimuth;
        set => this._referenceAzimuth = value;
    }

    private double _rotation;
    public double Rotation
    {
        get => this._rotation;
        set => this._rotation = value;
    }

    private ITechnicalPoint _secondPoint;

    public ITechnicalPoint SecondPoint
    {
        get => this._secondPoint;
        set => this._secondPoint = value;
    }

    private ITransformationSet _transformationSet;

    public ITransformationSet TransformationSet
    {
        get => this._transformationSet;
        set => this._transformationSet = value;
    }
    /// <summary>
    /// Kind starts as WGS84North. Rotation is set to 0.0, which equals the field's default, so only
    /// the kind differs from a default-constructed object.
    /// </summary>
    public RotationDeterminationParam() 
    {
        this.Rotation = 0.0;
        this.Kind = RotationDeterminationKind.WGS84North;
    }
}
