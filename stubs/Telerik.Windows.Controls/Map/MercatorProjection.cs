// Stands in for Telerik's map MercatorProjection: the spherical Mercator projection of web tile servers.
namespace Telerik.Windows.Controls.Map
{
    public class MercatorProjection : SpatialReference
    {
    }
}
