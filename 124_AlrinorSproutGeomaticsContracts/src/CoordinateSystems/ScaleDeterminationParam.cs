/*
 * Describes a scale determination by kind, a technical point, a height and a resulting scale. It
 * can also nest two further instances of its own type for the grid part and the height part. Those
 * nested references start null, so the structure is only as deep as callers build it.
 */
namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

using Alrinor.Sprout.Dom;

public sealed class ScaleDeterminationParam
{

    private ScaleDeterminationParam _gridScaleDeterminationParam;
    public ScaleDeterminationParam GridScaleDeterminationParam
    {
        get => this._gridScaleDeterminationParam;
        set => this._gridScaleDeterminationParam = value;
    }

    private double _height;
    public double Height
    {
        get => this._height;
        set => this._height = value;
    }

    private ScaleDeterminationParam _heightScaleDeterminationParam;
    public ScaleDeterminationParam HeightScaleDeterminationParam
    {
        get => this._heightScaleDeterminationParam;
        set => this._heightScaleDeterminationParam = value;
    }

    private ScaleDeterminationKind _kind;
    public ScaleDeterminationKind Kind
    {
        get => this._kind;
        set => this._kind = value;
    }

    private ITechnicalPoint _point;
    public ITechnicalPoint Point
    {
        get => this._point;
        set => this._point = value;
    }

    private double _scale;
    public double Scale
    {
        get => this._scale;
        set => this._scale = value;
    }
    /// <summary>
    /// Scale starts at 1.0, the factor that leaves distances unchanged, rather than at 0.
    /// </summary>
    public ScaleDeterminationParam() 
    {
        this.Scale = 1.0;
    }
}
