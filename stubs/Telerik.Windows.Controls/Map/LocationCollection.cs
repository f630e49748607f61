// Stands in for Telerik's map LocationCollection: an observable list of locations (a polyline's points).
using System.Collections.ObjectModel;

namespace Telerik.Windows.Controls.Map
{
    public class LocationCollection : ObservableCollection<Location>
    {
    }
}
