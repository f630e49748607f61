// Stands in for Telerik's map SpatialReference: a projection's parameters; the conversions are spherical Mercator unless a subclass overrides them.
using System;
using System.Windows;

namespace Telerik.Windows.Controls.Map
{
    public class SpatialReference : ISpatialReference
    {
        /// <summary>Kilometres per degree along a great circle of the WGS84 sphere (radius 6378.137 km).</summary>
        protected const double KilometersPerDegree = 2 * Math.PI * 6378.137 / 360;

        public SpatialReference()
        {
            this.AngularUnitOfMeasurement = Math.PI / 180;
            this.ScaleX = 1 / (2 * Math.PI);
            this.ScaleY = -1 / (2 * Math.PI);
            this.OffsetX = 0.5;
            this.OffsetY = 0.5;
            this.MinLatitude = -85.05112878;
            this.MaxLatitude = 85.05112878;
            this.MinLongitude = -180;
            this.MaxLongitude = 180;
        }

        public string GeoGcs { get; set; }

        public string Datum { get; set; }

        public string UnitAuthority { get; set; }

        public double SpheroidRadius { get; set; }

        public double SpheroidFlattening { get; set; }

        public double Primem { get; set; }

        public double AngularUnitOfMeasurement { get; set; }

        public double FalseEasting { get; set; }

        public double FalseNorthing { get; set; }

        public double CentralMeridian { get; set; }

        public double LatitudeOfOrigin { get; set; }

        public double ScaleX { get; set; }

        public double ScaleY { get; set; }

        public double OffsetX { get; set; }

        public double OffsetY { get; set; }

        public double MinLatitude { get; set; }

        public double MaxLatitude { get; set; }

        public double MinLongitude { get; set; }

        public double MaxLongitude { get; set; }

        public virtual Point GeographicToLogical(Location geographicPoint)
        {
            var latitude = Math.Max(this.MinLatitude, Math.Min(this.MaxLatitude, geographicPoint.Latitude)) * this.AngularUnitOfMeasurement;
            var y = Math.Log(Math.Tan(Math.PI / 4 + latitude / 2));
            return new Point(geographicPoint.Longitude * this.AngularUnitOfMeasurement * this.ScaleX + this.OffsetX, y * this.ScaleY + this.OffsetY);
        }

        public virtual Location LogicalToGeographic(Point logicalPoint)
        {
            var y = (logicalPoint.Y - this.OffsetY) / this.ScaleY;
            var latitude = 2 * Math.Atan(Math.Exp(y)) - Math.PI / 2;
            return new Location(latitude / this.AngularUnitOfMeasurement, (logicalPoint.X - this.OffsetX) / this.ScaleX / this.AngularUnitOfMeasurement);
        }

        public virtual Size GetSizeInKilometers(Location basePoint, Size size)
        {
            return new Size(size.Width * KilometersPerDegree * Math.Cos(basePoint.Latitude * Math.PI / 180), size.Height * KilometersPerDegree);
        }

        public virtual Size GetSizeInReferenceUnits(Location basePoint, Size size)
        {
            return new Size(size.Width / KilometersPerDegree / Math.Cos(basePoint.Latitude * Math.PI / 180), size.Height / KilometersPerDegree);
        }
    }
}
