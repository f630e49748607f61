/*
 * Holds the inputs for converting a geoid field file: grid extent and spacing, plus a description,
 * the ellipsoid, the coordinate system kind and whether the models apply on the local side. Every
 * property is a plain field accessor with no checks. The constructor sets only the two spacings.
 */
namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom;

public sealed class GeoidFieldFileConverterParam
{

    private bool _applyOnLocalSide;
    /// <summary>Indicates whether the models shall be considered to be valid on the local side</summary>
    public bool ApplyOnLocalSide
    {
        get => this._applyOnLocalSide;
        set => this._applyOnLocalSide = value;
    }

    private string _description;

    public string Description
    {
        get => this._description;
        set => this._description = value;
    }

    /// <summary>
    /// This is a reference-type field with no initializer, so it stays null until a caller assigns
    /// an ellipsoid.
    /// </summary>
    private IEllipsoid _ellipsoid;

    public IEllipsoid Ellipsoid
    {
        get => _ellipsoid;
        set => _ellipsoid = value;
    }

    private GeoidInterpolationKind _interpolationKind;

    public GeoidInterpolationKind InterpolationKind
    {
        get => _interpolationKind;
        set => _interpolationKind = value;
    }

    private Vector2D _northEastCorner;
    /// <summary>Position of the north-east grid corner</summary>
    public Vector2D NorthEastCorner
    {
        get => _northEastCorner;
        set => _northEastCorner = value;
    }

    private Vector2D _southWestCorner;
    /// <summary>Position of the south-west grid corner</summary>
    public Vector2D SouthWestCorner
    {
        get => _southWestCorner;
        set => _southWestCorner = value;
    }

    private double _spacingEastWest;
    public double SpacingEastWest
    {
        get => _spacingEastWest;
        set => _spacingEastWest = value;
    }

    private double _spacingNorthSouth;
    public double SpacingNorthSouth
    {
        get => _spacingNorthSouth;
        set => _spacingNorthSouth = value;
    }

    private CoordinateSystemKind _systemKind;

    public CoordinateSystemKind SystemKind
    {
        get => _systemKind;
        set => _systemKind = value;
    }

    private string _targetFilename;

    public string TargetFilename
    {
        get => _targetFilename;
        set => _targetFilename = value;
    }

    /// <summary>
    /// Both spacings start as NaN instead of 0. Arithmetic with NaN yields NaN and == never matches
    /// it, so code reading them has to test with double.IsNaN. The other fields keep their
    /// defaults: false, null, and each enum's zero value.
    /// </summary>
    public GeoidFieldFileConverterParam()
    {
        this.SpacingEastWest = double.NaN;
        this.SpacingNorthSouth = double.NaN;
    }
}
