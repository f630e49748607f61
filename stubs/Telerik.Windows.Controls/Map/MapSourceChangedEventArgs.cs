// Stands in for Telerik's map MapSourceChangedEventArgs: the ids of the provider's source before and after a switch.
using System;

namespace Telerik.Windows.Controls.Map
{
    public class MapSourceChangedEventArgs : EventArgs
    {
        public MapSourceChangedEventArgs(string oldSourceId, string newSourceId)
        {
            this.OldSourceId = oldSourceId;
            this.NewSourceId = newSourceId;
        }

        public string OldSourceId { get; }

        public string NewSourceId { get; }
    }
}
