// Stands in for Telerik's map ISpatialReference: the projection between geographic locations and logical points (0..1 over the world).
using System.Windows;

namespace Telerik.Windows.Controls.Map
{
    public interface ISpatialReference
    {
        Point GeographicToLogical(Location geographicPoint);

        Location LogicalToGeographic(Point logicalPoint);

        Size GetSizeInKilometers(Location basePoint, Size size);

        Size GetSizeInReferenceUnits(Location basePoint, Size size);
    }
}
