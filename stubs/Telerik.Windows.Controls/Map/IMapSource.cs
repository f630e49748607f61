// Stands in for Telerik's map IMapSource: one source of a map provider, keyed by its unique id.
using System;

namespace Telerik.Windows.Controls.Map
{
    public interface IMapSource
    {
        string UniqueId { get; }

        event EventHandler InitializeCompleted;

        void Initialize();
    }
}
