namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// Constants of the geospatial services: the object types of OGC URNs (urn:ogc:def:objectType:authority:version:code)
    /// and default authorities.
    /// </summary>
    public static class Constants
    {
        public const string GeographicCrs = "crs";
        public const string GeodeticCrs = "geodeticCRS";
        public const string CoordinateSystem = "cs";
        public const string Datum = "datum";
        public const string Ellipsoid = "ellipsoid";
        public const string Axis = "axis";
        public const string PrimeMeridian = "meridian";
        public const string Projection = "projection";
        public const string UnitOfMeasure = "uom";
        public const string Conversion = "conversion";
        public const string ProjectedCrs = "projectedCRS";
        public const string GeocentricCrs = "geocentricCRS";
        public const string VerticalDatum = "verticalDatum";
        public const string VerticalCrs = "verticalCRS";
        public const string OperationMethod = "method";
        public const string Transformation = "coordinateOperation";
        public const string ConcatenatedOperation = "concatenatedOperation";
        public const string EngineeringDatum = "engineeringDatum";
        public const string EngineeringCrs = "engineeringCRS";
        public const string Parameter = "parameter";
        public const string ParameterFile = "parameterFile";
        public const string CompoundCrs = "compoundCRS";
        public const string DerivedProjected = "derivedCRSType";

        /// <summary>
        /// Default authorities of spatial references.
        /// </summary>
        public static class Defaults
        {
            /// <summary>The authority of the web mercator tiling of the WGS84 ellipsoid.</summary>
            public const string GOOGLE = "GOOGLE";
        }
    }
}
