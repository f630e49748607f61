/*
 * Hands handlers of a layout-loaded event the RadDocking control and the string key it was loaded
 * under, both fixed at construction and exposed read-only.
 */
using System;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Events
{
    public sealed class DockingLayoutLoadedEventArgs : EventArgs
    {
        private readonly RadDocking _docking;
        private readonly string _dockingKey;
        private readonly bool _isVisible;

        /// <summary>
        /// Neither argument is checked, so a null key or docking reaches handlers unchanged.
        /// </summary>
        public DockingLayoutLoadedEventArgs(string key, RadDocking docking)
        {
            this._dockingKey = key;
            this._docking = docking;
        }
        public RadDocking Docking
        {
            get { return _docking; }
        }

        public string DockingKey
        {
            get { return this._dockingKey; }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
        }
    }
}
