/*
 * Converts between geographic coordinates and the map's logical plane by scaling and offsetting
 * longitude and latitude linearly, and converts sizes between degrees and kilometers with fixed
 * per-degree factors.
 */
using System;
using System.Windows;
using Telerik.Windows.Controls.Map;

namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    internal class BaseMapProjection : SpatialReference
    {
        public override Point GeographicToLogical(Location geographicPoint)
        {
            // With the provider's settings, longitude 180 gives 180·π/180·0.159+0.5 = 1 and
            // longitude -180 gives 0.
            Point point = new Point(geographicPoint.Longitude * AngularUnitOfMeasurement * ScaleX + OffsetX,
                geographicPoint.Latitude * AngularUnitOfMeasurement * ScaleY + OffsetY);

            // Only the upper bound of Y is clamped.
            if (point.Y > 1) point.Y = 1;

            return point;
        }

        public override System.Windows.Size GetSizeInKilometers(Location basePoint, System.Windows.Size size)
        {
            // Width uses 110 km per degree scaled by cos(latitude); height uses 60 × 1.852 km per
            // degree.
            return new System.Windows.Size(
                size.Width * (110.0 * System.Math.Cos(basePoint.Latitude * System.Math.PI / 180.0)),
                size.Height * 1.852 * 60.0);
        }

        public override System.Windows.Size GetSizeInReferenceUnits(Location basePoint, System.Windows.Size size)
        {
            return new System.Windows.Size(
                size.Width / 110.0 / System.Math.Cos(basePoint.Latitude * System.Math.PI / 180.0),
                size.Height / 1.852 / 60.0);
        }

        public override Location LogicalToGeographic(Point logicalPoint)
        {
            // The Location constructor takes latitude first; 57.2957... converts radians back to
            // degrees.
            return new Location(
                (logicalPoint.Y - OffsetY) * 57.2957795130823 / ScaleY,
                (logicalPoint.X - OffsetX) * 57.2957795130823 / ScaleX);
        }
    }
}
