// Stands in for Telerik's map DistanceUnit: the unit a map's scale is shown in.
namespace Telerik.Windows.Controls.Map
{
    public enum DistanceUnit
    {
        Kilometer,
        Mile
    }
}
