// Stand-in for DotSpatial.Projections.ProjectionInfo (DotSpatial is not served on NuGet here):
// the projection of an EPSG code, built on the served ProjNET for the codes it knows
// (4326 geographic WGS84, 3857/900913 web mercator, 32601-32660/32701-32760 WGS84 UTM).
using System;
using ProjNet.CoordinateSystems;

namespace DotSpatial.Projections
{
    public class ProjectionInfo
    {
        private ProjectionInfo(CoordinateSystem coordinateSystem, int epsgCode)
        {
            this.CoordinateSystem = coordinateSystem;
            this.Authority = "EPSG";
            this.AuthorityCode = epsgCode;
            this.Name = coordinateSystem.Name;
            this.IsLatLon = coordinateSystem is GeographicCoordinateSystem;
            var geographic = coordinateSystem as GeographicCoordinateSystem ?? (coordinateSystem as ProjectedCoordinateSystem)?.GeographicCoordinateSystem;
            this.GeographicInfo = new GeographicInfo(new Datum(new Spheroid(geographic.HorizontalDatum.Ellipsoid.SemiMajorAxis)));
            if (coordinateSystem is ProjectedCoordinateSystem projected)
            {
                this.to_meter = projected.LinearUnit.MetersPerUnit;
            }
        }

        public string Authority { get; }

        public int AuthorityCode { get; }

        public GeographicInfo GeographicInfo { get; }

        public bool IsLatLon { get; }

        public bool IsValid => this.CoordinateSystem != null;

        public string Name { get; }

        // ReSharper disable once InconsistentNaming (name of the library's member)
        public double? to_meter { get; }

        internal CoordinateSystem CoordinateSystem { get; }

        /// <summary>Creates the projection of an EPSG code; throws for a code that cannot be built.</summary>
        public static ProjectionInfo FromEpsgCode(int epsgCode)
        {
            CoordinateSystem cs;
            if (epsgCode == 4326)
                cs = GeographicCoordinateSystem.WGS84;
            else if (epsgCode == 3857 || epsgCode == 900913)
                cs = ProjectedCoordinateSystem.WebMercator;
            else if (epsgCode > 32600 && epsgCode <= 32660)
                cs = ProjectedCoordinateSystem.WGS84_UTM(epsgCode - 32600, true);
            else if (epsgCode > 32700 && epsgCode <= 32760)
                cs = ProjectedCoordinateSystem.WGS84_UTM(epsgCode - 32700, false);
            else
                throw new ArgumentOutOfRangeException(nameof(epsgCode), epsgCode, "The EPSG code is not supported.");
            return new ProjectionInfo(cs, epsgCode);
        }
    }
}
