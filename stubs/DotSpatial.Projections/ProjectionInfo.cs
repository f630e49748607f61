// Stand-in for DotSpatial.Projections.ProjectionInfo (DotSpatial is not served on NuGet here):
// the projection of an EPSG code, built on the served ProjNET for the codes it knows
// (4326 geographic WGS84, 3857/900913 web mercator, 32601-32660/32701-32760 WGS84 UTM), or of an
// ESRI .prj (WKT) text read by ProjNET, with its projection parameters.
using System;
using ProjNet.CoordinateSystems;

namespace DotSpatial.Projections
{
    public class ProjectionInfo
    {
        /// <summary>
        /// An EPSG-built projection sets only its name, authority, lat/lon flag, spheroid radius
        /// and unit size; Transform, Unit, Zone, IsSouth, ScaleFactor and the projection parameters
        /// stay unset. DotSpatial fills these from the code's proj4 definition: for 32733 it gives
        /// Zone 33 and IsSouth true.
        /// </summary>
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

        public ProjectionInfo()
        {
        }

        private ProjectionInfo(CoordinateSystem coordinateSystem)
        {
            this.CoordinateSystem = coordinateSystem;
            this.Name = coordinateSystem.Name;
            this.IsLatLon = coordinateSystem is GeographicCoordinateSystem;
            var geographic = coordinateSystem as GeographicCoordinateSystem ?? (coordinateSystem as ProjectedCoordinateSystem)?.GeographicCoordinateSystem;
            var datum = geographic.HorizontalDatum;
            var ellipsoid = datum.Ellipsoid;
            var spheroid = new Spheroid(ellipsoid.SemiMajorAxis) { Name = ellipsoid.Name, InverseFlattening = ellipsoid.InverseFlattening, PolarRadius = ellipsoid.SemiMinorAxis };
            var wgs84 = datum.Wgs84Parameters;
            this.GeographicInfo = new GeographicInfo(new Datum(spheroid) { Name = datum.Name, ToWGS84 = wgs84 == null ? null : new[] { wgs84.Dx, wgs84.Dy, wgs84.Dz, wgs84.Ex, wgs84.Ey, wgs84.Ez, wgs84.Ppm } })
            {
                Name = geographic.Name
            };
            if (coordinateSystem is ProjectedCoordinateSystem projected)
            {
                this.to_meter = projected.LinearUnit.MetersPerUnit;
                this.Unit = new LinearUnit { Name = projected.LinearUnit.Name, Meters = projected.LinearUnit.MetersPerUnit };
                var projection = projected.Projection;
                this.Transform = new Transform { Name = projection.ClassName };
                this.FalseEasting = Parameter(projection, "false_easting");
                this.FalseNorthing = Parameter(projection, "false_northing");
                this.LatitudeOfOrigin = Parameter(projection, "latitude_of_origin");
                this.LongitudeOfCenter = Parameter(projection, "longitude_of_center");
                this.CentralMeridian = Parameter(projection, "central_meridian");
                this.ScaleFactor = Parameter(projection, "scale_factor") ?? 1.0;
                this.StandardParallel1 = Parameter(projection, "standard_parallel_1");
                this.StandardParallel2 = Parameter(projection, "standard_parallel_2");
                this.alpha = Parameter(projection, "azimuth");
            }
        }

        public string Authority { get; }

        public int AuthorityCode { get; }

        public GeographicInfo GeographicInfo { get; }

        public bool IsLatLon { get; }

        public bool NoDefs { get; set; }

        public Transform Transform { get; }

        public LinearUnit Unit { get; }

        public double? FalseEasting { get; }

        public double? FalseNorthing { get; }

        public double? LatitudeOfOrigin { get; }

        public double? LongitudeOfCenter { get; }

        public double? CentralMeridian { get; }

        public double ScaleFactor { get; }

        public double? StandardParallel1 { get; }

        public double? StandardParallel2 { get; }

        // ReSharper disable once InconsistentNaming (name of the library's member)
        public double? alpha { get; }

        /// <summary>The UTM zone; an ESRI text gives none.</summary>
        public int? Zone { get; }

        public bool IsSouth { get; }

        public bool IsValid => this.CoordinateSystem != null;

        public string Name { get; }

        // ReSharper disable once InconsistentNaming (name of the library's member)
        public double? to_meter { get; }

        internal CoordinateSystem CoordinateSystem { get; }

        /// <summary>Reads the projection of an ESRI .prj (WKT) text; throws for a text that cannot be read.</summary>
        public static ProjectionInfo FromEsriString(string esriString)
        {
            return new ProjectionInfo(new CoordinateSystemFactory().CreateFromWkt(esriString));
        }

        private static double? Parameter(IProjection projection, string name)
        {
            for (var i = 0; i < projection.NumParameters; i++)
            {
                var parameter = projection.GetParameter(i);
                if (string.Equals(parameter.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return parameter.Value;
                }
            }

            return null;
        }

        /// <summary>Creates the projection of an EPSG code; throws for a code that cannot be built.</summary>
        public static ProjectionInfo FromEpsgCode(int epsgCode)
        {
            CoordinateSystem cs;
            // Only 4326, 3857/900913 and the WGS84 UTM zones are built here, and any other code
            // throws ArgumentOutOfRangeException. DotSpatial's FromEpsgCode looks the code up in
            // its much larger built-in table of EPSG definitions.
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
