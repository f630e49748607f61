// Stands in for Telerik's map Location: a latitude/longitude pair in degrees, and the map's pixel/geographic conversions.
using System;
using System.Windows;

namespace Telerik.Windows.Controls.Map
{
    public struct Location
    {
        /// <summary>No location: a line's break between two parts.</summary>
        public static readonly Location Empty = new Location(double.NaN, double.NaN);

        public Location(double latitude, double longitude)
        {
            this.Latitude = latitude;
            this.Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public bool IsEmpty => double.IsNaN(this.Latitude) || double.IsNaN(this.Longitude);

        /// <summary>The geographic location under a pixel of the map control (pixels from its top-left corner).</summary>
        public static Location GetCoordinates(RadMap map, Point pixel)
        {
            var reference = map.SpatialReference;
            var center = reference.GeographicToLogical(map.Center);
            var world = map.WorldPixelSize;
            var logical = new Point(center.X + (pixel.X - map.ActualWidth / 2) / world,
                                    center.Y + (pixel.Y - map.ActualHeight / 2) / world);
            return reference.LogicalToGeographic(logical);
        }

        /// <summary>The pixel of the map control (from its top-left corner) that shows a logical point (0..1 over the world).</summary>
        public static Point LogicalToPixel(RadMap map, Point logical)
        {
            var center = map.SpatialReference.GeographicToLogical(map.Center);
            var world = map.WorldPixelSize;
            return new Point((logical.X - center.X) * world + map.ActualWidth / 2,
                             (logical.Y - center.Y) * world + map.ActualHeight / 2);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", this.Latitude, this.Longitude);
        }
    }
}
