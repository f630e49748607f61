/*
 * Keeps a shared registry of dock panes by id and lets callers query and toggle their visibility.
 * It raises PaneStateChanged when a toggle is requested and again when the pane itself reports a
 * state change. All registry access runs under one lock on a single lazily created instance.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Alrinor.Sprout.Windows.Events;

namespace Alrinor.Sprout.Windows
{
    public class DockPaneManager : IDockPaneManager
    {
        private static readonly Lazy<DockPaneManager> instance;
        private readonly Dictionary<string, Telerik.Windows.Controls.RadPane> availablePanes = new Dictionary<string, Telerik.Windows.Controls.RadPane>();
        private readonly object lockObject = new object();

        public event EventHandler PaneStateChanged = delegate { };

        DockPaneManager()
        {
        }

        static DockPaneManager()
        {
            DockPaneManager.instance = new Lazy<DockPaneManager>(() => new DockPaneManager());
        }

        public static IDockPaneManager Instance
        {
            get { return DockPaneManager.instance.Value; }
        }

        /// <summary>
        /// Null means no pane is registered under the id, as distinct from a hidden pane.
        /// </summary>
        public bool? IsVisible(string paneId)
        {
            lock (this.lockObject)
            {
                if (!this.availablePanes.ContainsKey(paneId) || this.availablePanes[paneId] == null)
                {
                    return null;
                }

                return this.availablePanes[paneId].IsVisible;
            }
        }

        public void Register(object pane, string paneId)
        {
            lock (this.lockObject)
            {
                // A later registration overwrites an earlier one. An object that is not a RadPane
                // is stored as null, which the other methods treat as not registered.
                this.availablePanes[paneId] = pane as Telerik.Windows.Controls.RadPane;
            }
        }

        public void SetPaneVisibility(string paneKey, bool isVisible)
        {
            lock (this.lockObject)
            {
                if (!this.availablePanes.ContainsKey(paneKey) || this.availablePanes[paneKey] == null)
                {
                    return;
                }

                if (isVisible)
                {
                    // The callback is attached before the change so that the pane's own
                    // StateChanged reaches listeners, and it removes itself after firing once.
                    this.availablePanes[paneKey].StateChanged += this.PaneStateChangedCallback;
                    this.availablePanes[paneKey].IsHidden = false;
                    this.availablePanes[paneKey].IsActive = true;
                }
                else
                {
                    this.availablePanes[paneKey].StateChanged += this.PaneStateChangedCallback;
                    this.availablePanes[paneKey].IsHidden = true;
                }

                // Raised at once, inside the lock, even though the pane may report its change
                // later.
                this.PaneStateChanged(this, EventArgs.Empty);
            }
        }

        private void PaneStateChangedCallback(object sender, RoutedEventArgs e)
        {
            this.PaneStateChanged(this, EventArgs.Empty);
            var pane = sender as Telerik.Windows.Controls.RadPane;
            if (pane != null)
            {
                // Detaching here makes each subscription fire once per toggle.
                pane.StateChanged -= this.PaneStateChangedCallback;
            }
        }
    }
}
