/*
 * Carries the settings for a field-file conversion as a plain mutable object: the interpolation
 * kind, the grid extent given by its south-west and north-east corners, the east-west and
 * north-south spacing, and the target file name. Nothing is validated or computed here, so values
 * reach the consumer exactly as set.
 */
namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom;

public sealed class CscsFieldFileConverterParam
{

    private CscsInterpolationKind _interpolationKind;

    public CscsInterpolationKind InterpolationKind
    {
        get => this._interpolationKind;
        set => this._interpolationKind = value;
    }

    private Vector2D _northEastCorner;
    /// <summary>Position of the north-east grid corner</summary>
    public Vector2D NorthEastCorner
    {
        get => this._northEastCorner;
        set => this._northEastCorner = value;
    }

    private Vector2D _southWestCorner;
    /// <summary>Position of the south-west grid corner</summary>
    public Vector2D SouthWestCorner
    {
        get => this._southWestCorner;
        set => this._southWestCorner = value;
    }

    /// <summary>
    /// With no constructor, both spacings start at 0.0, unlike the geoid parameter set, which
    /// starts them at NaN.
    /// </summary>
    private double _spacingEastWest;
    public double SpacingEastWest
    {
        get => this._spacingEastWest;
        set => this._spacingEastWest = value;
    }

    private double _spacingNorthSouth;
    public double SpacingNorthSouth
    {
        get => this._spacingNorthSouth;
        set => this._spacingNorthSouth = value;
    }

    private string _targetFilename;

    public string TargetFilename
    {
        get => this._targetFilename;
        set => this._targetFilename = value;
    }
}
