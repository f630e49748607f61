using System.Windows.Media;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    /// <summary>A map point at a WGS84 ellipsoidal point (X latitude, Y longitude in degrees, as MapPolyline reads them).</summary>
    public partial class MapPoint
    {
        public MapPoint(string label, IPoint2 point, Color color)
            : this(label, point.GetX(), point.GetY(), color)
        {
        }
    }
}
