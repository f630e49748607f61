// Stands in for Telerik's map shape pieces (PathData with its geometry and fill, EllipseGeometryData, MapShapeFill, MapRectangle):
// their values only; the stand-in map draws none of them.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Telerik.Windows.Controls.Map
{
    public class MapShapeFill
    {
        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }
    }

    public class EllipseGeometryData : DependencyObject
    {
        public Location Center { get; set; }

        /// <summary>Radii in the map's reference units (degrees).</summary>
        public double RadiusX { get; set; }

        public double RadiusY { get; set; }
    }

    public class PathData : DependencyObject
    {
        public PathData()
        {
            this.ActiveShapeFill = new MapShapeFill();
        }

        public EllipseGeometryData Data { get; set; }

        public MapShapeFill ActiveShapeFill { get; set; }
    }

    public class MapRectangle : Control
    {
        public Location Location { get; set; }

        /// <summary>The geographic box the rectangle covers: Location is its north-west corner, Width/Height in kilometres.</summary>
        public LocationRect GeographicalBounds
        {
            get
            {
                var size = new MercatorProjection().GetSizeInReferenceUnits(this.Location, new Size(double.IsNaN(this.Width) ? 0 : this.Width, double.IsNaN(this.Height) ? 0 : this.Height));
                return new LocationRect(this.Location, new Location(this.Location.Latitude - size.Height, this.Location.Longitude + size.Width));
            }
        }
    }

    public enum MouseBehavior
    {
        None,
        Center,
        ZoomToPoint,
        Drag,
        Select
    }

    public enum MouseSelectionMode
    {
        None,
        RaiseEvent,
        ZoomToSelection
    }
}
