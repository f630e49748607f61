// Stand-in for the native coordinate engine's geoid field-file reader (managed wrapper class of the
// engine, not in the repo). The engine's binary field-file format can't be read here: opening refuses.
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    public sealed class GeoidFieldFile : IGeoidFieldFile, IDisposable
    {
        public GeoidFieldFile(string fullFileName)
        {
            throw new NotSupportedException("The native coordinate engine is not available: cannot read geoid field file " + fullFileName);
        }

        public bool ApplyOnLocalSide { get; }
        public int Columns { get; }
        public DateTime Created { get; }
        public string Description { get; }
        public IEllipsoid Ellipsoid { get; }
        public bool HasHeightScale { get; }
        public GeoidInterpolationKind InterpolationKind { get; }
        public Vector2D NorthEastCorner { get; }
        public int Rows { get; }
        public Vector2D SouthWestCorner { get; }
        public double SpacingEastWest { get; }
        public double SpacingNorthSouth { get; }
        public CoordinateSystemKind SystemKind { get; }

        public double CalculateUndulation(bool isOrthoHeight, double x, double y, double z)
        {
            return double.NaN;
        }

        public void Dispose()
        {
        }
    }
}
