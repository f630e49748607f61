using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.GridConfiguration
{
    /// <summary>
    /// Advanced interface of the <see cref="ITypedGridConfigurationProvider"/>.
    /// This interface is introduced as part of Bug 137780 to define the event when the hidden columns are modified.
    /// </summary>
    internal interface IAdvancedGridConfigurationProvider
    {
        /// <summary>
        /// Occurs when list of hidden columns has changed.
        /// </summary>
        event System.EventHandler HiddenColumnsChanged;
        /// <summary>
        /// Gets the hidden columns. The values are the view names.
        /// </summary>
        IEnumerable<string> HiddenColumns { get; }
        /// <summary>
        /// Gets the key.
        /// </summary>
        string Key { get; }
    }
}
