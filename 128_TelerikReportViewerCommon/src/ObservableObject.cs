/*
 * Base for view models that raise INotifyPropertyChanged notifications by property name.
 */
namespace Telerik.ReportViewer.Common
{
using System.ComponentModel;

public class ObservableObject : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
        // Copying the handler first means an unsubscribe between the null check and the call
        // cannot leave a null delegate to invoke.
        var changedEvent = this.PropertyChanged;

        if (null != changedEvent)
        {
            changedEvent(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
}
