/*
 * Implements the dock pane manager interface with no UI, so view models that show or hide panes
 * can run in tests. SetPaneVisibility and SetSilentPaneVisibility record visibility in a
 * dictionary, and IsVisible reads it back. Every other member does nothing or returns false.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.Contracts;

namespace Alrinor.Sprout.Windows.Components.Meshing.Tests
{
    /// <summary>
    /// The docking panes without a window (097's pane manager holds WPF dockings): remembers which panes are shown.
    /// </summary>
    sealed class Panes : Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager
    {
        /// <summary>
        /// Maps each pane key to the visibility last set for it. A key that was never set is
        /// absent, and a later set overwrites the earlier value.
        /// </summary>
        internal readonly Dictionary<string, bool> Visible = new Dictionary<string, bool>();

        /// <summary>
        /// The accessors are empty: subscriptions are dropped and the event is never raised.
        /// </summary>
        public event EventHandler<PaneStateChangedEventArgs> PaneStateChanged { add { } remove { } }

        public void InitPendingPanes(Func<string, bool?> getLastPaneVisiblityState) { }

        /// <summary>
        /// Returns null for a pane that was never set, so a caller can tell an unknown pane from a
        /// hidden one.
        /// </summary>
        public bool? IsVisible(string paneKey) => this.Visible.TryGetValue(paneKey, out bool visible) ? visible : (bool?)null;

        public void RegisterDocking(object obj, string dockingId) { }

        public void RegisterPane(object pane, string paneId, bool createConductor, bool needsInitialization = false) { }

        /// <summary>
        /// Always reports that no pane was activated.
        /// </summary>
        public bool SetActivePane(string dockingId, string paneKey) => false;

        /// <summary>
        /// activateScreen is ignored; only the visibility is recorded.
        /// </summary>
        public void SetPaneVisibility(string paneKey, bool isVisible, bool activateScreen) => this.Visible[paneKey] = isVisible;

        /// <summary>
        /// Writes the same record as SetPaneVisibility; silent and normal calls are not told apart.
        /// </summary>
        public void SetSilentPaneVisibility(string paneKey, bool isVisible) => this.Visible[paneKey] = isVisible;

        public void ShowToolWindow(object viewModel, string dockingKey, string paneKey, bool passDeactivate, bool isInDocumentHost = true,
            bool showHeaderIcon = true, IDictionary<string, object> settings = null) { }

        public void ShowToolWindow(object viewModel, string dockingKey, bool isInDocumentHost = true, bool showHeaderIcon = true,
            IDictionary<string, object> settings = null) { }

        public void SilentHidePanes() { }

        public void UnregisterPane(string paneId) { }
    }
}
