using System;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    /// <summary>
    /// Contains information for the SelectObjectInspectorTab Event.
    /// </summary>
    public sealed class SelectObjectInspectorTabEventArgs : EventArgs
    {
        /// <summary>
        /// Identifier of the tab to show; null unless a handler or sender sets it, and it is not
        /// validated here.
        /// </summary>
        private string tabId;

        /// <summary>
        /// Gets or Sets tabId as a string.
        /// </summary>
        /// <value>Gets or Sets tabId as a string.</value>
        public string TabId
        {
            get
            {
                return this.tabId;
            }
            set
            {
                this.tabId = value;
            }
        }
    }
}
