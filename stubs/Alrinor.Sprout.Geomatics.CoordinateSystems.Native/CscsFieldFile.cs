// Stand-in for the native coordinate engine's CSCS field-file reader (managed wrapper class of the
// engine, not in the repo). The engine's binary field-file format can't be read here: opening refuses.
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    public sealed class CscsFieldFile : ICscsFieldFile, IDisposable
    {
        public CscsFieldFile(string fullFileName)
        {
            throw new NotSupportedException("The native coordinate engine is not available: cannot read CSCS field file " + fullFileName);
        }

        public CscsCountryKind Country { get; }
        public GeodeticDatumKind DatumKind { get; }
        public CscsModelKind ModelKind { get; }
        public string Name { get; }
        public Vector2D NorthEastCorner { get; }
        public string OriginalFileName { get; }
        public double SpacingEastWest { get; }
        public double SpacingNorthSouth { get; }
        public Vector2D SouthWestCorner { get; }
        public CoordinateSystemKind SystemKind { get; }
        public int Columns { get; }
        public CscsInterpolationKind InterpolationKind { get; }
        public DateTime Created { get; }
        public int Rows { get; }

        public void Dispose()
        {
        }
    }
}
