// Stands in for Telerik.Windows.Data.CollectionChangingEventArgs of Telerik UI for WPF: raised before a collection changes, and lets the handler cancel the change.
using System.ComponentModel;

namespace Telerik.Windows.Data
{
    public class CollectionChangingEventArgs : CancelEventArgs
    {
    }
}
