// Stands in for Telerik's map MapProviderBase: what a map control asks of its provider (the projection).
namespace Telerik.Windows.Controls.Map
{
    public abstract class MapProviderBase
    {
        public abstract ISpatialReference SpatialReference { get; }
    }
}
