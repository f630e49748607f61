// Stands in for Telerik's map LocationRect: the geographic box spanned by two corners, its corners and centre, its size in kilometres
// and the zoom level that fits it in a map control.
using System;
using System.Windows;

namespace Telerik.Windows.Controls.Map
{
    public class LocationRect
    {
        public LocationRect(Location corner1, Location corner2)
        {
            this.North = Math.Max(corner1.Latitude, corner2.Latitude);
            this.South = Math.Min(corner1.Latitude, corner2.Latitude);
            this.East = Math.Max(corner1.Longitude, corner2.Longitude);
            this.West = Math.Min(corner1.Longitude, corner2.Longitude);
        }

        public double North { get; }

        public double South { get; }

        public double East { get; }

        public double West { get; }

        /// <summary>The map whose projection measures the box; without one, Width and Height are in degrees.</summary>
        public RadMap MapControl { get; set; }

        public Location Northwest => new Location(this.North, this.West);

        public Location Northeast => new Location(this.North, this.East);

        public Location Southwest => new Location(this.South, this.West);

        public Location Southeast => new Location(this.South, this.East);

        public bool IsEmpty => this.North == this.South && this.East == this.West;

        public Location Center => new Location((this.North + this.South) / 2, (this.East + this.West) / 2);

        public double Width => this.SizeInKilometers().Width;

        public double Height => this.SizeInKilometers().Height;

        /// <summary>The largest zoom level at which the whole box fits in the map control.</summary>
        public int ZoomLevel
        {
            get
            {
                var map = this.MapControl;
                if (map == null) return 1;
                var reference = map.SpatialReference;
                var nw = reference.GeographicToLogical(this.Northwest);
                var se = reference.GeographicToLogical(this.Southeast);
                var dx = Math.Abs(se.X - nw.X);
                var dy = Math.Abs(se.Y - nw.Y);
                var zoom = map.MaxZoomLevel;
                while (zoom > map.MinZoomLevel && (dx * RadMap.TilePixels * Math.Pow(2, zoom) > map.ActualWidth || dy * RadMap.TilePixels * Math.Pow(2, zoom) > map.ActualHeight))
                {
                    zoom--;
                }

                return zoom;
            }
        }

        private Size SizeInKilometers()
        {
            var degrees = new Size(this.East - this.West, this.North - this.South);
            var map = this.MapControl;
            return map == null ? degrees : map.SpatialReference.GetSizeInKilometers(this.Center, degrees);
        }
    }
}
