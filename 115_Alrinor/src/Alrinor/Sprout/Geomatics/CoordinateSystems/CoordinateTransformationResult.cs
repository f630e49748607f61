namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

    /// <summary>
    /// A position with its coordinates in the WGS84 and local systems, converted on demand by the
    /// transformation set's evaluator. Without an evaluator only the position's own system is known.
    /// Grid values are northing (X) and easting (Y); ellipsoidal ones latitude, longitude and height.
    /// </summary>
    public sealed class CoordinateTransformationResult : ICoordinateTransformationResult
    {
        /// <summary>The result for no position: every value is unknown (NaN, no converted positions).</summary>
        public static readonly CoordinateTransformationResult Empty = new CoordinateTransformationResult(null, null, false, false);

        private readonly IPosition position;
        private readonly ITransformationSetEvaluator evaluator;
        private readonly bool hasGeoidModel;

        public CoordinateTransformationResult(IPosition position, ITransformationSetEvaluator evaluator, bool hasGeoidModel, bool hasCscsModel)
        {
            this.position = position;
            this.evaluator = evaluator;
            this.hasGeoidModel = hasGeoidModel;
        }

        public IPosition WGS84CartesianPosition => ToCRS(new CoordinateReferenceSystem(GeodeticDatumKind.WGS84, CoordinateSystemKind.Cartesian, HeightKind.Ellipsoidal));
        public IPosition WGS84EllipsoidalPosition => ToCRS(new CoordinateReferenceSystem(GeodeticDatumKind.WGS84, CoordinateSystemKind.Ellipsoidal, HeightKind.Ellipsoidal));
        public IPosition LocalCartesianPosition => ToCRS(new CoordinateReferenceSystem(GeodeticDatumKind.Local, CoordinateSystemKind.Cartesian, HeightKind.Ellipsoidal));
        public IPosition LocalEllipsoidalPosition => ToCRS(new CoordinateReferenceSystem(GeodeticDatumKind.Local, CoordinateSystemKind.Ellipsoidal, HeightKind.Ellipsoidal));
        public IPosition LocalGridPosition => ToCRS(new CoordinateReferenceSystem(GeodeticDatumKind.Local, CoordinateSystemKind.Grid, HeightKind.Ellipsoidal));

        public bool IsConvertibleToWGS84 => null != WGS84CartesianPosition;

        public double WGS84CartesianX => X(WGS84CartesianPosition);
        public double WGS84CartesianY => Y(WGS84CartesianPosition);
        public double WGS84CartesianZ => Z(WGS84CartesianPosition);
        public double WGS84Latitude => X(WGS84EllipsoidalPosition);
        public double WGS84Longitude => Y(WGS84EllipsoidalPosition);
        public double WGS84EllipsoidalHeight => Z(WGS84EllipsoidalPosition);
        public double CartesianX => X(LocalCartesianPosition);
        public double CartesianY => Y(LocalCartesianPosition);
        public double CartesianZ => Z(LocalCartesianPosition);
        public double Latitude => X(LocalEllipsoidalPosition);
        public double Longitude => Y(LocalEllipsoidalPosition);
        // A height is the same in the grid and the ellipsoidal system of the local datum.
        public double EllipsoidalHeight => Z(LocalEllipsoidalPosition ?? LocalGridPosition);
        public double Northing => X(LocalGridPosition);
        public double Easting => Y(LocalGridPosition);

        public double GeoidSeparation
        {
            get
            {
                double undulation = (null != this.position) ? this.position.Undulation : double.NaN;
                if (double.IsNaN(undulation) && this.hasGeoidModel && null != this.position)
                {
                    this.evaluator.TryCalculateUndulation(this.position, out undulation);
                }
                return undulation;
            }
        }

        // With no geoid separation known the two heights are not told apart (as ToCRS does).
        public double OrthometricHeight => EllipsoidalHeight - (double.IsNaN(GeoidSeparation) ? 0 : GeoidSeparation);

        public double OrthometricOrEllipsoidalHeight => this.hasGeoidModel ? OrthometricHeight : EllipsoidalHeight;

        public IPosition ToCRS(ICoordinateReferenceSystem crs)
        {
            if (null == this.position || null == crs)
            {
                return null;
            }
            if (null != this.position.CRS && this.position.CRS.GeodeticDatumAndCoordinateSystemEquals(crs))
            {
                // Only the height kind may differ: the height moves by the geoid separation, or stays
                // when none is known (a local grid point without a transformation set keeps its ordinates).
                double n = GeoidSeparation;
                if (this.position.CRS.HeightKind == crs.HeightKind || double.IsNaN(n))
                {
                    return this.position;
                }
                return new Position(crs, this.position.X, this.position.Y, this.position.Z + (crs.HeightKind == HeightKind.Orthometric ? -n : n), this.position.Dimension);
            }
            IPosition output;
            return (null != this.evaluator && this.evaluator.ConvertCoordinates(this.position, crs, out output)) ? output : null;
        }

        private static double X(IPosition p) => (null != p) ? p.X : double.NaN;
        private static double Y(IPosition p) => (null != p) ? p.Y : double.NaN;
        private static double Z(IPosition p) => (null != p) ? p.Z : double.NaN;
    }
}
